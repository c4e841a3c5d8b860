using UnityEngine;

/// <summary>
/// A scrolling list whose rows its adapter gives: it shows the row that is made visible, scrolled to its place.
/// </summary>
public class ScrollView : MonoBehaviour
{
    ListAdapter _adapter;
    Container _visible;

    public ListAdapter adapter
    {
        get { return _adapter; }
        set
        {
            // The old adapter must still be set here, because hiding the shown row reports it as
            // invisible to that adapter.
            HideVisibleRow();
            _adapter = value;
            scrollPosition = 0f;
            selectedRow = -1;
        }
    }

    /// <summary>How far the list is scrolled down, in pixels.</summary>
    public float scrollPosition { get; private set; }

    public int selectedRow { get; set; }

    /// <summary>Scrolls to the row and shows it in its container.</summary>
    public void RowIsVisible(int row)
    {
        HideVisibleRow();
        float offset = 0f;
        // The offset sums the heights of the rows above: rows of 100 and 120 px put row 2 at 220
        // px.
        for (int i = 0; i < row; i++)
            offset += (float)_adapter.GetRowHeightByRow(i);
        scrollPosition = offset;
        _visible = _adapter.GetContainer(row);
        _visible.gameObject.transform.SetParent(transform);
        _visible.gameObject.transform.localPosition = new Vector3(0f, -offset, 0f);
        // The adapter is told only after the container is parented and placed at its offset.
        _adapter.RowIsVisible(row, _visible);
    }

    void HideVisibleRow()
    {
        if (_visible == null)
            return;
        _adapter.RowIsInvisible(_visible.row, _visible);
        Destroy(_visible.gameObject);
        _visible = null;
    }
}
