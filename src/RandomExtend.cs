/// <summary>
/// Empty class holding only a parameterless constructor that does nothing.
/// </summary>
public class RandomExtend
{
    public RandomExtend()
    {
    }
}
