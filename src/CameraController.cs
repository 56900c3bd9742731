using UnityEngine;

public class CameraController : GameElements {
	void Start()
	{
		game.view.mainCamera.GetComponent<EVP.VehicleCameraController> ().enabled = false;   // FOR CAM B/W SWITCH
		// The follow controller stays off for half a second. SetCameraAngles then turns it back on
		// with its target.
		Invoke ("SetCameraAngles", 0.5f);    // Player Follow b/w 1st and 3rd rd camera angle selction
	}
	/*
	 * Initializing Cameras
	 */
	public void SetCameraAngles()
	{
		game.view.mainCamera.GetComponent<EVP.VehicleCameraController> ().enabled = true;
		// Angle 0 follows the car's velocity. Every other angle does not.
		if(game.model.general.cameraAngle == 0)
		{
			game.view.mainCamera.GetComponent<EVP.VehicleCameraController>().smoothFollowSettings.followVelocity = true;
		}else
		{
			game.view.mainCamera.GetComponent<EVP.VehicleCameraController>().smoothFollowSettings.followVelocity = false;
		}
		game.view.mainCamera.GetComponent<EVP.VehicleCameraController>().target = game.view.gangster_car.allCameras[game.model.general.selectedCar].cam[game.model.general.cameraAngle];
	}
	/*
	 * changing from first to third person Camera Angle
	 */
	public void ChangeCameraAngles()
	{
		game.model.general.cameraAngle++;
		// Wraps to 0 past the selected car's last camera. With three cameras it goes 0, 1, 2, 0.
		if(game.model.general.cameraAngle>=game.view.gangster_car.allCameras[game.model.general.selectedCar].cam.Length)
		{
			game.model.general.cameraAngle = 0;
		}

		SetCameraAngles();
	}
}
