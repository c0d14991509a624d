using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Wires menu buttons to GameManager and turns the left and right background touches into swing
/// input.
/// </summary>
public class ButtonController : Singleton<ButtonController> {


    public delegate void ButtonControllerCallBack();

    public EventTrigger bgOnClickLeft;
    public EventTrigger bgOnClickRight;
    public Button btnPlay, btnSetting, btnRank, btnBack,btnPause, btnResume, btnSettingUIPause, btnMainMenu, btnReplayGameOver, btnNextLevelGameover, btnMainmenuGameover;
    public Vector3 direction; //strength of swing
    public bool isPause; //is pause game

    private bool isOnClickRight = false; //check if click right when create new pillar
    private float posYOldBtnPlay; //pos y of btnplay(MENUUI)
    /// <summary>
    /// Remembers which menu the last button opened, so Back closes that one.
    /// </summary>
    private FunctionMenu func; //click to back function Menu

    void Awake() {
        AddClickButton();
        AddTrigger();
    }

    private void AddTrigger() {
        bgOnClickLeft.triggers.Add(AddEventTriggerPointer(EventTriggerType.PointerDown, BGOnClickLeftDownCallBack));
        bgOnClickLeft.triggers.Add(AddEventTriggerPointer(EventTriggerType.PointerUp, BGOnClickLeftUpCallBack));
        bgOnClickRight.triggers.Add(AddEventTriggerPointer(EventTriggerType.PointerDown, BGOnClickRightDownCallBack));
        bgOnClickRight.triggers.Add(AddEventTriggerPointer(EventTriggerType.PointerUp, BGOnClickRightUpCallBack));
    }

    /// <summary>
    /// ADD Event Click to All Button!
    /// </summary>
    private void AddClickButton() {
        btnPlay.onClick.AddListener(() =>
        {
            func = FunctionMenu.Play;
            GameManager.Instance.ClickPlay();
        });

        btnSetting.onClick.AddListener(() =>
        {
            func = FunctionMenu.Setting;
            GameManager.Instance.ClickButtonSetting(func);
        });

        btnRank.onClick.AddListener(() =>
        {

        });

        btnBack.onClick.AddListener(() =>
        {
            OnClickBack();
        });

        //click icon set
        btnPause.onClick.AddListener(() =>
        {
            func = FunctionMenu.SettingUIPause;
            GameManager.Instance.PauseGame();
        });

        //click resume game
        btnResume.onClick.AddListener(() =>
        {
            GameManager.Instance.MovePauseHide();
        });

        //click setting UI when game is pause
        btnSettingUIPause.onClick.AddListener(() =>
        {
            func = FunctionMenu.SettingUIPause;
            GameManager.Instance.ClickButtonSetting(func);
        });

        //back to main menu UI when game is pause
        btnMainMenu.onClick.AddListener(() =>
        {
            GameManager.Instance.BackMainMenu();
        });

        btnReplayGameOver.onClick.AddListener(() =>
        {
            GameManager.Instance.ReplayGame(); 
        });

        btnNextLevelGameover.onClick.AddListener(() =>
        {
            GameManager.Instance.SetDeactiveGameOver();
            // numLevelNow is raised before it is passed, so the stored level and the loaded level
            // stay equal.
            GameManager.Instance.NextLevel(GameManager.numLevelNow += 1, false);
        });

        btnMainmenuGameover.onClick.AddListener(() =>
        {
            GameManager.Instance.SetDeactiveGameOver();
            GameManager.Instance.BackMainMenu();
        });
    }

    //click back on any func 
    private void OnClickBack() {
        GameManager.Instance.ClickBack(func);
    }
    /// <summary>
    /// Add Event Trigger Pointer for AddTrigger() function
    /// </summary>
    /// <param name="type"></param>
    /// <param name="callback"></param>
    /// <returns></returns>
    private EventTrigger.Entry AddEventTriggerPointer(EventTriggerType type, ButtonControllerCallBack callback) {
        var entry = new EventTrigger.Entry();
        entry.eventID = type;
        entry.callback.AddListener((eventData) => callback());
        return entry;
    }

    /// <summary>
    /// Press and release handlers for the two background touch areas; false means the left side.
    /// </summary>
    public void BGOnClickLeftDownCallBack() {
        OnClick(false);
    }

    public void BGOnClickLeftUpCallBack() {
        OnUpClick(false);
    }

    public void BGOnClickRightDownCallBack() {
        OnClick(true);
    }

    public void BGOnClickRightUpCallBack() {
        OnUpClick(true);
    }

    /// <summary>
    /// OnClick Game Play In level 
    /// </summary>
    /// <param name="isRight">cick on right touch</param>
    public void OnClick(bool isRight) {

        // With b2 = 1 the limit is 7, so level indices 0 to 6 treat either side as a right press.
        if (GameManager.numLevelNow < (int)ClassifyBackground.b2 + 6) {
            SwingController.main.OnMouseDownClick(true);
        }
        else if (isRight) {
            SwingController.main.OnMouseDownClick(isRight);
            isOnClickRight = true;
        }
        else if (isOnClickRight) {
            SwingController.main.OnMouseDownClick(isRight);
        }
    }

    /// <summary>
    /// OnUpClick Game Play In level
    /// </summary>
    /// <param name="isRight">cick on right touch</param>
    public void OnUpClick(bool isRight) {

        // The same limit as OnClick: releases count as right below index 7.
        if (GameManager.numLevelNow < (int)ClassifyBackground.b2 + 6) {
            SwingController.main.OnMouseUpClick(true);
        }
        else if (isRight) {
            // Releasing right clears the flag, so left presses are ignored until right is pressed
            // again.
            isOnClickRight = false;
            SwingController.main.OnMouseUpClick(isRight);
        }
        else {
            SwingController.main.OnMouseUpClick(isRight);
        }
    }

    /// <summary>
    /// Active bg touch
    /// </summary>
    /// <param name="b"></param>
    public void ActiveTouch(bool b) {
        // Both touch areas are always switched together.
        bgOnClickRight.gameObject.SetActive(b);
        bgOnClickLeft.gameObject.SetActive(b);
    }

    /// <summary>
    /// Active btn Back
    /// </summary>
    /// <param name="b"></param>
    public void SetActiveBtnBack(bool b) {
        btnBack.gameObject.SetActive(b);
    }

}
