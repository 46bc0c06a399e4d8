/*
 * Runs a two-step observation tutorial driven by TEST_ROTATION.OnProgressTut. Start shows the
 * opening text only when no object tagged TUT2CTRL exists and hides the panel otherwise. The first
 * event hides the text and button, and after a one-second delay it shows the ending text and moves
 * to t2. The next event clears the overlay and instantiates the tutController prefab.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialCtrl2 : MonoBehaviour {

    public enum State
    {
        t1, t2
    }

    public static TutorialCtrl2 instance;
    public GameObject tutController;
    public GameObject TextObj;
    public GameObject Tuttext;
    public GameObject observBtn;
    public GameObject panel;

    private Text text;
    StructTexts st;
    /// <summary>
    /// When an object tagged TUT2CTRL exists, Start never assigns this, so it keeps its default
    /// value, t1.
    /// </summary>
    public State state;

    private void Awake()
    {
        instance = this;
    }
    // Use this for initialization
    void Start () {
        st = new StructTexts(true);
        text = Tuttext.GetComponent<Text>();
        if (GameObject.FindGameObjectWithTag("TUT2CTRL") == null)
        {
            state = State.t1;

            if (DataMgr.instance.language == DataMgr.SelectedLanguage.korean)
            {
                // Best fit is off for Korean and on for English; DelayNextTypo later turns it on
                // for both.
                text.resizeTextForBestFit = false;
                text.text = st.tutObserv_initText_KR;
            }
            else if (DataMgr.instance.language == DataMgr.SelectedLanguage.english)
            {
                text.resizeTextForBestFit = true;
                text.text = st.tutObserv_initText_ENG;
            }
            text.enabled = true;
        }
        else
        {
            panel.SetActive(false);
        }
    }

    void OnEnable()
    {
        TEST_ROTATION.OnProgressTut += ProcessingTut;
    }    

    void OnDisable()
    {
        TEST_ROTATION.OnProgressTut -= ProcessingTut;
    }

    void ProcessingTut()
    {
        if (state == State.t1)
        {
            // White at zero alpha makes the panel invisible while it stays active, unlike the t2
            // branch, which deactivates it.
            panel.GetComponent<Image>().color = new Color(1, 1, 1, 0);
            TextObj.SetActive(false);
            // The button stays disabled until DelayNextTypo re-enables it. state is still t1
            // during that second, so an event arriving then starts another delay.
            observBtn.GetComponent<Button>().interactable = false;
            StartCoroutine(DelayNextTypo());

        }
        else if (state == State.t2)
        {            
            text.text = string.Empty;
            text.enabled = false;
            panel.SetActive(false);
            Instantiate(tutController);            
        }        
    }

    private IEnumerator DelayNextTypo()
    {
        yield return new WaitForSeconds(1.0f);
        TextObj.SetActive(true);
        observBtn.GetComponent<Button>().interactable = true;
        text.resizeTextForBestFit = true;

        if (DataMgr.instance.language == DataMgr.SelectedLanguage.korean)
            text.text = st.tutObserv_endText_KR;
        else if (DataMgr.instance.language == DataMgr.SelectedLanguage.english)
            text.text = st.tutObserv_endText_ENG;

        // Only after this does the next event take the t2 branch.
        state = State.t2;
    }
}
