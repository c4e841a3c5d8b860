/// <summary>
/// An empty class with no state and no behaviour.
/// </summary>
public class Round
{
}
