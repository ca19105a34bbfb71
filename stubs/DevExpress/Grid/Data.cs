// Stand-in for DevExpress.Data (DevExpress data helpers used by the grid): the column enums and the
// filter criteria that the grid's auto-filter row builds, written out as a DataSet filter.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}

namespace DevExpress.Data.Filtering
{
    /// <summary>A filter condition on the rows of a grid.</summary>
    public abstract class CriteriaOperator
    {
        /// <summary>The condition in DataSet (DataView.RowFilter) syntax.</summary>
        internal abstract string ToWhere();
        /// <summary>Whether a row passes, given a way to read its field values.</summary>
        internal abstract bool Fit(Func<string, object> field);
        public override string ToString() { return ToWhere(); }

        internal static CriteriaOperator And(IEnumerable<CriteriaOperator> parts)
        {
            var list = parts.Where(p => p != null).ToList();
            if (list.Count == 0) return null;
            return list.Count == 1 ? list[0] : new GroupOperator(list);
        }

        internal static string Literal(object value)
        {
            if (value == null || value is DBNull) return "NULL";
            if (value is string s) return "'" + s.Replace("'", "''") + "'";
            if (value is DateTime d) return "#" + d.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#";
            if (value is bool b) return b ? "True" : "False";
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>All parts must hold.</summary>
    public class GroupOperator : CriteriaOperator
    {
        readonly List<CriteriaOperator> parts;
        internal GroupOperator(List<CriteriaOperator> parts) { this.parts = parts; }
        internal override string ToWhere() { return string.Join(" And ", parts.Select(p => "(" + p.ToWhere() + ")")); }
        internal override bool Fit(Func<string, object> field) { return parts.All(p => p.Fit(field)); }
    }

    /// <summary>A field compared with a value: equal, or (for text) starting with it.</summary>
    public class BinaryOperator : CriteriaOperator
    {
        readonly string property; readonly object value; readonly bool like;
        internal BinaryOperator(string property, object value, bool like) { this.property = property; this.value = value; this.like = like; }

        internal override string ToWhere()
        {
            if (like) return "[" + property + "] Like " + Literal(Convert.ToString(value) + "%");
            return "[" + property + "] = " + Literal(value);
        }

        internal override bool Fit(Func<string, object> field)
        {
            object v = field(property);
            if (v == null || v is DBNull) return false;
            if (like) return Convert.ToString(v, CultureInfo.CurrentCulture).StartsWith(Convert.ToString(value), StringComparison.CurrentCultureIgnoreCase);
            try { return Comparer<object>.Default.Compare(Convert.ChangeType(value, v.GetType(), CultureInfo.CurrentCulture), v) == 0; }
            catch (Exception) { return false; }
        }
    }

    /// <summary>Turns grid criteria into the WHERE text of a DataSet filter.</summary>
    public static class CriteriaToWhereClauseHelper
    {
        public static string GetDataSetWhere(CriteriaOperator op) { return op == null ? string.Empty : op.ToWhere(); }
    }
}
