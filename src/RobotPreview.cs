using UnityEngine;

// The robot preview of the Robots tab: while enabled it turns about the up axis, so the robot under it
// is seen from every side.
public class RobotPreview : MonoBehaviour
{
    public float degreesPerSecond = 30f;

    void Update()
    {
        transform.rotation = Quaternion.AngleAxis(degreesPerSecond * Time.deltaTime, new Vector3(0, 1, 0)) * transform.rotation;
    }
}
