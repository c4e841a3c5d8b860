/// <summary>
/// Hands a list's items of type T to the rows that show them.
/// </summary>
public class ArrayAdapter<T>
{
}
