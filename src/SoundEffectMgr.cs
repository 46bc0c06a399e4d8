using UnityEngine;

/// <summary>
/// Plays the UI click for every dialog and panel button while sound effects are on.
/// </summary>
public class SoundEffectMgr : MonoBehaviour
{
    public static SoundEffectMgr instance;
    public bool soundEffectOnFlag = true;
    public AudioClip uiClip;

    private AudioSource source;

    void Awake()
    {
        instance = this;
        source = GetComponent<AudioSource>();
    }

    void OnEnable()
    {
        PopupMenuCtrl.playUI += PlayUI;
        PopupMenuCtrl2.playUI += PlayUI;
        PopupMenuCtrl3.playUI += PlayUI;
        TutPanelCtrl1_4.playUI += PlayUI;
    }

    void OnDisable()
    {
        PopupMenuCtrl.playUI -= PlayUI;
        PopupMenuCtrl2.playUI -= PlayUI;
        PopupMenuCtrl3.playUI -= PlayUI;
        TutPanelCtrl1_4.playUI -= PlayUI;
    }

    void PlayUI()
    {
        source.PlayOneShot(uiClip);
    }
}
