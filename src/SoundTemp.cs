using UnityEngine;

/// <summary>
/// Every method plays buttons[0] at SoundVolume, so buttons needs at least one clip or these calls
/// throw.
/// </summary>
public class SoundTemp : MonoBehaviour
{
    public AudioClip BGSound;
    public AudioClip[] _1x1Trap;
    public AudioClip[] _3x3Trap;
    public AudioClip[] buttons;
    public AudioClip[] PlayerSound;

    public float SoundVolume = 1;

    void Start() {}

    // Update is called once per frame
    void Update()
    {
    }


    //버튼
    public void ButtonSound(AudioSource Source)
    {
     Source.PlayOneShot(buttons[0], SoundVolume);
    }

    public void ArrowFire(AudioSource Source)
    {
        Source.PlayOneShot(buttons[0], SoundVolume);
    }

    public void Arrow(AudioSource Source)
    {
        Source.PlayOneShot(buttons[0], SoundVolume);
    }

    public void BiteTrap(AudioSource Source)
    {
        Source.PlayOneShot(buttons[0], SoundVolume);
    }

}
