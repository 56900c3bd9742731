/*
 * Makes a police car chase the player with its NavMesh agent: after a 0.5 second delay, it
 * re-targets agentTarget every frame. Touching the gangster-tagged car stops the agent, clears the
 * away flag, feeds the busted bar and starts the siren. Leaving resumes the agent, sets away, runs
 * cooldown and stops the siren.
 */
using UnityEngine;
using UnityEngine.UI;

public class PoliceCarChase : GameElements {

    private UnityEngine.AI.NavMeshAgent agent;
    private int level;
    private bool isActive;

    void Start()
    {
        agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        isActive = false;
        // Until this fires, Update skips SetDestination.
        Invoke("RepositionPoliceCar", 0.5f);
    }

    void RepositionPoliceCar()
    {
        isActive = true;
    }

    void Update()
    {
        if (isActive)
        {
           setAgentDestination();

        }
        // cooldown runs every frame on each police car, whether or not that car is chasing.
        game.controller.gangster.cooldown();
    }

    public void StoptheNavmeshAgent()
    {
        agent.Stop();
    }
    public void ResumetheNavmeshAgent()
    {
        agent.Resume();
    }

    void setAgentDestination()
    {
        agent.SetDestination(game.model.police.agentTarget.position);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "gangster")
        {
            StoptheNavmeshAgent();
            game.model.general.away = false;
            game.controller.gangster.bustedBarStart();

            game.controller.sound.PlayPoliceSiren();

        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.tag == "gangster")
        {
            game.controller.gangster.bustedBarStart();
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "gangster")
        {
            Debug.Log("Far From Gangster");
            ResumetheNavmeshAgent();
            game.model.general.away = true;
            game.controller.gangster.cooldown();
            
            game.controller.sound.StopPoliceSiren();

        }
    }

}
