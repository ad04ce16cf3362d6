/// <summary>
/// The direction of a swipe.
/// </summary>
public enum TouchDirection
{
    Up,
    Down,
    Left,
    Right
}
