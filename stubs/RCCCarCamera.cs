// Stands in for RCCCarCamera, the camera of the Realistic Car Controller asset: it holds the car that it follows.
using UnityEngine;

public class RCCCarCamera : MonoBehaviour
{
    public Transform playerCar;
}
