using UnityEngine;

// Allows references to game
public class GameElements : MonoBehaviour
{
	// Get MVC class
	public PoliceGame game
	{
		// Each read runs FindObjectOfType, which searches the scene and returns null if no
		// PoliceGame exists.
		get 
		{ 
			return FindObjectOfType<PoliceGame>(); 
		}
	}
}
