// Stand-in for the on-screen steering wheel (SteeringWheel): the player turns it by degrees.
using UnityEngine;

public class SteeringWheel : MonoBehaviour
{
	public float maximumSteeringAngle = 200f;
	public float wheelAngle;

	/// <summary>
	/// The turned angle over the maximum, clamped to -1..1.
	/// </summary>
	public float GetClampedValue()
	{
		return System.Math.Clamp(wheelAngle / maximumSteeringAngle, -1f, 1f);
	}
}
