/*
 * Moves the object in local space toward a random integer target, with x from -400 to 399 and y
 * from -200 to 199, turning it to face its heading. A new target is picked on arrival.
 */
using UnityEngine;

public class Kosmonaft : MonoBehaviour {
    public Vector3 RandomV3;
    public float speed;
    public bool R1;
    // Use this for initialization
    void Start () {
        SetVector();
	}
	
	// Update is called once per frame
	void Update () {
        if (R1)
        {
            float step = speed * Time.deltaTime;
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, RandomV3, step);
            // Direction is taken after the move; on the arrival frame it is zero, and Atan2(0,0)
            // gives angle 0.
            Vector2 direction = RandomV3 - transform.localPosition;
            float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
        }
        // MoveTowards lands on the target exactly once it is within one step, so this equality
        // test does fire.
        if(transform.localPosition == RandomV3)
        {
            R1 = false; 
            SetVector();
        }
	}
    void SetVector()
    {
        RandomV3 = new Vector3(Random.Range(-400, 400), Random.Range(-200, 200), 0);
        R1 = true;
    }
}
