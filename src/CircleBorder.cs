/*
 * Holds the border still, with its hinge off and its body kinematic, until CountDown.Fight turns
 * on; then the hinge and physics take over.
 */
using UnityEngine;

public class CircleBorder : MonoBehaviour {

	public HingeJoint2D h;
	public Rigidbody2D r;

	void Start(){
		h = GetComponent<HingeJoint2D> ();
		h.enabled = false;

		r = GetComponent<Rigidbody2D> ();
		r.isKinematic = true;
	}

	void Update(){
		if (CountDown.Fight) {
			h.enabled = true;
			r.isKinematic = false;
		}
	}
}
