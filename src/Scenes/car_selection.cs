/*
 * Builds the car selection scene: a menu-music camera and a CarSelection component with its click
 * sound, four prices and one car image and one side button per price. Each side button carries a
 * highlight and a lock, plus the select and buy buttons, cash texts and a required-cash bar.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes {

	public static void car_selection()
	{
		MainCamera ("menu_music");

		CarSelection selection = Add<CarSelection> ("CarSelection");
		selection.ad = ClickSource (selection.gameObject);
		selection.ac = Clip ("ac");
		selection.car_price = new int[] { 0, 1000, 2000, 3000 };
		// Sized from the prices, so each price has exactly one car.
		selection.cars = new GameObject[selection.car_price.Length];
		selection.sideCars = Add ("SideCars", selection.transform);

		// Each side car's child 0 is its highlight and child 1 its lock
		for (int i = 0; i < selection.cars.Length; i++) {
			selection.cars [i] = Image ("Car" + (i + 1), selection.transform, "car" + (i + 1)).gameObject;
			Button side = Button ("SideCar" + (i + 1), selection.sideCars.transform, "side_car" + (i + 1));
			Image ("Highlight" + (i + 1), side.transform, "highlight");
			Image ("Lock" + (i + 1), side.transform, "lock");
		}
		// Both fields hold the same array object, not a copy.
		selection.cars_view = selection.cars;

		selection.uiBtn = new GameObject[] {
			Button ("SelectButton", selection.transform, "select").gameObject,
			Button ("BuyButton", selection.transform, "buy").gameObject
		};
		selection.cash_text = Text ("Cash", selection.transform);
		selection.purchase_price = Text ("Price", selection.transform);
		selection.RequiredCashBar = Image ("RequiredCashBar", selection.transform, "required_cash").gameObject;
	}

}
