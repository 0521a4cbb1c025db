// The game's three scenes, made as the editor wires them: each script with the objects and values
// set on it, art as blank placeholder objects. The host and the tests load scenes through these.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>Engine.BuildScene: builds a scene that SceneManager loads.</summary>
    public static void Build(string scene)
    {
        // An unknown scene, such as LevelSelection, loads empty, without even Managers.
        if (scene == "MainMenu")
            MainMenu();
        else if (scene == "CharacterSelection")
            CharacterSelection();
        else if (scene == "Gameplay")
            Gameplay();
        else
        {
            Debug.Log(scene + " is not in this project");
            return;
        }
        // Every scene gets its own managers, so their Instance fields point at the newest scene's.
        GameObject managers = Obj("Managers");
        managers.AddComponent<GameManager>();
        managers.AddComponent<AdsManager>();
        managers.AddComponent<SoundManager>().ButtonSound = managers.AddComponent<AudioSource>();
    }

    static void MainMenu()
    {
        // AddComponent on an active object runs Awake at once, before the fields below are set;
        // Start, in the first frame, sees them.
        GunSelecltionScript shop = Obj("GunSelection").AddComponent<GunSelecltionScript>();
        shop.GunModels = new[] { Obj("Pistol"), Obj("Mp5"), Obj("ShotGun"), Obj("Sniper") };
        // Models 1 to 3 start at x 4, model 0 at x 0.
        for (int i = 1; i < 4; i++)
            shop.GunModels[i].transform.localPosition = new Vector3(4, 0, 0);
        shop.GunStats = Panels("GunStats", 4);
        shop.GunPrices = new[] { 0, 0.99f, 1.99f, 2.99f };
        shop.InGameCurreny = Label("Currency");
        shop.PlayerLevel = Label("PlayerLevel");
        shop.PriceText = Label("Price");
        shop.LockImage = Obj("LockImage", false);
        shop.Nextbutton = Obj("Nextbutton");
        shop.buybutton = Obj("buybutton", false);
        shop.PopUpNotEnough = Obj("PopUpNotEnough", false);
    }

    static void CharacterSelection()
    {
        CharacterSelection shop = Obj("CharacterSelection").AddComponent<CharacterSelection>();
        shop.RobotModels = Panels("Robot", 5);
        shop.RobotCarStats = Panels("RobotCarStats", 5);
        shop.Shirtprices = new[] { 0, 500, 1000, 1500, 2000 };
        shop.InGameCurreny = Label("Currency");
        shop.PlayerLevel = Label("PlayerLevel");
        shop.ShirtPriceText = Label("Price");
        shop.LockImage = Obj("LockImage", false);
        shop.Nextbutton = Obj("Nextbutton");
        shop.buybutton = Obj("buybutton", false);
        shop.PopUpNotEnough = Obj("PopUpNotEnough", false);
        shop.Loading = Obj("Loading", false);
        // Loading starts hidden, so its active bars stay hidden with it.
        shop.loadingBar = Obj("LoadingBar", true, shop.Loading).AddComponent<Image>();
        shop.bar = Obj("Bar", true, shop.Loading).AddComponent<Image>();
    }

    static void Gameplay()
    {
        GameController game = Obj("GameController").AddComponent<GameController>();
        // Levels and each level start inactive; the game turns one level on, and the intro the
        // parent.
        GameObject levels = Obj("Levels", false);
        GameObject spawnpoints = Obj("Spawnpoints");
        game.Levels = new GameObject[10];
        game.Spawnpoints = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            game.Levels[i] = Obj("Level" + i, false, levels);
            game.Spawnpoints[i] = Obj("Spawnpoint" + i, true, spawnpoints);
            // Spawnpoint i sits at (10 i, 0, 20) under a parent at the origin, so level 3 starts
            // the player at (30, 0, 20).
            game.Spawnpoints[i].transform.localPosition = new Vector3(10 * i, 0, 20);
        }
        game.CutScenes = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            game.CutScenes[i] = Obj("CutScene" + i, false);
            // Child order matters: 0 is RobotToCar and 1 is CarToRobot, as the tests use GetChild.
            Obj("RobotToCar" + i, false, game.CutScenes[i]);
            Obj("CarToRobot" + i, false, game.CutScenes[i]);
        }
        game.Cameracontrol = Obj("Camera");
        game.Cameracontrol.AddComponent<CameraControl>();
        game.SuvButton = Obj("SuvButton", false);
        game.BuggyButton = Obj("BuggyButton", false);
        game.FpsControls = Obj("FpsControls");
        game.CarControls = Obj("CarControls", false);
        game.PlayerTransform = Obj("Player");
        game.PlayerTransform.AddComponent<FPSPlayer>();
        game.FpsPlyer = Obj("Robot", true, game.PlayerTransform);
        Obj("Head", true, game.FpsPlyer);
        Obj("Body", true, game.FpsPlyer);
        Obj("Legs", true, game.FpsPlyer);
        game.BlueArea = Obj("BlueArea");
        game.time = Label("Clock").gameObject;
        game.PlayerHealth = 100;
        game.PlayerHealthText = Label("Health");
        game.DeadEnemiesCount = Label("Kills");
        game.HEALTHbAR = Obj("HealthBar").AddComponent<Image>();
        game.SuccessScreen = Obj("SuccessScreen", false);
        game.LevelFail = Obj("LevelFail", false);
        game.PauseScreen = Obj("PauseScreen", false);
        game.MiniMap = Obj("MiniMap");

        CutSceneScript intro = Obj("Intro").AddComponent<CutSceneScript>();
        intro.levels = levels;
        intro.AirPlane = Obj("AirPlane");
        // Child 0 is the parachute player, child 1 the plane.
        Obj("ParachutePlayer", false, intro.AirPlane);
        Obj("Plane", true, intro.AirPlane);
        intro.PopUpCanvas = Obj("PopUpCanvas", false);

        // Vehicle order is the car index: 1 is Buggy.
        Obj("RCCCanvas").AddComponent<RCC_Demo>().vehicles = new[] { Obj("SUV", false), Obj("Buggy", false), Obj("Truck", false), Obj("Jeep", false), Obj("Van", false) };
        Obj("Tank").AddComponent<TankMover>();
        Obj("Fan").AddComponent<FanRotation>();
        Obj("GunProp").AddComponent<gunRotation>();
        Obj("HelmetAndBag").AddComponent<HelmatAngBagScript>();
    }

    static GameObject Obj(string name, bool active = true, GameObject parent = null)
    {
        GameObject obj = new GameObject(name);
        // Set before any component is added, so an inactive object's behaviours wait to awaken
        // until it is activated.
        obj.SetActive(active);
        obj.transform.SetParent(parent?.transform);
        return obj;
    }

    static Text Label(string name)
    {
        return Obj(name).AddComponent<Text>();
    }

    /// <summary>One panel or model a choice, the first shown.</summary>
    static GameObject[] Panels(string name, int count)
    {
        GameObject[] panels = new GameObject[count];
        for (int i = 0; i < count; i++)
            panels[i] = Obj(name + i, i == 0);
        return panels;
    }
}
