using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The scene that Unity would load, built in code in its plainest form: the objects, components
/// and fields that the scripts expect. Sprites are blank placeholders named for what they are.
/// </summary>
public static class Scene
{
	public const int LevelCount = 17;
	public static GameObject Root;
	public static GameObject Pig;
	public static EventTrigger TouchLeft, TouchRight;

	// Under the inactive root, so that nothing wakes before its fields are set.
	static GameObject Make(string name, GameObject parent, params Type[] types)
	{
		GameObject g = new GameObject(name, Array.IndexOf(types, typeof(RectTransform)) >= 0 ? new[] { typeof(RectTransform) } : new Type[0]);
		g.transform.SetParent(parent.transform, false);
		foreach (Type type in types)
		{
			if (type != typeof(RectTransform))
			{
				g.AddComponent(type);
			}
		}
		return g;
	}

	static GameObject Ui(string name, GameObject parent, params Type[] types)
	{
		GameObject g = Make(name, parent, typeof(RectTransform));
		foreach (Type type in types)
		{
			g.AddComponent(type);
		}
		return g;
	}

	static Text Label(string name, GameObject parent, string text)
	{
		Text label = Ui(name, parent, typeof(Text)).GetComponent<Text>();
		label.text = text;
		return label;
	}

	static Button Btn(string name, GameObject parent)
	{
		return Ui(name, parent, typeof(Image), typeof(Button)).GetComponent<Button>();
	}

	static Sprite Blank(string name)
	{
		return new Sprite { name = name };
	}

	static GameObject Hidden(GameObject g)
	{
		g.SetActive(false);
		return g;
	}

	static GameObject Place(GameObject g, float x, float y, string tag = "Untagged")
	{
		g.transform.localPosition = new Vector3(x, y);
		g.tag = tag;
		return g;
	}

	// Three anchors, a platform, a launcher (Anchor4), the finish below the start and a border.
	static GameObject Level(int index, GameObject holder)
	{
		GameObject level = Make("Level" + (index + 1), holder, typeof(LevelController));
		LevelController controller = level.GetComponent<LevelController>();
		controller.Anchor = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			controller.Anchor[i] = Place(Make("Anchor" + (i + 1), level, typeof(SpriteRenderer), typeof(Rigidbody2D)), i == 1 ? 2 : -2, -3 - 5 * i);
			Hidden(Make("Highlight", controller.Anchor[i]));
		}
		GameObject launcher = Place(Make("Anchor4", level, typeof(Collider2D)), 2, -16, "Anchor4");
		Place(Make("Direction", launcher), 1, 2);
		Place(Make("Platform", level, typeof(Collider2D)), 0, -18, "Platform");
		controller.finishGame = Place(Make("Finish", level, typeof(Collider2D)), 0, -20, "NextLevel").transform;
		Place(Make("Border", level, typeof(Collider2D)), 0, -30, "Border");
		controller.LenghLevel = 20;
		return level;
	}

	public static void Build()
	{
		Root = new GameObject("Scene");
		Root.SetActive(false);
		GameObject prefabs = Hidden(Make("Prefabs", Root));

		GameObject camera = Make("Main Camera", Root, typeof(Camera), typeof(CameraController), typeof(AudioSource));
		camera.transform.position = new Vector3(0, 0, -10);
		GameObject[] backgrounds = new GameObject[4];
		string[] places = { "forest", "river", "castle", "ruin" };
		for (int i = 0; i < 4; i++)
		{
			backgrounds[i] = Make("BG" + (i + 1), Root, typeof(SpriteRenderer), typeof(BackgroundController));
			backgrounds[i].GetComponent<SpriteRenderer>().sprite = Blank("bg-" + places[i]);
		}

		Pig = Make("Pig", Root, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(SpringJoint2D), typeof(LineRenderer), typeof(SwingController), typeof(EndPointController));
		Pig.GetComponent<SpringJoint2D>().enabled = false;
		Pig.GetComponent<SwingController>().speed = 1;
		EndPointController endPoint = Pig.GetComponent<EndPointController>();
		endPoint.speed = 5;
		endPoint.pigStateimg = new[] { Blank("pig-0"), Blank("pig-1"), Blank("pig-2"), Blank("pig-3") };
		camera.GetComponent<CameraController>().endPoint = Pig;

		GameObject sound = Make("QSoundManager", Root, typeof(QSoundManager));
		Make("BGM", sound, typeof(AudioSource)).GetComponent<AudioSource>().loop = true;
		Make("SE", sound, typeof(AudioSource));
		Make("AdsManager", Root, typeof(AdsManager));

		// The UI: menu panels, the play HUD, the game-over panel, the shadow and the countdown.
		GameObject canvas = Ui("Canvas", Root, typeof(Canvas));
		GameObject levelList = Hidden(Ui("LevelList", canvas));
		GameObject levelMap = Ui("LevelMap", levelList);
		GameObject settings = Hidden(Ui("Settings", canvas));
		Button btnMusic = Btn("btnMusic", settings);
		GameObject pause = Hidden(Ui("Pause", canvas));
		GameObject menu = Ui("Menu", canvas);
		Text title = Label("TxtTitle", menu, "LAST LIGHT");
		GameObject mainButtons = Ui("MainButtons", menu);
		GameObject totals = Ui("Totals", menu);
		GameObject hud = Ui("Hud", canvas);
		Button btnPause = Btn("btnPause", hud);
		TouchLeft = Ui("TouchLeft", hud, typeof(Image), typeof(EventTrigger)).GetComponent<EventTrigger>();
		TouchRight = Ui("TouchRight", hud, typeof(Image), typeof(EventTrigger)).GetComponent<EventTrigger>();
		GameObject starBar = Ui("StarBar", hud);
		GameObject gameOver = Hidden(Ui("GameOver", canvas));
		Text totalStarGameover = Label("TotalStarGameover", gameOver, "");
		Sprite starFull = Blank("star-full");
		GameObject[] starGameover = new GameObject[3];
		Image[] starUI = new Image[3];
		for (int i = 0; i < 3; i++)
		{
			starGameover[i] = Hidden(Ui("Star" + (i + 1), gameOver, typeof(Image)));
			starGameover[i].GetComponent<Image>().sprite = starFull;
			starUI[i] = Ui("Star" + (i + 1), starBar, typeof(Image)).GetComponent<Image>();
			starUI[i].sprite = starFull;
		}
		Button btnBack = Btn("btnBack", menu);
		Hidden(btnBack.gameObject);
		Image shadow = Hidden(Ui("UIShadow", canvas, typeof(Image))).GetComponent<Image>();
		shadow.color = new Color(0, 0, 0, 0);
		GameObject timer = Hidden(Ui("UITimer", canvas, typeof(Timer), typeof(Animator)));
		timer.GetComponent<Animator>().stateLength = 3;
		timer.GetComponent<Animator>().endEvent = "OnFinishAnimation";

		// Prefabs: the levels, a level button, a map marker and a link bar.
		GameObject[] levels = new GameObject[LevelCount];
		for (int i = 0; i < LevelCount; i++)
		{
			levels[i] = Level(i, prefabs);
		}
		Sprite locked = Blank("level-locked");
		GameObject levelButton = Ui("LevelButton", prefabs, typeof(Image), typeof(Button), typeof(ButtonLoadLevel));
		levelButton.GetComponent<Image>().sprite = locked;
		levelButton.GetComponent<Button>().interactable = false;
		ButtonLoadLevel load = levelButton.GetComponent<ButtonLoadLevel>();
		load.stars = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			load.stars[i] = Hidden(Ui("Star" + (i + 1), levelButton, typeof(Image)));
			load.stars[i].GetComponent<Image>().sprite = starFull;
		}
		Label("Label", levelButton, "");
		GameObject mapLevel = Ui("MapLevel", prefabs, typeof(Image));
		Label("Label", mapLevel, "");
		GameObject link = Ui("Link", prefabs, typeof(Image));

		GameObject managers = Make("GameManager", Root, typeof(GameManager), typeof(TweenController), typeof(SaveScoreController), typeof(ButtonController), typeof(CreateLevel), typeof(LinkButtonLevel));
		GameManager gm = managers.GetComponent<GameManager>();
		gm.MenuUI = new[] { levelList, settings, pause, menu };
		gm.levelPrf = levels;
		gm.UIGamePlay = new[] { hud, gameOver, starBar };
		gm.StarGameover = starGameover;
		gm.ChildMenuGame = new[] { title.gameObject, mainButtons, totals };
		gm.Star = new[] { Blank("star-grey"), starFull };
		gm.StarUI = starUI;
		gm.BG1 = backgrounds[0];
		gm.BG2 = backgrounds[1];
		gm.BG3 = backgrounds[2];
		gm.BG4 = backgrounds[3];
		gm.posStartPoint = new Vector2[LevelCount];
		gm.cam = camera.GetComponent<Camera>();
		gm.UITimer = timer;
		gm.endPoint = Pig;
		gm.UIShadow = shadow;
		gm.TxtTitle = title;
		gm.TotalStar = Label("TotalStar", totals, "");
		gm.TxtDeaths = Label("TxtDeaths", totals, "");
		gm.TotalStarGameover = totalStarGameover;
		gm.OnSprite = Blank("music-on");
		gm.OffSprite = Blank("music-off");
		gm.btnMusic = btnMusic;
		btnMusic.onClick.AddListener(gm.ChangeMusic);

		ButtonController buttons = managers.GetComponent<ButtonController>();
		buttons.bgOnClickLeft = TouchLeft;
		buttons.bgOnClickRight = TouchRight;
		buttons.btnPlay = Btn("btnPlay", mainButtons);
		buttons.btnSetting = Btn("btnSetting", mainButtons);
		buttons.btnRank = Btn("btnRank", mainButtons);
		buttons.btnBack = btnBack;
		buttons.btnPause = btnPause;
		buttons.btnResume = Btn("btnResume", pause);
		buttons.btnSettingUIPause = Btn("btnSettingUIPause", pause);
		buttons.btnMainMenu = Btn("btnMainMenu", pause);
		buttons.btnReplayGameOver = Btn("btnReplayGameOver", gameOver);
		buttons.btnNextLevelGameover = Btn("btnNextLevelGameover", gameOver);
		buttons.btnMainmenuGameover = Btn("btnMainmenuGameover", gameOver);

		CreateLevel create = managers.GetComponent<CreateLevel>();
		create.LevelPreb = levelButton;
		create.LevelParent = levelList.transform;
		create.SpriteStatus = new[] { locked, Blank("level-unlocked") };

		LinkButtonLevel map = managers.GetComponent<LinkButtonLevel>();
		map.btnLevelPref = mapLevel;
		map.parentLevel = levelMap.transform;
		map.linkLevelPref = link;
		map.linkLevelParent = levelMap.transform;
		map.listLevelR = (RectTransform)levelMap.transform;
		map.StartPosLevel = new Vector3(0, -100);
		map.DistanceY = 150;

		Root.SetActive(true);
	}
}
