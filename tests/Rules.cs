/*
 * Checks the save rules, touch handling, the swing maths and the singleton and prefs helpers
 * against fixed worked cases. Every test first wipes PlayerPrefs, directly or through Play.Fresh,
 * and the tests run one at a time because they share the static scene and saved prefs.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches that the jobs rest on.
/// </summary>
public class Rules
{
	[Fact]
	public void BestStarsOnlyImproveAndTheFurthestLevelNeverDrops()
	{
		Play.Fresh();
		SaveScoreController save = SaveScoreController.Instance;
		save.SetStarLevel(3, 2);
		// A lower score is ignored, so the best stays 2 and the total counts level 3 once.
		save.SetStarLevel(3, 1);
		Assert.Equal(2, save.GetStarLevel(3));
		Assert.Equal(2, save.GetTotalStar());
		// Raising to 3 replaces the 2 rather than adding to it, so the total is 3, not 5.
		save.SetStarLevel(3, 3);
		Assert.Equal(3, save.GetTotalStar());
		save.SetLevelMax(5);
		save.SetLevelMax(2);
		Assert.Equal(5, save.GetLevelMax());
	}

	[Fact]
	public void LeftTouchActsAsRightBelowLevelSevenOnlyThen()
	{
		Play.Fresh();
		SaveScoreController.Instance.SetLevelMax(7);
		Play.StartLevel(6);
		Play.Run("touch left down");
		Assert.True(Play.Rope);
		Play.Run("touch left up");
		Assert.False(Play.Rope);
		Play.Run("click btnPause", "click btnMainMenu", "wait 1");
		Play.StartLevel(7);
		Play.Run("touch left down");
		Assert.False(Play.Rope);
		// On level 7 a left touch while right is held sets horizontal speed 15 instead of roping,
		// and the rope then stays until right is released.
		Play.Run("touch left up", "touch right down", "touch left down");
		Assert.Equal(15, Mathf.Abs(Scene.Pig.GetComponent<Rigidbody2D>().velocity.x));
		Play.Run("touch left up");
		Assert.True(Play.Rope);
		Play.Run("touch right up");
		Assert.False(Play.Rope);
	}

	[Fact]
	public void AnchorsPullSlingAndMirror()
	{
		Play.Fresh();
		Play.StartLevel(0);
		Play.Run("mouse 1 down");
		Assert.Equal(Vector2.zero, Scene.Pig.GetComponent<Rigidbody2D>().velocity);
		Play.Run("mouse 1 up", "move 2 -6", "touch right down", "wait 2");
		Assert.Equal(new Vector2(3, -8), Play.Pig);
		Play.Run("touch right up", "move -2 -11", "wait 0.1", "move -2 -12", "touch right down", "touch right up");
		Assert.Equal(new Vector2(0, -10), Scene.Pig.GetComponent<Rigidbody2D>().velocity);
		Play.Run("move -2.5 -12", "mouse 0 down", "mouse 1 down");
		Assert.Equal(new Vector2(-1.5f, -12), Play.Pig);
	}

	[Fact]
	public void MirrorAndLinePointsOnTheirWorkedCases()
	{
		Play.Fresh();
		SwingController swing = SwingController.main;
		GameObject anchor = new GameObject("Anchor");
		anchor.transform.position = new Vector3(3, 0);
		// Mirrors across the anchor's x and keeps y: 2 × 3 − 1 = 5, and back again.
		Assert.Equal(new Vector3(5, 2), swing.SymmetryDir(new Vector3(1, 2), anchor));
		Assert.Equal(new Vector3(1, 2), swing.SymmetryDir(new Vector3(5, 2), anchor));
		// Diagonal case: (2, 3) plus 20 times the step (1, 2), and reversed, (1, 1) minus 20 times
		// it.
		Assert.Equal(new Vector2(22, 43), swing.PTDT(new Vector2(1, 1), new Vector2(2, 3)));
		Assert.Equal(new Vector2(-19, -39), swing.PTDT(new Vector2(2, 3), new Vector2(1, 1)));
		// Straight vertical or horizontal pairs land 10 past the second point in the direction of
		// travel, as 2 − 10 = −8.
		Assert.Equal(new Vector2(0, -8), swing.PTDT(new Vector2(0, 5), new Vector2(0, 2)));
		Assert.Equal(new Vector2(0, 12), swing.PTDT(new Vector2(0, 1), new Vector2(0, 2)));
		Assert.Equal(new Vector2(13, 0), swing.PTDT(new Vector2(0, 0), new Vector2(3, 0)));
		Assert.Equal(new Vector2(-10, 0), swing.PTDT(new Vector2(3, 0), new Vector2(0, 0)));
		Assert.Equal(Vector2.zero, swing.PTDT(new Vector2(0, 1), new Vector2(2, 3)));
	}

	[Fact]
	public void SingletonWithCopiesMakesAFreshOne()
	{
		Play.Fresh();
		Object.Destroy(TweenController.Instance.gameObject);
		new GameObject("A", typeof(TweenController));
		new GameObject("B", typeof(TweenController));
		// With the instance destroyed and copies A and B present, Instance still resolves to an
		// object named TweenController, not either copy.
		Assert.Equal("TweenController", TweenController.Instance.name);
	}

	[Fact]
	public void BoolPrefsDefaultOnlyWhenTheKeyIsMissing()
	{
		PlayerPrefs.DeleteAll();
		Assert.True(BoolPrefs.GetBool("Flag", true));
		BoolPrefs.SetBool("Flag", false);
		Assert.False(BoolPrefs.GetBool("Flag", true));
	}
}
