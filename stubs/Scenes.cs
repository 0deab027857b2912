// Stands in for the game's Unity scenes, in build order: each builds only the objects that its scripts look up
// by name or tag or take in their public fields, with the scripts on them and those fields linked.
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public static class Scenes
{
    public static readonly (string name, Action build)[] buildOrder =
    {
        ("MainMenuScene", BuildMainMenu),
        ("VehicleSelection", BuildVehicleSelection),
        ("LevelSelectionScene", BuildLevelSelection),
        ("GamePlayOffroad", BuildGamePlay),
        ("GameOverScene", BuildGameOver),
    };

    static GameObject Make(string name, bool active = true, Transform parent = null, string tag = "Untagged")
    {
        var gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.parent = parent;
        gameObject.SetActive(active);
        return gameObject;
    }

    static GameObject MainCamera(bool withAds = true)
    {
        var camera = Make("Main Camera", tag: "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        if (withAds)
        {
            Make("Ads", tag: "ads_obj").AddComponent<AdsManager>();
        }
        return camera;
    }

    /// <summary>
    /// The clip holds only a name and no sound data, unlike a real AudioClip; the AudioSource here
    /// prints that name instead of playing anything.
    /// </summary>
    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    static void BuildMainMenu()
    {
        MainCamera(false);
        var menu = Make("MainMenu").AddComponent<MainMenuScene>();
        menu.moreAppBtn = Make("MoreAppsButton");
        menu.playBtn = Make("PlayButton");
        menu.exitDialogue = Make("ExitDialogue", false);
        menu.loadingImage = Make("LoadingImage");
        menu.logoImage = Make("Logo");
        menu.clickSound = Clip("clickSound");
    }

    static void BuildVehicleSelection()
    {
        var camera = MainCamera();
        for (int i = 1; i <= 3; i++)
        {
            Make("Vehicle" + i, false, camera.transform);
        }
        Make("CarSelection").AddComponent<CarSelection>().clickSound = Clip("clickSound");
    }

    static void BuildLevelSelection()
    {
        MainCamera();
        var levels = Make("LevelSelection").AddComponent<LevelSelectionScene>();
        levels.loadImage = Make("LoadingImage");
        levels.lockImage = Make("LockDialog", false);
        levels.okBtn = Make("OkButton", true, levels.lockImage.transform);
        levels.clickSound = Clip("clickSound");
        for (int i = 1; i <= 10; i++)
        {
            var button = Make(i.ToString());
            button.AddComponent<Image>().sprite = Resources.Load<Sprite>("2D/LevelSelection/" + i + "_1");
            button.AddComponent<Button>();
            Make("Lock", true, button.transform);
        }
    }

    static void BuildGamePlay()
    {
        var camera = MainCamera();
        camera.AddComponent<RCCCarCamera>();
        var game = Make("GamePlay").AddComponent<GamePlayController>();
        game.pauseGameDialogueBg = Make("PauseDialog", false);
        game.gameObjectiveDialog = Make("ObjectiveDialog");
        game.okBtn = Make("OkButton", true, game.gameObjectiveDialog.transform);
        game.playContinueBtn = Make("PlayButton", true, game.gameObjectiveDialog.transform);
        game.woodlog = Make("WoodLog");
        game.clickSound = Clip("clickSound");

        var objectiveText = Make("ObjectiveText", true, game.gameObjectiveDialog.transform).AddComponent<Text>();
        var pickDropCamera = Make("PickDropCamera", false);
        var parkingPoint = Make("LifeDome", tag: "ParkingPoint");
        parkingPoint.AddComponent<Collider>();
        parkingPoint.AddComponent<Renderer>();
        parkingPoint.AddComponent<ColorHandling>();
        var parkingPositions = new GameObject[7];
        for (int i = 0; i < parkingPositions.Length; i++)
        {
            parkingPositions[i] = Make("ParkingPosition" + (i + 1));
            parkingPositions[i].transform.position = new Vector3(100 * (i + 1), 0, 100);
        }
        var nextPointDestination = Make("NextPointDestination", false);
        var heartLife = new[] { Make("Heart1"), Make("Heart2"), Make("Heart3") };
        game.vehicles = new GameObject[3];
        for (int i = 0; i < game.vehicles.Length; i++)
        {
            var vehicle = game.vehicles[i] = Make("Vehicle" + (i + 1), false, tag: "Player");
            vehicle.AddComponent<Rigidbody>();
            var objectives = vehicle.AddComponent<Objectives>();
            objectives.objectiveText = objectiveText;
            objectives.pickDropCamera = pickDropCamera;
            objectives.mainCamera = camera;
            objectives.parkingPoint = parkingPoint;
            objectives.parkingPositions = parkingPositions;
            objectives.nextPointDestination = nextPointDestination;
            objectives.heartLife = heartLife;
            Make("Wheel", true, vehicle.transform).AddComponent<CarMove>();
        }

        Make("Arrow").AddComponent<Arrow>();
        Make("Water", tag: "water").AddComponent<Collider>();
        var timer = Make("Timer");
        timer.AddComponent<TimerPerLevel>().TimerMinutesText = timer.AddComponent<Text>();
        var trafficTarget = Make("TrafficTarget");
        trafficTarget.transform.position = new Vector3(50, 0, -20);
        var trafficCar = Make("TrafficCar");
        trafficCar.AddComponent<NavMeshAgent>();
        trafficCar.AddComponent<PathFinding>().NavMeshTargetPoint = trafficTarget;
    }

    static void BuildGameOver()
    {
        MainCamera();
        var gameOver = Make("GameOver").AddComponent<GameOver>();
        gameOver.restart2 = Make("Restart_2", false);
        gameOver.rateUsDialog = Make("RateUsDialog", false);
        gameOver.timesUpDialog = Make("TimesUpDialog", false);
        gameOver.levelCompleteDialog = Make("LevelCompleteDialog", false);
        gameOver.gameoverDialog = Make("GameOverDialog", false);
        gameOver.NextButton = Make("Next");
        gameOver.loadingImage = Make("LoadingImage");
        gameOver.clickSound = Clip("clickSound");
        gameOver.levelCompleteSound = Clip("levelCompleteSound");
        gameOver.timesUpSound = Clip("timesUpSound");
        gameOver.levelFailSound = Clip("levelFailSound");
        Make("Tag").AddComponent<Image>();
        Make("Restart_1");
    }
}
