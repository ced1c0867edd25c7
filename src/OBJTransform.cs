/*
 * While CountDown.Fight is set, moves the object through the local positions in dot at speed units
 * per second. It moves on to the next point on arrival and starts again from the first after the
 * last.
 */
using UnityEngine;

public class OBJTransform : MonoBehaviour
{
    public Vector3[] dot;
    public float speed;
    public int i;

	void Start ()
    {

    }
	
	void Update ()
    {
        if (CountDown.Fight)
        {

            if (i < dot.Length)
            {
                float step = speed * Time.deltaTime;
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, dot[i], step);

                // MoveTowards lands exactly on the target when the step covers the remaining
                // distance, so this comparison succeeds on arrival.
                if (transform.localPosition == dot[i])
                {
                    i++;

                }
            }
            else
            {
                // The frame that resets the index does no movement.
                i = 0;
            }

        }

    }
}
