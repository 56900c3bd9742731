/*
 * Each physics step moves this object's z scale one unit toward 0 while isOpenRequest is true, and
 * toward 150 otherwise; DoorTrigger and EndPoint set that flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoorScaling : GameElements {

    public bool isOpenRequest;

    void Start()
    {
        isOpenRequest = false;
    }

    void FixedUpdate()
    {
        if (isOpenRequest)
        {
            OpenTheDoor();
        }

        else
        {
            CloseTheDoor();
        }

    }

    void OpenTheDoor()
    {
        // The bound is checked before the step, so a z of 0.5 ends at -0.5.
        if (transform.localScale.z > 0)
        {
            transform.localScale += new Vector3(0, 0, -1);
        }
        
    }

    void CloseTheDoor()
    {
        if (transform.localScale.z < 150)
        {
            transform.localScale += new Vector3(0, 0, 1);
        }

    }

}
