/// <summary>
/// Game languages; the value is the saved language and the font asset name.
/// </summary>
public enum LanguageType
{
    CN = 0,
    EN = 1
}
