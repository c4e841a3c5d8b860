/// <summary>
/// Picks the objects of an array in a random order.
/// </summary>
public class RandomObjectFromArray<T>
{
    readonly T[] _objects;

    public RandomObjectFromArray(T[] objects)
    {
        _objects = objects;
    }
}
