using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loading screen: fades out on the GameManager's Fading, then loads the scene asked for by
/// PopupMenuCtrl.OnLoadingScreen. Kept across scenes.
/// </summary>
public class LoadingCtrl : MonoBehaviour
{
    public static LoadingCtrl instance;
    public bool loadingState;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void OnEnable()
    {
        PopupMenuCtrl.OnLoadingScreen += StartLoading;
    }

    void OnDisable()
    {
        PopupMenuCtrl.OnLoadingScreen -= StartLoading;
    }

    /// <summary>
    /// index is the build index to load; flag is the fade direction handed to Fading.
    /// </summary>
    void StartLoading(int index, int flag)
    {
        // A dialog's pause still pending would freeze the fade at timeScale 0.
        DataMgr.instance.StopCoroutine(DataMgr.instance.tmpCoroutine);
        StartCoroutine(Loading(index, flag));
    }

    IEnumerator Loading(int index, int flag)
    {
        float fadeTime = GameObject.Find("GameManager").GetComponent<Fading>().BeginFade(flag);
        yield return new WaitForSeconds(fadeTime);
        AsyncOperation async = SceneManager.LoadSceneAsync(index);

        while (!async.isDone)
        {
            yield return null;
        }
        loadingState = false;
    }
}
