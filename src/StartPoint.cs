using UnityEngine;

// A place in a level where the robot starts.
public class StartPoint : MonoBehaviour
{
    public virtual Transform GetRobotTransform(Transform currentRobot)
    {
        return transform;
    }
}
