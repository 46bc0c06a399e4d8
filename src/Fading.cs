using UnityEngine;

/// <summary>
/// Screen fade between scenes. Direction 1 fades out to black and -1 fades back in.
/// </summary>
public class Fading : MonoBehaviour
{
    public float fadeSpeed = 0.8f;

    private float alpha = 0f;
    private int fadeDir = -1;

    /// <summary>
    /// Returns the time a whole fade takes, so callers can wait it out before loading.
    /// </summary>
    public float BeginFade(int direction)
    {
        fadeDir = direction;
        return 1 / fadeSpeed;
    }

    void Update()
    {
        alpha = Mathf.Clamp01(alpha + fadeDir * fadeSpeed * Time.deltaTime);
    }
}
