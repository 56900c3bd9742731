// Stand-in for Edy's vehicle physics (EVP): the vehicle controller keeps the inputs and limits that
// the game sets, the camera controller its target and follow setting, the vehicle audio its switch.
// There is no vehicle physics here.
namespace EVP
{
	using UnityEngine;

	public class VehicleController : MonoBehaviour
	{
		public float steerInput;
		public float throttleInput;
		public float brakeInput;
		public float handbrakeInput;
		public float maxSpeedForward;
		public float maxSpeedReverse;
		public float maxDriveForce;

		/// <summary>
		/// Puts the car upright: only its turn about the vertical axis is kept.
		/// </summary>
		public void ResetVehicle()
		{
			Quaternion rotation = transform.rotation;
			float length = (float)System.Math.Sqrt(rotation.y * rotation.y + rotation.w * rotation.w);
			transform.rotation = length > 0 ? new Quaternion(0, rotation.y / length, 0, rotation.w / length) : Quaternion.identity;
		}
	}

	public class VehicleCameraController : MonoBehaviour
	{
		public Transform target;
		public SmoothFollowSettings smoothFollowSettings = new SmoothFollowSettings();

		[System.Serializable]
		public class SmoothFollowSettings
		{
			public bool followVelocity = true;
		}
	}

	public class VehicleAudio : MonoBehaviour
	{
	}
}
