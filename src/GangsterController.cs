/*
 * Drives the player's car. At start it shows only the selected car, records its transform as the
 * gangster target, derives a health rate from the level's busted time and caches the car's vehicle
 * controller. UI handlers write throttle, steering, brake and handbrake values into that
 * controller and switch the matching light pairs, while Update may override steering from the
 * on-screen wheel or the accelerometer. Health rises in cooldown and falls in bustedBarStart at
 * the same rate, chosen by the shared away flag. Start must run before any handler, since they all
 * use the cached controller.
 */
using UnityEngine;
using UnityEngine.UI;

public class GangsterController : GameElements {

	private EVP.VehicleController vc;
	private bool isReverse;
	void Start()
	{
		activateSelectedCar ();				// to activate selected car
		setPositionOfActiveCar ();			// To get car position
		setCoefficent ();					// players busted coefficent
		game.model.general.rangeSlider.value = game.model.general.health;   // players health
		vc = game.view.gangster_car.car [game.model.general.selectedCar].GetComponent<EVP.VehicleController>();   // Getting Vehice Controller
		// UI Buttons Settings
		game.view.user_interface.ForwardButton.image.sprite = game.view.user_interface.ForwardPressed;
		// Forward is the starting mode, so the forward button shows pressed and the reverse button
		// shows its disabled sprite, matching isReverse being false.
		game.view.user_interface.ReverseButton.image.sprite = game.view.user_interface.ReverseButton.spriteState.disabledSprite;
		isReverse = false;
	}

	// To activate selected Car nd deactivate other cars
	private void activateSelectedCar()
	{
		// Only the car at index selectedCar stays active; every other entry is disabled.
		for(int i=0;i<game.view.gangster_car.car.Length;i++)
		{
			if(i == game.model.general.selectedCar)
			{
				game.view.gangster_car.car[i].SetActive(true);
			}else
			{
				game.view.gangster_car.car[i].SetActive(false);
			}
		}
	}

	// To get car position
	private void setPositionOfActiveCar()
	{
		// The model's gangster target becomes the active car's transform.
		game.model.gangster.target = game.view.gangster_car.car[game.model.general.selectedCar].GetComponent<Transform>();
	}

	// Getting BustedTime Coeffeicient
	private void setCoefficent()
	{
		// Health units per second: health divided by the level's busted time, so a full bar drains
		// in that many seconds. Example: health 100 and busted time 20 give 5 per second.
		game.model.general.coef = game.model.general.health / game.model.general.busted_time [game.model.general.selectedLevel];
	}

	// Health Cooldown
	public void cooldown()
	{
		// The limit is checked before adding, so health can pass 100 slightly: 99.9 plus 5 × 0.05
		// gives 100.15.
		if (game.model.general.away && game.model.general.health <= 100)
		{
			// Scaling by Time.deltaTime makes the refill per second; if called every frame it
			// restores coef units each second.
			game.model.general.health += game.model.general.coef *Time.deltaTime;
			game.model.general.rangeSlider.value = game.model.general.health;
		} 
		else 
		{
			//do nothing
		}
	}

	public void bustedBarStart()
	{
		// Drains only while not away. Health can dip just below zero; from then on each call
		// triggers Busted instead of subtracting.
		if (!game.model.general.away) {
			if (game.model.general.health > 0)
			{
				game.model.general.health -= game.model.general.coef *Time.deltaTime;
				game.model.general.rangeSlider.value = game.model.general.health;
			} else {
				game.controller.general.Busted ();
			}
		}
	}

	// Setting Control UI
	public void setControls()
	{
		// Toggles between forward and reverse. While reverse is selected, inputControls sends -1.
		if (isReverse) 
		{
			game.view.user_interface.ForwardButton.image.sprite = game.view.user_interface.ForwardPressed;
			game.view.user_interface.ReverseButton.image.sprite = game.view.user_interface.ReverseButton.spriteState.disabledSprite;
			isReverse = false;
		} 
		else
		{
			// The stored flag, not the sprites, decides the throttle sign in inputControls.
			game.view.user_interface.ReverseButton.image.sprite = game.view.user_interface.ReversePressed;
			game.view.user_interface.ForwardButton.image.sprite = game.view.user_interface.ForwardButton.spriteState.disabledSprite;
			isReverse = true;
		}
	}

	// Simple Input For Forward/Backward movement
	public void inputControls()
	{
		int val;
		if(isReverse)
		{
			val = -1;
		}else
		{
			val = 1;
		}
		// Throttle is always full, +1 or -1; onLeave sets it back to 0.
		vc.throttleInput = val; 

		// Both children of the selected car's ReverseLights object turn on only for negative
		// throttle.
		if(vc.throttleInput < 0)
		{
			// Backward Movement Lights
			game.view.gangster_car.ReverseLights [game.model.general.selectedCar].transform.GetChild (0).GetComponent<Light> ().enabled = true;
			game.view.gangster_car.ReverseLights [game.model.general.selectedCar].transform.GetChild (1).GetComponent<Light> ().enabled = true;
		}
		else
		{
			game.view.gangster_car.ReverseLights [game.model.general.selectedCar].transform.GetChild (0).GetComponent<Light> ().enabled = false;
			game.view.gangster_car.ReverseLights [game.model.general.selectedCar].transform.GetChild (1).GetComponent<Light> ().enabled = false;
		}
	}

	// Removing Controls when not pressing control UI 
	public void onLeave()
	{
		// Reverse lights keep whatever state inputControls last set.
		vc.throttleInput = 0;
	}

	// Setting Controls from UI[Forward/Backward/Left/Right]
	public void btnSteerInput(int val)
	{
			// Update overwrites this every frame when the Steer preference is 0 or 2, so the
			// buttons take effect only under other Steer values.
			vc.steerInput = val;
	}

	public void Brake(int val)
	{
		vc.brakeInput = val;

		// Any positive brake value lights the brake pair; zero or negative turns it off.
		if(vc.brakeInput > 0)
		{
			// Brake lights on
			game.view.gangster_car.BackLights [game.model.general.selectedCar].transform.GetChild (0).GetComponent<Light> ().enabled = true;
			game.view.gangster_car.BackLights [game.model.general.selectedCar].transform.GetChild (1).GetComponent<Light> ().enabled = true;
		}
		else
		{
			game.view.gangster_car.BackLights [game.model.general.selectedCar].transform.GetChild (0).GetComponent<Light> ().enabled = false;
			game.view.gangster_car.BackLights [game.model.general.selectedCar].transform.GetChild (1).GetComponent<Light> ().enabled = false;
		}
	}

	// Resetting The Position of the Vehicle
	public void ResetThisVehicle()
	{
			vc.ResetVehicle ();
	}

	// Hand Brake
	public void HandBrake(int val)
	{
		// The regular brake input gets the same value, so releasing the handbrake with 0 also
		// clears a brake set through Brake.
		vc.brakeInput = val;
		vc.handbrakeInput = val; 
		if(vc.handbrakeInput > 0)
		{
			game.view.gangster_car.BackLights [game.model.general.selectedCar].transform.GetChild (0).GetComponent<Light> ().enabled = true;
			game.view.gangster_car.BackLights [game.model.general.selectedCar].transform.GetChild (1).GetComponent<Light> ().enabled = true;
		}
		else
		{
			game.view.gangster_car.BackLights [game.model.general.selectedCar].transform.GetChild (0).GetComponent<Light> ().enabled = false;
			game.view.gangster_car.BackLights [game.model.general.selectedCar].transform.GetChild (1).GetComponent<Light> ().enabled = false;
		}
	}

	// Real Time update of Input
	void Update () {
		// Steering Selection [if selected Slider]
		if(PlayerPrefs.GetInt("Steer")==0) 
		{
			// The first entry of steeringControls must carry a SteeringWheel component; its
			// clamped value is read every frame.
			vc.steerInput = game.view.user_interface.steeringControls[0].GetComponent<SteeringWheel>().GetClampedValue(); //Steer Control UI getting value
		}
		else if(PlayerPrefs.GetInt("Steer")==2)
		{
			// Device tilt on the x axis becomes steering as is, with no scaling.
			vc.steerInput = Input.acceleration.x;   // Accelerometer
		}
	}
}
