/*
 * Holds references to the gameplay busted slider and the cash text.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlayUI : GameElements {

    public Slider bustedSlider;
    public Text cash_text;

}
