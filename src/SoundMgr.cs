using UnityEngine;

/// <summary>
/// Background sound manager; its AudioSource plays the weather sounds of Thunder2 and Thunder3.
/// </summary>
public class SoundMgr : MonoBehaviour
{
    public static SoundMgr instance;

    void Awake()
    {
        instance = this;
    }
}
