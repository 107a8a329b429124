using System.Linq;
using UnityEngine;

/// <summary>
/// Allow levels to be used with larger robots that don't fit properly
/// </summary>
public class RescaleLevelForRobots : MonoBehaviour
{
	/// <summary>
	/// Positions, object scales and orthographic camera sizes are all multiplied by this factor.
	/// For example, a child at (1, 0, 3) moves to (2, 0, 6).
	/// </summary>
	private const float scale = 2.0f;
	private const float thresholdSize = 0.4f;
	/// <summary>
	/// Exact display-name match against RobotInfo.current.name. Only these robots trigger the
	/// enlargement.
	/// </summary>
	private static string[] resizeFor = { "Tetrix OmniBot", "TETRIX Mantis", "TETRIX Ranger", "VEX Clawbot", "MATRIX Rover" };

	void Awake()
	{
		// RobotInfo.current must already be set when this component wakes, or this line throws.
		if (resizeFor.Contains(RobotInfo.current.name))
		{
			Resize();
		}
	}
	
	void Resize()
	{
		Debug.Log("Rescaling level");
		// Only direct children are changed. Grandchildren follow through the parent's scale, and
		// cameras are zoomed out instead of being moved.
		foreach(Transform child in transform)
		{
			if (child.camera)
			{
				child.camera.orthographicSize *= scale;
			}
			else
			{
				// World position is scaled about the world origin, not about this object, so
				// content stays proportionate only relative to that origin.
				child.position *= scale;
				child.localScale *= scale;
			}
		}
	}
}
