// Plays Unity's part in loading scenes: the scene files are not part of this code, so each scene's
// objects are built here, with blank textures and plain styles. Boot creates the objects kept
// across loads and starts the game at its main menu.
using System;
using UnityEngine;

public static class Scenes {
    public const int checkPointCount = 12;
    const float trackRadius = 100;

    public static void Boot() {
        EngineHost.Reset();
        EngineHost.sceneBuilder = Build;
        EngineHost.LoadLevel("mainMenuScene");
        // These belong to the first scene; StartUpSoundController_Script keeps its object at Start,
        // and the AdMob plug-in objects keep themselves.
        GameObject startUp = new GameObject("StartUpController");
        StartUpSoundController_Script sound = startUp.AddComponent<StartUpSoundController_Script>();
        sound.menuBGMusic = startUp.AddComponent<AudioSource>();
        sound.gamePlayBGMusic = startUp.AddComponent<AudioSource>();
        sound.buttonSoundSource = startUp.AddComponent<AudioSource>();
        UnityEngine.Object.DontDestroyOnLoad(new GameObject("AdmobMIRETRAObject").AddComponent<AdmobPlugin>());
        UnityEngine.Object.DontDestroyOnLoad(new GameObject("AdmobVNTISInterstitialObject").AddComponent<AdmobPlugin>());
    }

    /// <summary>Builds the named scene; carGarageScene's own script is not part of this code, so it stays empty.</summary>
    public static void Build(string name) {
        if (name == "mainMenuScene") {
            new GameObject("MainMenuController").AddComponent<MainMenuController_Script>();
            new GameObject("Ads").AddComponent<Ads>().IsShowAd = true;
        }
        else if (name == "settingsSoundMenu") {
            settingSoundVolumeController_Script settings = new GameObject("SettingsController").AddComponent<settingSoundVolumeController_Script>();
            settings.hudTexture = new Texture[9];
            for (int i = 0; i < 9; i++) settings.hudTexture[i] = new Texture();
        }
        else if (name == "levelSelectionScene") {
            new GameObject("LevelController").AddComponent<LevelController_Script>();
        }
        else if (name == "loadingScene") {
            new GameObject("Loading").AddComponent<LoadingScript>();
        }
        else if (name == "moreGamesScene") {
            new GameObject("MoreGamesController").AddComponent<MoreGamesController_Script>();
        }
        else if (name.StartsWith("gamePlayScene ")) {
            BuildRace();
        }
    }

    static void BuildRace() {
        // Checkpoints round a circle, each facing along the track.
        GameObject[] checkPoints = new GameObject[checkPointCount];
        for (int i = 0; i < checkPointCount; i++) {
            double angle = 2 * Math.PI * i / checkPointCount;
            checkPoints[i] = new GameObject(i.ToString());
            checkPoints[i].tag = "checkPoints";
            checkPoints[i].AddComponent<Collider>();
            checkPoints[i].transform.position = new Vector3((float) (trackRadius * Math.Sin(angle)), 0, (float) (trackRadius * Math.Cos(angle)));
            checkPoints[i].transform.forward = new Vector3((float) Math.Cos(angle), 0, (float) -Math.Sin(angle));
        }
        GameObject controller = new GameObject("carsController");
        carsController_Script cars = controller.AddComponent<carsController_Script>();
        controller.AddComponent<Timer_Script>();
        controller.AddComponent<PauseController_Script>();
        SoundController_Script sound = controller.AddComponent<SoundController_Script>();
        sound.engineSound = controller.AddComponent<AudioSource>();
        sound.lowEngineSound = controller.AddComponent<AudioSource>();
        controller.AddComponent<Ads>().IsShowAd = false;
        cars.playerCarArray = new GameObject[6];
        for (int i = 0; i < 6; i++) {
            cars.playerCarArray[i] = new GameObject("PlayerCar" + (i + 1));
            cars.playerCarArray[i].SetActive(false);
            cars.playerCarArray[i].AddComponent<Rigidbody>();
            PlayerCar_Script car = cars.playerCarArray[i].AddComponent<PlayerCar_Script>();
            car.FrontLeftWheel = new WheelCollider();
            car.FrontRightWheel = new WheelCollider();
            car.GearRatio = new float[] { 4.31f, 2.71f, 1.88f, 1.41f, 1.13f, 0.93f };
            car.transform.position = checkPoints[0].transform.position;
            car.transform.forward = checkPoints[0].transform.forward;
        }
        cars.enemyCarArray = new GameObject[5];
        for (int i = 0; i < 5; i++) cars.enemyCarArray[i] = new GameObject("Enemy_AICar0" + (i + 1));
        AI_Script[] rivals = {
            cars.enemyCarArray[0].AddComponent<AI_Script1>(), cars.enemyCarArray[1].AddComponent<AI_Script>(),
            cars.enemyCarArray[2].AddComponent<AI_Script2>(), cars.enemyCarArray[3].AddComponent<AI_Script3>(),
            cars.enemyCarArray[4].AddComponent<AI_Script3>() };
        for (int i = 0; i < 5; i++) {
            // Speeds from 30 down to 18 spread the rivals out: a lap of the track is about 620.
            rivals[i].speed = 30 - 3 * i;
            rivals[i].transform.position = checkPoints[0].transform.position;
        }
        GameObject mainCamera = new GameObject("Main Camera");
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<CameraSmoothFollow_Script>();
        new GameObject("FrontCamera").AddComponent<Camera>();
    }
}
