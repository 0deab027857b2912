/*
 * Counts down a time limit chosen from LevelID and shows it as mm:ss. When it runs out, it stores
 * Time'sUp in GameOver and loads GameOverScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TimerPerLevel : MonoBehaviour
{

    private float TimerForMinutes;
    private float TimerForSeconds;
    private float time;
    public Text TimerMinutesText;
    private int LevelID;

    // Use this for initialization
    void Start ()
    {
        LevelID = PlayerPrefs.GetInt("LevelID");

        // A LevelID outside 1..10 leaves time at 0, so the first Update ends the level as timed
        // out.
        if (LevelID == 1)
        {
            time = 200f;
        }
        if (LevelID == 2)
        {
            time = 300f;
        }
        if (LevelID == 3)
        {
            time = 400f;
        }
        if (LevelID == 4)
        {
            time = 550f;
        }
        if (LevelID == 5)
        {
            time = 650f;
        }
        if (LevelID == 6)
        {
            time = 720f;
        }
        if (LevelID == 7)
        {
            time = 740f;
        }
        if (LevelID == 8)
        {
            time = 770f;
        }
        if (LevelID == 9)
        {
            time = 800f;
        }
        if (LevelID == 10)
        {
            time = 850f;
        }
    }

    // Update is called once per frame
    void Update()
    {

        // Counting stops at or below 0.4 s, and since that is below 0.5 the else branch then ends
        // the level.
        if (time > 0.4f)
        {   
            time -= Time.deltaTime;
            // Both parts are floored: 125.7 s shows as 02:05.
            TimerForMinutes = Mathf.Floor(time / 60);
            TimerForSeconds = Mathf.Floor(time % 60);
            TimerMinutesText.text = TimerForMinutes.ToString("00") +":"+ TimerForSeconds.ToString("00");

        }
        else if (time < 0.5)
        {
            GameOver();
        }
    }

  public  void GameOver()
    {
        PlayerPrefs.SetString("GameOver", "Time'sUp");
        Application.LoadLevel("GameOverScene");
    }
}
