/*
 * Enumerates the table kinds and the three available sort orders.
 */
namespace PowerExcel.Model
{
    public enum TABLETYPE
    {
        DATATABLE, PIVOT, READWRITE
    }

    public enum SortType
    {
        Natural, Ascending, Descending
    }
}
