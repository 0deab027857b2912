/*
 * Main menu handlers. Escape, the Android back key, opens an exit dialog whose buttons quit or
 * close it. Play hides the logo and buttons and shows a loading image before loading
 * VehicleSelection. The more-apps and rate buttons open store links through AGameUtils.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class MainMenuScene : MonoBehaviour
{
    public GameObject moreAppBtn;
    public GameObject playBtn;
    public GameObject exitDialogue;
    public GameObject loadingImage;
    public GameObject logoImage;
    public AudioClip clickSound;
    private AudioSource audiosource;
   

    // Use this for initialization
    void Start () {
	    loadingImage.gameObject.SetActive(false);
	    exitDialogue.gameObject.SetActive(false);
	    audiosource = Camera.main.gameObject.transform.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update () {
        // Checked each frame; pressing again while the dialog is open just keeps it shown.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            exitDialogue.gameObject.SetActive(true);
        }
    }

    public void YesButtonOnClick()
    {
        audiosource.PlayOneShot(clickSound);
        // Application.Quit has no effect in the editor.
        Application.Quit();
    }

    public void NoButtonOnClick()
    {
        audiosource.PlayOneShot(clickSound);
        exitDialogue.gameObject.SetActive(false);
    }

    public void playPressed()
    {
        logoImage.SetActive(false);
        moreAppBtn.SetActive(false);
        playBtn.SetActive(false);
        loadingImage.gameObject.SetActive(true);
        Application.LoadLevel("VehicleSelection");
        audiosource.PlayOneShot(clickSound);
    }

    public void moreAppsPressed()
    {
        audiosource.PlayOneShot(clickSound);
        AGameUtils.moreAppsLink();
    }

    public void RateUsPressed()
    {
        audiosource.PlayOneShot(clickSound);
        AGameUtils.rateUsLink();
    }

    

}
