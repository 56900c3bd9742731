/*
 * Groups references to the gangster, police, general and sound model components.
 */
using UnityEngine;

public class GameModel : GameElements {

	public GangsterModel gangster;
	public PoliceModel police;
	public GeneralModel general;
	public SoundModel sounds;

}
