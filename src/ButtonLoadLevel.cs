/*
 * Turns a level button's click into starting that level: the GameObject's name is parsed as the
 * level index, stored as the current level and passed to GameManager, then ads, a menu panel and
 * the swing line are hidden and the gameplay UI is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonLoadLevel : MonoBehaviour {

    public GameObject[] stars;

    void Start() {
        //wht click to button in canvas levels
        GetComponent<Button>().onClick.AddListener(() =>
        {
            AdsManager.instance.hideAds();
            // The name must be an integer; CreateLevel and LinkButtonLevel name each button with
            // its 0-based index.
            GameManager.numLevelNow = int.Parse(gameObject.name);
            GameManager.Instance.NextLevel(int.Parse(gameObject.name),true);
            // SettingUIPause is 2, so this hides MenuUI[3].
            GameManager.Instance.MenuUI[(int)FunctionMenu.SettingUIPause + 1].SetActive(false);
            SwingController.main.HideLineRanderer();
            GameManager.Instance.UIGamePlay[0].SetActive(true);
            BackgroundController.status = true;
        });
    }
}
