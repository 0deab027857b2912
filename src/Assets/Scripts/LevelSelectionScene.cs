/*
 * Level picker that unlocks buttons up to UnlockedLevel and stores the chosen level in PlayerPrefs
 * under LevelID for the gameplay scene. Level buttons are found by the names "1" to "10". A
 * button's first child is its lock overlay, and an inactive overlay marks the level as playable.
 * The selected button gets its "_2" sprite and the others their "_1" sprite, loaded from
 * Resources/2D/LevelSelection.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelectionScene : MonoBehaviour
{
    public GameObject loadImage;
    public GameObject lockImage;
    public GameObject okBtn;
    public AudioClip clickSound;
    private AudioSource audioSource;

    
    // Use this for initialization
	void Start ()
    {
        lockImage.SetActive(false);
        audioSource = Camera.main.gameObject.transform.GetComponent<AudioSource>();
        SetDefaultLevel();
    }

    void showAd()
    {
        GameObject.FindGameObjectWithTag("ads_obj").SendMessage("start_ad");
    }
    void SetDefaultLevel()
    {
        loadImage.SetActive(false);
        // A fresh install has no UnlockedLevel, read as 0, so level 1 is unlocked by default.
        if (PlayerPrefs.GetInt("UnlockedLevel") == 0)
        {
            PlayerPrefs.SetInt("UnlockedLevel", 1);
        }

            for (int i = 1; i <= PlayerPrefs.GetInt("UnlockedLevel"); i++)
            {
                 GameObject.Find(i.ToString()).transform.GetChild(0).gameObject.SetActive(false);
            }

            // Preselects the highest unlocked level: UnlockedLevel 3 sets LevelID 3 and highlights
            // button 3.
            PlayerPrefs.SetInt("LevelID", PlayerPrefs.GetInt("UnlockedLevel"));
            GameObject.Find(PlayerPrefs.GetInt("UnlockedLevel").ToString()).GetComponent<Image>().sprite = Resources.Load <Sprite>("2D/LevelSelection/" + PlayerPrefs.GetInt("UnlockedLevel").ToString() + "_2");
    }

    public void SelectLevel(Button button)
    {
        audioSource.PlayOneShot(clickSound);
        // The button's name is its level number; an active lock child means the level is still
        // locked, so only the lock notice appears.
        if (!GameObject.Find(button.name).transform.GetChild(0).gameObject.activeSelf)
        {
            PlayerPrefs.SetInt("LevelID", int.Parse(button.name));
            GameObject.Find(button.name).GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/LevelSelection/" + button.name + "_2");
            // Resets each of the other nine buttons to its unselected sprite.
            for (int i = 1; i <= 10; i++)
            {
                if (i == int.Parse(button.name))
                {
                    continue;
                }
                GameObject.Find(i.ToString()).GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/LevelSelection/" + i + "_1");
            }
        }
        else
        {
            lockImage.SetActive(true);
        }
    }

    public void OnBack()
    {
        audioSource.PlayOneShot(clickSound);
        Application.LoadLevel("VehicleSelection");
    }

    public void okBtnOnClick()
    {
        audioSource.PlayOneShot(clickSound);
        lockImage.SetActive(false);
    }

    public void OnSelect()
    {
        audioSource.PlayOneShot(clickSound);
        loadImage.SetActive(true);
        Application.LoadLevel("GamePlayOffroad");
    }
}
