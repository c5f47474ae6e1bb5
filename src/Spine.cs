using UnityEngine;

public class Spine : MonoBehaviour
{
    Vector3 SpineRotate = Vector3.zero;
    float Speed = 50.0f;
    int Rnd;
    // Start is called before the first frame update
    void Start()
    {
        // Each instance spins in a random direction. Speed is in degrees per second, so one turn
        // takes 360 / 50 = 7.2 s.
        Rnd = Random.Range(0, 2);
        if (Rnd == 0)
		{
            SpineRotate = Vector3.forward;
		}
		else
		{
            SpineRotate = Vector3.back;
        }
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(SpineRotate * Time.deltaTime * Speed);
    }
}
