// Stand-in for Unity's navigation agent (UnityEngine.AI.NavMeshAgent): it keeps its settings, its
// destination and whether it is stopped. There is no nav mesh: it finds no path and does not drive.
namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		public float speed;
		public float stoppingDistance;
		public Vector3 destination;
		public bool isStopped;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}

		public void Stop()
		{
			isStopped = true;
		}

		public void Resume()
		{
			isStopped = false;
		}
	}
}
