/*
 * Runs menus, level loading, deaths and wins, and saves progress through SaveScoreController.
 * NextLevel picks a background and music track from the level number. It then fades UIShadow in,
 * loads or reactivates the level, resets the character and the star icons, and fades back out.
 * EndDie records a death and puts the character back at the level's start point. EndGame stores
 * stars and the next level index and shows the win panel. The static isWin flag gates the Update
 * methods of EndPointController and SwingController, and levelList caches one instance per prefab
 * so that replays reuse it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class GameManager : Singleton<GameManager>
{
	/// <summary>
	/// While true, the character and the swing ignore input and the platform timer. EndGame and
	/// PauseGame set it.
	/// </summary>
	public static bool isWin = true;
	/// <summary>
	/// Instances built by LoadLevel, indexed like levelPrf. A null slot means that level has not
	/// been instantiated yet.
	/// </summary>
	public static GameObject[] levelList;
	public static int countDie;
	/// <summary>
	/// Index of the level in play. It selects the respawn point, the cached instance and the save
	/// keys.
	/// </summary>
	public static int numLevelNow;
	public GameObject[] MenuUI;
	public GameObject[] levelPrf;
	public GameObject[] UIGamePlay;
	public GameObject[] StarGameover;
	public GameObject[] ChildMenuGame;
	public Sprite[] Star;
	public Image[] StarUI;
	public GameObject BG1;
	public GameObject BG2;
	public GameObject BG3;
	public GameObject BG4;
	/// <summary>
	/// Respawn point per level index. It needs an entry for every index passed to NextLevel or held
	/// in numLevelNow.
	/// </summary>
	public Vector2[] posStartPoint;
	public Camera cam;
	public GameObject UITimer;
	public GameObject endPoint;
	public Image UIShadow;
	public Text TxtDeaths;
	public Text TotalStar;
	public Text TotalStarGameover;
	public Text TxtTitle;
	private int TotalStarNum;
	public Sprite OffSprite;
	public Sprite OnSprite;
	public Button btnMusic;

	private string isMusic;

	private bool isSoundOn = true;

	void Awake()
	{
		// Caps rendering at 60 frames per second.
		Application.targetFrameRate = 60;

	}

	// Use this for initialization
	void Start()
	{
		InitUI();
		// Sized to the prefab list so each level index gets one cache slot.
		levelList = new GameObject[levelPrf.Length];
		// The stored music preference decides which sprite the toggle button shows at startup.
		isSoundOn = BoolPrefs.GetBool("BGM");

		if(!isSoundOn){
			btnMusic.GetComponent<Image>().sprite = OffSprite;
		}else{
			btnMusic.GetComponent<Image>().sprite = OnSprite;
		}

		UIGamePlay[0].SetActive(false);
	}
	// Update is called once per frame
	void Update()
	{

	}
	/// <summary>
	/// Stops camera following, recentres the camera, and shows the title and menu panels. It
	/// refreshes the saved star and death totals, hides the character and turns touch controls off.
	/// </summary>
	public void InitUI()//hien thi settingUI
	{
		CameraController.startFixCamera = false;
		ResetCamera();
		MenuUI[3].SetActive(true);
		TxtTitle.transform.localScale = Vector2.one;
		TxtTitle.gameObject.SetActive(true);
		ChildMenuGame[0].SetActive(true);
		ChildMenuGame[1].SetActive(true);
		ChildMenuGame[2].SetActive(true);
		TotalStarNum = SaveScoreController.Instance.GetTotalStar();
		TotalStar.text = "Stars: " + TotalStarNum;
		countDie = SaveScoreController.Instance.GetDie();
		TxtDeaths.text = "Deaths: " + countDie;
		endPoint.SetActive(false);
		ButtonController.Instance.ActiveTouch(false);


	}
	#region ResetLevel
	public void LoadLevel(int idLevel)//tai lai level da choi
	{
		// A level built before is reactivated rather than instantiated again. Only a first build
		// enables the CameraController.
		if (levelList[idLevel] != null)
		{
			levelList[idLevel].SetActive(true);
			
		}
		else
		{
			levelList[idLevel] = Instantiate(levelPrf[idLevel]);
			cam.GetComponent<CameraController>().enabled = true;
		}
		// Passes the current level's length from its LevelController to BackgroundController.
		BackgroundController.LenghtLevelNow = levelList[idLevel].GetComponent<LevelController>().LenghLevel;
	}
	/// <summary>
	/// Deactivates and then activates, so an object that is already active goes through a full
	/// disable and enable cycle.
	/// </summary>
	void resetGameObject(GameObject go)
	{
		if (go && go.activeSelf)
		{
			go.SetActive(false);
		}
		go.SetActive(true);
	}
	void disableGameObject(GameObject go)
	{
		if (go && go.activeSelf)
		{
			go.SetActive(false);
		}
	}
	/// <param name="idLevel">So thu tu level</param>
	/// <param name="next">
	/// true: tu man choi back ve play
	/// false: choi lai level cu
	/// </param>
	public void NextLevel(int idLevel, bool next = false)
	{
		// Levels up to 5 use background 1 and music track 1, 6 to 10 use set 2, 11 to 15 use set
		// 3, and anything higher uses set 4. For example, idLevel 12 enables BG3 and disables the
		// other three.
		if (idLevel <= 5)
		{
			resetGameObject(BG1);
			disableGameObject(BG2);
			disableGameObject(BG3);
			disableGameObject(BG4);
			QSoundManager.instance.playBMG(QSoundManager.MAIN1_BGM_PATH);
		}
		else if (idLevel <= 10)
		{
			resetGameObject(BG2);
			disableGameObject(BG1);
			disableGameObject(BG3);
			disableGameObject(BG4);
			QSoundManager.instance.playBMG(QSoundManager.MAIN2_BGM_PATH);
		}
		else if (idLevel <= 15)
		{
			resetGameObject(BG3);
			disableGameObject(BG1);
			disableGameObject(BG2);
			disableGameObject(BG4);
			QSoundManager.instance.playBMG(QSoundManager.MAIN3_BGM_PATH);
		}
		else
		{
			resetGameObject(BG4);
			disableGameObject(BG1);
			disableGameObject(BG2);
			disableGameObject(BG3);
			QSoundManager.instance.playBMG(QSoundManager.MAIN4_BGM_PATH);
		}
		// The level swap runs only once UIShadow is fully opaque. The order inside matters:
		// GetAnchor reads the levelList slot that LoadLevel fills, and the character is made
		// kinematic at its start point before the shadow fades out again.
		TweenController.Instance.ChangeAlpha(UIShadow, 1, delegate ()
		{
			if (next)
			{
				MenuUI[0].SetActive(false);
				SetActiveMenuGame(1);
			}
			ResetUIStar();
			LoadLevel(idLevel);

			SwingController.main.GetAnchor(idLevel);
			SetBoolGame();
			SetActiveUIGamePlay(0);
			EndPointController.Instance.SetAffterDie();
			EndPointController.Instance.SetIsKinermatic(true);
			EndPointController.Instance.SetStartPosition(posStartPoint[idLevel]);
			SwingController.main.HideLineRanderer();
			TweenController.Instance.ChangeAlpha(UIShadow, 0, delegate ()
			{
				UIShadow.gameObject.SetActive(false);
				UITimer.SetActive(true);
			});

		});
		// Set immediately, before the fade callback has run.
		BackgroundController.status = true;


	}

	public void ReplayGame()
	{
		AdsManager.instance.hideAds();
		// Rebuilds the current level. The coroutine then waits 0.5 seconds, makes the character
		// kinematic again and reapplies the full-lives sprite through OnEnable.
		NextLevel(numLevelNow,false);
		SwingController.main.SetJoint(false);
		UIGamePlay[1].SetActive(false);
		StartCoroutine(DelayReplayGame());
	}

	IEnumerator DelayReplayGame(){
		yield return new WaitForSeconds(0.5f);
		EndPointController.Instance.GetComponent<Rigidbody2D>().isKinematic = true;
		EndPointController.Instance.OnEnable();

	}

	void ResetUIStar()
	{
		foreach (Image item in StarUI)
		{
			item.sprite = Star[1];
		}
	}

	/// <summary>
	/// Counts and saves a death, resets the star icons, sprite and lives, and detaches the rope. It
	/// moves the given object to the current level's start point. The kinematic flag is set on and
	/// then off, so the body ends up free to fall from there.
	/// </summary>
	public void EndDie(GameObject g)//huy man choi
	{
		AdsManager.instance.hideAds();
		AdsManager.instance.showFullAds();
		ResetStarUI();
		countDie++;
		TxtDeaths.text = "Deaths: " + countDie;
		SaveScoreController.Instance.SetDie(countDie);
		g.GetComponent<SpriteRenderer>().sprite = EndPointController.Instance.pigStateimg[3];
		EndPointController.Instance.SetIsKinermatic(true);
		EndPointController.Instance.SetAffterDie();
		SwingController.main.SetJoint(false);
		g.transform.position = posStartPoint[numLevelNow];
		EndPointController.Instance.SetIsKinermatic(false);
	}
	public void EndGame(int numStar)
	{
		// SetLevelMax receives numLevelNow + 1 to unlock the next index, and SetStarLevel keeps
		// only a better score. The total shown is read back after that save.
		isWin = true;
		AdsManager.instance.showAds();
		BackgroundController.status = false;
		CameraController.startFixCamera = false;
		ResetCamera();
		SaveScoreController.Instance.SetLevelMax(numLevelNow + 1);
		SaveScoreController.Instance.SetStarLevel(numLevelNow, numStar);
		TotalStarNum = SaveScoreController.Instance.GetTotalStar();
		TotalStarGameover.text = "Stars: " + TotalStarNum;
		SetActiveUIGamePlay(1);
		AdsManager.instance.showFullAds();

		// The finished level stays cached in levelList but is hidden.
		SetActiveFalseLevelByID(numLevelNow);

		ButtonController.Instance.ActiveTouch(false);
		StartCoroutine(SetActiveStarGameover(numStar, true));
	}

	public void ResetCamera()
	{
		// Keeps the camera's z value so the viewing depth does not change.
		cam.transform.position = new Vector3(0, 0, cam.transform.position.z);
	}
	public void SetActiveFalseLevelByID(int idlevel)
	{
		levelList[idlevel].SetActive(false);
	}

	public GameObject GetPanelUI(int id)
	{
		return MenuUI[id];
	}

	/// <summary>
	/// Tat ca cac UI game ket thuc
	/// </summary>
	public void SetDeactiveGameOver()
	{
		UIGamePlay[1].SetActive(false);
		foreach (GameObject item in StarGameover)
		{
			item.SetActive(false);
		}
	}
	/// <summary>
	/// Case 0 puts UIGamePlay[2] under the in-game panel at (-464, 224). Case 1 puts it under the
	/// win panel at (0, 5), fades the shadow to half and scales the panel in. Other ids change
	/// nothing.
	/// </summary>
	public void SetActiveUIGamePlay(int id)
	{
		switch (id)
		{
			case 0:
				UIGamePlay[2].transform.SetParent(UIGamePlay[0].transform, false);
				UIGamePlay[2].transform.localPosition = new Vector2(-464, 224);
				UIGamePlay[0].SetActive(true);
				UIGamePlay[1].SetActive(false);
				break;
			case 1:
				UIGamePlay[2].transform.SetParent(UIGamePlay[1].transform, false);
				UIGamePlay[2].transform.localPosition = new Vector2(0, 5);
				UIGamePlay[0].SetActive(false);
				TweenController.Instance.ChangeAlpha(UIShadow, 0.5f, null);
				TweenController.Instance.ScaleObj(UIGamePlay[1], 1.0f);
				break;
		}
	}
	/// <summary>
	/// Reveals the first star icons one at a time, every 0.2 seconds. The star argument must not
	/// exceed the length of StarGameover.
	/// </summary>
	public IEnumerator SetActiveStarGameover(int star, bool state)
	{
		int i = 0;
		while (i < star)
		{
			StarGameover[i].SetActive(state);
			yield return new WaitForSeconds(0.2f);
			AdsManager.instance.showFullAds();
			i++;
		}
	}

	public void SetBoolGame()
	{
		// Shows the character and makes it kinematic so it stays at its start point until
		// released.
		endPoint.SetActive(true);
		EndPointController.Instance.SetIsKinermatic(true);
	}
	/// <summary>
	/// index selects the sprite. The resets use Star[1], and EndPointController passes 0 when a
	/// life is lost.
	/// </summary>
	public void SetStarUI(int idStar, int index)
	{
		StarUI[idStar].sprite = Star[index];
	}
	public void ResetStarUI()
	{
		foreach (Image item in StarUI)
		{
			item.sprite = Star[1];
		}
	}
	/// 0: tat ca menu tren
	/// 1: tat ca tat
	/// 2: chi hien title
	public void SetActiveMenuGame(int id)
	{
		switch (id)
		{
			case 0:
				foreach (var item in ChildMenuGame)
				{
					item.SetActive(true);
				}
				break;
			case 1:
				foreach (var item in ChildMenuGame)
				{
					item.SetActive(false);
				}
				break;
			case 2:
				ChildMenuGame[0].SetActive(true);
				ChildMenuGame[1].SetActive(false);
				ChildMenuGame[2].SetActive(false);
				break;
		}
	}
	#endregion
	/// <summary>
	/// Hides the level instance and the character without destroying them. MovePauseHide re-enables
	/// the same levelList[numLevelNow] and endPoint.
	/// </summary>
	public void MovePauseShow()
	{
		AdsManager.instance.showAds();
		ChangeNameTitle("Pause");
		TxtTitle.transform.localScale = Vector2.one;
		MenuUI[3].SetActive(true);
		UIGamePlay[0].SetActive(false);
		levelList[numLevelNow].SetActive(false);
		endPoint.SetActive(false);
		CameraController.startFixCamera = false;
		MenuUI[2].SetActive(true);
		ChildMenuGame[0].SetActive(true);
	}
	public void MovePauseHide()
	{
		AdsManager.instance.hideAds();
		UITimer.SetActive(true);
		UIGamePlay[0].SetActive(true);
		levelList[numLevelNow].SetActive(true);
		endPoint.SetActive(true);
		MenuUI[2].SetActive(false);
		MenuUI[3].SetActive(false);
		ChildMenuGame[0].SetActive(false);
		AdsManager.instance.hideAds();
	}

	public void BackMainMenu(){
		// Panels are swapped and InitUI runs while the shadow is fully opaque, then it fades back
		// out.
		TweenController.Instance.ChangeAlpha(UIShadow, 1, delegate (){
			MenuUI[1].SetActive(false);
			MenuUI[2].SetActive(false);
			InitUI();
			TweenController.Instance.ChangeAlpha(UIShadow, 0, delegate (){
				UIShadow.gameObject.SetActive(false);
			});
			ChangeNameTitle("LAST LIGHT");
		});
	}
	public void PauseGame()
	{
		// Setting isWin here also stops swing input and the platform timer while the game is
		// paused.
		isWin=true;
		ButtonController.Instance.SetActiveBtnBack(false);
		EndPointController.Instance.SetIsKinermatic(true);
		MovePauseShow();
		AdsManager.instance.showAds();
		QSoundManager.instance.stopSE();
	}
	public void ChangeNameTitle(string name = "LAST LIGHT")
	{
		TxtTitle.text = name;
	}
	public void ClickPlay()
	{
		ChangeNameTitle("Play");
		ButtonController.Instance.SetActiveBtnBack(true);
		ChildMenuGame[1].SetActive(false);
		MenuUI[0].SetActive(true);
		CreateLevel.Instance.SetStatusButtonLevel();
	}
	/// <summary>
	/// Reverses ClickPlay or ClickButtonSetting. Play and Setting return to the main title, and
	/// SettingUIPause returns to the pause panel.
	/// </summary>
	public void ClickBack(FunctionMenu f)
	{
		switch (f)
		{
			case FunctionMenu.Play:
				ChangeNameTitle("LAST LIGHT");
				ButtonController.Instance.SetActiveBtnBack(false);
				MenuUI[0].SetActive(false);
				ChildMenuGame[1].SetActive(true);
				break;
			case FunctionMenu.Setting:
				ChangeNameTitle("LAST LIGHT");
				ButtonController.Instance.SetActiveBtnBack(false);
				ChildMenuGame[1].SetActive(true);
				MenuUI[1].SetActive(false);
				break;
			case FunctionMenu.SettingUIPause:
				ChangeNameTitle("Pause");
				ButtonController.Instance.SetActiveBtnBack(false);
				MenuUI[2].SetActive(true);
				MenuUI[1].SetActive(false);
				break;
		}
	}
	public void ClickButtonSetting(FunctionMenu fun)//UI setting o main screen
	{
		ChangeNameTitle("Setting");
		switch (fun)
		{
			case FunctionMenu.Setting:
				ButtonController.Instance.SetActiveBtnBack(true);
				ChildMenuGame[1].SetActive(false);
				MenuUI[1].SetActive(true);
				break;
			case FunctionMenu.SettingUIPause:
				ButtonController.Instance.SetActiveBtnBack(true);
				MenuUI[2].SetActive(false);
				MenuUI[1].SetActive(true);
				break;

		}
	}

	public static GameManager Instance
	{
		
		get { return mInstance as GameManager; }
	}

	/// <summary>
	/// Flips and saves the music flag and swaps the button sprite. Turning music on always restarts
	/// the first background track, whatever level is loaded.
	/// </summary>
	public void ChangeMusic()
	{
		if (!isSoundOn)
		{
			isSoundOn = true;
			BoolPrefs.SetBool("BGM", isSoundOn);
			btnMusic.GetComponent<Image>().sprite = OnSprite;
			QSoundManager.instance.getSoundStatus();
			QSoundManager.instance.playBMG(QSoundManager.MAIN1_BGM_PATH);
		}
		else
		{
			isSoundOn = false;
			BoolPrefs.SetBool("BGM", isSoundOn);
			QSoundManager.instance.getSoundStatus();
			btnMusic.GetComponent<Image>().sprite = OffSprite;
			QSoundManager.instance.stopBMG();
			QSoundManager.instance.stopSE();

		}
	}

}
