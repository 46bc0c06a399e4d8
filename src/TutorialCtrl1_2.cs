/*
 * Runs a step-by-step tutorial overlay. After a timed intro, each GameMgr.OnTutorial_play event
 * calls StateCtrl, which reads the current state and shows that step by tinting the panel,
 * swapping localized text and toggling arrow and finger images and animators. The t steps dim the
 * panel and point the finger with a "choose" trigger, while the p steps clear the panel and show
 * the matching arrow. The public state field is shared, and StateCtrl itself only advances it from
 * story1 to t1. TutOverall is a separate coroutine that ignores events while it shows the overall
 * screen, then ends in the overall state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialCtrl1_2 : MonoBehaviour {

    public enum State { wait, story1, t1, t2, t3, p1, p2, p3, success, overall}   
    /// <summary>
    /// Set in Awake so other objects can reach this controller; a later instance that wakes
    /// replaces the reference.
    /// </summary>
    public static TutorialCtrl1_2 instance;

    public GameObject panel;
    public GameObject tutText;

    /// <summary>
    /// Both colors are overwritten in Start (dark is black at 0.3 alpha, bright is fully
    /// transparent), so values set in the inspector do not survive.
    /// </summary>
    public Color dark;
    public Color bright;
    /// <summary>
    /// Built in Start with new StructTexts(true); every localized string in this class is read from
    /// it.
    /// </summary>
    StructTexts st;

    /// <summary>
    /// Stays wait until DelayContinueText runs, so events that arrive during the intro delays do
    /// nothing in StateCtrl.
    /// </summary>
    public State state = State.wait;

    public GameObject arrow1;
    public GameObject arrow2;
    public GameObject arrow3;
    public GameObject finger;
    public GameObject character;
    public GameObject typo;
    public GameObject continueText;
    public GameObject overallObj;

    private void Awake()
    {
        instance = this;
    }

    void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable means a disabled controller gets no
        // tutorial events.
        GameMgr.OnTutorial_play += StateCtrl;
    }

    void OnDisable()
    {
        GameMgr.OnTutorial_play -= StateCtrl;
    }

    private void StateCtrl()
    {
        // wait and overall have no action, so events in those states are ignored.
        if (state == State.wait) { }
        else if (state == State.story1)
        {
            state = State.t1;
            continueText.SetActive(false);
            // The recursive call runs the t1 branch in the same event, so leaving the story screen
            // shows the first step at once.
            StateCtrl();
        }
        else if (state == State.t1)
        {
            // Text changes only for korean or english; any other language leaves the previous text
            // in place, here and in every other language check.
            if (DataMgr.instance.language == DataMgr.SelectedLanguage.korean)
                tutText.GetComponent<Text>().text = st.tut2_t1Text_KR;
            else if (DataMgr.instance.language == DataMgr.SelectedLanguage.english)
                tutText.GetComponent<Text>().text = st.tut2_t1Text_ENG;

            panel.GetComponent<Image>().color = dark;
            arrow1.GetComponent<Animator>().enabled = false;
            finger.GetComponent<Animator>().enabled = true;
            arrow1.GetComponent<Image>().enabled = false;
            finger.GetComponent<Image>().enabled = true;
            finger.GetComponent<Animator>().SetTrigger("choose");
        }
        else if (state == State.p1)
        {
            panel.GetComponent<Image>().color = bright;
            arrow1.GetComponent<Animator>().enabled = true;
            finger.GetComponent<Animator>().enabled = true;
            arrow1.GetComponent<Image>().enabled = true;
            finger.GetComponent<Image>().enabled = true;
            finger.GetComponent<Animator>().SetTrigger("t1");
        }
        else if (state == State.t2)
        {
            if (DataMgr.instance.language == DataMgr.SelectedLanguage.korean)
                tutText.GetComponent<Text>().text = st.tut2_t2Text_KR;
            else if (DataMgr.instance.language == DataMgr.SelectedLanguage.english)
                tutText.GetComponent<Text>().text = st.tut2_t2Text_ENG;
            
            arrow1.GetComponent<Animator>().enabled = false;
            finger.GetComponent<Animator>().enabled = true;
            arrow1.GetComponent<Image>().enabled = false;
            finger.GetComponent<Image>().enabled = true;
            panel.GetComponent<Image>().color = dark;
            // arrow2 is hidden here so that it first appears in p2; t3 does the same for arrow3.
            arrow2.GetComponent<Image>().enabled = false;
            finger.GetComponent<Animator>().enabled = true;
            finger.GetComponent<Animator>().SetTrigger("choose");
        }
        else if (state == State.p2)
        {
            panel.GetComponent<Image>().color = bright;
            arrow2.GetComponent<Image>().enabled = true;
            finger.GetComponent<Animator>().enabled = true;
            finger.GetComponent<Image>().enabled = true;
            finger.GetComponent<Animator>().SetTrigger("t2");
        }
        else if (state == State.t3)
        {
            if (DataMgr.instance.language == DataMgr.SelectedLanguage.korean)
                tutText.GetComponent<Text>().text = st.tut2_t3Text_KR;
            else if (DataMgr.instance.language == DataMgr.SelectedLanguage.english)
                tutText.GetComponent<Text>().text = st.tut2_t3Text_ENG;

            arrow2.GetComponent<Image>().enabled = false;
            panel.GetComponent<Image>().color = dark;
            arrow3.GetComponent<Image>().enabled = false;
            finger.GetComponent<Animator>().enabled = true;
            finger.GetComponent<Animator>().SetTrigger("choose");
        }
        else if (state == State.p3)
        {
            panel.GetComponent<Image>().color = bright;
            arrow3.GetComponent<Image>().enabled = true;
            finger.GetComponent<Animator>().enabled = true;
            finger.GetComponent<Image>().enabled = true;
            finger.GetComponent<Animator>().SetTrigger("t3");
        }
        else if (state == State.success)
        {
            // The text and pointer are hidden, and the character and typo success animations take
            // over the screen.
            tutText.SetActive(false);
            arrow3.GetComponent<Image>().enabled = false;            
            finger.GetComponent<Animator>().enabled = false;           
            finger.GetComponent<Image>().enabled = false;

            character.GetComponent<Animator>().SetTrigger("success");
            typo.GetComponent<Animator>().SetTrigger("success");
        }
    }

    public IEnumerator TutOverall()
    {
        // Setting wait first makes StateCtrl ignore events during both delays of this coroutine.
        state = State.wait;
        yield return new WaitForSeconds(1.5f);

        GameMgr.instance.validSizeFlag = false;
        CubeOutlineCtrl.instance.COup.GetComponent<MeshRenderer>().enabled = true;
        panel.GetComponent<Image>().color = dark;
        overallObj.SetActive(true);
        tutText.SetActive(true);

        if (DataMgr.instance.language == DataMgr.SelectedLanguage.korean)
            tutText.GetComponent<Text>().text = st.tut2_tutOverall_KR;
        else if (DataMgr.instance.language == DataMgr.SelectedLanguage.english)
            tutText.GetComponent<Text>().text = st.tut2_tutOverall_ENG;

        // The animators are disabled before the images are forced visible and opaque white, so
        // they no longer drive these images while the overall screen shows them.
        character.GetComponent<Animator>().enabled = false;
        typo.GetComponent<Animator>().enabled = false;
        character.GetComponent<Image>().enabled = true;
        typo.GetComponent<Image>().enabled = true;
        character.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        typo.GetComponent<Image>().color = new Color(1, 1, 1, 1);

        yield return new WaitForSeconds(0.5f);
        // The continue prompt appears together with the state change, 2.0 s after the coroutine
        // starts (1.5 + 0.5).
        state = State.overall;
        continueText.SetActive(true);

    }

    void Start() {
        dark = new Color(0f, 0f, 0f, 0.3f);
        bright = new Color(0f, 0f, 0f, 0f);
        st = new StructTexts(true);

        state = State.wait;
        // Game control is blocked from the start of the tutorial.
        GameMgr.instance.controllable = false;

        arrow1.GetComponent<Animator>().enabled = false;
        finger.GetComponent<Animator>().enabled = false;

        if (DataMgr.instance.language == DataMgr.SelectedLanguage.korean)
        {
            tutText.GetComponent<Text>().text = st.tut2_story1tText_KR;
            continueText.GetComponent<Text>().text = st.continueText_KR;
        }
        else if (DataMgr.instance.language == DataMgr.SelectedLanguage.english)
        {
            tutText.GetComponent<Text>().text = st.tut2_story1tText_ENG;
            continueText.GetComponent<Text>().text = st.continueText_ENG;
        }

        // Text is filled in while hidden; DelayForText shows it after 0.7 s, and DelayContinueText
        // shows the prompt 0.7 s later, so story1 begins about 1.4 s after Start.
        tutText.GetComponent<Text>().resizeTextForBestFit = true;
        tutText.SetActive(false);
        StartCoroutine(DelayForText());
      
    }
    IEnumerator DelayForText()
    {
        yield return new WaitForSeconds(0.7f);
        tutText.SetActive(true);
        StartCoroutine(DelayContinueText());
    }
    IEnumerator DelayContinueText()
    {
        yield return new WaitForSeconds(0.7f);
        continueText.SetActive(true);
        // Only here does the intro leave wait, so the next event advances into the first step.
        state = State.story1;
    }
}
