using System.Linq;
using UnityEngine;

/// <summary>
/// Start point that places the robot so the named child marker on the robot, rather than the
/// robot's pivot, lands on this start point.
/// </summary>
public class SPchild_robotmarker : StartPoint
{
	public string markerName;

	public override Transform GetRobotTransform(Transform currentRobot) 
	{
		// Find searches by name or path among the robot's children. Each robot prefab needs a
		// child named markerName for the offset to apply.
		Transform robotMarker = currentRobot.Find(markerName);
		
		if (robotMarker != null)
		{
			//Update height from destination
			var pos = robotMarker.position;
			// Uses the robot's own height so that only the horizontal offset between marker and
			// pivot shifts the start point.
			pos.y = currentRobot.position.y;
			// Change sp data, not shadow transform, or changes to position and rotation never persist
			transform.position = transform.parent.rotation * (currentRobot.position - pos) + transform.parent.position;
			// Removes the marker's rotation and keeps the robot's, so the marker ends up facing
			// the parent's orientation.
			transform.rotation = currentRobot.rotation * Quaternion.Inverse(robotMarker.rotation) * transform.parent.rotation;
		}
		else
		{
			Debug.Log("Could not find robot position reference marker");
			// Change sp data, not shadow transform, or changes to position and rotation never persist
			transform.localPosition = Vector3.zero;
			// Without a marker, this start point falls back to exactly the parent's position and
			// rotation.
			transform.localRotation = Quaternion.identity;
		}
		// Returns this start point's own transform, which has just been modified, rather than a
		// copy.
		return transform;
	}
}
