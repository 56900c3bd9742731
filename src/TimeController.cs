/*
 * Counts down the selected level's time each frame and shows it as m:ss. When less than one second
 * remains it triggers the general TimeUp.
 */
using UnityEngine;


public class TimeController : GameElements {

	public void  TimerFunction() 
	{
		game.model.general.level_time [game.model.general.selectedLevel] -= Time.deltaTime;
		int minutes = Mathf.FloorToInt (game.model.general.level_time [game.model.general.selectedLevel] / 60);
		// Example: 125.4 seconds gives 2 minutes and 5 seconds, shown as "2:05".
		int seconds = Mathf.FloorToInt (game.model.general.level_time [game.model.general.selectedLevel] - minutes * 60);
		game.model.general.timer_text.text = string.Format ("{0:0}:{1:00}", minutes, seconds);

		// Game Over when Time is Up
		if (game.model.general.level_time [game.model.general.selectedLevel] < 1 && game.model.general.isTimeUp) {
			game.controller.general.TimeUp();
			// Cleared so TimeUp runs only once, even though Update keeps decrementing the time.
			game.model.general.isTimeUp = false;
		}
	
	}

	void Update()
	{
		TimerFunction ();
	}


}
