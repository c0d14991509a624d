/*
 * Keeps player progress in PlayerPrefs: the best stars per level under a key ending in the level
 * number, a running star total, the highest unlocked level and the death count. Every getter
 * returns 0 for a key that has never been written.
 */
using UnityEngine;

public class SaveScoreController : Singleton<SaveScoreController>
{
	private string KeyStarLevel = "com.zalbevel.StarsLevel";
	private string KeyStars = "com.zalbevel.Stars";
	private string KeyDies = "com.zalbevel.Dies";
	private string KeyLevelMax = "com.zalbevel.levelmax";

	public static SaveScoreController Instance
	{
		get{ return mInstance as SaveScoreController;}
	}
	//////////set level max//////////
	public void SetStarLevel(int level, int star)
	{
		// Only an improvement is written, and the total grows by the difference. For example, a
		// best of 1 and a new result of 3 writes 3 and adds 2, while a new 1 changes nothing.
		int Star = PlayerPrefs.GetInt(KeyStarLevel + level);
		if (Star < star)
		{
			PlayerPrefs.SetInt(KeyStarLevel + level, star);
			SetTotalStar(star - Star);
		}
	}

	public int GetStarLevel(int level)
	{
		return PlayerPrefs.GetInt(KeyStarLevel + level);
	}



	public void SetLevelMax(int level)
	{
		// The stored maximum only ever increases.
		if (GetLevelMax() < level)
		{
			PlayerPrefs.SetInt(KeyLevelMax, level);
		}
	}
	public int GetLevelMax()
	{
		return PlayerPrefs.GetInt(KeyLevelMax);
	}
	/// ///////////////////////////


	/////////set total star-> open lock//////////
	void SetTotalStar(int add)
	{
		PlayerPrefs.SetInt(KeyStars, PlayerPrefs.GetInt(KeyStars) + add);
	}
	public int GetTotalStar()
	{
		return PlayerPrefs.GetInt(KeyStars);
	}
	//////////////////////

	//////////////save die/////////////
	public void SetDie(int die)
	{
		PlayerPrefs.SetInt(KeyDies,die);
	}
	public int GetDie()
	{
		return PlayerPrefs.GetInt(KeyDies);
	}
}
