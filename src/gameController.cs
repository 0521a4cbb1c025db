/*
 * Runs one gameplay level. Start reads "Level" to enable a level object, place the player and set
 * the enemy target and time limit. Update redraws the kill count, health and timer, and checks for
 * success or failure. Switching between on-foot and car modes plays a cutscene chosen by
 * "SelectedCarIndex": SpawnPlayerCar and ActiveFpsControls start it, and a 3.12-second Invoke
 * completes the switch. isFinishedLevel is set as soon as a result starts, so no result fires
 * twice. The result and pause screens set Time.timeScale to 0, and the scene-loading methods reset
 * it to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{
	public GameObject[] CutScenes;
	private int CurrentCarIndex;
	public GameObject[] Levels;
	public GameObject[] Spawnpoints;
	public GameObject Cameracontrol;
	public Material[] playerShirts;

	public GameObject SuvButton;
	public GameObject BuggyButton;
	public GameObject FpsControls;
	public GameObject CarControls;
	public GameObject FpsPlyer;
	public GameObject PlayerTransform;
	public GameObject PlayerCar;
	public GameObject BlueArea;
	public GameObject[] dummyCar;
	public GameObject time;
	/// <summary>
	/// Remaining seconds, counted down by Timer. Start overwrites this value for Level 0..9.
	/// </summary>
	float timer = 1000;
	public int TotalSeconds = 70;
	public bool isFinishedLevel;
	int min;
	int sec;
	string minsString;
	string secString;
	[Space(20)]
	bool TimeConitune;
	public int PlayerHealth;
	public Text PlayerHealthText;
	public Text DeadEnemiesCount;
	int TotalLevelEnemies;
	public GameObject SuccessScreen;
	public GameObject LevelFail;
	public GameObject PauseScreen;
	public GameObject MiniMap;

	public Image HEALTHbAR;

	void Start()
	{
		CurrentCarIndex = PlayerPrefs.GetInt("SelectedCarIndex");
		GameManager.Instance.KilledEnemiesCount = 0;
		// Levels and Spawnpoints are indexed by the level number, so they need ten entries. Each
		// branch sets its own enemy target and time limit; for example, Level 3 needs 10 kills
		// within 160 s.
		if (PlayerPrefs.GetInt("Level") == 0)
		{
			Levels[0].SetActive(true);
			PlayerTransform.transform.position = Spawnpoints[0].transform.localPosition;
			TotalLevelEnemies = 4;
			timer = 120;
		}
		else if (PlayerPrefs.GetInt("Level") == 1)
		{
			Levels[1].SetActive(true);
			PlayerTransform.transform.position = Spawnpoints[1].transform.localPosition;
			TotalLevelEnemies = 6;
			timer = 120;
		}
		else if (PlayerPrefs.GetInt("Level") == 2)
		{
			Levels[2].SetActive(true);
			PlayerTransform.transform.position = Spawnpoints[2].transform.localPosition;
			TotalLevelEnemies = 8;
			timer = 120;
		}
		else if (PlayerPrefs.GetInt("Level") == 3)
		{
			Levels[3].SetActive(true);
			PlayerTransform.transform.position = Spawnpoints[3].transform.localPosition;
			TotalLevelEnemies = 10;
			timer = 160;
		}
		else if (PlayerPrefs.GetInt("Level") == 4)
		{
			Levels[4].SetActive(true);
			PlayerTransform.transform.position = Spawnpoints[4].transform.localPosition;
			TotalLevelEnemies = 12;
			timer = 160;
		}
		else if (PlayerPrefs.GetInt("Level") == 5)
		{
			Levels[5].SetActive(true);
			PlayerTransform.transform.position = Spawnpoints[5].transform.localPosition;
			TotalLevelEnemies = 14;
			timer = 180;
		}
		else if (PlayerPrefs.GetInt("Level") == 6)
		{
			Levels[6].SetActive(true);
			PlayerTransform.transform.position = Spawnpoints[6].transform.localPosition;
			TotalLevelEnemies = 16;
			timer = 200;
		}
		else if (PlayerPrefs.GetInt("Level") == 7)
		{
			Levels[7].SetActive(true);
			PlayerTransform.transform.position = Spawnpoints[7].transform.localPosition;
			TotalLevelEnemies = 20;
			timer = 260;
		}
		else if (PlayerPrefs.GetInt("Level") == 8)
		{
			Levels[8].SetActive(true);
			PlayerTransform.transform.position = Spawnpoints[8].transform.localPosition;
			TotalLevelEnemies = 25;
			timer = 260;
		}
		else if (PlayerPrefs.GetInt("Level") == 9)
		{
			Levels[9].SetActive(true);
			PlayerTransform.transform.position = Spawnpoints[9].transform.localPosition;
			TotalLevelEnemies = 35;
			timer = 300;

		}
	}

	public void SpawnPlayerCar()
	{
		// Hides every child of FpsPlyer rather than the object itself; SpawnRobot turns all of
		// them back on.
		for (int x = 0; x < FpsPlyer.transform.childCount; x++)
		{
			FpsPlyer.transform.GetChild(x).gameObject.SetActive(false);
		}
		FpsControls.SetActive(false);
		SoundManager.instance.OnButtonPressedSound();
		showTranformationScene();

	}

	public void showTranformationScene()
	{
		// CutScenes is indexed by the car index, which CharacterSelection writes as 0..4. Child 0
		// is the clip for entering the car and child 1 the clip for leaving it, set here and in
		// Showcartransformation.
		CutScenes[CurrentCarIndex].SetActive(true);
		CutScenes[CurrentCarIndex].transform.GetChild(0).gameObject.SetActive(true);
		CutScenes[CurrentCarIndex].transform.GetChild(1).gameObject.SetActive(false);
		CutScenes[CurrentCarIndex].transform.position = FpsPlyer.transform.position - new Vector3(0, 1.2f, 0);
		CutScenes[CurrentCarIndex].transform.rotation = FpsPlyer.transform.rotation;
		// Invoke calls SpawnCar by its name, so renaming that method breaks the switch without any
		// compile error.
		Invoke("SpawnCar", 3.12f);
	}

	public void SpawnCar()
	{
		CutScenes[CurrentCarIndex].SetActive(false);
		CarControls.SetActive(true);
		// Looks up "RCCCanvas" by name on every call. GameObject.Find returns only active objects,
		// so that canvas must be active at this point.
		GameObject.Find("RCCCanvas").GetComponent<RCC_Demo>().SelectVehicle(CurrentCarIndex);

	}

	public void ActiveFpsControls()
	{
		SoundManager.instance.OnButtonPressedSound();
		CarControls.SetActive(false);
		PlayerTransform.transform.position = PlayerCar.transform.position;
		PlayerTransform.transform.rotation = PlayerCar.transform.rotation;
		// Destroy takes effect at the end of the frame, so Showcartransformation can still read
		// PlayerCar's position and rotation straight after.
		Destroy(PlayerCar);
		Showcartransformation();
	}

	public void Showcartransformation()
	{
		CutScenes[CurrentCarIndex].SetActive(true);
		CutScenes[CurrentCarIndex].transform.GetChild(0).gameObject.SetActive(false);
		CutScenes[CurrentCarIndex].transform.GetChild(1).gameObject.SetActive(true);
		CutScenes[CurrentCarIndex].transform.position = PlayerCar.transform.position - new Vector3(0, 1f, 0);
		CutScenes[CurrentCarIndex].transform.rotation = PlayerCar.transform.rotation;
		Invoke("SpawnRobot", 3.12f);
	}
	public void SpawnRobot()
	{
		CutScenes[CurrentCarIndex].SetActive(false);
		FpsControls.SetActive(true);
		for (int x = 0; x < FpsPlyer.transform.childCount; x++)
		{
			FpsPlyer.transform.GetChild(x).gameObject.SetActive(true);
		}
		// Re-applies the health held in PlayerHealth to FPSPlayer once the children are active
		// again.
		PlayerTransform.GetComponent<FPSPlayer>().SetPlayerUpdatedHealth(PlayerHealth);


	}



	// player Control

	public void ActiveSUVButton(bool val)
	{
		SuvButton.SetActive(val);
	}
	public void ActiveBuggyButton(bool val)
	{
		BuggyButton.SetActive(val);
	}
	public void DecactiveBuggyButton()
	{
		SpawnPlayerCar();
	}
	public void DecactiveSUVButton()
	{
		SpawnPlayerCar();
	}

	void Update()
	{
		DeadEnemiesCount.text = GameManager.Instance.KilledEnemiesCount + "/" + TotalLevelEnemies;
		PlayerHealthText.text = PlayerHealth + "";
		// Health is read out of 100; for example, 75 gives a fill of 0.75.
		HEALTHbAR.fillAmount = (float)PlayerHealth / 100;
		// The count must land exactly on TotalLevelEnemies. LevelSuccess sets isFinishedLevel
		// before its first yield, and StartCoroutine runs that part at once, so the next frame
		// does not start a second coroutine.
		if (!isFinishedLevel && GameManager.Instance.KilledEnemiesCount == TotalLevelEnemies)
		{
			StartCoroutine(LevelSuccess());
		}
		if (!isFinishedLevel && PlayerHealth <= 0)
		{
			levelFail();
		}
		Timer();
		LevelMaker();
	}

	public void LevelMaker()
	{
		// Advances at most one step per frame. Example: HeadShots 22 with levelNumber 10 raises
		// PlayerLevel over three frames as levelNumber goes 15, 20, 25, then stops.
		if (PlayerPrefs.GetInt("HeadShots") >= PlayerPrefs.GetInt("levelNumber"))
		{
			PlayerPrefs.SetInt("PlayerLevel", PlayerPrefs.GetInt("PlayerLevel") + 1);
			PlayerPrefs.SetInt("levelNumber", PlayerPrefs.GetInt("levelNumber") + 5);
		}
	}

	void Timer()
	{
		if (!isFinishedLevel)
		{

			if (timer > 0)
			{
				timer -= Time.deltaTime;
				// Example: timer 125.4 becomes 125, so min is 2 and sec is 5, shown as "02 : 05".
				// Below 10 s the text turns red.
				min = ((int)timer / 60);
				sec = ((int)timer % 60);
				minsString = min + "";
				secString = sec + "";
				if (sec < 10)
				{
					secString = "0" + secString;
				}
				if (min < 10)
				{
					minsString = "0" + minsString;
				}
				if (timer < 10)
				{
					time.GetComponent<Text>().color = Color.red;
				}
				time.GetComponent<Text>().text =  minsString + " : " + secString;

			}
			else
			{
				// Stops this method from counting on later frames; LevelFailed sets the flag
				// again.
				isFinishedLevel = true;
				levelFail();
			}
		}
	}

	public void SetBlueArea()
	{
		Vector3 blueSize = BlueArea.transform.localScale;
		// The scale follows the remaining seconds, so 90 s left gives a scale of 90 on every axis.
		blueSize.x = timer;
		blueSize.y = timer;
		blueSize.z = timer;
		BlueArea.transform.localScale = blueSize;

	}

	public void levelFail()
	{
		StartCoroutine(LevelFailed());
	}

	IEnumerator LevelFailed()
	{
		isFinishedLevel = true;
		MiniMap.SetActive(false);
		// WaitForSeconds uses scaled time. Time.timeScale drops to 0 only after the wait, so the
		// 1.6 s delay still completes.
		yield return new WaitForSeconds(1.6f);
		AdsManager.instance.ShowThisSceneAds(2);
		LevelFail.SetActive(true);
		print("Level Failed");
		Time.timeScale = 0;
	}

	IEnumerator LevelSuccess()
	{
		isFinishedLevel = true;
		MiniMap.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		AdsManager.instance.ShowThisSceneAds(2);
		SuccessScreen.SetActive(true);
		// Awards 500 GameCurrency. LevelInfo advances only when the level beaten is the furthest one
		// reached. For example, Level 2 with LevelInfo 3 makes it 4, while Level 0 with LevelInfo
		// 3 leaves it alone.
		if (PlayerPrefs.GetInt("Level") <= 10)
		{
			PlayerPrefs.SetInt("GameCurrency", PlayerPrefs.GetInt("GameCurrency") + 500);
			if (PlayerPrefs.GetInt("Level") + 1 >= PlayerPrefs.GetInt("LevelInfo"))
			{
				PlayerPrefs.SetInt("LevelInfo", PlayerPrefs.GetInt("LevelInfo") + 1);
			}
		}

		Invoke("ShowAdWin", 0.2f);
		Time.timeScale = 0;
	}

	public void moveToSelection()
	{
		// Time.timeScale is global and survives scene loads, so these methods clear the 0 set by
		// the result and pause screens.
		Time.timeScale = 1;
		SceneManager.LoadScene("MainMenu");
	}
	public void replay()
	{
		Time.timeScale = 1;
		SceneManager.LoadScene("Gameplay");
	}
	public void moveToHome()
	{
		Time.timeScale = 1;
		SceneManager.LoadScene("MainMenu");
	}
	public void moveToNextLevel()
	{
		Time.timeScale = 1;
		SceneManager.LoadScene("LevelSelection");
	}

	public void PauseGame()
	{
		AdsManager.instance.ShowThisSceneAds(2);
		MiniMap.SetActive(false);
		PauseScreen.SetActive(true);
		Time.timeScale = 0;
	}
	public void ResumeGame()
	{
		Time.timeScale = 1;
		PauseScreen.SetActive(false);
		MiniMap.SetActive(true);
	}
	public void REVIVE()
	{
		// Sets health on FPSPlayer to 100; this call leaves the PlayerHealth field here unchanged.
		PlayerTransform.GetComponent<FPSPlayer>().SetPlayerUpdatedHealth(100);
	}
	public void ChangeTofirstPerson()
	{
		Cameracontrol.GetComponent<CameraControl>().thirdPersonActive = false;
	}
	public void ChangeToThirdPerson()
	{
		Cameracontrol.GetComponent<CameraControl>().thirdPersonActive = true;
	}

	public void StartFireFromCar()
	{
		// Looks up "Tank" on every press, so an active object with that name and a TankMover
		// component must exist.
		GameObject.Find("Tank").GetComponent<TankMover>().isfire = true;
	}
	public void EndFireFromCar()
	{
		GameObject.Find("Tank").GetComponent<TankMover>().isfire = false;
	}
}
