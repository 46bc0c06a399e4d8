/*
 * Shows an intro tutorial panel. Start turns off game control, fills the text in Korean or
 * English, and hides the panel, the picture, the text and the exit button; a coroutine shows them
 * again 0.5 s later. OnClickExit deactivates the panel and gives control back, and it raises the
 * static playUI event when sound effects are on. Once control is back, the first new touch in
 * Update deactivates this whole object.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections;

public class TutPanelCtrl1_4 : MonoBehaviour
{
    public delegate void TouchHandler();
    public static event TouchHandler playUI;

    public static TutPanelCtrl1_4 instance = null;

    private StructTexts st;

    GameObject[] tutImages = new GameObject[2]; // panel, 그림.

    private GameObject tutText;
    GameObject xButton;

    string continue_ENG;
    string continue_KR;

    void Awake()
    {
        instance = this;
    }
    // Use this for initialization
    void Start()
    {
        // Control stays off until OnClickExit, so Update cannot close the tutorial before the exit
        // button is used.
        GameMgr.instance.controllable = false;

        st = new StructTexts(true);

        tutImages[0] = GameObject.Find("TutPanel");
        tutImages[1] = GameObject.Find("TutImage");
        xButton = GameObject.Find("TutImgExitBtn");

        tutText = GameObject.Find("TutText");

        // If the language is neither value, the text keeps whatever it already had.
        if (DataMgr.instance.language == DataMgr.SelectedLanguage.korean)
        {
            tutText.GetComponent<Text>().text = st.intro_navi_KR;
        }
        else if (DataMgr.instance.language == DataMgr.SelectedLanguage.english)
        {
            tutText.GetComponent<Text>().text = st.intro_navi_ENG;
        }
        tutText.GetComponent<Text>().resizeTextForBestFit = true;
        tutText.GetComponent<Text>().lineSpacing = 1.2f;

        for (int i = 0; i < tutImages.Length; i++)
        {
            tutImages[i].GetComponent<Image>().enabled = false;//  처음에 설명창 off
        }
        xButton.SetActive(false);
        tutText.GetComponent<Text>().enabled = false;

        //0.5초뒤 설명창 on
        StartCoroutine(DelayTutDisplay());


    }

    //설명창 0.5초 후 표시
    IEnumerator DelayTutDisplay()
    {
        yield return new WaitForSeconds(0.5f);
        for (int i = 0; i < tutImages.Length; i++)
        {
            tutImages[i].GetComponent<Image>().enabled = true; //설명창 on
        }
        xButton.SetActive(true);
        tutText.GetComponent<Text>().enabled = true;


    }

    public void OnClickExit()
    {
        if (SoundEffectMgr.instance.soundEffectOnFlag)
        {
            // Raising the event needs at least one subscriber whenever sound effects are on.
            playUI();
        }

        tutImages[0].SetActive(false); // panel = 0.
        GameMgr.instance.controllable = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (GameMgr.instance.controllable
           && Input.touches.Length > 0)
        {
            // Only touch 0 entering Began counts, so one fresh tap closes the tutorial.
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                //튜토리얼 설명창 끄기.
                this.gameObject.SetActive(false);
            }
        }
    }
}
