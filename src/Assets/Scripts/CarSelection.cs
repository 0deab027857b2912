/*
 * Vehicle picker that shows one child of the Main Camera at a time and spins it around its
 * vertical axis. It stores the choice in PlayerPrefs under OffroadVehicleID, which the gameplay
 * scene reads. vehicleID is 1-based and maps to child vehicleID-1. Next and previous move it
 * within 1..3, hiding the old child before showing the new one, and save each change at once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CarSelection : MonoBehaviour
{
    public AudioClip clickSound;
    private AudioSource audioSource;

    /// <summary>
    /// Stays in 1..3, so child indices 0..2 are used; Start always begins at 1, whatever was saved
    /// before.
    /// </summary>
    int vehicleID =1;

    public float carRotationSpeed = 90f;

    // Use this for initialization
    void Start ()
    {
        audioSource = Camera.main.gameObject.transform.GetComponent<AudioSource>();
        SetDefaultCar();
        GameObject.FindGameObjectWithTag("ads_obj").SendMessage("start_ad");
    }
	
	// Update is called once per frame
	void Update ()
	{
	    RotateCar();
	}

    void SetDefaultCar()
    {
        GameObject.Find("Main Camera").transform.GetChild(vehicleID-1).gameObject.SetActive(true);
        PlayerPrefs.SetInt("OffroadVehicleID", vehicleID);
        Debug.Log("OffroadVehicleID"+vehicleID);
    }
    void RotateCar()
    {
        GameObject.Find("Main Camera").transform.GetChild(vehicleID-1).Rotate(0,Time.deltaTime*carRotationSpeed,0);
    }

    public void OnNext()
    {
        audioSource.PlayOneShot(clickSound);
        if (vehicleID < 3)
        {
            vehicleID++;
            // After the increment the old child sits at vehicleID-2: going from 2 to 3 hides child
            // 1 and shows child 2.
            GameObject.Find("Main Camera").transform.GetChild(vehicleID - 2).gameObject.SetActive(false);
            GameObject.Find("Main Camera").transform.GetChild(vehicleID-1).gameObject.SetActive(true);
            PlayerPrefs.SetInt("OffroadVehicleID", vehicleID);
            Debug.Log("OffroadVehicleID" + vehicleID);
        }
    }

    public void OnPrev()
    {
        audioSource.PlayOneShot(clickSound);
        if (vehicleID > 1)
        {
            vehicleID--;
            // After the decrement the old child sits at vehicleID: going from 3 to 2 hides child 2
            // and shows child 1.
            GameObject.Find("Main Camera").transform.GetChild(vehicleID).gameObject.SetActive(false);
            GameObject.Find("Main Camera").transform.GetChild(vehicleID - 1).gameObject.SetActive(true);
            PlayerPrefs.SetInt("OffroadVehicleID", vehicleID);
            audioSource.PlayOneShot(clickSound);
            Debug.Log("OffroadVehicleID" + vehicleID);
        }
    }

    public void OnBack()
    {
        Application.LoadLevel("MainMenuScene");
        audioSource.PlayOneShot(clickSound);
    }

    public void OnSelect()
    {
        Application.LoadLevel("LevelSelectionScene");
        audioSource.PlayOneShot(clickSound);
    }
}
