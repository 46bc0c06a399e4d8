/*
 * Runs the localized quit popup. Start fills the three labels by DataMgr's language and sets them
 * to size 50 with best fit. Yes plays the UI sound when sound effects are on and quits the
 * application. No plays the sound and hides the popup through DataMgr.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupMenuCtrl2 : MonoBehaviour
{
    private StructTexts st;
    public GameObject askText, posText, negaText;
    public delegate void SoundHandler();
    public static event SoundHandler playUI;


    void Start()
    {
        st = new StructTexts(true);
        if (DataMgr.instance.language == DataMgr.SelectedLanguage.korean)
        {
            posText.GetComponent<Text>().text = st.positive_KR;
            negaText.GetComponent<Text>().text = st.negative_KR;
            askText.GetComponent<Text>().text = st.exit_text_ask_KR;
        }
        else if (DataMgr.instance.language == DataMgr.SelectedLanguage.english)
        {
            posText.GetComponent<Text>().text = st.positive_ENG;
            negaText.GetComponent<Text>().text = st.negative_ENG;
            askText.GetComponent<Text>().text = st.exit_text_ask_ENG;
        }

        askText.GetComponent<Text>().fontSize = 50;
        askText.GetComponent<Text>().resizeTextForBestFit = true;
        posText.GetComponent<Text>().fontSize = 50;
        posText.GetComponent<Text>().resizeTextForBestFit = true;
        negaText.GetComponent<Text>().fontSize = 50;
        negaText.GetComponent<Text>().resizeTextForBestFit = true;
    }

    public void OnClinkYes()
    {
        if (SoundEffectMgr.instance.soundEffectOnFlag)
        {
            playUI();
        }
        // Application.Quit has no effect in the Unity Editor, so there Yes does nothing beyond the
        // sound.
        Application.Quit();
    }

    public void OnClickNo()
    {
        if (SoundEffectMgr.instance.soundEffectOnFlag)
        {
            playUI();
        }
        // This is the same hide call the other popups use for their No button.
        DataMgr.instance.GetHideAnimationFunc();

    }
}
