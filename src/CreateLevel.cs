/*
 * Builds one button per level prefab under LevelParent in Start, then SetStatusButtonLevel unlocks
 * the reached ones. It walks from level 0 up to and including the saved maximum, stopping at the
 * button count, lights each button's earned stars and swaps in the enabled sprite. Start must run
 * before SetStatusButtonLevel, because both read ListLevel and length.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreateLevel : Singleton<CreateLevel> {

    public GameObject LevelPreb;
    public Transform LevelParent;
    public Sprite[] SpriteStatus;
    public static GameObject[] ListLevel;
    private int length;

    void Start() {
        length = GameManager.Instance.levelPrf.Length;
        ListLevel = new GameObject[length];
        for (int i = 0; i < length; i++) {
            GameObject lv = Instantiate(LevelPreb);
            lv.transform.SetParent(LevelParent, false);
            // The name holds the 0-based index that ButtonLoadLevel parses, while the label shows
            // it 1-based.
            lv.name = i + "";
            lv.GetComponentInChildren<Text>().text = (i + 1) + "";
            ListLevel[i] = lv;
        }
    }

    public void SetStatusButtonLevel() {
        for (int i = 0; i <= SaveScoreController.Instance.GetLevelMax(); i++) {
            // The loop bound includes GetLevelMax, so with 5 levels and a saved max of 5 the loop
            // stops here at index 5 instead of reading past ListLevel.
            if (length == i) {
                break;
            }
            EnableStarLevel(ListLevel[i], i);
            SetEnableLevel(ListLevel[i]);
        }
    }

    public void EnableStarLevel(GameObject g, int idLevel) {
        // Switches on one star per earned star; the saved count must not exceed the button's stars
        // array length.
        for (int i = 0; i < SaveScoreController.Instance.GetStarLevel(idLevel); i++) {
            g.GetComponent<ButtonLoadLevel>().stars[i].SetActive(true);
        }
    }

    public void SetEnableLevel(GameObject g) {
        if (g != null) {
            g.GetComponent<Image>().sprite = SpriteStatus[1];
            g.GetComponent<Button>().interactable = true;
        }
    }

}
