/*
 * At start, copies the selected level index into the static level, gathers the children of levels
 * into Level, and activates only the child at that index.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

	public GameObject levels;
	public GameObject[] Level;
	public static int level;    

    // Use this for initialization
    void Start () {
        

		level = LevelSelection.current_level;
		
		Level = new GameObject[(levels.transform.childCount)];

		for (int i = 0; i < Level.Length; i++) {

			Level [i] = levels.transform.GetChild (i).gameObject;

            if (i == level) { 
				Level [i].SetActive (true);

            } else {
				Level [i].SetActive (false);

            }
        }	
	
	}

	void Update () {

	}
	
}
