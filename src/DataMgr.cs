using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Keeps the player's language, progress and game state across scenes, and shows and hides the
/// dialogs.
/// </summary>
public class DataMgr : MonoBehaviour
{
    public static DataMgr instance;

    public enum SelectedLanguage { korean, english }
    public SelectedLanguage language;

    public enum GameState { play, popup }
    public GameState gameState;

    public enum LastPlayChapter { ch1 = 1, ch2, ch3, ch4 }
    public LastPlayChapter lastPlayChapter;

    public int curLevel, highLevel;

    /// <summary>
    /// The pending pause of the dialog being shown; No, or the loading that Yes starts, stops it.
    /// </summary>
    public Coroutine tmpCoroutine;

    private GameObject openPopup;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
        // The same keys and starting values PopupMenuCtrl3 writes on a reset.
        curLevel = PlayerPrefs.GetInt("CurrentLevel", 3);
        highLevel = PlayerPrefs.GetInt("HighLevel", 3);
        lastPlayChapter = (LastPlayChapter)PlayerPrefs.GetInt("CurrentChapter", 1);
    }

    /// <summary>
    /// Shows a dialog. In a playing scene the camera blurs behind it and the game pauses once the
    /// dialog's 0.3 s show is over.
    /// </summary>
    public void GetShowAnimationFunc(GameObject popup)
    {
        openPopup = popup;
        popup.SetActive(true);
        gameState = GameState.popup;
        if (SceneManager.GetActiveScene().buildIndex > 9)
        {
            Camera.main.GetComponent<Blur>().enabled = true;
            tmpCoroutine = StartCoroutine(PauseAfterShow());
        }
    }

    IEnumerator PauseAfterShow()
    {
        yield return new WaitForSeconds(0.3f);
        Time.timeScale = 0;
    }

    public void GetHideAnimationFunc()
    {
        openPopup.SetActive(false);
        gameState = GameState.play;
    }
}
