// Stand-in for the waypoint mover (SWS.navMove): pausing and resuming stop and restart the
// NavMeshAgent that moves the object.
namespace SWS
{
	using UnityEngine;
	using UnityEngine.AI;

	public class navMove : MonoBehaviour
	{
		/// <summary>
		/// Stops the agent; for 0 seconds, until Resume.
		/// </summary>
		public void Pause(float seconds = 0f)
		{
			GetComponent<NavMeshAgent>().Stop();
			if (seconds > 0)
			{
				Invoke("Resume", seconds);
			}
		}

		public void Resume()
		{
			GetComponent<NavMeshAgent>().Resume();
		}
	}
}
