using UnityEngine;

public class CarMove : MonoBehaviour
{
   
    // Update is called once per frame
    void Update()
    {
        // Spins about the local X axis at 350 degrees per second, independent of frame rate.
        transform.Rotate(Vector3.right * 350 * Time.deltaTime);
    }
}
