/// <summary>
/// Pop-up windows; WindowManager loads the prefab Windows/W plus the member's name.
/// </summary>
public enum WindowID
{
    Setting,
    Shop,
    Congratulations,
    Settlement,
    Quit
}
