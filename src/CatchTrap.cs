/*
 * Springs a trap on the player. When a Player-tagged object enters the trigger, it sends CatchTrap
 * to the object named Player and has SoundManager play a bite through this object's AudioSource.
 * Update pauses that audio while time scale is zero.
 */
using UnityEngine;

public class CatchTrap : MonoBehaviour
{
    BoxCollider2D m_col;
    SpriteRenderer m_spr;
    Sprite m_ChangeSprite;

    AudioSource m_Audio;

    // Start is called before the first frame update
    void Start()
    {
        m_Audio = GetComponent<AudioSource>();
        m_col = GetComponent<BoxCollider2D>();
        m_spr = GetComponent<SpriteRenderer>();
        m_ChangeSprite = Resources.Load("04.Images/Trap/trap_B_2", typeof(Sprite)) as Sprite;
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.timeScale == 0)
        {
            m_Audio.Pause();
        }
        else
        {
            m_Audio.UnPause();
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            GameObject.Find("Player").SendMessage("CatchTrap");
            SoundManager.Instance.BiteTrap(m_Audio);
            if (m_col)
            {
                // Disabling the trigger keeps later entries from sending CatchTrap again.
                m_col.enabled = false;
            }
            if (m_spr)
            {
                m_spr.sprite = m_ChangeSprite;
            }
            
		}
    }
}
