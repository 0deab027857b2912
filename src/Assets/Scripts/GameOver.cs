/*
 * Result screen that reads the GameOver string left in PlayerPrefs by the gameplay scripts and
 * shows the matching dialog and sound. On a completed level it also raises UnlockedLevel, capped
 * at 10. It counts completions in CallRU and offers the rate-us dialog on the third. Restart and
 * next reload the scene one build index before this one, so they depend on gameplay coming
 * directly before this scene in the build order.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GameOver : MonoBehaviour
{
    public GameObject restart2;
    public GameObject rateUsDialog;
    public GameObject timesUpDialog;
    public GameObject levelCompleteDialog;
    public GameObject gameoverDialog;
    public GameObject NextButton;
    public GameObject loadingImage;
    public AudioClip clickSound;
    public AudioClip levelCompleteSound;
    public AudioClip timesUpSound;
    public AudioClip levelFailSound;
    private AudioSource audiosource;
  
	// Use this for initialization
	void Start ()
	{
	    GameObject.FindGameObjectWithTag("ads_obj").SendMessage("start_ad");
        loadingImage.gameObject.SetActive(false);
	    audiosource = Camera.main.gameObject.transform.GetComponent<AudioSource>();
	    GameStatus();
	}

     void showAd()
    {
        GameObject.FindGameObjectWithTag("ads_obj").SendMessage("start_ad");
    }


    void GameStatus()
    {
        Debug.Log(PlayerPrefs.GetString("GameOver"));

        // Contains is used and the checks run in order, so the first matching word decides the
        // outcome.
        if (PlayerPrefs.GetString("GameOver").Contains("LevelComplete"))
        {
            // Unlocks only when the finished level was the highest unlocked one: LevelID 4 with
            // UnlockedLevel 4 makes it 5, while replaying level 2 leaves it at 4.
            if (PlayerPrefs.GetInt("LevelID") == PlayerPrefs.GetInt("UnlockedLevel") && PlayerPrefs.GetInt("UnlockedLevel") < 10)
            {
                PlayerPrefs.SetInt("UnlockedLevel", (PlayerPrefs.GetInt("UnlockedLevel") + 1));
            }
            audiosource.PlayOneShot(levelCompleteSound);
            levelCompleteDialog.SetActive(true);
            // Level 10 is the last, so no next level is offered.
            if (PlayerPrefs.GetInt("LevelID") == 10)
            {
                NextButton.SetActive(false);
            }
            // Counts completions: 0 becomes 1, any other value gains one.
            if (PlayerPrefs.GetInt("CallRU") == 0)
            {
                PlayerPrefs.SetInt("CallRU",1);
            }
            else
            {
                PlayerPrefs.SetInt("CallRU",PlayerPrefs.GetInt("CallRU")+1);
            }

            // The third counted completion may show the rate-us dialog; CallRateUs resets the
            // count only when it actually shows it.
            if (PlayerPrefs.GetInt("CallRU") == 3)
            {
                CallRateUs();
            }
            
        }
        else if (PlayerPrefs.GetString("GameOver").Contains("Time'sUp"))
        {
            audiosource.PlayOneShot(timesUpSound);
            timesUpDialog.SetActive(true);
        }
        else if (PlayerPrefs.GetString("GameOver").Contains("GameFail"))
        {
            audiosource.PlayOneShot(levelFailSound);
            gameoverDialog.SetActive(true);
        }
        else if (PlayerPrefs.GetString("GameOver").Contains("Crashed"))
        {
            // GameObject.Find returns only active objects, so Tag, Restart_1 and Next must be
            // active at this point; the sprite comes from a Resources path.
            GameObject.Find("Tag").GetComponent<Image>().sprite = Resources.Load <Sprite>("2D/GameOver/Crashed");
            GameObject.Find("Restart_1").SetActive(false);
            GameObject.Find("Next").SetActive(false);
            restart2.SetActive(true);
        }
        else if (PlayerPrefs.GetString("GameOver").Contains("Violation1"))
        {
            GameObject.Find("Tag").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GameOver/Violation1");
            GameObject.Find("Restart_1").SetActive(false);
            GameObject.Find("Next").SetActive(false);
            restart2.SetActive(true);
        }
        else if (PlayerPrefs.GetString("GameOver").Contains("Violation2"))
        {
            GameObject.Find("Tag").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GameOver/Violation2");
            GameObject.Find("Restart_1").SetActive(false);
            GameObject.Find("Next").SetActive(false);
            restart2.SetActive(true);
        }
       
    }

    public void OnMainMenueBtnClick()
    {
        audiosource.PlayOneShot(clickSound);
        SceneManager.LoadScene("MainMenuScene");
    }
    
    public void OnRestartBtnClick()
    {
        audiosource.PlayOneShot(clickSound);
        Application.LoadLevel(Application.loadedLevel - 1);
    }

    
    public void OnNextBtnClick()
    {
        audiosource.PlayOneShot(clickSound);
        // LevelID is raised before reloading, so Objectives and TimerPerLevel set up the next
        // level in their Start methods.
        PlayerPrefs.SetInt("LevelID",PlayerPrefs.GetInt("LevelID")+1);
        loadingImage.gameObject.SetActive(true);
        Application.LoadLevel(Application.loadedLevel - 1);
    }

    public void OnFeedback()
    {
        audiosource.PlayOneShot(clickSound);
        rateUsDialog.SetActive(false);
    }

    public void OnReview()
    {
        audiosource.PlayOneShot(clickSound);
        // RateUs at 1 keeps CallRateUs from showing the dialog again.
        PlayerPrefs.SetInt("RateUs", 1);
        rateUsDialog.SetActive(false);
        AGameUtils.rateUsLink();
    }

    public void OnCross()
    {
        audiosource.PlayOneShot(clickSound);
        rateUsDialog.SetActive(false);
    }

    void CallRateUs()
    {
        if (PlayerPrefs.GetInt("RateUs") == 0)
        {
            rateUsDialog.SetActive(true);
            PlayerPrefs.SetInt("CallRU",0);
        }
    }

}
