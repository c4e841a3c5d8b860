using UnityEngine;

/// <summary>
/// A row of a ScrollView: the scene object that holds the row's content, and the row's size once measured.
/// </summary>
public abstract class Container
{
    protected Container()
    {
        gameObject = new GameObject(GetType().Name);
    }

    public GameObject gameObject { get; private set; }

    public int row { get; private set; }

    public Vector2 dimensions { get; set; }

    public void setRow(int row)
    {
        this.row = row;
    }

    public abstract void Measure(bool includeInactive = false);
}
