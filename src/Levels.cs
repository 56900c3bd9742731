/*
 * Positions holds one level's start, destination and police spawn objects. startingPosition
 * returns the entry at selectedLevel, so position needs one entry for each level index.
 */
using UnityEngine;

[System.Serializable]
public class Positions{

    public GameObject StartingPoint;
    public GameObject DestinationPoint;
    public GameObject[] PolicePositions;

}

public class Levels : GameElements{

    public GameObject[] level;
    public Positions[] position;

    public Positions startingPosition
    {
        get
        {
            return position[game.model.general.selectedLevel];
        }
    }

}
