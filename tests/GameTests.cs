/*
 * Plays the game from outside: each test feeds UnityPlayer.Command the text commands a player
 * types, then checks the scene name, PlayerPrefs values, which objects are active and what reached
 * the console. That state is static and shared, so the constructor resets it and reloads the main
 * menu before each test, and parallel runs are turned off. StartLevel clicks through the menus
 * into gameplay, while ShowGameOver writes a result and loads the game-over scene directly. Every
 * command runs one 0.02 s frame after its action, so at timeScale 1 "wait N" advances N + 0.02 s.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the player does, on the stand-in scenes, and plays it with the player's commands.
public class GameTests
{
    /// <summary>
    /// Collects everything written through Console, including Debug.Log, OpenURL and PlayOneShot
    /// lines, so tests can search it with Contains.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every test. The reset comes
    /// before UnityPlayer.Start so that the scripts started in its first frame see none of the
    /// previous test's values; that frame's end swaps in the main menu and drops the old scene's
    /// objects and coroutines.
    /// </summary>
    public GameTests()
    {
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Application.quitRequested = false;
        UnityPlayer.Start();
    }

    static void Play(params string[] commands)
    {
        foreach (var command in commands)
        {
            UnityPlayer.Command(command);
        }
    }

    static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>
    /// Find sees only active objects, so naming an inactive one gives null and GetComponent then
    /// throws.
    /// </summary>
    static T Script<T>(string name) => GameObject.Find(name).GetComponent<T>();

    /// <summary>
    /// The sprite's name is the last part of its resource path, such as "3_2" for
    /// 2D/LevelSelection/3_2; a sprite whose png is missing loads as null, and this then throws.
    /// </summary>
    static string SpriteOf(string name) => Script<Image>(name).sprite.name;

    /// <summary>
    /// The clicks are play in the main menu, then select the vehicle, then select the level. Level
    /// selection opens with the highest unlocked level chosen, so UnlockedLevel decides which level
    /// starts.
    /// </summary>
    static GamePlayController StartLevel(int level)
    {
        PlayerPrefs.SetInt("UnlockedLevel", level);
        Play("click playPressed", "click OnSelect", "click OnSelect");
        return Script<GamePlayController>("GamePlay");
    }

    /// <summary>
    /// LoadScene only queues the scene; RunFrame swaps it in at the frame's end and then starts its
    /// scripts, so Start has already run on the result.
    /// </summary>
    static GameOver ShowGameOver(string result)
    {
        PlayerPrefs.SetString("GameOver", result);
        SceneManager.LoadScene("GameOverScene");
        PlayerLoop.RunFrame();
        return Script<GameOver>("GameOver");
    }

    [Fact]
    public void PlayLeavesTheMainMenuForVehicleSelection()
    {
        var menu = Script<MainMenuScene>("MainMenu");
        // The scene builds LoadingImage active, so false here shows that the menu's Start hid it.
        Assert.False(menu.loadingImage.activeSelf);
        Play("click playPressed");
        Assert.False(menu.logoImage.activeSelf || menu.moreAppBtn.activeSelf || menu.playBtn.activeSelf);
        Assert.True(menu.loadingImage.activeSelf);
        Assert.Equal("VehicleSelection", Scene);
    }

    [Fact]
    public void EscapeAsksBeforeTheGameQuits()
    {
        var menu = Script<MainMenuScene>("MainMenu");
        // PressKey holds the key for the next frame, which is this command's own frame, so
        // GetKeyDown is true in exactly that frame's Update.
        Play("key Escape");
        Assert.True(menu.exitDialogue.activeSelf);
        Play("click NoButtonOnClick");
        Assert.False(menu.exitDialogue.activeSelf);
        Assert.False(Application.quitRequested);
        Play("click YesButtonOnClick");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void StoreButtonsOpenTheirPages()
    {
        const string storePage = "Opens https://play.google.com/store/apps/details?id=com.cyravo.driving.offroad.truck.simulator&hl=en";
        Play("click moreAppsPressed");
        Assert.Contains("Opens market://search?q=pub:CyraVo", output.ToString());
        Play("click RateUsPressed");
        Assert.Contains(storePage, output.ToString());
        // Clearing the output makes the next Contains prove that OnReview printed the page again.
        output.GetStringBuilder().Clear();
        // With CallRU at 2, this level-complete screen shows the rating dialog, as the third such
        // screen in a row does in the level-complete test.
        PlayerPrefs.SetInt("CallRU", 2);
        var gameOver = ShowGameOver("LevelComplete");
        Assert.True(gameOver.rateUsDialog.activeSelf);
        Play("click OnReview");
        Assert.Contains(storePage, output.ToString());
        Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));
        Assert.False(gameOver.rateUsDialog.activeSelf);
    }

    [Fact]
    public void VehicleSelectionTurnsAndStepsThroughThreeVehicles()
    {
        Play("click playPressed");
        // The scene builds the three vehicles as children of Main Camera, so child index i is
        // vehicle ID i + 1.
        var vehicles = GameObject.Find("Main Camera").transform;
        Func<int, bool> shown = index => vehicles.GetChild(index).gameObject.activeSelf;
        Assert.True(shown(0) && !shown(1) && !shown(2));
        var angle = vehicles.GetChild(0).eulerAngles.y;
        Play("wait 1");
        Assert.True(vehicles.GetChild(0).eulerAngles.y > angle);
        // Prev on vehicle 1 and Next on vehicle 3 both leave the ID where it is: it stays in 1 to
        // 3 and does not wrap.
        Play("click OnPrev");
        Assert.Equal(1, PlayerPrefs.GetInt("OffroadVehicleID"));
        Play("click OnNext", "click OnNext", "click OnNext");
        Assert.Equal(3, PlayerPrefs.GetInt("OffroadVehicleID"));
        Assert.True(!shown(0) && !shown(1) && shown(2));
        Play("click OnPrev");
        Assert.Equal(2, PlayerPrefs.GetInt("OffroadVehicleID"));
        Assert.True(!shown(0) && shown(1) && !shown(2));
        Play("click OnSelect");
        Assert.Equal("LevelSelectionScene", Scene);
        Assert.Equal(2, PlayerPrefs.GetInt("OffroadVehicleID"));
        Play("click OnBack", "click OnBack");
        Assert.Equal("MainMenuScene", Scene);
    }

    [Fact]
    public void LevelSelectionOpensUnlockedLevelsAndSelectsOne()
    {
        PlayerPrefs.SetInt("UnlockedLevel", 3);
        Play("click playPressed", "click OnSelect");
        var levels = Script<LevelSelectionScene>("LevelSelection");
        // GetChild(0) is each level button's Lock child: with three levels unlocked it is hidden
        // for level 3 and shown for level 4. A selected level shows its _2 sprite and the others
        // their _1 sprite.
        Assert.False(GameObject.Find("3").transform.GetChild(0).gameObject.activeSelf);
        Assert.True(GameObject.Find("4").transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("LevelID"));
        Assert.Equal(("3_2", "2_1"), (SpriteOf("3"), SpriteOf("2")));
        Play("click SelectLevel 2");
        Assert.Equal(2, PlayerPrefs.GetInt("LevelID"));
        Assert.Equal(("3_1", "2_2"), (SpriteOf("3"), SpriteOf("2")));
        Play("click SelectLevel 4");
        Assert.True(levels.lockImage.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("LevelID"));
        Play("click okBtnOnClick");
        Assert.False(levels.lockImage.activeSelf);
        Play("click OnBack");
        Assert.Equal("VehicleSelection", Scene);
        Play("click OnSelect", "click OnSelect");
        Assert.Equal("GamePlayOffroad", Scene);
    }

    [Fact]
    public void LevelSelectionStillOpensOnceTheLastLevelIsComplete()
    {
        // Completing level 10 must not unlock an eleventh level, and level selection still opens
        // with 10 chosen and its 10_2 image loaded.
        PlayerPrefs.SetInt("UnlockedLevel", 10);
        PlayerPrefs.SetInt("LevelID", 10);
        ShowGameOver("LevelComplete");
        Play("click OnMainMenueBtnClick", "click playPressed", "click OnSelect");
        Assert.Equal(10, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.Equal(10, PlayerPrefs.GetInt("LevelID"));
        Assert.Equal("10_2", SpriteOf("10"));
    }

    [Fact]
    public void GameplayControlsPauseHelpRestartAndLeave()
    {
        Play("click playPressed", "click OnNext");
        var game = StartLevel(1);
        // OnNext before StartLevel moved from vehicle 1 to vehicle 2, so vehicles[1] is the one
        // shown and the one the camera follows.
        Assert.True(game.vehicles[1].activeSelf && !game.vehicles[0].activeSelf && !game.vehicles[2].activeSelf);
        Assert.Same(game.vehicles[1].transform, Script<RCCCarCamera>("Main Camera").playerCar);
        // A level opens paused behind its objective dialog; at timeScale 0 each frame's deltaTime
        // is 0, so game time and every WaitForSeconds stand still.
        Assert.Equal(0, Time.timeScale);
        Assert.True(game.gameObjectiveDialog.activeSelf);
        Play("click playBtnContinueOnCliCk");
        Assert.Equal(1, Time.timeScale);
        Assert.False(game.gameObjectiveDialog.activeSelf);
        Play("click puaseBtnOnClick");
        Assert.Equal(0, Time.timeScale);
        Assert.True(game.pauseGameDialogueBg.activeSelf);
        Play("click resumeBtnOnClick");
        Assert.Equal(1, Time.timeScale);
        Assert.False(game.pauseGameDialogueBg.activeSelf);
        Play("click helpBtnOnClick");
        Assert.Equal(0, Time.timeScale);
        Assert.True(game.gameObjectiveDialog.activeSelf && game.okBtn.activeSelf && !game.playContinueBtn.activeSelf);
        Play("click OkBtnOnClickToHideHelpDialgue");
        Assert.Equal(1, Time.timeScale);
        Assert.False(game.gameObjectiveDialog.activeSelf);
        Play("click restartBtnOnClick");
        Assert.NotSame(game, Script<GamePlayController>("GamePlay"));
        Assert.Equal(0, Time.timeScale);
        Play("click mainMenuBtnOnClick");
        Assert.Equal("MainMenuScene", Scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TwoPointLevelMovesTheSpotThenCompletes()
    {
        StartLevel(5);
        var vehicle = GameObject.FindWithTag("Player");
        var objectives = vehicle.GetComponent<Objectives>();
        Assert.Equal("Follow the arrow direction and drive towards spotted area in the MiniMap", objectives.objectiveText.text);
        // Level 5 starts the point on ParkingPosition5 at (500, 0, 100), and its first trigger
        // moves it to ParkingPosition2 at (200, 0, 100).
        Assert.Equal(objectives.parkingPositions[4].transform.position, objectives.parkingPoint.transform.position);
        // trigger sends OnTriggerEnter, with the parking point's Collider, to the first active
        // object tagged Player, which is the chosen vehicle.
        Play("click playBtnContinueOnCliCk", "trigger ParkingPoint");
        Assert.Equal(objectives.parkingPositions[1].transform.position, objectives.parkingPoint.transform.position);
        Assert.True(objectives.pickDropCamera.activeSelf);
        Assert.False(Camera.main.enabled);
        // Counting each command's extra frame, the vehicle is held kinematic 1.04 s after the
        // trigger and released by 11.58 s, when the destination marker and main camera return.
        Play("wait 1");
        Assert.True(vehicle.GetComponent<Rigidbody>().isKinematic);
        Play("wait 10.5");
        Assert.False(vehicle.GetComponent<Rigidbody>().isKinematic);
        Assert.True(objectives.nextPointDestination.activeSelf);
        Assert.True(Camera.main.enabled);
        Play("trigger ParkingPoint");
        Assert.False(objectives.parkingPoint.activeSelf);
        // After the second trigger, 9.54 s of play leave the level running and 10.06 s end it, so
        // the switch to the game-over scene falls between the two.
        Play("wait 9.5");
        Assert.Equal("GamePlayOffroad", Scene);
        Play("wait 0.5");
        Assert.Equal("GameOverScene", Scene);
        Assert.Equal("LevelComplete", PlayerPrefs.GetString("GameOver"));
    }

    [Fact]
    public void WaterAndLostHeartsFailTheLevel()
    {
        StartLevel(1);
        Play("click playBtnContinueOnCliCk", "trigger water");
        Assert.Equal("GamePlayOffroad", Scene);
        Play("wait 1");
        Assert.Equal("GameOverScene", Scene);
        Assert.Equal("GameFail", PlayerPrefs.GetString("GameOver"));

        // hit sends OnCollisionEnter with an inactive Rock; two hits hide Heart2 while the level
        // goes on, and a third fails it within a second.
        Play("click OnRestartBtnClick", "click playBtnContinueOnCliCk", "hit", "hit");
        Assert.False(GameObject.FindWithTag("Player").GetComponent<Objectives>().heartLife[1].activeSelf);
        Play("wait 1");
        Assert.Equal("GamePlayOffroad", Scene);
        Play("hit", "wait 1");
        Assert.Equal("GameOverScene", Scene);
    }

    [Fact]
    public void TimerCountsDownToTimesUp()
    {
        StartLevel(1);
        // About 20.04 s of play leave the timer reading 02:59, and 180 s more end the level as
        // time's up.
        Play("click playBtnContinueOnCliCk", "wait 20");
        Assert.Equal("02:59", Script<Text>("Timer").text);
        Play("wait 180");
        Assert.Equal("GameOverScene", Scene);
        Assert.Equal("Time'sUp", PlayerPrefs.GetString("GameOver"));
    }

    [Fact]
    public void LevelCompleteUnlocksTheNextLevelAndAsksForARating()
    {
        PlayerPrefs.SetInt("UnlockedLevel", 3);
        PlayerPrefs.SetInt("LevelID", 3);
        var gameOver = ShowGameOver("LevelComplete");
        Assert.Equal(4, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.True(gameOver.levelCompleteDialog.activeSelf && gameOver.NextButton.activeSelf);
        Assert.False(gameOver.rateUsDialog.activeSelf);
        Play("click OnNextBtnClick");
        Assert.Equal(4, PlayerPrefs.GetInt("LevelID"));
        Assert.Equal("GamePlayOffroad", Scene);

        // With CallRU starting unset, the first two level-complete screens hide the rating dialog
        // and the third shows it; RateUs at 1 keeps it hidden, and on level 10 Next is hidden as
        // well.
        Assert.False(ShowGameOver("LevelComplete").rateUsDialog.activeSelf);
        Assert.True(ShowGameOver("LevelComplete").rateUsDialog.activeSelf);
        PlayerPrefs.SetInt("RateUs", 1);
        PlayerPrefs.SetInt("CallRU", 2);
        PlayerPrefs.SetInt("LevelID", 10);
        gameOver = ShowGameOver("LevelComplete");
        Assert.False(gameOver.rateUsDialog.activeSelf || gameOver.NextButton.activeSelf);
        Play("click OnRestartBtnClick");
        Assert.Equal("GamePlayOffroad", Scene);
    }

    [Theory]
    [InlineData("Time'sUp", "TimesUpDialog")]
    [InlineData("GameFail", "GameOverDialog")]
    public void FailedLevelShowsItsDialog(string result, string dialog)
    {
        ShowGameOver(result);
        Assert.NotNull(GameObject.Find(dialog));
        Assert.Null(GameObject.Find("LevelCompleteDialog"));
        Play("click OnMainMenueBtnClick");
        Assert.Equal("MainMenuScene", Scene);
    }

    [Theory]
    [InlineData("Crashed")]
    [InlineData("Violation1")]
    [InlineData("Violation2")]
    public void CrashAndViolationsShowTheirTagAndOnlyRestart(string result)
    {
        var gameOver = ShowGameOver(result);
        // The Tag image's sprite is named after the result, so each result needs a png of that
        // name; Restart_1 is built active, so null shows that the screen hid it.
        Assert.Equal(result, SpriteOf("Tag"));
        Assert.True(gameOver.restart2.activeSelf && !gameOver.NextButton.activeSelf);
        Assert.Null(GameObject.Find("Restart_1"));
    }

    [Fact]
    public void ArrowPointsAtTheParkingPoint()
    {
        StartLevel(1);
        var arrow = GameObject.Find("Arrow").transform;
        Play("show");
        // 45 degrees is the yaw from the arrow at the origin to ParkingPosition1 at (100, 0, 100),
        // atan2(100, 100), and no other parking position gives it. Update runs even at timeScale
        // 0, so the arrow aims while the level is paused.
        Assert.Equal(45, arrow.eulerAngles.y, 3);
        Play("click playBtnContinueOnCliCk", "trigger ParkingPoint", "wait 1");
        Assert.Equal(45, arrow.eulerAngles.y, 3);
    }

    [Fact]
    public void WheelsSpinOnlyWhileTheGameRuns()
    {
        var wheel = StartLevel(1).vehicles[0].transform.GetChild(0);
        Play("wait 1");
        // While paused, deltaTime is 0 and the wheel stays at 0; after 1.04 s of play its x angle
        // passes 300, which the unwrapped Rotate sums allow.
        Assert.Equal(0, wheel.eulerAngles.x);
        Play("click playBtnContinueOnCliCk", "wait 1");
        Assert.True(wheel.eulerAngles.x > 300);
    }

    [Fact]
    public void ParkingMarkerChangesColourEverySecond()
    {
        StartLevel(1);
        var material = Script<Renderer>("LifeDome").material;
        Play("click playBtnContinueOnCliCk");
        // Each wait 1 lasts 1.02 s, and the colour read after each one steps through red, green
        // and yellow, then back to red.
        foreach (var colour in new[] { Color.red, Color.green, Color.yellow, Color.red })
        {
            Play("wait 1");
            Assert.Equal(colour, material.color);
        }
    }

    [Fact]
    public void TrafficHeadsForItsTarget()
    {
        StartLevel(1);
        var target = GameObject.Find("TrafficTarget").transform;
        target.position = new Vector3(7, 0, 7);
        Play("show");
        // The one frame that show runs is enough for the agent's destination to match the moved
        // target exactly.
        Assert.Equal(target.position, Script<NavMeshAgent>("TrafficCar").destination);
    }
}
