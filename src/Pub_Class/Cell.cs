/*
 * Holds a row index and a column index of a grid cell.
 */
namespace Pub_Class
{
    /// <summary>表格单元格位置</summary>
    public class Cell
    {
        public int Row;
        public int Col;
    }
}
