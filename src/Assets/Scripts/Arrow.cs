/*
 * Each frame, while anything is tagged ParkingPoint, turns this object to face LifeDome.
 */
using UnityEngine;

public class Arrow : MonoBehaviour
{

    Transform objectToLookAt;
    
    void Update()
    {
        if (GameObject.FindWithTag("ParkingPoint"))
        {
            objectToLookAt = GameObject.Find("LifeDome").transform;
            transform.LookAt(objectToLookAt);
        }
    }
}
