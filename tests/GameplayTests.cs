using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : SceneTest
{
    /// <summary>
    /// Each level's kill target and starting clock; level 10, past the ten levels, gives target 0
    /// and an empty clock.
    /// </summary>
    [Theory]
    [InlineData(0, 4, "01 : 59")]
    [InlineData(1, 6, "01 : 59")]
    [InlineData(2, 8, "01 : 59")]
    [InlineData(3, 10, "02 : 39")]
    [InlineData(4, 12, "02 : 39")]
    [InlineData(5, 14, "02 : 59")]
    [InlineData(6, 16, "03 : 19")]
    [InlineData(7, 20, "04 : 19")]
    [InlineData(8, 25, "04 : 19")]
    [InlineData(9, 35, "04 : 59")]
    [InlineData(10, 0, "")]
    public void LevelStartsFromTheTable(int level, int target, string clock)
    {
        PlayerPrefs.SetInt("Level", level);
        GameController game = Load<GameController>("Gameplay");

        for (int i = 0; i < 10; i++)
            Assert.Equal(i == level, game.Levels[i].activeSelf);
        if (level < 10)
            Assert.Equal(game.Spawnpoints[level].transform.localPosition, game.PlayerTransform.transform.position);
        Assert.Equal("0/" + target, game.DeadEnemiesCount.text);
        Assert.Equal(clock, game.time.GetComponent<Text>().text);
    }

    [Fact]
    public void HudShowsKillsAndHealth()
    {
        GameController game = Load<GameController>("Gameplay");
        GameManager.Instance.KilledEnemiesCount = 2;
        game.PlayerHealth = 75;
        Frame();

        Assert.Equal("2/4", game.DeadEnemiesCount.text);
        Assert.Equal("75", game.PlayerHealthText.text);
        // The bar fills as health over 100: 75 gives 0.75.
        Assert.Equal(0.75f, game.HEALTHbAR.fillAmount);
    }

    [Fact]
    public void ClockCountsDownTurnsRedAndFailsTheLevelWhenItRunsOut()
    {
        GameController game = Load<GameController>("Gameplay");
        Text clock = game.time.GetComponent<Text>();

        // From level 0's 01 : 59, 54.5 s leaves 01 : 05 and 110.5 s leaves 00 : 09 in red; 11.7 s
        // more runs it out.
        Engine.Run(54.5f);
        Assert.Equal("01 : 05", clock.text);
        Assert.NotEqual(Color.red, clock.color);
        Engine.Run(56);
        Assert.Equal("00 : 09", clock.text);
        Assert.Equal(Color.red, clock.color);
        Engine.Run(11.7f);
        Assert.True(game.LevelFail.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Theory]
    [InlineData(2, 3, 4)]
    [InlineData(0, 3, 3)]
    public void SuccessPaysCurrencyAndAdvancesLevelInfo(int level, int levelInfo, int levelInfoAfter)
    {
        PlayerPrefs.SetInt("Level", level);
        PlayerPrefs.SetInt("LevelInfo", levelInfo);
        PlayerPrefs.SetInt("GameCurrency", 100);
        GameController game = Load<GameController>("Gameplay");
        // Kills equal to the level's target: 8 for level 2, 4 for level 0.
        GameManager.Instance.KilledEnemiesCount = level == 2 ? 8 : 4;

        // Success shows between 0.45 and 0.55 s after the target is met.
        Engine.Run(0.45f);
        Assert.False(game.MiniMap.activeSelf);
        Assert.False(game.SuccessScreen.activeSelf);
        Engine.Run(0.1f);
        Assert.True(game.SuccessScreen.activeSelf);
        // 100 held plus 500 paid.
        Assert.Equal(600, PlayerPrefs.GetInt("GameCurrency"));
        // Finishing level 2 with LevelInfo 3 raises it to 4; level 0 leaves it at 3.
        Assert.Equal(levelInfoAfter, PlayerPrefs.GetInt("LevelInfo"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void NoHealthFailsTheLevelOnce()
    {
        GameController game = Load<GameController>("Gameplay");
        game.PlayerHealth = 0;

        // Failure comes between 1.5 and 1.65 s after health reaches 0.
        Engine.Run(1.5f);
        Assert.False(game.LevelFail.activeSelf);
        string printed = Printed(() =>
        {
            Engine.Run(0.15f);
            Assert.True(game.LevelFail.activeSelf);
            Assert.Equal(0, Time.timeScale);
            game.ResumeGame();
            Engine.Run(2);
        });
        // Two parts mean Level Failed was printed once, even after resuming for 2 s more.
        Assert.Equal(2, printed.Split("Level Failed").Length);
    }

    [Theory]
    [InlineData("SpawnPlayerCar")]
    [InlineData("DecactiveSUVButton")]
    [InlineData("DecactiveBuggyButton")]
    public void RobotTurnsIntoTheChosenCar(string button)
    {
        // Car index 1 means the Buggy and CutScenes[1].
        PlayerPrefs.SetInt("SelectedCarIndex", 1);
        GameController game = Load<GameController>("Gameplay");
        GameObject cutScene = game.CutScenes[1];

        typeof(GameController).GetMethod(button).Invoke(game, null);
        for (int i = 0; i < game.FpsPlyer.transform.childCount; i++)
            Assert.False(game.FpsPlyer.transform.GetChild(i).gameObject.activeSelf);
        Assert.False(game.FpsControls.activeSelf);
        Assert.True(cutScene.activeSelf && cutScene.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(cutScene.transform.GetChild(1).gameObject.activeSelf);
        Assert.Equal(game.FpsPlyer.transform.position - new Vector3(0, 1.2f, 0), cutScene.transform.position);

        // Car controls appear between 3.1 and 3.15 s.
        Engine.Run(3.1f);
        Assert.False(game.CarControls.activeSelf);
        Engine.Run(0.05f);
        Assert.True(game.CarControls.activeSelf);
        Assert.False(cutScene.activeSelf);
        Assert.Equal("Buggy", game.PlayerCar.name);
        Assert.Same(game.PlayerCar, GameObject.Find("Buggy"));
        Assert.Equal(game.PlayerTransform.transform.position, game.PlayerCar.transform.position);
    }

    [Fact]
    public void CarTurnsBackIntoTheRobotTwice()
    {
        GameController game = Load<GameController>("Gameplay");
        for (int round = 0; round < 2; round++)
        {
            game.SpawnPlayerCar();
            Engine.Run(3.2f);
            GameObject car = game.PlayerCar;
            car.transform.position = new Vector3(5, 0, 7 + round);
            game.PlayerHealth = 60 + round;

            game.ActiveFpsControls();
            Frame();
            // The robot steps out where the car stood.
            Assert.Equal(new Vector3(5, 0, 7 + round), game.PlayerTransform.transform.position);
            Assert.Null(GameObject.Find("SUV"));
            Assert.False(game.CarControls.activeSelf);
            Assert.True(game.CutScenes[0].transform.GetChild(1).gameObject.activeSelf);
            Assert.False(game.CutScenes[0].transform.GetChild(0).gameObject.activeSelf);

            Engine.Run(3.2f);
            Assert.True(game.FpsControls.activeSelf);
            Assert.True(game.FpsPlyer.transform.GetChild(0).gameObject.activeSelf);
            // Health set during the drive reaches FPSPlayer on the way back.
            Assert.Equal(60 + round, game.PlayerTransform.GetComponent<FPSPlayer>().hitPoints);
        }
    }

    [Fact]
    public void ButtonsShowPauseReviveSwitchViewFireAndSizeTheBlueArea()
    {
        GameController game = Load<GameController>("Gameplay");
        game.ActiveSUVButton(true);
        game.ActiveBuggyButton(true);
        Assert.True(game.SuvButton.activeSelf && game.BuggyButton.activeSelf);
        game.ActiveSUVButton(false);
        game.ActiveBuggyButton(false);
        Assert.False(game.SuvButton.activeSelf || game.BuggyButton.activeSelf);

        game.PauseGame();
        Assert.True(game.PauseScreen.activeSelf);
        Assert.False(game.MiniMap.activeSelf);
        Assert.Equal(0, Time.timeScale);
        game.ResumeGame();
        Assert.False(game.PauseScreen.activeSelf);
        Assert.True(game.MiniMap.activeSelf);
        Assert.Equal(1, Time.timeScale);

        game.REVIVE();
        Assert.Equal(100, game.PlayerTransform.GetComponent<FPSPlayer>().hitPoints);
        CameraControl view = game.Cameracontrol.GetComponent<CameraControl>();
        game.ChangeToThirdPerson();
        Assert.True(view.thirdPersonActive);
        game.ChangeTofirstPerson();
        Assert.False(view.thirdPersonActive);

        TankMover tank = GameObject.Find("Tank").GetComponent<TankMover>();
        game.StartFireFromCar();
        // 0.5 s is 30 frames, one shot each; none come after EndFireFromCar.
        Engine.Run(0.5f);
        game.EndFireFromCar();
        Engine.Run(0.5f);
        Assert.Equal(30, tank.shotsFired);

        game.SetBlueArea();
        Vector3 size = game.BlueArea.transform.localScale;
        // All three axes get the same size, just under 119.
        Assert.InRange(size.x, 118.9f, 119);
        Assert.True(size.y == size.x && size.z == size.x);
    }

    [Theory]
    [InlineData("moveToSelection", "MainMenu")]
    [InlineData("replay", "Gameplay")]
    [InlineData("moveToHome", "MainMenu")]
    [InlineData("moveToNextLevel", "LevelSelection")]
    public void SceneMovesResetTime(string button, string scene)
    {
        GameController game = Load<GameController>("Gameplay");
        game.PauseGame();

        typeof(GameController).GetMethod(button).Invoke(game, null);
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
        // Each move resets timeScale from the pause's 0 to 1; LevelSelection loads empty here.
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void HeadshotsRaiseThePlayerLevel()
    {
        PlayerPrefs.SetInt("HeadShots", 5);
        PlayerPrefs.SetInt("levelNumber", 5);
        Load<GameController>("Gameplay");
        Engine.Run(0.5f);

        // 5 headshots against levelNumber 5 give PlayerLevel 1 and move levelNumber to 10.
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerLevel"));
        Assert.Equal(10, PlayerPrefs.GetInt("levelNumber"));
    }

    [Fact]
    public void IntroDropsThePlayerThenShowsTheLevel()
    {
        SceneManager.LoadScene("Gameplay");
        GameManager.Instance.KilledEnemiesCount = 3;
        Frame();
        Assert.Equal(0, GameManager.Instance.KilledEnemiesCount);
        CutSceneScript intro = Object.FindObjectOfType<CutSceneScript>();

        // By 30.1 s the parachute shows and the plane is gone, with the level still hidden; by
        // 38.1 s the level and pop-up show and the intro is off.
        Engine.Run(30.1f);
        Assert.True(intro.AirPlane.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(intro.AirPlane.transform.GetChild(1).gameObject.activeSelf);
        Assert.False(intro.levels.activeSelf);
        Engine.Run(8);
        Assert.True(intro.levels.activeSelf && intro.PopUpCanvas.activeSelf);
        Assert.False(intro.gameObject.activeSelf);
    }

    [Fact]
    public void PropsSpinAndTheHelmetSits()
    {
        GameController game = Load<GameController>("Gameplay");
        Vector3 fan = GameObject.Find("Fan").transform.rotation;
        Vector3 gun = GameObject.Find("GunProp").transform.rotation;
        Engine.Run(1);

        // Over 1 s the fan turns 1000 on z, and the gun -84 on x, 1000 on y and about -486.6 on z.
        Assert.Equal(1000, GameObject.Find("Fan").transform.rotation.z - fan.z, 1);
        Vector3 turned = GameObject.Find("GunProp").transform.rotation - gun;
        Assert.Equal(-1.4f * 60, turned.x, 1);
        Assert.Equal(1000, turned.y, 1);
        Assert.Equal(-8.11f * 60, turned.z, 1);
        game.PauseGame();
        gun = GameObject.Find("GunProp").transform.rotation;
        // With timeScale 0 after the pause, the gun does not turn at all.
        Engine.Run(1);
        Assert.Equal(gun, GameObject.Find("GunProp").transform.rotation);
        Assert.Equal(new Vector3(0.010f, 3.290f, -0.022f), GameObject.Find("HelmetAndBag").transform.localPosition);
    }
}
