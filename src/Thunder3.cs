/*
 * Makes one weak lightning flash: LerpIntensity plays the clip, sets the light to 3, dims the
 * background Image to mid grey, and then fades the light by 4 units per second, which takes about
 * 0.75 s. Start caches the light, the Image and SoundMgr's AudioSource, so it must run first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;

public class Thunder3 : MonoBehaviour {
    
    private Light lt;
    public AudioClip clip;
    private AudioSource source;
    Transform background;
    Image img;
    Color initColor = new Color (0.5f, 0.5f, 0.5f, 1f);
    Color originColor = Color.white;

	// Use this for initialization
	void Start () {
        background = GameObject.Find("Playing").transform.GetChild(0);
        img = background.GetComponent<Image>();
        lt = GetComponent<Light>();
        lt.intensity = 0f;
        source = GameObject.Find("SoundMgr").GetComponent<AudioSource>();
    }
    public IEnumerator LerpIntensity()
    {
        // The clip plays whenever a SoundMgr instance exists, and no on/off setting is checked.
        if(SoundMgr.instance != null) {
            source.PlayOneShot(clip, 0.6f);
        }

        lt.intensity = 3;
        img.color = initColor;

       

        while (lt.intensity > 0)
        {
            lt.intensity -= Time.deltaTime * 4;
            yield return null;
        }

        lt.intensity = 0;
    }

    IEnumerator LerpBG()
    {
        while(img.color.r < 1)
        {
            img.color = Color.Lerp(img.color, originColor, Time.deltaTime * 5);
        }

        yield return null;
    }
}
