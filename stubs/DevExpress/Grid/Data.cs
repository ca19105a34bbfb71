// Stand-in for DevExpress.Data (DevExpress data helpers used by the grid).
namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}

namespace DevExpress.Data.Filtering
{
    public abstract class CriteriaOperator { }
    public static class CriteriaToWhereClauseHelper { }
}
