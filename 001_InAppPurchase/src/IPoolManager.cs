/// <summary>
/// T is the type of item the pool holds.
/// </summary>
public interface IPoolManager<T>
{
    /// <summary>Shows every item of the pool.</summary>
    void ShowAll();
}
