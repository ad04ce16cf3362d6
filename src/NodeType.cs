/// <summary>
/// Map node kinds; the value is the number in the map parameters and in the prefab name Map/Node_N.
/// </summary>
public enum NodeType
{
    Common = 0,
    Barrier = 1,
    Starting = 2,
    Pause = 3,
    Swerve1 = 4,
    Swerve2 = 5,
    Swerve3 = 6,
    Swerve4 = 7
}
