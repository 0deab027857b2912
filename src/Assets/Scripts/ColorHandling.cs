/*
 * Every second, starting one second after Start, cycles this object's material color from red to
 * green to yellow and back to red; any other starting color is replaced by red first.
 */
using UnityEngine;

public class ColorHandling : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        InvokeRepeating("ColorChange",1,1);   
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    void ColorChange()
    {
        if (this.gameObject.GetComponent<Renderer>().material.color == Color.red)
        {
            this.gameObject.GetComponent<Renderer>().material.color = Color.green;
        }
        else if (this.gameObject.GetComponent<Renderer>().material.color == Color.green)
        {
            this.gameObject.GetComponent<Renderer>().material.color = Color.yellow;
        }
        else
        {
            this.gameObject.GetComponent<Renderer>().material.color = Color.red;
        }
    }
}
