/*
 * Player driven by device tilt. On enable it resets the shared score and state, moves back to the
 * origin, and attaches the icon of the chosen character. Traps reach it through SendMessage. Some
 * kill it at once, and others start timed effects: reversed controls, reduced speed, or a smaller
 * mask. On death it records its position, turns itself off, and leaves a particle burst matching
 * the character's shape group. Deactivation triggers OnDisable, which counts the death and removes
 * child objects.
 */
using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour
{
    private Vector3 PlayerPos = new Vector3();
    private Rigidbody2D m_Rigidbody;
    private GameObject Item;
    public Vector3 _dir = new Vector3();

    public int ShapeNum;
    public bool ConfusePlayer;
    public bool Stop;
    private float Speed = 10f;
    private int TestShapeNum = 1;

    private AudioSource m_Audio;

    //Player Icon Picker 
    public GameObject[] PlyerIcon;
    public GameObject[] Particle;
    public GameObject CoinEffect;

    private int PickShapeNum;

    // Use this for initialization
    void OnEnable()
    {
        // These resets run on every enable, so each respawn starts a fresh round.
        PlayerManager.Instance.Score = 0;
        GameObject.Find("CamManager").SendMessage("ReStart");
        PlayerManager.Instance.LightSmall = false;
        m_Audio = GetComponent<AudioSource>();
        gameObject.transform.position = Vector3.zero;
        ConfusePlayer = false;
        // This overrides the field's starting value of 10. Slow uses 13 as its recovery ceiling.
        Speed = 13;
        ShapeNum = 0;
        m_Rigidbody = GetComponent<Rigidbody2D>();
        Item = GameObject.Find("Item");

        // PickCharacter is stored as a string. For example, "7" selects PlyerIcon[7], and
        // ShapePlayer puts it in group 1.
        GameObject Icon = Instantiate(PlyerIcon[int.Parse(PlayerManager.Instance.PickCharacter)], Vector3.zero, transform.rotation);
        Icon.transform.parent = gameObject.transform;
        Icon.transform.localPosition = new Vector3(0, 0, 0);
        Icon.transform.localScale = new Vector3(1, 1, 1);
        Icon.transform.localRotation = Quaternion.identity;

        //Shape Particle Picker
        ShapePlayer(int.Parse(PlayerManager.Instance.PickCharacter));
    }

    /// <summary>
    /// Sorts character indices 0 to 15 into four shape groups that index Particle. Any other index
    /// leaves PickShapeNum unchanged.
    /// </summary>
    void ShapePlayer(int num)
    {
        //Rect 
        if(num == 0 || num == 3 || num == 4 || num == 5 || num == 12)
        {
            PickShapeNum = 0;
        }
        //Tri
        else if (num == 1 || num == 6 || num == 7 || num == 8)
        {
            PickShapeNum = 1;
        }
        //Circle
        else if (num == 2 || num == 9 || num == 10 || num == 11)
        {
            PickShapeNum = 2;
        }
        //Poly
        else if (num == 13 || num == 14 || num == 15)
        {
            PickShapeNum = 3;
        }

    }


    void OnDisable()
    {
        PlayerManager.Instance.DethCount++;
        ClearChild();
    }

    void Start()
    {
    }

    void FixedUpdate()
    {

        if(!Stop)
            PlayerMove();

        if (Time.timeScale == 0)
            m_Audio.Pause();
        else
            m_Audio.UnPause();
    }

    void ClearChild()
    {
        Transform[] Child = GetComponentsInChildren<Transform>();
        if (Child != null)
        {
            for (int i = 0; i < Child.Length; i++)
            {
                // The array includes this object's own transform, so it is skipped, and only
                // children are destroyed.
                if (Child[i] != transform)
                    Destroy(Child[i].gameObject);
            }
        }
    }

    //코인접촉
    void GetCoin()
    {
        SoundManager.Instance.GetCoin(m_Audio);
        GameObject Effect = Instantiate(CoinEffect, Vector3.zero, Quaternion.identity);
        Effect.transform.localPosition = transform.localPosition + new Vector3(0f,1.3f,0f);
        Effect.transform.localScale = new Vector3(1, 1, 1);
        Effect.transform.localRotation = Quaternion.identity;

    }


    //기로모드시 플레이어 움직임
    // Player Move 
    void PlayerMove()
    {
        if (ConfusePlayer)
        {
            // Confusion negates both tilt axes, so the controls are mirrored.
            PlayerPos.x = -Input.acceleration.x;
            PlayerPos.y = -Input.acceleration.y;
        }
        else
        {
            PlayerPos.x = Input.acceleration.x;
            PlayerPos.y = Input.acceleration.y;
        }

        // With tilt x = 0.5, Speed 13 and a 0.02 s step, the player moves 0.13 units in that step.
        PlayerPos = PlayerPos * Speed * Time.deltaTime;
        m_Rigidbody.MovePosition(transform.position + PlayerPos);
    }

    void PlayerDie()
    {
        // The player gets vibration when the setting is 0, which is also what GetInt returns when
        // the key was never stored.
        if(PlayerPrefs.GetInt("Vibration") == 0)
            Handheld.Vibrate();
        else
            Debug.Log("!");

        // The position is saved before deactivation so that other code can use it after the player
        // is gone.
        PlayerManager.Instance.PosParticle = transform.position;
        GameObject.Find("ScenesManager").SendMessage("RotationOut");
        gameObject.transform.rotation = Quaternion.identity;
        // Deactivating runs OnDisable at once, which raises DethCount and destroys child objects,
        // including the icon.
        gameObject.active = false;
        // The particle is spawned at the player's last local position using the shape group chosen
        // in OnEnable.
        GameObject ShapeParticle = Instantiate(Particle[PickShapeNum], Vector3.zero, transform.rotation);
        ShapeParticle.transform.localPosition = transform.localPosition;
        ShapeParticle.transform.localScale = new Vector3(1, 1, 1);

        PlayerManager.Instance.CoinGetCount = 0;
        
    }

    // Room Rotation 
    public void LeftRotationPlayer()
    {
        // Each call turns the player 1.5 degrees, counterclockwise here and clockwise in
        // RightRotationPlayer.
        transform.Rotate(Vector3.forward, 1.5f);
    }

    public void RightRotationPlayer()
    {
        transform.Rotate(Vector3.forward, -1.5f);
    }

    //Player Die -> Player Off 
    void CatchTrap()
    {
        PlayerDie();
    }



    //Conf Player
    void Confusion()
    {
        StartCoroutine("Confuse");
    }

    void SlowTrap()
    {
        // Speed rises by 1 every 0.5 s until it is back at the 13 set in OnEnable, which takes 12
        // steps or 6 s.
        Speed = 1;
        StartCoroutine("Slow");
    }

    void LightSmallTrap()
    {
        StartCoroutine("LightSmalling");
    }

    IEnumerator Confuse()
    {
        ConfusePlayer = true;
        // Controls stay reversed for five seconds. Being hit again during that time starts a
        // second timer alongside the first.
        yield return new WaitForSeconds(5f);
        ConfusePlayer = false;
    }

    IEnumerator Slow()
    {
        while (Speed < 13)
        {
            yield return new WaitForSeconds(0.5f);
            Speed++;
        }
    }

    IEnumerator LightSmalling()
    {
        // Shrinks the object named mask to half scale for 3 s and restores it afterwards. The
        // LightSmall flag marks the effect in PlayerManager while it runs.
        PlayerManager.Instance.Pick = false;
        PlayerManager.Instance.LightSmall = true;
        GameObject.Find("mask").transform.localScale = new Vector3(0.5f, 0.5f, 1);

        yield return new WaitForSeconds(3f);

        PlayerManager.Instance.LightSmall = false;
        GameObject.Find("mask").transform.localScale = new Vector3(1f, 1f, 1);
    }

    //SpinTrap Contact Function
    void SpinTrapCol(Vector3 pos)
    {
        PlayerDie();
    }

}
