/*
 * Keeps a NavMesh agent chasing a target by resetting its destination to the target's position
 * each frame; two public methods halt and resume its movement.
 */
using UnityEngine;

public class ChasingNav : MonoBehaviour {

	public Transform target;				              // target	
	private UnityEngine.AI.NavMeshAgent ag;	              // Agent Component

	void Start () {
		ag = GetComponent <UnityEngine.AI.NavMeshAgent> ();     // Getting NavMeshComponent
	}
	
	void Update () {
		ag.SetDestination (target.position);                      // Getting Target Positinon
	}
	public void StoptheNavmeshAgent()
	{
		ag.Stop();
	}
	public void ResumetheNavmeshAgent()
	{
		ag.Resume();
	}
}
