/*
 * Runs the delivery objective of one gameplay scene, using the collisions and trigger entries of
 * the object it sits on. Start reads LevelID to pick the objective text and to move the single
 * parkingPoint to one of parkingPositions. Each entry into the ParkingPoint trigger switches to
 * pickDropCamera, freezes the Player vehicle and counts the stop. Levels 1 to 4 finish after one
 * stop, 5 to 9 after two and level 10 after three. Hearts lost to collisions or touching water
 * fail the level, and the outcome reaches GameOverScene through the GameOver PlayerPrefs string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class Objectives : MonoBehaviour
{
    public Text objectiveText;
    public GameObject pickDropCamera;
    public GameObject mainCamera;
    public GameObject parkingPoint;
    public GameObject[] parkingPositions;
    public GameObject nextPointDestination;
    public GameObject[] heartLife;

    /// <summary>
    /// Static, so every Objectives instance shares it and it survives scene reloads; Start sets it
    /// back to 0 each time.
    /// </summary>
    static int parkingPointsCounter;
    int lifeCounter;

    // Use this for initialization
    void Start () {

        parkingPointsCounter = 0;
        lifeCounter = 0;
        nextPointDestination.SetActive(false);
        parkingPoint.SetActive(true);
	    // Several levels reuse a position, for example levels 3 and 7 both start at
	    // parkingPositions[2]; level 10 needs at least seven entries.
	    if (PlayerPrefs.GetInt("LevelID") == 1)
        {
             objectiveText.GetComponent<Text>().text = "Follow the arrow direction and drive towards spotted area in the MiniMap";
            parkingPoint.transform.position = parkingPositions[0].transform.position;
        }
        if (PlayerPrefs.GetInt("LevelID") == 2)
        {
            objectiveText.GetComponent<Text>().text = "Go to arrow direction and drive to red spot area in the MiniMap";
            parkingPoint.transform.position = parkingPositions[1].transform.position;
        }
        if (PlayerPrefs.GetInt("LevelID") == 3)
        {
            objectiveText.GetComponent<Text>().text = "Follow the arrow direction and go to destination point";
            parkingPoint.transform.position = parkingPositions[2].transform.position;
        }
        if (PlayerPrefs.GetInt("LevelID") == 4)
        {
            objectiveText.GetComponent<Text>().text = "Go to arrow direction which lead to destination point";
            parkingPoint.transform.position = parkingPositions[3].transform.position;
        }
        if (PlayerPrefs.GetInt("LevelID") == 5)
        {
            objectiveText.GetComponent<Text>().text = "Follow the arrow direction and drive towards spotted area in the MiniMap";
            parkingPoint.transform.position = parkingPositions[4].transform.position;
        }
        if (PlayerPrefs.GetInt("LevelID") == 6)
        {
            objectiveText.GetComponent<Text>().text = "Go to arrow direction and drive towards spotted area in the MiniMap";
            parkingPoint.transform.position = parkingPositions[5].transform.position;
        }
        if (PlayerPrefs.GetInt("LevelID") == 7)
        {
            objectiveText.GetComponent<Text>().text = "Drive towards red spot area in the MiniMap by following arrow direction";
            parkingPoint.transform.position = parkingPositions[2].transform.position;
        }
        if (PlayerPrefs.GetInt("LevelID") == 8)
        {
            objectiveText.GetComponent<Text>().text = "Drive towards red spot area in the MiniMap by following arrow direction";
            parkingPoint.transform.position = parkingPositions[4].transform.position;
        }
        if (PlayerPrefs.GetInt("LevelID") == 9)
        {
            objectiveText.GetComponent<Text>().text = "Follow the arrow direction and drive towards red spot area in the MiniMap";
            parkingPoint.transform.position = parkingPositions[0].transform.position;
        }
        if (PlayerPrefs.GetInt("LevelID") == 10)
        {
            objectiveText.GetComponent<Text>().text = "Follow the arrow direction and drive towards spotted area in the MiniMap";
            parkingPoint.transform.position = parkingPositions[6].transform.position;
        }
        Debug.Log("LevelID "+PlayerPrefs.GetInt("LevelID"));
    }

    IEnumerator StopVehicle()
    {
        yield return new WaitForSeconds(0.3f);
        // Waits 0.3 s after the trigger, then makes the Rigidbody on the Player-tagged object or
        // its parents kinematic so physics no longer moves it.
        GameObject.FindGameObjectWithTag("Player").GetComponentInParent<Rigidbody>().isKinematic = true;
    }

    IEnumerator StartVehicle()
    {
        // At an intermediate stop the vehicle stays frozen for 10 s, the same delay LevelComplete
        // uses at a final stop; one second after release the view returns to the main camera.
        yield return new WaitForSeconds(10f);
        GameObject.FindGameObjectWithTag("Player").GetComponentInParent<Rigidbody>().isKinematic = false;
        StartCoroutine(ReferToNextPoint(1f));
    }

    IEnumerator ReferToNextPoint(float time)
    {
        yield return new WaitForSeconds(time);
        // Shows the next-destination notice for four seconds while switching from pickDropCamera
        // back to the main camera.
        nextPointDestination.SetActive(true);
        pickDropCamera.SetActive(false);
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>().enabled = true;
        yield return new WaitForSeconds(4);
        nextPointDestination.SetActive(false);
        Debug.Log("nexpoint =="+nextPointDestination.activeSelf);

    }

    void OnCollisionEnter(Collision collision)
    {
        Debug.Log(collision.gameObject.tag);
        // Only collisions with untagged objects cost a heart. lifeCounter is both the number of
        // hearts lost and the index of the next heart to hide, and the bound check keeps it from
        // indexing past heartLife.
        if (collision.gameObject.tag == "Untagged")
        {
            if (lifeCounter < heartLife.Length)
            {
                heartLife[lifeCounter].gameObject.SetActive(false);
                lifeCounter++;
            }
           
        }
    }

    void OnTriggerEnter(Collider collider)
    {
        Debug.Log("I am in ObjectiveScript Trigger");

        if (collider.gameObject.tag == "water")
        {
            // Started by name as a coroutine; it fails the level after one second.
            StartCoroutine("GameFail");
        }

        if (collider.gameObject.tag == "ParkingPoint")
        {
            Debug.Log("Inside parking Trigger");
            pickDropCamera.SetActive(true);
            // The count decides which stop this is: in level 10 the first entry moves the point to
            // parkingPositions[4], the second moves it to parkingPositions[1], and the third
            // completes the level.
            parkingPointsCounter++;
            // Disabling the main Camera component lets pickDropCamera render alone until
            // ReferToNextPoint enables it again.
            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>().enabled = false;
            StartCoroutine("StopVehicle");
            // Levels 1 to 4 finish at the first stop: the point is hidden and GameOverScene loads
            // 10 s later.
            if (PlayerPrefs.GetInt("LevelID") == 1 && parkingPointsCounter == 1)
            {
                parkingPoint.SetActive(false);
                StartCoroutine(LevelComplete(10f));
            }

            if (PlayerPrefs.GetInt("LevelID") == 2 && parkingPointsCounter == 1)
            {
                parkingPoint.SetActive(false);
                StartCoroutine(LevelComplete(10f));
            }

            if (PlayerPrefs.GetInt("LevelID") == 3 && parkingPointsCounter == 1)
            {
                parkingPoint.SetActive(false);
                StartCoroutine(LevelComplete(10f));
            }

            if (PlayerPrefs.GetInt("LevelID") == 4 && parkingPointsCounter == 1)
            {
                parkingPoint.SetActive(false);
                StartCoroutine(LevelComplete(10f));
            }

            // Two-stop levels: the first entry moves parkingPoint to its second position and
            // starts StartVehicle; the second hides the point and completes the level after 10 s.
            if (PlayerPrefs.GetInt("LevelID") == 5)
            {
                if (parkingPointsCounter == 1)
                {
                    parkingPoint.transform.position = parkingPositions[1].transform.position;
                    StartCoroutine("StartVehicle");
                }
                if (parkingPointsCounter == 2)
                {
                    parkingPoint.SetActive(false);
                    StartCoroutine(LevelComplete(10f));
                }
            }

            if (PlayerPrefs.GetInt("LevelID") == 6)
            {
                if (parkingPointsCounter == 1)
                {
                    parkingPoint.transform.position = parkingPositions[3].transform.position;
                    StartCoroutine("StartVehicle");
                }
                if (parkingPointsCounter == 2)
                {
                    parkingPoint.SetActive(false);
                    StartCoroutine(LevelComplete(10f));
                }
            }

            if (PlayerPrefs.GetInt("LevelID") == 7)
            {
                if (parkingPointsCounter == 1)
                {
                    parkingPoint.transform.position = parkingPositions[6].transform.position;
                    StartCoroutine("StartVehicle");
                }
                if (parkingPointsCounter == 2)
                {
                    parkingPoint.SetActive(false);
                    StartCoroutine(LevelComplete(10f));
                }
            }

            if (PlayerPrefs.GetInt("LevelID") == 8)
            {
                if (parkingPointsCounter == 1)
                {
                    parkingPoint.transform.position = parkingPositions[1].transform.position;
                    StartCoroutine("StartVehicle");
                }
                if (parkingPointsCounter == 2)
                {
                    parkingPoint.SetActive(false);
                    StartCoroutine(LevelComplete(10f));
                }
            }

            if (PlayerPrefs.GetInt("LevelID") == 9)
            {
                if (parkingPointsCounter == 1)
                {
                    parkingPoint.transform.position = parkingPositions[3].transform.position;
                    StartCoroutine("StartVehicle");
                }
                if (parkingPointsCounter == 2)
                {
                    parkingPoint.SetActive(false);
                    StartCoroutine(LevelComplete(10f));
                }
            }

            if (PlayerPrefs.GetInt("LevelID") == 10)
            {
                if (parkingPointsCounter == 1)
                {
                    parkingPoint.transform.position = parkingPositions[4].transform.position;
                    StartCoroutine("StartVehicle");
                }
                if (parkingPointsCounter == 2)
                {
                    parkingPoint.transform.position = parkingPositions[1].transform.position;
                    StartCoroutine("StartVehicle");
                }
                if (parkingPointsCounter == 3)
                {
                    parkingPoint.SetActive(false);
                    StartCoroutine(LevelComplete(10f));
                }
            }

        }
    }

    IEnumerator LevelComplete(float time)
    {
        yield return new WaitForSeconds(time);
        // GameOverScene reads this string to choose its dialog.
        PlayerPrefs.SetString("GameOver", "LevelComplete");
        Application.LoadLevel("GameOverScene");
    }

    IEnumerator GameFail()
    {
        yield return new WaitForSeconds(1);
        PlayerPrefs.SetString("GameOver", "GameFail");
        Application.LoadLevel("GameOverScene");
    }

	// Update is called once per frame
	void Update ()
	{
	    // Re-checked every frame, so a further GameFail coroutine starts on each frame after the
	    // last heart is lost until the scene changes; with an empty heartLife array this holds
	    // from the first frame.
	    if (lifeCounter == heartLife.Length)
	    {
	        StartCoroutine("GameFail");
	    }
	}
}
