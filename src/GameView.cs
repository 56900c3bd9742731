/*
 * Groups view references: the gangster and police car sets, levels, stations, the UI, the main
 * camera and the bl_MiniMap.
 */
using UnityEngine;

public class GameView : GameElements {

	#region Fields
	public GangsterCars gangster_car;
	public PoliceCars police_car;
	public Levels levels;
	public PoliceStations police_station;
	public UI user_interface;

	public GameObject mainCamera;

    public bl_MiniMap mini_map; 

    #endregion

}
