/*
 * Each frame sets this Image's sprite from CurrentHealth, using the general model's rangeSlider
 * value.
 */
using UnityEngine;
using UnityEngine.UI;


public class HealthFill : GameElements {

    public Sprite[] CurrentHealth;
	void Update()
    {
        // The cast applies before the division: 57.8 becomes 57, and 57 / 10 gives index 5.
        int val = ((int)game.model.general.rangeSlider.value / 10);

        GetComponent<Image>().sprite = CurrentHealth[val];
    }
}
