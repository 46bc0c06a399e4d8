/*
 * Runs a localized yes/no popup. Start fills and sizes the three labels from StructTexts according
 * to DataMgr's language. Yes restores normal time, flags loading, locks both buttons and raises
 * OnLoadingScreen. No restores normal time, removes the camera blur, stops DataMgr's stored
 * coroutine and hides the popup. GoHome fades out, then loads the Main scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;
using UnityEngine;

public class PopupMenuCtrl : MonoBehaviour
{
    private StructTexts st;
    public GameObject askText, posText, negaText;
    public GameObject yesBtn, noBtn;


    public delegate void SoundHandler();
    public static event SoundHandler playUI;

    void Start()
    {
        // Korean and English set the texts; any other value keeps the texts set on the prefab.
        st = new StructTexts(true);
        if (DataMgr.instance.language == DataMgr.SelectedLanguage.korean)
        {
            posText.GetComponent<Text>().text = st.positive_KR;
            negaText.GetComponent<Text>().text = st.negative_KR;
            askText.GetComponent<Text>().text = st.goMain_text_ask_KR;
        }
        else if (DataMgr.instance.language == DataMgr.SelectedLanguage.english)
        {
            posText.GetComponent<Text>().text = st.positive_ENG;
            negaText.GetComponent<Text>().text = st.negative_ENG;
            askText.GetComponent<Text>().text = st.goMain_text_ask_ENG;
        }

        // Every label gets base size 50 with best fit on, so Unity scales each text within its
        // min/max size bounds to fit its box.
        askText.GetComponent<Text>().fontSize = 50;
        askText.GetComponent<Text>().resizeTextForBestFit = true;
        posText.GetComponent<Text>().fontSize = 50;
        posText.GetComponent<Text>().resizeTextForBestFit = true;
        negaText.GetComponent<Text>().fontSize = 50;
        negaText.GetComponent<Text>().resizeTextForBestFit = true;
    }

    public delegate void LoadingScreenHandler(int index, int flag);
    public static event LoadingScreenHandler OnLoadingScreen;

    public void OnClinkYes()
    {
        if (SoundEffectMgr.instance.soundEffectOnFlag)
        {
            playUI();
        }
        Time.timeScale = 1;
        LoadingCtrl.instance.loadingState = true;
        // Locking both buttons keeps a second tap from raising the loading event again while
        // loading runs.
        yesBtn.GetComponent<Button>().interactable = false;
        noBtn.GetComponent<Button>().interactable = false;
        OnLoadingScreen(2, 1);
    }

    IEnumerator GoHome()
    {
        // BeginFade(1) returns the fade length, so the scene load starts only after the fade has
        // had that long.
        float fadeTime = GameObject.Find("GameManager").GetComponent<Fading>().BeginFade(1);
        yield return new WaitForSeconds(fadeTime);
        AsyncOperation async = SceneManager.LoadSceneAsync("Main", LoadSceneMode.Single);

        while (!async.isDone)
        {
            yield return null;
        }
    }

    public void OnClickNo()
    {
        if (SoundEffectMgr.instance.soundEffectOnFlag)
        {
            playUI();
        }
        Time.timeScale = 1;
        GameObject game = Camera.main.gameObject;
        game.GetComponent<Blur>().enabled = false;
        GameObject dataMgr = GameObject.Find("DataMgr");
        // StopCoroutine is called on the DataMgr component because Unity only stops a coroutine
        // through the MonoBehaviour that started it.
        dataMgr.GetComponent<DataMgr>().StopCoroutine(DataMgr.instance.tmpCoroutine);
        DataMgr.instance.GetHideAnimationFunc();

    }

}
