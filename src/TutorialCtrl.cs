/*
 * Runs the first tutorial as a state machine driven by GameMgr's OnTutorial_play event. Each event
 * calls StateCtrl, which uses the current state to change the localized instruction text, darken
 * or clear the panel, and toggle the arrow and finger animations. Start sets the colors, the text
 * set and the wait state, and DelayForText, once started, shows the text and opens the story.
 * DelayContinueText and TutOverall change state after timed waits. The state is wait during those
 * waits, so events then do nothing. The handler is subscribed only while this component is
 * enabled.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;


public class TutorialCtrl : MonoBehaviour
{
    /// <summary>
    /// Only equality tests read these values, so the member order has no effect here.
    /// </summary>
    public enum State { wait, story1, story2, t1, t2, t3, p1, p2, p3, success, overall };
    public static TutorialCtrl instance;
    StructTexts st;
    /// <summary>
    /// Start reads it from the PlayStoryFlag preference, which defaults to 1 when the key is
    /// missing.
    /// </summary>
    public int restartFlag;
    public State state;
    public GameObject panel;
    /// <summary>
    /// Start overwrites both colors, so Inspector values are replaced: dark becomes black at 30%
    /// alpha and bright becomes fully transparent.
    /// </summary>
    public Color dark;
    public Color bright;
    public GameObject tutText;
    public GameObject arrow1;
    public GameObject arrow2;
    public GameObject arrow3;
    public GameObject finger;

    public GameObject character;
    public GameObject typo;
    public GameObject continueText;

    public GameObject overallObj;
    // Set by DelayForText just before its call, so only that call starts the story from wait.
    bool storyCue;

    void Awake()
    {
        instance = this;
    }

    void OnEnable()
    {
        // Pairing this with the removal in OnDisable means a disabled tutorial gets no events and
        // is not subscribed twice when it is enabled again.
        GameMgr.OnTutorial_play += StateCtrl;
    }

    void OnDisable()
    {
        GameMgr.OnTutorial_play -= StateCtrl;
    }

    /// <summary>
    /// This method moves state only from wait to story1 (on DelayForText's call alone; tutorial
    /// events while waiting are ignored), story1 to wait, and story2 to t1. For the
    /// t1, p1, t2, p2, t3, p3 and success states it just applies their visuals, and overall has no
    /// branch.
    /// </summary>
    void StateCtrl()
    {
        if (state == State.wait && storyCue)
        {
            storyCue = false;
            state = State.story1;
            continueText.SetActive(true);
        }
        else if (state == State.story1)
        {
            // State stays wait until DelayContinueText sets story2 0.7 s later. Events in that
            // window are ignored.
            state = State.wait;

            continueText.SetActive(false);

            // Each branch repeats this language check, and a language that is neither value leaves
            // the text unchanged.
            if (DataMgr.instance.language == DataMgr.SelectedLanguage.korean)
            {
                tutText.GetComponent<Text>().text = st.tut1_story2tText_KR;
            }
            else if (DataMgr.instance.language == DataMgr.SelectedLanguage.english)
            {
                tutText.GetComponent<Text>().text = st.tut1_story2tText_ENG;
            }

            StartCoroutine(DelayContinueText());




        }
        else if (state == State.story2)
        {
            // Moves from story2 into the first tap step: the panel darkens and the finger appears
            // with its choose animation.
            state = State.t1;
            continueText.SetActive(false);

            if (DataMgr.instance.language == DataMgr.SelectedLanguage.korean)
            {
                tutText.GetComponent<Text>().text = st.tut1_t1Text_KR;
            }
            else if (DataMgr.instance.language == DataMgr.SelectedLanguage.english)
            {
                tutText.GetComponent<Text>().text = st.tut1_t1Text_ENG;
            }
            panel.GetComponent<Image>().color = dark;
            finger.GetComponent<Animator>().enabled = true;
            finger.GetComponent<Image>().enabled = true;
            // The Animator is enabled just above, before the trigger, so the choose transition can
            // run.
            finger.GetComponent<Animator>().SetTrigger("choose");
        }
        else if (state == State.t1)
        {
            // Further events while in t1 reapply the same text and restart the finger's choose
            // animation, and they hide arrow1 if p1 had shown it.
            if (DataMgr.instance.language == DataMgr.SelectedLanguage.korean)
            {
                tutText.GetComponent<Text>().text = st.tut1_t1Text_KR;
            }
            else if (DataMgr.instance.language == DataMgr.SelectedLanguage.english)
            {
                tutText.GetComponent<Text>().text = st.tut1_t1Text_ENG;
            }
            panel.GetComponent<Image>().color = dark;
            arrow1.GetComponent<Animator>().enabled = false;
            finger.GetComponent<Animator>().enabled = true;
            arrow1.GetComponent<Image>().enabled = false;
            finger.GetComponent<Image>().enabled = true;
            finger.GetComponent<Animator>().SetTrigger("choose");
        }
        else if (state == State.p1)
        {
            // The p states clear the panel with bright, which has alpha 0, and show their arrow,
            // while the t states set it back to dark at alpha 0.3.
            panel.GetComponent<Image>().color = bright;
            arrow1.GetComponent<Animator>().enabled = true;
            finger.GetComponent<Animator>().enabled = true;
            arrow1.GetComponent<Image>().enabled = true;
            finger.GetComponent<Image>().enabled = true;
            // The finger triggers come in pairs: each t state fires chooseN and each p state fires
            // tN.
            finger.GetComponent<Animator>().SetTrigger("t1");
        }
        else if (state == State.t2)
        {
            arrow1.GetComponent<Animator>().enabled = false;
            finger.GetComponent<Animator>().enabled = true;
            arrow1.GetComponent<Image>().enabled = false;
            finger.GetComponent<Image>().enabled = true;

            if (DataMgr.instance.language == DataMgr.SelectedLanguage.korean)
            {
                tutText.GetComponent<Text>().text = st.tut1_t2Text_KR;
            }
            else if (DataMgr.instance.language == DataMgr.SelectedLanguage.english)
            {
                tutText.GetComponent<Text>().text = st.tut1_t2Text_ENG;
            }
            panel.GetComponent<Image>().color = dark;
            arrow2.GetComponent<Image>().enabled = false;
            finger.GetComponent<Animator>().enabled = true;
            finger.GetComponent<Animator>().SetTrigger("choose2");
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
            {
                tutText.GetComponent<Text>().text = st.tut1_t3Text_KR;
            }
            else if (DataMgr.instance.language == DataMgr.SelectedLanguage.english)
            {
                tutText.GetComponent<Text>().text = st.tut1_t3Text_ENG;
            }
            panel.GetComponent<Image>().color = dark;
            // t3 hides both arrow2 and arrow3, so neither earlier arrow stays on screen.
            arrow2.GetComponent<Image>().enabled = false;
            arrow3.GetComponent<Image>().enabled = false;
            finger.GetComponent<Animator>().enabled = true;
            finger.GetComponent<Animator>().SetTrigger("choose3");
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
            // The text object is deactivated rather than cleared, and TutOverall activates it
            // again.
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
        // During both waits the state is wait, so tutorial events are ignored.
        state = State.wait;

        yield return new WaitForSeconds(1.5f);

        // Before the overview panel appears, this clears GameMgr's validSizeFlag and shows both
        // cube outline meshes.
        GameMgr.instance.validSizeFlag = false;
        CubeOutlineCtrl.instance.COleft.GetComponent<MeshRenderer>().enabled = true;
        CubeOutlineCtrl.instance.COright.GetComponent<MeshRenderer>().enabled = true;

        panel.GetComponent<Image>().color = dark;

        overallObj.SetActive(true);
        tutText.SetActive(true);
       
        if (DataMgr.instance.language == DataMgr.SelectedLanguage.korean)
        {
            tutText.GetComponent<Text>().text = st.tut1_tutOverall_KR;
        }
        else if (DataMgr.instance.language == DataMgr.SelectedLanguage.english)
        {
            tutText.GetComponent<Text>().text = st.tut1_tutOverall_ENG;
        }

        // The animators are turned off before the images are forced to opaque white, so animation
        // cannot overwrite the colors set here.
        character.GetComponent<Animator>().enabled = false;
        typo.GetComponent<Animator>().enabled = false;
        character.GetComponent<Image>().enabled = true;
        typo.GetComponent<Image>().enabled = true;
        character.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        typo.GetComponent<Image>().color = new Color(1, 1, 1, 1);

        yield return new WaitForSeconds(0.5f);

        // State leaves wait only now, and no StateCtrl branch handles overall, so later events
        // change nothing.
        state = State.overall;
        continueText.SetActive(true);
    }

    // Use this for initialization
    void Start()
    {
        // These colors are set before the panel uses dark just below, because the color fields are
        // only filled here.
        dark = new Color(0, 0, 0, 0.3f);
        bright = new Color(0, 0, 0, 0f);
        st = new StructTexts(true);

        panel.GetComponent<Image>().color = dark;

        // Starting in wait with storyCue false means early tutorial events do nothing until
        // DelayForText runs.
        state = State.wait;
        arrow1.GetComponent<Animator>().enabled = false;
        finger.GetComponent<Animator>().enabled = false;

        if (DataMgr.instance.language == DataMgr.SelectedLanguage.korean)
        {
            tutText.GetComponent<Text>().text = st.tut1_story1tText_KR;
            continueText.GetComponent<Text>().text = st.continueText_KR;
        }
        else if (DataMgr.instance.language == DataMgr.SelectedLanguage.english)
        {
            tutText.GetComponent<Text>().text = st.tut1_story1tText_ENG;
            continueText.GetComponent<Text>().text = st.continueText_ENG;
        }
        tutText.GetComponent<Text>().resizeTextForBestFit = true;
        // The text stays hidden until DelayForText activates it.
        tutText.SetActive(false);
        restartFlag = PlayerPrefs.GetInt("PlayStoryFlag", 1);
    }


    /// <summary>
    /// The story starts after time + 0.7 s in total; for example, time 1 shows the text at 1 s and
    /// enters story1 at 1.7 s.
    /// </summary>
    public IEnumerator DelayForText(float time)
    {
        yield return new WaitForSeconds(time);
        tutText.SetActive(true);
        yield return new WaitForSeconds(0.7f);


        // If state is not wait at this moment, storyCue stays true until a later StateCtrl call
        // made in wait uses it up.
        storyCue = true;
        StateCtrl(); // story시작
    }


    IEnumerator DelayContinueText()
    {
        // The 0.7 s pause keeps state at wait, so the story2 text shows for a moment before the
        // continue prompt appears and events count again.
        yield return new WaitForSeconds(0.7f);
        continueText.SetActive(true);
        state = State.story2;
    }
}
