/*
 * Once EndPoint sets isLevelEndBarrierOn, each physics step raises this object by 0.05 in local y
 * until y is at least -2; starting from -4, that takes 40 steps.
 */
using UnityEngine;
using UnityEngine.UI;


public class LevelEndEffect : GameElements {

    public bool isLevelEndBarrierOn;

    void Start()
    {
        isLevelEndBarrierOn = false;
    }

    void FixedUpdate()
    {
        if (isLevelEndBarrierOn)
        {
            LevelEndBarrier();
        }

    }
    void LevelEndBarrier()
    {

        if (transform.localPosition.y < -2)
        {

            transform.localPosition += new Vector3(0, 0.05f, 0);
        }
    }
}
