/*
 * Jobs drives the game through the Play helper and asserts on what results: the text tree in
 * Play.Screen, the sound and ad lines returned by Play.Heard, and the state of singletons such as
 * GameManager.Instance and SaveScoreController.Instance. Every test but the last begins with
 * Play.Fresh, which resets this shared state. Play.StartLevel and Play.Run then push the game
 * forward with scripted commands such as click, wait (seconds), hit, leave, stay, enter, move,
 * touch and key. The last test builds its objects directly and never calls Play.Fresh.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job of shared/JOBS.md, played as host/ plays it.
/// </summary>
public class Jobs
{
	/// <summary>
	/// This is the star row of a level with no hits taken. Several tests compare Play.Stars against
	/// it.
	/// </summary>
	static readonly string[] full = { "star-full", "star-full", "star-full" };

	[Fact]
	public void MainMenuAtStart()
	{
		// Heard runs the given action and returns the recorded lines as one string, which the
		// asserts below search.
		string heard = Play.Heard(Play.Fresh);
		Assert.Contains("SE plays once balloonhead__halloweenintro", heard);
		Assert.Contains("BGM plays in a loop 1-mighty-forest", heard);
		Assert.Matches("banner \\d+ shown", heard);
		Assert.Contains("TxtTitle \"LAST LIGHT\"", Play.Screen);
		Assert.Contains("TotalStar \"Stars: 0\"", Play.Screen);
		Assert.Contains("TxtDeaths \"Deaths: 0\"", Play.Screen);
		Assert.Equal("music-on", Play.Find("btnMusic").GetComponent<Image>().sprite.name);
		Assert.DoesNotContain("Pig", Play.Screen);
	}

	[Fact]
	public void LevelListUnlocksUpToTheFurthestLevel()
	{
		Play.Fresh();
		// Level 0 is saved with two stars and level 1 as the furthest level, so buttons 0 and 1
		// should unlock and button 2 should stay locked.
		SaveScoreController.Instance.SetStarLevel(0, 2);
		SaveScoreController.Instance.SetLevelMax(1);
		Play.Run("click btnPlay");
		Assert.Contains("0 [level-unlocked] (button)", Play.Screen);
		Assert.Contains("1 [level-unlocked] (button)", Play.Screen);
		Assert.Contains("2 [level-locked] (locked)", Play.Screen);
		Assert.Equal(2, CreateLevel.ListLevel[0].GetComponent<ButtonLoadLevel>().stars.Count(s => s.activeSelf));
		// Clicking a locked button must load nothing, so slot 2 of levelList stays null.
		Play.Run("click 2");
		Assert.Null(GameManager.levelList[2]);
		Play.Run("click btnBack");
		Assert.DoesNotContain("LevelList", Play.Screen);
		Assert.Contains("btnPlay", Play.Screen);
	}

	[Fact]
	public void LevelMapZigzagsWithLinksBetween()
	{
		Play.Fresh();
		// The map's children mix level buttons with cloned links. Splitting them by the name
		// Link(Clone) keeps each list in map order, with one link for each neighbouring pair of
		// levels.
		Transform[] items = Enumerable.Range(0, Play.Find("LevelMap").transform.childCount).Select(i => Play.Find("LevelMap").transform.GetChild(i)).ToArray();
		Transform[] levels = items.Where(t => t.name != "Link(Clone)").ToArray();
		Transform[] links = items.Where(t => t.name == "Link(Clone)").ToArray();
		Assert.Equal(Scene.LevelCount - 1, links.Length);
		for (int i = 0; i < links.Length; i++)
		{
			Vector3 a = levels[i].localPosition, b = levels[i + 1].localPosition;
			// This is the link's tilt from vertical in degrees. Levels 150 apart across and 150
			// apart down are about 212.13 apart, and acos(150 / 212.13) gives 45. The link reads
			// 45 when a lies left of b and 315 when it lies right of b.
			float angle = Mathf.Acos(150 / Vector3.Distance(a, b)) * 180 / Mathf.PI;
			Assert.Equal(150, a.y - b.y, 3);
			Assert.Equal((a.x + b.x) / 2, links[i].localPosition.x, 3);
			Assert.Equal((a.y + b.y) / 2, links[i].localPosition.y, 3);
			Assert.Equal(a.x > b.x ? 360 - angle : angle, links[i].localRotation.eulerAngles.z, 2);
		}
	}

	[Fact]
	public void StartLevelPicksBackgroundAndTrack()
	{
		Play.Fresh();
		SaveScoreController.Instance.SetLevelMax(16);
		// After 3.5 s the countdown is still showing and right-hand touch is off. One more second
		// turns touch on, so play begins between 3.5 and 4.5 s after the click.
		Play.Run("click btnPlay", "click 0", "wait 3.5");
		Assert.True(GameManager.Instance.UITimer.activeSelf);
		Assert.False(Scene.TouchRight.isActiveAndEnabled);
		Play.Run("wait 1");
		Assert.True(Scene.TouchRight.isActiveAndEnabled);
		// Each pair is a level index with the background and track it must pick. Every round first
		// leaves through the pause menu and waits 1 s. Index 6, for example, must load
		// Level7(Clone) over BG2 with 2-river.
		foreach (var (index, background, track) in new[] { (0, "BG1", "1-mighty-forest"), (6, "BG2", "2-river"), (11, "BG3", "3-castle"), (16, "BG4", "4-ruin") })
		{
			Play.Run("click btnPause", "click btnMainMenu", "wait 1");
			Play.StartLevel(index);
			// Exactly one of the four backgrounds may be active.
			Assert.Equal(new[] { background }, new[] { "BG1", "BG2", "BG3", "BG4" }.Where(n => Play.Find(n).activeSelf));
			Assert.Equal(track, Play.Find("BGM").GetComponent<AudioSource>().clip.name);
			Assert.Equal("Level" + (index + 1) + "(Clone)", Play.Level.name);
			Assert.Equal(full, Play.Stars);
			Assert.Equal(Vector2.zero, Play.Pig);
			Assert.True(Scene.TouchRight.isActiveAndEnabled);
		}
	}

	[Fact]
	public void TouchSwingsOnTheNearestAnchor()
	{
		Play.Fresh();
		Play.StartLevel(0);
		// Pressing on the right should hang the pig by a spring joint from Anchor1, level 0's
		// nearest anchor, and show that anchor's first child. Releasing drops the rope.
		Play.Run("touch right down");
		Assert.True(Play.Rope);
		Assert.Equal("Anchor1", Scene.Pig.GetComponent<SpringJoint2D>().connectedBody.name);
		Assert.True(Play.Level.transform.FindChild("Anchor1").GetChild(0).gameObject.activeSelf);
		Play.Run("touch right up");
		Assert.False(Play.Rope);
		// Level 1 is unlocked and its prefab is given no anchors at all. Starting it must still
		// log nothing containing Error.
		SaveScoreController.Instance.SetLevelMax(1);
		GameManager.Instance.levelPrf[1].GetComponent<LevelController>().Anchor = new GameObject[0];
		Play.Run("click btnPause", "click btnMainMenu", "wait 1");
		Assert.DoesNotContain("Error", Play.Heard(() => Play.StartLevel(1)));
	}

	[Fact]
	public void HitsGreyStarsAndKill()
	{
		Play.Fresh();
		Play.StartLevel(0);
		// The first hit costs no star and only swaps the pig sprite to pig-2. The second hit greys
		// the last star.
		Play.Run("hit Platform", "leave Platform");
		Assert.Equal(full, Play.Stars);
		Assert.Equal("pig-2", Scene.Pig.GetComponent<SpriteRenderer>().sprite.name);
		Play.Run("hit Platform", "leave Platform");
		Assert.Equal(new[] { "star-full", "star-full", "star-grey" }, Play.Stars);
		// Two more hits make four in a row, which counts one death.
		Play.Run("hit Platform", "leave Platform", "hit Platform", "leave Platform");
		Assert.Equal(1, Play.Deaths);
		// 1.5 s resting on a platform kills; leaving it resets the timer.
		Play.Run("hit Platform", "wait 1", "leave Platform", "hit Platform", "wait 1");
		Assert.Equal(1, Play.Deaths);
		// Another 0.6 s brings the second rest to 1.6 s, which is past 1.5 s, so the second death
		// happens here.
		Play.Run("wait 0.6", "leave Platform");
		Assert.Equal(2, Play.Deaths);
		// Hitting Anchor4 should launch the pig at (5, 10).
		Play.Run("hit Anchor4");
		Assert.Equal(new Vector2(5, 10), Scene.Pig.GetComponent<Rigidbody2D>().velocity);
		// Entering a platform while roped drops the rope, and entering the border kills.
		Play.Run("touch right down", "enter Platform");
		Assert.False(Play.Rope);
		Play.Run("enter Border");
		Assert.Equal(3, Play.Deaths);
	}

	[Fact]
	public void DeathCountsAndRestarts()
	{
		Play.Fresh();
		Play.StartLevel(0);
		// Two hits alone do not kill, and the restart test below counts a death for key R alone,
		// so the one death here comes from the restart. The restart refills the stars and puts the
		// pig back at the origin.
		Play.Run("hit Platform", "leave Platform", "hit Platform", "leave Platform", "move 3 -9", "key R");
		Assert.Equal(1, Play.Deaths);
		Assert.Equal("Deaths: 1", GameManager.Instance.TxtDeaths.text);
		Assert.Equal(full, Play.Stars);
		Assert.Equal(Vector2.zero, Play.Pig);
	}

	[Fact]
	public void FinishGivesStarsForHitsLeft()
	{
		Play.Fresh();
		Play.StartLevel(0);
		// Two hits leave two stars. The game-over screen shows one star at once and the second
		// after 1 s, and level 1 becomes the furthest level.
		Play.Run("hit Platform", "leave Platform", "hit Platform", "leave Platform", "stay NextLevel");
		Assert.Contains("GameOver", Play.Screen);
		Assert.Equal(1, GameManager.Instance.StarGameover.Count(s => s.activeSelf));
		Play.Run("wait 1");
		Assert.Equal(2, GameManager.Instance.StarGameover.Count(s => s.activeSelf));
		Assert.Equal("Stars: 2", GameManager.Instance.TotalStarGameover.text);
		Assert.Equal(1, SaveScoreController.Instance.GetLevelMax());
		// A replay finished with no hits shows 3 stars.
		Play.Run("click btnReplayGameOver", "wait 5", "stay NextLevel");
		Assert.Equal("Stars: 3", GameManager.Instance.TotalStarGameover.text);
	}

	[Fact]
	public void AfterALevelNextReplayOrMenu()
	{
		Play.Fresh();
		Play.StartLevel(0);
		// Next level moves to index 1 and hides the game-over screen. Replay reloads that same
		// level, Level2(Clone). Main menu removes the pig.
		Play.Run("stay NextLevel", "click btnNextLevelGameover", "wait 5");
		Assert.Equal(1, GameManager.numLevelNow);
		Assert.True(Play.Level.activeSelf);
		Assert.DoesNotContain("GameOver", Play.Screen);
		Play.Run("stay NextLevel", "click btnReplayGameOver", "wait 5");
		Assert.Equal("Level2(Clone)", Play.Level.name);
		Assert.True(Play.Level.activeSelf && Scene.Pig.activeSelf);
		Play.Run("stay NextLevel", "click btnMainmenuGameover", "wait 1");
		Assert.Contains("btnPlay", Play.Screen);
		Assert.DoesNotContain("Pig", Play.Screen);
	}

	[Fact]
	public void PauseHidesPlayAndResumeCountsDownAgain()
	{
		Play.Fresh();
		Play.StartLevel(0);
		// Pause hides both the level and the pig, and the settings screen opens from the pause
		// screen.
		Play.Run("click btnPause");
		Assert.False(Play.Level.activeSelf || Scene.Pig.activeSelf);
		Assert.Contains("TxtTitle \"Pause\"", Play.Screen);
		Play.Run("click btnSettingUIPause");
		Assert.Contains("btnMusic", Play.Screen);
		// Resume brings everything back with the countdown running, and isWin stays true until it
		// ends somewhere before 3.1 s.
		Play.Run("click btnBack", "click btnResume");
		Assert.True(Play.Level.activeSelf && Scene.Pig.activeSelf && GameManager.Instance.UITimer.activeSelf && GameManager.isWin);
		Play.Run("wait 3.1");
		Assert.False(GameManager.isWin);
		Play.Run("click btnPause", "click btnMainMenu", "wait 1");
		Assert.Contains("TxtTitle \"LAST LIGHT\"", Play.Screen);
	}

	[Fact]
	public void MusicButtonSavesAndObeysTheFlag()
	{
		Play.Fresh();
		// The first click turns the music off, saves the BGM flag as false and shows the off
		// sprite. The second click turns it back on.
		Play.Run("click btnSetting", "click btnMusic");
		AudioSource bgm = Play.Find("BGM").GetComponent<AudioSource>();
		Assert.False(BoolPrefs.GetBool("BGM") || bgm.isPlaying);
		Assert.Equal("music-off", Play.Find("btnMusic").GetComponent<Image>().sprite.name);
		Play.Run("click btnMusic");
		Assert.True(bgm.isPlaying);
		Assert.Equal("music-on", Play.Find("btnMusic").GetComponent<Image>().sprite.name);
		// The third click leaves the music off. After Restart no BGM starts and the button still
		// shows off, so the saved flag is what gets read.
		Play.Run("click btnMusic", "click btnBack");
		Assert.Contains("btnPlay", Play.Screen);
		Assert.DoesNotContain("BGM plays", Play.Heard(Play.Restart));
		Assert.Equal("music-off", Play.Find("btnMusic").GetComponent<Image>().sprite.name);
	}

	[Fact]
	public void CameraFollowsThePig()
	{
		Play.Fresh();
		Play.StartLevel(0);
		Transform cam = GameManager.Instance.cam.transform;
		// The camera does not simply copy the pig's height. With the pig at -10 it reads -10, at
		// -4 it reads -9, and at -40 it reads -17.
		Play.Run("move 0 -10");
		Assert.Equal(-10, cam.position.y);
		Play.Run("move 0 -4");
		Assert.Equal(-9, cam.position.y);
		Play.Run("move 0 -40");
		Assert.Equal(-17, cam.position.y);
	}

	[Fact]
	public void BackgroundScrollsWithTheCamera()
	{
		Play.Fresh();
		Play.StartLevel(0);
		Play.Run("move 0 -10");
		// A camera at -10 puts BG1 at -5, so the background moves half as far as the camera.
		Assert.Equal(-5, Play.Find("BG1").transform.position.y);
	}

	[Fact]
	public void AdsShowInMenusAndEveryFifthTime()
	{
		Play.Fresh();
		// The banner hides when play starts and shows again on pause.
		Assert.Matches("banner \\d+ hidden", Play.Heard(() => Play.StartLevel(0)));
		Assert.Matches("banner \\d+ shown", Play.Heard(() => Play.Run("click btnPause")));
		// With the counter at zero, four calls show nothing and the fifth shows a full-screen ad.
		AdsManager.countAds = 0;
		Assert.DoesNotContain("full-screen", Play.Heard(() => Enumerable.Range(0, 4).ToList().ForEach(i => AdsManager.instance.showFullAds())));
		Assert.Contains("full-screen ad shown", Play.Heard(AdsManager.instance.showFullAds));
		// Once a full-screen ad is loaded, the random pick shows it. After a Chartboost
		// interstitial is cached, the random pick shows that one instead, and one is still
		// reported afterwards.
		AdsManager.instance.loadFullAds();
		Assert.Contains("full-screen ad shown", Play.Heard(AdsManager.instance.showRandomInterstitial));
		Assert.Contains("didCacheInterstitial: Default", Play.Heard(AdsManager.instance.cacheChartboostIterstitial));
		string heard = Play.Heard(AdsManager.instance.showRandomInterstitial);
		Assert.Contains("Chartboost ad shown", heard);
		Assert.DoesNotContain("full-screen", heard);
		Assert.Contains("didDisplayInterstitial: Default", heard);
		Assert.True(ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default));
	}

	[Fact]
	public void SoundObeysFlagsAndKeepsThePlayingTrack()
	{
		Play.Fresh();
		QSoundManager sound = QSoundManager.instance;
		AudioSource bgm = Play.Find("BGM").GetComponent<AudioSource>();
		AudioSource se = Play.Find("SE").GetComponent<AudioSource>();
		// Asking for the track that is already playing logs nothing and leaves it playing.
		Assert.Equal("", Play.Heard(() => sound.playBMG(QSoundManager.MAIN1_BGM_PATH)));
		// The once variant switches to 2-river with looping off. Asking for MAIN1 afterwards
		// starts it again in a loop.
		sound.playBMGOnce(QSoundManager.MAIN2_BGM_PATH);
		Assert.True(bgm.isPlaying && !bgm.loop && bgm.clip.name == "2-river");
		sound.pauseBMG();
		Assert.False(bgm.isPlaying);
		sound.unpauseBMG();
		Assert.True(bgm.isPlaying);
		Assert.Contains("BGM plays in a loop 1-mighty-forest", Play.Heard(() => sound.playBMG(QSoundManager.MAIN1_BGM_PATH)));
		Assert.Contains("SE plays in a loop Collider", Play.Heard(() => sound.playLoopSE(QSoundManager.DROP_FAIL)));
		Assert.True(se.loop);
		sound.stopSE();
		Assert.False(se.loop);
		Assert.Contains("SE plays once GameOver", Play.Heard(() => sound.playSEImediate(QSoundManager.GAMEOVER_SE_PATH)));
		// With both saved flags off, no music or effect call is heard.
		BoolPrefs.SetBool("BGM", false);
		BoolPrefs.SetBool("SE", false);
		sound.stopBMG();
		Assert.Equal("", Play.Heard(() =>
		{
			sound.playBMG(QSoundManager.MAIN3_BGM_PATH);
			sound.playSE(QSoundManager.DROP_FAIL);
			sound.playLoopSE(QSoundManager.DROP_FAIL);
		}));
	}

	[Fact]
	public void ProgressSurvivesARestart()
	{
		Play.Fresh();
		Play.StartLevel(0);
		// After a restart the three stars and one death from the key R run remain, and level 1
		// stays unlocked.
		Play.Run("key R", "stay NextLevel");
		Play.Restart();
		Assert.Contains("TotalStar \"Stars: 3\"", Play.Screen);
		Assert.Contains("TxtDeaths \"Deaths: 1\"", Play.Screen);
		Play.Run("click btnPlay");
		Assert.Contains("1 [level-unlocked] (button)", Play.Screen);
	}

	[Fact]
	public void AnimatorUtilsWaitForTheState()
	{
		Play.Fresh();
		Animator anim = new GameObject("Anim", typeof(Animator)).GetComponent<Animator>();
		// The state lasts 1 s, so after 0.9 s the object is still shown. By 1.1 s it is hidden,
		// show is false, and the other object has been turned on.
		anim.stateLength = 1;
		GameObject other = new GameObject("Other");
		other.SetActive(false);
		GameManager.Instance.StartCoroutine(Utils.AnimatorUtils.WaitAnimationLenghtForDesactive(anim, other));
		anim.SetBool("show", true);
		GameManager.Instance.StartCoroutine(Utils.AnimatorUtils.WaitAnimationLenghtForHide(anim));
		Engine.Frames(0.9f);
		Assert.True(anim.gameObject.activeSelf && anim.GetBool("show"));
		Engine.Frames(0.2f);
		Assert.False(anim.gameObject.activeSelf || anim.GetBool("show"));
		Assert.True(other.activeSelf);
	}

	[Fact]
	public void ToggleButtonShowsOrHidesItsCanvas()
	{
		// Turning Enable off should tint the image with disableColor, set the label black and hide
		// the canvas. Turning it on again should set the label white and show the canvas.
		GameObject g = new GameObject("Toggle", typeof(Image), typeof(ToggleCanvasEnabledButtonScript));
		new GameObject("Label", typeof(Text)).transform.SetParent(g.transform);
		ToggleCanvasEnabledButtonScript toggle = g.GetComponent<ToggleCanvasEnabledButtonScript>();
		toggle.disableColor = new Color(0.5f, 0.5f, 0.5f);
		toggle.targetCanvas = new GameObject("Canvas", typeof(Canvas)).GetComponent<Canvas>();
		toggle.Enable = false;
		Assert.Equal(0.5f, g.GetComponent<Image>().color.r);
		Assert.Equal(Color.black, g.GetComponentInChildren<Text>().color);
		Assert.False(toggle.targetCanvas.gameObject.activeSelf);
		toggle.Enable = true;
		Assert.Equal(Color.white, g.GetComponentInChildren<Text>().color);
		Assert.True(toggle.targetCanvas.gameObject.activeSelf);
	}
}
