/*
 * At start, reads the static CarSelection.selected_car, activates the matching child of Cars and
 * hands its VehicleController to gameManager. It then tunes the NavMesh agent of the object named
 * police_car1 for that car. Only choices 0 to 3 are handled; any other value only logs a message
 * in both steps.
 */
using UnityEngine;
using UnityEngine.UI;

public class VehiclesManager : MonoBehaviour {

    public GameObject Cars;

    private int car_select;
    private UnityEngine.AI.NavMeshAgent nma;
    public GameManager gameManager;

	// Use this for initialization
	void Start () {

        car_select = CarSelection.selected_car;

        CarSelections();

        // GameObject.Find skips inactive objects, so police_car1 must be active when Start runs.
        nma = GameObject.Find("police_car1").GetComponent<UnityEngine.AI.NavMeshAgent>();

        PoliceCarSettings();
    }


    void CarSelections()
    {
        if (car_select == 0)
        {
            Cars.transform.GetChild(0).gameObject.SetActive(true);
            gameManager.SetSelectedVehicle(Cars.transform.GetChild(0).GetComponent<EVP.VehicleController>());
        }

        else if (car_select == 1)
        {
            Cars.transform.GetChild(1).gameObject.SetActive(true);
            gameManager.SetSelectedVehicle(Cars.transform.GetChild(1).GetComponent<EVP.VehicleController>());

        }

        else if (car_select == 2)
        {
            Cars.transform.GetChild(2).gameObject.SetActive(true);
            gameManager.SetSelectedVehicle(Cars.transform.GetChild(2).GetComponent<EVP.VehicleController>());

        }

        else if (car_select == 3)
        {
            Cars.transform.GetChild(3).gameObject.SetActive(true);
            gameManager.SetSelectedVehicle(Cars.transform.GetChild(3).GetComponent<EVP.VehicleController>());

        }

        else
        {
            Debug.Log("No Car Found");
        }
    }

    /// <summary>
    /// Choice 0 gives stopping distance 6 and speed 8, choice 1 gives 5, choice 2 gives 8, and
    /// choice 3 gives 8 with speed 8; choices 1 and 2 keep the agent's existing speed.
    /// </summary>
    void PoliceCarSettings()
    {
        if (car_select == 0)
        {   
            nma.stoppingDistance = 6f;
            nma.speed = 8f;

        }

        else if (car_select == 1)
        {
            nma.stoppingDistance = 5f;
        }
        else if (car_select == 2)
        {
            nma.stoppingDistance = 8f;
        }

        else if (car_select == 3)
        {
            nma.stoppingDistance = 8f;
            nma.speed = 8f;

        }
        else
        {
            Debug.Log("No Car Found");
        }
    }

	
	// Update is called once per frame
	void Update () {
	
	}
}
