using UnityEngine;

/// <summary>
/// The button, arrow and bite-trap methods play buttons[0] at SoundVolume, the others a clip of their
/// own array, so each array needs the clips it is read at or these calls throw.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;
    public bool Mute;
    public bool Vibration;

    public AudioClip BGSound;
    public AudioClip[] _1x1Trap;
    public AudioClip[] _3x3Trap;
    public AudioClip[] buttons;
    public AudioClip[] PlayerSound;

    public float SoundVolume = 1;

    // Settings saved by ManuToolClose: a "Mute" of 1 silences, a "Vibration" of 1 turns it off.
    void Awake()
    {
        Instance = this;
        Mute = PlayerPrefs.GetInt("Mute") == 1;
        Vibration = PlayerPrefs.GetInt("Vibration") == 0;
    }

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

    public void ArrowFire(AudioSource Source, float Volume)
    {
        Source.PlayOneShot(buttons[0], SoundVolume * Volume);
    }

    public void Arrow(AudioSource Source)
    {
        Source.PlayOneShot(buttons[0], SoundVolume);
    }

    public void BiteTrap(AudioSource Source)
    {
        Source.PlayOneShot(buttons[0], SoundVolume);
    }

    public void BiteTraps(AudioSource Source)
    {
        Source.PlayOneShot(_3x3Trap[0], SoundVolume);
    }

    public void LazerSound(AudioSource Source)
    {
        Source.PlayOneShot(_3x3Trap[1], SoundVolume);
    }

    public void StoneSound(AudioSource Source)
    {
        Source.PlayOneShot(_1x1Trap[0], SoundVolume);
    }

    public void GetCoin(AudioSource Source)
    {
        Source.PlayOneShot(PlayerSound[0], SoundVolume);
    }
}
