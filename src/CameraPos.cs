using UnityEngine;

public class CameraPos : MonoBehaviour {

    public Transform t1;
    public Transform t2;
    public GameObject cam;

    
    public float zoomFactor = 1.5f;
    public float followTimeDelta = 0.8f;
    // Use this for initialization
    void Start()
    {
        
    }
    public void FixedCammeraFollowSmoth()
    {
        // The midpoint of the two fighters. For example, t1 at (4,0) and t2 at (2,0) give (3,0).
        Vector3 centerPos = (t1.position + t2.position) / 2;
        float disMagnitude = (t1.position - t2.position).magnitude;
        Vector3 destPos = centerPos - cam.transform.forward * disMagnitude * zoomFactor;
        // With followTimeDelta 0.8 the camera covers most of the gap each physics step. Within
        // 0.05 it snaps to the target.
        cam.transform.position = Vector3.Slerp(cam.transform.position, destPos, followTimeDelta);
        if ((destPos - cam.transform.position).magnitude <= 0.05f)
        {
            cam.transform.position = destPos;
        }
    }
    private void FixedUpdate()
    {
        FixedCammeraFollowSmoth();
    }

}
