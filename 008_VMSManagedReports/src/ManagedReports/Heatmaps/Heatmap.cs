namespace ManagedReports.Heatmaps
{
    /// <summary>
    /// A motion heatmap: Rows by Columns cells, row after row in Data, each counting the motion in
    /// its part of the picture.
    /// </summary>
    public class Heatmap : Quanelin.Heatmap
    {
        public Heatmap(Quanelin.Heatmap heatmap)
        {
            Rows = heatmap.Rows;
            Columns = heatmap.Columns;
            Data = heatmap.Data;
        }
    }
}
