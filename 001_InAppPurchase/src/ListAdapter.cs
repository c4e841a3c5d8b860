/// <summary>
/// Gives a ScrollView its rows: how many, their sizes, and a container for each; told when rows come and go.
/// </summary>
public interface ListAdapter
{
    int GetNumberOfRows();
    double GetRowWidthByRow(int row);
    double GetRowHeightByRow(int row);
    Container GetContainer(int row);
    void RowIsVisible(int row, Container container);
    void RowIsInvisible(int row, Container container);
}
