/*
 * Makes one lightning flash: the light jumps to a peak set by the strike level, a matching thunder
 * clip plays, and the light fades to zero. Start caches the light, the Image on the first child of
 * "Playing" and the AudioSource on "SoundEffectMgr", so it must run before LerpIntensity is
 * started as a coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Thunder1 : MonoBehaviour
{
    private Light lt;
    public AudioClip clip1;
    public AudioClip clip2;
    public AudioClip clip3;
    private AudioClip clip;
    private AudioSource source;

    Transform background;
    Image img;
    Color initColor = new Color(0.5f, 0.5f, 0.5f, 1f);
    Color originColor = Color.white;

    // Use this for initialization
    void Start()
    {
        background = GameObject.Find("Playing").transform.GetChild(0);
        img = background.GetComponent<Image>();
        lt = GetComponent<Light>();
        lt.intensity = 0f;
        source = GameObject.Find("SoundEffectMgr").GetComponent<AudioSource>();
    }
    public IEnumerator LerpIntensity(int id)
    {
        // Id 0 gives the brightest strike, and any id other than 0 or 1 gets the weakest.
        if (id == 0)
        {
            lt.intensity = 6.5f;
            clip = clip1;
        }
        else if (id == 1)
        {
            lt.intensity = 5f;
            clip = clip2;

        }
        else
        {
            lt.intensity = 3f;
            clip = clip3;

        }

        if (SoundEffectMgr.instance.soundEffectOnFlag)
        {
            source.PlayOneShot(clip, 0.6f);
        }

        //1음도 블락 플래시 내주라고 함
        if(img.color.a == 1)
        {
            StartCoroutine(TEST_ROTATION.instance.FlashEffect(1.2f));
        }

        while (lt.intensity > 0)
        {
            // The light drops 4 units per second, so a peak of 6.5 fades in about 1.6 s, 5 in 1.25
            // s and 3 in 0.75 s.
            lt.intensity -= Time.deltaTime * 4;
            yield return null;
        }

        // The last step usually overshoots below zero, so the intensity is pinned back here.
        lt.intensity = 0;
    }


}
