/// <summary>
/// Where TouchController reads input from: the mouse or the touches.
/// </summary>
public enum TOUCHTYPE
{
    MOUSE,
    FINGER
}
