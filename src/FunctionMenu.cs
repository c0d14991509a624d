/// <summary>
/// Menu functions by index: Play 0, Setting 1, SettingUIPause 2.
/// </summary>
public enum FunctionMenu {
    Play = 0,
    Setting = 1,
    SettingUIPause = 2
}
