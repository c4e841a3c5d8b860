using UnityEngine;

/// <summary>
/// A scrolling list: its rows are its children.
/// </summary>
public class ScrollView : MonoBehaviour
{
}
