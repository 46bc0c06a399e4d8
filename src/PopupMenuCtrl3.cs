/*
 * Runs the localized progress-reset popup, and Start sets its labels the same way as the other
 * popups. Yes hides the popup, writes level 3 as both current and high level, and tells
 * subscribers to deactivate buttons. It then rotates the main cube back from the last played
 * chapter, stores ch1 as the current chapter and flushes PlayerPrefs. No only hides the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupMenuCtrl3 : MonoBehaviour
{
    private StructTexts st;
    public GameObject askText, posText, negaText;
    public delegate void SoundHandler();
    public static event SoundHandler playUI;
    public delegate void ButtonsHandlr(int signal);
    public static event ButtonsHandlr ButtonsInactive;

    void Start()
    {
        st = new StructTexts(true);
        if (DataMgr.instance.language == DataMgr.SelectedLanguage.korean)
        {
            posText.GetComponent<Text>().text = st.positive_KR;
            negaText.GetComponent<Text>().text = st.negative_KR;
            askText.GetComponent<Text>().text = st.reset_text_ask_KR;
        }
        else if (DataMgr.instance.language == DataMgr.SelectedLanguage.english)
        {
            posText.GetComponent<Text>().text = st.positive_ENG;
            negaText.GetComponent<Text>().text = st.negative_ENG;
            askText.GetComponent<Text>().text = st.reset_text_ask_ENG;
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
        // 레벨 관련 초기화
        DataMgr.instance.GetHideAnimationFunc();
        // Both values go to memory and to PlayerPrefs under "CurrentLevel" and "HighLevel", so the
        // reset survives a restart once saved.
        DataMgr.instance.curLevel = 3;
        DataMgr.instance.highLevel = 3;
        PlayerPrefs.SetInt("CurrentLevel", DataMgr.instance.curLevel);
        PlayerPrefs.SetInt("HighLevel", DataMgr.instance.highLevel);
        // Signal 1 goes to every ButtonsInactive subscriber, and each subscriber decides what it
        // disables.
        ButtonsInactive(1);
        // 마지막 플레이한 챕터 요소 초기화.
        // 마지막 플레이한 챕터 돌아가기.
        DataMgr.LastPlayChapter lastChapter = DataMgr.instance.lastPlayChapter;
        // Chapters map in reverse to rotation steps: ch1 gives 4, ch2 3, ch3 2, ch4 1, and any
        // other value rotates nothing.
        if (lastChapter == DataMgr.LastPlayChapter.ch1)
        {
            MainInputCtrl.instance.MainCubeRotateSet(4);
        }
        else if (lastChapter == DataMgr.LastPlayChapter.ch2)
        {
            MainInputCtrl.instance.MainCubeRotateSet(3);
        }
        else if (lastChapter == DataMgr.LastPlayChapter.ch3)
        {
            MainInputCtrl.instance.MainCubeRotateSet(2);
        }
        else if (lastChapter == DataMgr.LastPlayChapter.ch4)
        {
            MainInputCtrl.instance.MainCubeRotateSet(1);
        }
        // The chapter reset must come after the rotation, which reads lastPlayChapter above.
        // PlayerPrefs.Save then writes all pending keys to disk at once.
        DataMgr.instance.lastPlayChapter = DataMgr.LastPlayChapter.ch1;
        PlayerPrefs.SetInt("CurrentChapter", (int)DataMgr.instance.lastPlayChapter);
        PlayerPrefs.Save();
    }

    public void OnClickNo()
    {
        if (SoundEffectMgr.instance.soundEffectOnFlag)
        {
            playUI();
        }
        DataMgr.instance.GetHideAnimationFunc();

    }
}
