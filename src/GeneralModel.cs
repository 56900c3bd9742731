using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the chosen level and car, the busted meter, the timer and the per-level data, reached
/// through game.model.general. Each per-level array needs an entry for every level index.
/// </summary>
public class GeneralModel : GameElements {

	public int selectedLevel;
	public int selectedCar;
	public int cameraAngle;
	public int saved_cash;
	public bool away;
	public bool isTimeUp;
	public float health;
	public float coef;
	public Slider rangeSlider;
	public Text timer_text;

	public int[] level_cash;
	public float[] level_time;
	public float[] busted_time;
	public string[] objective;
	public string[] hint;

}
