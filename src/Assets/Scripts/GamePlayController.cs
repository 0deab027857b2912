/*
 * Sets up a gameplay scene. It activates the vehicle matching OffroadVehicleID, aims the
 * RCCCarCamera at it, and freezes time while the objective dialog is shown. The other methods are
 * UI handlers that show or hide the pause and objective dialogs. They set Time.timeScale to 0
 * while a dialog is up and back to 1 when play resumes.
 */
using UnityEngine;
using Random = System.Random;

using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class GamePlayController : MonoBehaviour
{

    public GameObject pauseGameDialogueBg;
    public GameObject gameObjectiveDialog;
    public GameObject okBtn;
    public GameObject playContinueBtn;
    /// <summary>
    /// Indexed by OffroadVehicleID minus one; IDs 1..3 use elements 0..2.
    /// </summary>
    public GameObject[] vehicles;
    public GameObject woodlog;
    public AudioClip clickSound;
    private AudioSource audiosource;

    // Use this for initialization
    void Start ()
	{
	    audiosource = Camera.main.gameObject.transform.GetComponent<AudioSource>();
         gameObjectiveDialog.SetActive(true);
	    okBtn.SetActive(false);
        pauseGameDialogueBg.SetActive(false);
        woodlog.SetActive(false);
        // An ID outside 1..3 matches no branch, leaving the vehicles and the camera target as set
        // in the scene.
        if (PlayerPrefs.GetInt("OffroadVehicleID") == 1)
         {
             vehicles[0].gameObject.SetActive(true);
             vehicles[1].gameObject.SetActive(false);
             GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCCCarCamera>().playerCar = vehicles[0].transform;
         }
        if (PlayerPrefs.GetInt("OffroadVehicleID") == 2)
        {
            vehicles[0].gameObject.SetActive(false);
            vehicles[1].gameObject.SetActive(true);
            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCCCarCamera>().playerCar = vehicles[1].transform;
        }
        if (PlayerPrefs.GetInt("OffroadVehicleID") == 3)
        {
            vehicles[0].gameObject.SetActive(false);
            vehicles[1].gameObject.SetActive(false);
            vehicles[2].gameObject.SetActive(true);
            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCCCarCamera>().playerCar = vehicles[2].transform;
        }
         // Only a scale of exactly 1 is changed; play resumes when a dialog button sets it back to
         // 1.
         if (Time.timeScale == 1)
	    {
	        Time.timeScale = 0;
	    }
	}
	
	// Update is called once per frame
	void Update ()
	{
	   
	}

    public void puaseBtnOnClick()
    {
        audiosource.PlayOneShot(clickSound);
        pauseGameDialogueBg.SetActive(true);
        Time.timeScale = 0;
        GameObject.FindGameObjectWithTag("ads_obj").SendMessage("start_ad");

    }

    public void resumeBtnOnClick()
    {
        audiosource.PlayOneShot(clickSound);
        pauseGameDialogueBg.SetActive(false);
        Time.timeScale = 1;
    }

    public void restartBtnOnClick()
    {
        audiosource.PlayOneShot(clickSound);
        pauseGameDialogueBg.SetActive(false);
        // Reloads the current scene; timeScale is still 0 from pausing and Start keeps it at 0, so
        // the objective dialog is the way back into play.
        Application.LoadLevel(Application.loadedLevel);
    }

    public void mainMenuBtnOnClick()
    {
        audiosource.PlayOneShot(clickSound);
        // Time.timeScale persists across scene loads, so it is reset before the menu loads.
        Time.timeScale = 1;
        Application.LoadLevel("MainMenuScene");
    }

    public void helpBtnOnClick()
    {
        audiosource.PlayOneShot(clickSound);
       // Help mode shows okBtn and hides playContinueBtn, so the dialog closes through
       // OkBtnOnClickToHideHelpDialgue.
       gameObjectiveDialog.SetActive(true);
        okBtn.SetActive(true);
        playContinueBtn.SetActive(false);
        Time.timeScale = 0;
    }

    public void playBtnContinueOnCliCk()
    {
        audiosource.PlayOneShot(clickSound);
        Time.timeScale = 1;
        gameObjectiveDialog.gameObject.SetActive(false);
    }

    public void OkBtnOnClickToHideHelpDialgue()
    {
        audiosource.PlayOneShot(clickSound);
        okBtn.SetActive(false);
        gameObjectiveDialog.gameObject.SetActive(false);
        Time.timeScale = 1;
    }
}
