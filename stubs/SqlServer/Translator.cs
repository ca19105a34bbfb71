// Stand-in for SQL Server: turns the T-SQL syntax tree (ScriptDom) of queries, expressions and
// data statements into SQLite SQL, and works out the T-SQL type of every expression on the way.
using System.Globalization;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn;

/// <summary>A result column: its name as the query spells it ("" when unnamed) and its type.</summary>
sealed record Col(string Name, SqlT T);

/// <summary>A translated expression: SQLite text and T-SQL type (null when unknown or NULL).</summary>
readonly record struct E(string S, SqlT T);

/// <summary>A table, view or derived table in a FROM clause, under the name the query uses.</summary>
sealed record Source(string Name, string Table, List<Col> Cols);

sealed class Scope(Scope parent)
{
    public readonly Scope Parent = parent;
    public readonly List<Source> Sources = new();

    public SqlT Lookup(IList<Identifier> parts)
    {
        string col = parts[^1].Value, q = parts.Count > 1 ? parts[^2].Value : null;
        for (var s = this; s != null; s = s.Parent)
            foreach (var src in s.Sources)
            {
                if (q != null && !Same(src.Name, q) && !Same(src.Table, q)) continue;
                var c = src.Cols?.FirstOrDefault(c => Same(c.Name, col));
                if (c != null) return c.T;
            }
        return null;
    }

    public static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
}

/// <summary>A translated query: SQLite text, the result columns (null when they can't be told
/// beforehand) and the variables a SELECT @v = ... assigns, by column.</summary>
sealed record Q(string Sql, List<Col> Cols, List<(string Var, AssignmentKind Kind)> Assign = null);

sealed class Translator(Session session)
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    readonly Dictionary<string, List<Col>> ctes = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>GETDATE(): SQLite's own clock, so that a column default can use it too.</summary>
    public const string Now = "strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime')";

    public static string Quote(string id) => "\"" + id.Replace("\"", "\"\"") + "\"";
    public static string Lit(string s) => "'" + s.Replace("'", "''") + "'";

    static TsqlError Unsupported(TSqlFragment f) =>
        new(102, $"The SQL Server stand-in does not support {f.GetType().Name.Replace("Expression", "").Replace("Statement", "")} (line {f.StartLine}).", 15);

    // ---------------------------------------------------------------- names

    /// <summary>The SQLite name of a table: the database and dbo parts drop, #temp tables keep
    /// their name, INFORMATION_SCHEMA and sys views map to the views every connection makes.</summary>
    public static string TableName(SchemaObjectName n)
    {
        string schema = n.SchemaIdentifier?.Value?.ToLowerInvariant(), b = n.BaseIdentifier.Value;
        if (schema is "information_schema" or "sys") return Quote(schema + "." + b.ToLowerInvariant());
        if (b.ToLowerInvariant() is "sysobjects" or "syscolumns") return Quote("sys." + b[3..].ToLowerInvariant());
        return Quote(b);
    }

    static string Unquoted(string quoted) => quoted[1..^1].Replace("\"\"", "\"");

    public List<Col> ColumnsOf(SchemaObjectName n) =>
        ctes.TryGetValue(n.BaseIdentifier.Value, out var c) && n.SchemaIdentifier == null ? c : session.Columns(Unquoted(TableName(n)));

    // ---------------------------------------------------------------- queries

    public Q Select(SelectStatement st, Scope outer = null, List<SqlT> targets = null)
    {
        string with = With(st.WithCtesAndXmlNamespaces, outer);
        var q = Query(st.QueryExpression, outer, targets);
        return q with { Sql = with + q.Sql };
    }

    string With(WithCtesAndXmlNamespaces w, Scope outer)
    {
        if (w == null) return "";
        var parts = new List<string>();
        foreach (var cte in w.CommonTableExpressions)
        {
            string name = cte.ExpressionName.Value;
            ctes[name] = null; // lets a recursive CTE name itself
            var q = Query(cte.QueryExpression, outer);
            var cols = q.Cols;
            if (cte.Columns.Count > 0)
                cols = cte.Columns.Select((c, i) => new Col(c.Value, q.Cols != null && i < q.Cols.Count ? q.Cols[i].T : null)).ToList();
            ctes[name] = cols;
            parts.Add(Quote(name) + (cte.Columns.Count > 0 ? "(" + string.Join(", ", cte.Columns.Select(c => Quote(c.Value))) + ")" : "") + " AS (" + q.Sql + ")");
        }
        return "WITH " + (w.CommonTableExpressions.Any(IsRecursive) ? "RECURSIVE " : "") + string.Join(", ", parts) + " ";
    }

    static bool IsRecursive(CommonTableExpression c)
    {
        var v = new TableNames();
        c.QueryExpression.Accept(v);
        return v.Names.Contains(c.ExpressionName.Value, StringComparer.OrdinalIgnoreCase);
    }

    sealed class TableNames : TSqlFragmentVisitor
    {
        public readonly List<string> Names = new();
        public override void Visit(NamedTableReference n) => Names.Add(n.SchemaObject.BaseIdentifier.Value);
    }

    public Q Query(QueryExpression q, Scope outer, List<SqlT> targets = null)
    {
        switch (q)
        {
            case QuerySpecification qs:
                return Spec(qs, outer, targets);
            case QueryParenthesisExpression p:
            {
                var inner = Query(p.QueryExpression, outer, targets);
                return inner with { Sql = "SELECT * FROM (" + inner.Sql + ")" + OrderLimit(p, null, new Scope(outer)) };
            }
            case BinaryQueryExpression b:
            {
                var l = Query(b.FirstQueryExpression, outer, targets);
                var r = Query(b.SecondQueryExpression, outer, targets);
                string op = b.BinaryQueryExpressionType switch
                {
                    BinaryQueryExpressionType.Union => b.All ? " UNION ALL " : " UNION ",
                    BinaryQueryExpressionType.Except => " EXCEPT ",
                    _ => " INTERSECT "
                };
                string Part(QueryExpression e, Q t) => e is QuerySpecification { OrderByClause: null, TopRowFilter: null, OffsetClause: null } || e is BinaryQueryExpression { OrderByClause: null }
                    ? t.Sql : "SELECT * FROM (" + t.Sql + ")";
                List<Col> cols = l.Cols;
                if (l.Cols != null && r.Cols != null && l.Cols.Count == r.Cols.Count)
                    cols = l.Cols.Select((c, i) => new Col(c.Name, Merge(c.T, r.Cols[i].T))).ToList();
                var scope = new Scope(outer);
                if (cols != null) scope.Sources.Add(new Source("", "", cols));
                return new Q(Part(b.FirstQueryExpression, l) + op + Part(b.SecondQueryExpression, r) + OrderLimit(b, null, scope), cols);
            }
        }
        throw Unsupported(q);
    }

    Q Spec(QuerySpecification qs, Scope outer, List<SqlT> targets)
    {
        var scope = new Scope(outer);
        var sb = new StringBuilder("SELECT ");
        if (qs.UniqueRowFilter == UniqueRowFilter.Distinct) sb.Append("DISTINCT ");
        string from = qs.FromClause == null ? "" : " FROM " + string.Join(", ", qs.FromClause.TableReferences.Select(t => TableRef(t, scope)));
        var cols = new List<Col>();
        var items = new List<string>();
        List<(string, AssignmentKind)> assign = null;
        bool known = true;
        foreach (var el in qs.SelectElements)
        {
            switch (el)
            {
                case SelectScalarExpression se:
                {
                    var e = Expr(se.Expression, scope);
                    if (targets != null && cols.Count < targets.Count) e = Coerce(e, targets[cols.Count]);
                    string name = se.ColumnName?.Value ?? (se.Expression is ColumnReferenceExpression cr && cr.ColumnType == ColumnType.Regular
                        ? cr.MultiPartIdentifier.Identifiers[^1].Value : "");
                    items.Add(e.S + (se.ColumnName != null ? " AS " + Quote(name) : ""));
                    cols.Add(new Col(name, e.T));
                    break;
                }
                case SelectStarExpression star:
                {
                    string q = star.Qualifier?.Identifiers[^1].Value;
                    var srcs = scope.Sources.Where(s => q == null || Scope.Same(s.Name, q) || Scope.Same(s.Table, q)).ToList();
                    if (q != null && srcs.Count == 0) throw new TsqlError(107, $"The column prefix '{q}' does not match with a table name or alias name used in the query.");
                    items.Add(q == null ? "*" : Quote(q) + ".*");
                    foreach (var s in srcs) if (s.Cols == null) known = false; else cols.AddRange(s.Cols);
                    break;
                }
                case SelectSetVariable sv:
                {
                    var e = Expr(sv.Expression, scope);
                    (assign ??= new()).Add((sv.Variable.Name, sv.AssignmentKind));
                    items.Add(e.S);
                    cols.Add(new Col("", e.T));
                    break;
                }
                default: throw Unsupported(el);
            }
        }
        sb.Append(string.Join(", ", items)).Append(from);
        if (qs.WhereClause != null) sb.Append(" WHERE ").Append(Bool(qs.WhereClause.SearchCondition, scope));
        if (qs.GroupByClause != null)
            sb.Append(" GROUP BY ").Append(string.Join(", ", qs.GroupByClause.GroupingSpecifications.Select(g =>
                g is ExpressionGroupingSpecification eg ? Expr(eg.Expression, scope).S : throw Unsupported(g))));
        if (qs.HavingClause != null) sb.Append(" HAVING ").Append(Bool(qs.HavingClause.SearchCondition, scope));
        // ORDER BY may name the select list's aliases.
        var orderScope = new Scope(scope);
        orderScope.Sources.Add(new Source("", "", cols));
        sb.Append(OrderLimit(qs, qs.TopRowFilter, orderScope));
        return new Q(sb.ToString(), known ? cols : null, assign);
    }

    string OrderLimit(QueryExpression q, TopRowFilter top, Scope scope)
    {
        var sb = new StringBuilder();
        if (q.OrderByClause != null)
            sb.Append(" ORDER BY ").Append(string.Join(", ", q.OrderByClause.OrderByElements.Select(o =>
                Expr(o.Expression, scope).S + (o.SortOrder == SortOrder.Descending ? " DESC" : ""))));
        if (top != null)
        {
            // TOP 100 PERCENT (which views use to allow ORDER BY) keeps every row.
            if (top.Percent && !(top.Expression is IntegerLiteral { Value: "100" } or ParenthesisExpression { Expression: IntegerLiteral { Value: "100" } }))
                throw Unsupported(top);
            // Nothing here reads WITH TIES, so TOP n WITH TIES yields exactly n rows, unlike SQL
            // Server, which also returns the rows that tie with the last one on the ORDER BY keys.
            if (!top.Percent) sb.Append(" LIMIT ").Append(Expr(top.Expression, scope).S);
        }
        else if (q.OffsetClause != null)
            sb.Append(" LIMIT ").Append(q.OffsetClause.FetchExpression != null ? Expr(q.OffsetClause.FetchExpression, scope).S : "-1")
              .Append(" OFFSET ").Append(Expr(q.OffsetClause.OffsetExpression, scope).S);
        return sb.ToString();
    }

    public string TableRef(TableReference t, Scope scope)
    {
        switch (t)
        {
            case NamedTableReference n:
            {
                string alias = n.Alias?.Value, name = n.SchemaObject.BaseIdentifier.Value;
                var cols = ColumnsOf(n.SchemaObject);
                if (cols == null && !ctes.ContainsKey(name) && !session.Exists(Unquoted(TableName(n.SchemaObject))))
                    throw new TsqlError(208, $"Invalid object name '{string.Join(".", n.SchemaObject.Identifiers.Select(i => i.Value))}'.");
                scope.Sources.Add(new Source(alias ?? name, name, cols));
                return TableName(n.SchemaObject) + (alias != null ? " AS " + Quote(alias) : "");
            }
            case QueryDerivedTable d:
            {
                var q = Query(d.QueryExpression, scope.Parent);
                var cols = q.Cols;
                if (d.Columns.Count > 0)
                {
                    cols = d.Columns.Select((c, i) => new Col(c.Value, q.Cols != null && i < q.Cols.Count ? q.Cols[i].T : null)).ToList();
                    // The first SELECT of a compound names its columns.
                    string names = string.Join(", ", d.Columns.Select(c => "NULL AS " + Quote(c.Value)));
                    scope.Sources.Add(new Source(d.Alias.Value, d.Alias.Value, cols));
                    return $"(SELECT {names} WHERE 0 UNION ALL SELECT * FROM ({q.Sql})) AS {Quote(d.Alias.Value)}";
                }
                scope.Sources.Add(new Source(d.Alias?.Value ?? "", d.Alias?.Value ?? "", cols));
                return "(" + q.Sql + ")" + (d.Alias != null ? " AS " + Quote(d.Alias.Value) : "");
            }
            case QualifiedJoin j:
            {
                string l = TableRef(j.FirstTableReference, scope), r = TableRef(j.SecondTableReference, scope);
                string kind = j.QualifiedJoinType switch
                {
                    QualifiedJoinType.LeftOuter => " LEFT JOIN ", QualifiedJoinType.RightOuter => " RIGHT JOIN ",
                    QualifiedJoinType.FullOuter => " FULL JOIN ", _ => " INNER JOIN "
                };
                return l + kind + r + " ON " + Bool(j.SearchCondition, scope);
            }
            case UnqualifiedJoin u when u.UnqualifiedJoinType == UnqualifiedJoinType.CrossJoin:
                return TableRef(u.FirstTableReference, scope) + " CROSS JOIN " + TableRef(u.SecondTableReference, scope);
            case UnqualifiedJoin u:
                return Apply(u, scope);
            case JoinParenthesisTableReference p:
                return "(" + TableRef(p.Join, scope) + ")";
            case VariableTableReference v:
            {
                string name = v.Variable.Name;
                scope.Sources.Add(new Source(v.Alias?.Value ?? name, name, session.Columns(name)));
                return Quote(name) + (v.Alias != null ? " AS " + Quote(v.Alias.Value) : "");
            }
        }
        throw Unsupported(t);
    }

    /// <summary>CROSS/OUTER APPLY of "SELECT TOP 1 columns FROM table WHERE ..." becomes a join
    /// on the row that the subquery picks.</summary>
    string Apply(UnqualifiedJoin u, Scope scope)
    {
        string left = TableRef(u.FirstTableReference, scope);
        if (u.SecondTableReference is not QueryDerivedTable { Alias: not null } d
            || d.QueryExpression is not QuerySpecification { FromClause.TableReferences: [NamedTableReference inner], GroupByClause: null } qs
            || !qs.SelectElements.All(e => e is SelectStarExpression || e is SelectScalarExpression { ColumnName: null, Expression: ColumnReferenceExpression }))
            throw Unsupported(u);
        string alias = d.Alias.Value, innerAlias = inner.Alias?.Value ?? inner.SchemaObject.BaseIdentifier.Value;
        var sub = new Scope(scope);
        string from = TableRef(inner, sub);
        var sql = new StringBuilder($"SELECT {Quote(innerAlias)}.rowid FROM {from}");
        if (qs.WhereClause != null) sql.Append(" WHERE ").Append(Bool(qs.WhereClause.SearchCondition, sub));
        sql.Append(OrderLimit(qs, qs.TopRowFilter, sub));
        // Without a TOP the subquery still picks at most one row, so each left row joins at most
        // one inner row, unlike SQL Server, where APPLY without TOP returns every matching inner
        // row.
        if (qs.TopRowFilter == null) sql.Append(" LIMIT 1");
        scope.Sources.Add(new Source(alias, inner.SchemaObject.BaseIdentifier.Value, ColumnsOf(inner.SchemaObject)));
        string join = u.UnqualifiedJoinType == UnqualifiedJoinType.OuterApply ? " LEFT JOIN " : " INNER JOIN ";
        return $"{left}{join}{TableName(inner.SchemaObject)} AS {Quote(alias)} ON {Quote(alias)}.rowid = ({sql})";
    }

    // ---------------------------------------------------------------- conditions

    public string Bool(BooleanExpression b, Scope scope)
    {
        switch (b)
        {
            case BooleanBinaryExpression bb:
                return Bool(bb.FirstExpression, scope) + (bb.BinaryExpressionType == BooleanBinaryExpressionType.And ? " AND " : " OR ") + Bool(bb.SecondExpression, scope);
            case BooleanParenthesisExpression p: return "(" + Bool(p.Expression, scope) + ")";
            case BooleanNotExpression n: return "NOT (" + Bool(n.Expression, scope) + ")";
            case BooleanIsNullExpression isn: return Expr(isn.Expression, scope).S + (isn.IsNot ? " IS NOT NULL" : " IS NULL");
            case BooleanComparisonExpression c:
            {
                var (l, r) = Unify(Expr(c.FirstExpression, scope), Expr(c.SecondExpression, scope));
                string op = c.ComparisonType switch
                {
                    BooleanComparisonType.Equals => "=", BooleanComparisonType.GreaterThan => ">", BooleanComparisonType.LessThan => "<",
                    BooleanComparisonType.GreaterThanOrEqualTo or BooleanComparisonType.NotLessThan => ">=",
                    BooleanComparisonType.LessThanOrEqualTo or BooleanComparisonType.NotGreaterThan => "<=",
                    BooleanComparisonType.NotEqualToBrackets or BooleanComparisonType.NotEqualToExclamation => "<>",
                    _ => throw Unsupported(c)
                };
                // Trailing spaces count in this comparison, so 'a' = 'a ' is false here, unlike
                // SQL Server, which pads the shorter string with spaces and finds the two equal.
                return Ci(l, r) + " " + op + " " + r.S;
            }
            case BooleanTernaryExpression t:
            {
                var a = Expr(t.FirstExpression, scope);
                var lo = Unify(a, Expr(t.SecondExpression, scope)).Item2;
                var hi = Unify(a, Expr(t.ThirdExpression, scope)).Item2;
                return Ci(a, lo) + (t.TernaryExpressionType == BooleanTernaryExpressionType.NotBetween ? " NOT BETWEEN " : " BETWEEN ") + lo.S + " AND " + hi.S;
            }
            case LikePredicate lk:
                // SQLite's LIKE knows only % and _, so a bracket class such as [a-c] matches those
                // characters literally here, unlike SQL Server, which reads it as a character
                // range.
                return Expr(lk.FirstExpression, scope).S + (lk.NotDefined ? " NOT LIKE " : " LIKE ") + Expr(lk.SecondExpression, scope).S
                    + (lk.EscapeExpression != null ? " ESCAPE " + Expr(lk.EscapeExpression, scope).S : "");
            case InPredicate ip:
            {
                var a = Expr(ip.Expression, scope);
                string list = ip.Subquery != null ? Query(ip.Subquery.QueryExpression, scope).Sql
                    : string.Join(", ", ip.Values.Select(v => Unify(a, Expr(v, scope)).Item2.S));
                return (a.T?.IsString == true ? a.S + " COLLATE NOCASE" : a.S) + (ip.NotDefined ? " NOT IN (" : " IN (") + list + ")";
            }
            case ExistsPredicate ex: return "EXISTS (" + Query(ex.Subquery.QueryExpression, scope).Sql + ")";
            case SubqueryComparisonPredicate sc when sc.SubqueryComparisonPredicateType != SubqueryComparisonPredicateType.None:
            {
                var a = Expr(sc.Expression, scope);
                var q = Query(sc.Subquery.QueryExpression, scope);
                bool any = sc.SubqueryComparisonPredicateType == SubqueryComparisonPredicateType.Any;
                string op = sc.ComparisonType switch
                {
                    BooleanComparisonType.Equals => "=", BooleanComparisonType.GreaterThan => ">", BooleanComparisonType.LessThan => "<",
                    BooleanComparisonType.GreaterThanOrEqualTo => ">=", BooleanComparisonType.LessThanOrEqualTo => "<=", _ => "<>"
                };
                return any ? $"EXISTS (SELECT 1 FROM ({q.Sql}) AS __s WHERE {a.S} {op} __s.{Quote(q.Cols?[0].Name ?? "")})"
                           : $"NOT EXISTS (SELECT 1 FROM ({q.Sql}) AS __s WHERE NOT ({a.S} {op} __s.{Quote(q.Cols?[0].Name ?? "")}))";
            }
        }
        throw Unsupported(b);
    }

    /// <summary>Text compares without case, as under SQL Server's default collation.</summary>
    static string Ci(E l, E r) => l.T?.IsString == true && r.T?.IsString != false ? l.S + " COLLATE NOCASE" : l.S;

    /// <summary>Brings two compared values to one type the way SQL Server does: the side of lower
    /// precedence converts (a string compared with a date becomes a date, and so on).</summary>
    (E, E) Unify(E a, E b)
    {
        if (a.T == null || b.T == null || a.S == "NULL" || b.S == "NULL") return (a, b);
        if (a.T.IsDate && !b.T.IsDate) return (a, Coerce(b, a.T));
        if (b.T.IsDate && !a.T.IsDate) return (Coerce(a, b.T), b);
        if (a.T.IsNumeric && b.T.IsString) return (a, Coerce(b, a.T));
        if (b.T.IsNumeric && a.T.IsString) return (Coerce(a, b.T), b);
        return (a, b);
    }

    /// <summary>Converts a value going into a place of type t (a column, a variable, a comparison).</summary>
    public static E Coerce(E e, SqlT t)
    {
        if (t == null || e.T == null || e.S == "NULL") return e.T == null && t != null && t.IsDate && e.S != "NULL" ? Convert(e, t) : e;
        if (t.IsDate && !e.T.IsDate) return Convert(e, t);
        if (t.Name == "bit" && !e.T.IsNumeric) return Convert(e, t);
        if (t.IsNumeric && e.T.IsString) return Convert(e, t);
        return e;
    }

    static E Convert(E e, SqlT t, int style = -1) =>
        new($"tsql_convert({e.S}, {Lit(t.ToString())}{(style >= 0 ? ", " + style : ", NULL")}{(e.T != null ? ", " + Lit(e.T.ToString()) : "")})", t);

    // ---------------------------------------------------------------- expressions

    public E Expr(ScalarExpression x, Scope scope)
    {
        switch (x)
        {
            case null: return new E("NULL", null);
            case IntegerLiteral i:
                // An integer literal outside the int range is typed bigint here, whereas SQL
                // Server types such a constant as numeric.
                return new E(i.Value, long.TryParse(i.Value, out var n) && n is > int.MaxValue or < int.MinValue ? SqlT.BigInt : SqlT.Int);
            case NumericLiteral num:
            {
                var v = num.Value.TrimStart('0');
                int dot = v.IndexOf('.'), s = dot < 0 ? 0 : v.Length - dot - 1;
                return new E(num.Value.StartsWith('.') ? "0" + num.Value : num.Value, SqlT.Decimal(Math.Max(1, v.Replace(".", "").Length), s));
            }
            case RealLiteral r: return new E(r.Value, SqlT.Float);
            case MoneyLiteral m: return new E(m.Value.TrimStart('$'), SqlT.Money);
            case StringLiteral str: return new E(Lit(str.Value), new SqlT(str.IsNational ? "nvarchar" : "varchar", Math.Max(1, str.Value.Length)));
            case NullLiteral: return new E("NULL", null);
            case IdentifierLiteral id: return new E(Lit(id.Value), SqlT.NVarChar);
            case BinaryLiteral bin: return new E("X'" + bin.Value[2..] + (bin.Value.Length % 2 == 1 ? "0" : "") + "'", SqlT.VarBinary);
            case DefaultLiteral: return new E("DEFAULT", null);
            case VariableReference v: return Var(v.Name);
            case GlobalVariableExpression g: return Global(g.Name);
            case ParenthesisExpression p: { var e = Expr(p.Expression, scope); return new E("(" + e.S + ")", e.T); }
            case UnaryExpression u:
            {
                var e = Expr(u.Expression, scope);
                return u.UnaryExpressionType switch
                {
                    UnaryExpressionType.Negative => new E("-" + e.S, e.T),
                    UnaryExpressionType.BitwiseNot => new E("~" + e.S, e.T),
                    _ => e
                };
            }
            case ColumnReferenceExpression c:
            {
                if (c.ColumnType == ColumnType.Wildcard) return new E("*", null);
                var ids = c.MultiPartIdentifier.Identifiers;
                string sql = ids.Count == 1 ? Quote(ids[0].Value) : Quote(ids[^2].Value) + "." + Quote(ids[^1].Value);
                return new E(sql, scope?.Lookup(ids));
            }
            case BinaryExpression b: return Binary(b, scope);
            case ScalarSubquery sq:
            {
                var q = Query(sq.QueryExpression, scope);
                return new E("(" + q.Sql + ")", q.Cols?.FirstOrDefault()?.T);
            }
            case SearchedCaseExpression sc:
            {
                var thens = sc.WhenClauses.Select(w => (C: Bool(w.WhenExpression, scope), V: Expr(w.ThenExpression, scope))).ToList();
                var els = sc.ElseExpression != null ? Expr(sc.ElseExpression, scope) : (E?)null;
                var t = thens.Select(w => w.V.T).Append(els?.T).Aggregate((SqlT)null, Merge);
                return new E("CASE" + string.Concat(thens.Select(w => " WHEN " + w.C + " THEN " + Coerce(w.V, t).S))
                    + (els != null ? " ELSE " + Coerce(els.Value, t).S : "") + " END", t);
            }
            case SimpleCaseExpression sc:
            {
                var input = Expr(sc.InputExpression, scope);
                var thens = sc.WhenClauses.Select(w => (C: Unify(input, Expr(w.WhenExpression, scope)).Item2.S, V: Expr(w.ThenExpression, scope))).ToList();
                var els = sc.ElseExpression != null ? Expr(sc.ElseExpression, scope) : (E?)null;
                var t = thens.Select(w => w.V.T).Append(els?.T).Aggregate((SqlT)null, Merge);
                return new E("CASE " + input.S + string.Concat(thens.Select(w => " WHEN " + w.C + " THEN " + Coerce(w.V, t).S))
                    + (els != null ? " ELSE " + Coerce(els.Value, t).S : "") + " END", t);
            }
            case IIfCall iif:
            {
                E a = Expr(iif.ThenExpression, scope), b = Expr(iif.ElseExpression, scope);
                var t = Merge(a.T, b.T);
                return new E($"CASE WHEN {Bool(iif.Predicate, scope)} THEN {Coerce(a, t).S} ELSE {Coerce(b, t).S} END", t);
            }
            case CoalesceExpression co:
            {
                var es = co.Expressions.Select(e => Expr(e, scope)).ToList();
                var t = es.Select(e => e.T).Aggregate((SqlT)null, Merge);
                return new E("COALESCE(" + string.Join(", ", es.Select(e => Coerce(e, t).S)) + (es.Count == 1 ? ", NULL" : "") + ")", t);
            }
            case NullIfExpression ni:
            {
                var (a, b) = Unify(Expr(ni.FirstExpression, scope), Expr(ni.SecondExpression, scope));
                return new E($"NULLIF({a.S}, {b.S})", a.T);
            }
            case CastCall cc: return Cast(Expr(cc.Parameter, scope), Type(cc.DataType, 30), null);
            case ConvertCall cv: return Cast(Expr(cv.Parameter, scope), Type(cv.DataType, 30), cv.Style == null ? null : Expr(cv.Style, scope).S);
            case TryCastCall tc: return Cast(Expr(tc.Parameter, scope), Type(tc.DataType, 30), null);
            case TryConvertCall tv: return Cast(Expr(tv.Parameter, scope), Type(tv.DataType, 30), tv.Style == null ? null : Expr(tv.Style, scope).S);
            case LeftFunctionCall lf: return Call("left", lf.Parameters, scope, null, null);
            case RightFunctionCall rf: return Call("right", rf.Parameters, scope, null, null);
            case ParameterlessCall pc:
                return pc.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp
                    ? new E(Now, SqlT.DateTime) : new E("'sa'", new SqlT("nvarchar", 128));
            case FunctionCall f:
                if (f.CallTarget != null && !(f.CallTarget is MultiPartIdentifierCallTarget { MultiPartIdentifier.Identifiers: [{ Value: var sch }] } && Scope.Same(sch, "dbo")))
                    throw Unsupported(f);
                return Call(f.FunctionName.Value.ToLowerInvariant(), f.Parameters, scope, f, f.OverClause);
        }
        throw Unsupported(x);
    }

    E Var(string name)
    {
        var t = session.VarType(name);
        return new E("@" + name.TrimStart('@').ToLowerInvariant(), t);
    }

    E Global(string name) => name.ToUpperInvariant() switch
    {
        "@@ROWCOUNT" => new E("@__rowcount", SqlT.Int),
        "@@IDENTITY" => new E("@__identity", SqlT.Decimal(38, 0)),
        "@@FETCH_STATUS" => new E("@__fetch_status", SqlT.Int),
        "@@TRANCOUNT" => new E("@__trancount", SqlT.Int),
        "@@ERROR" => new E("0", SqlT.Int),
        "@@SPID" => new E("@__spid", new SqlT("smallint")),
        "@@VERSION" => new E(Lit("Microsoft SQL Server 2022 (SELRAZO stand-in on SQLite)"), SqlT.NVarChar),
        "@@SERVERNAME" => new E("'SELRAZO'", SqlT.NVarChar),
        "@@DATEFIRST" => new E(session.DateFirst.ToString(Inv), new SqlT("tinyint")),
        var n => throw new TsqlError(137, $"Must declare the scalar variable \"{n}\".")
    };

    E Binary(BinaryExpression b, Scope scope)
    {
        E l = Expr(b.FirstExpression, scope), r = Expr(b.SecondExpression, scope);
        bool ls = l.T?.IsString == true, rs = r.T?.IsString == true;
        switch (b.BinaryExpressionType)
        {
            case BinaryExpressionType.Add when ls && (rs || r.T == null) || rs && l.T == null:
            {
                var t = new SqlT(l.T?.Name == "nvarchar" || r.T?.Name == "nvarchar" ? "nvarchar" : "varchar",
                    l.T?.P < 0 || r.T?.P < 0 ? -1 : Math.Min(8000, (l.T?.P ?? 0) + (r.T?.P ?? 0)));
                return new E($"({l.S} || {r.S})", t);
            }
            case BinaryExpressionType.Add or BinaryExpressionType.Subtract when l.T?.IsDate == true && r.T?.IsDate != true:
                return new E($"tsql_dateadd('day', {(b.BinaryExpressionType == BinaryExpressionType.Subtract ? "-" : "")}({r.S}), {l.S})", l.T);
            case BinaryExpressionType.Subtract when l.T?.IsDate == true && r.T?.IsDate == true:
                return new E($"tsql_dateadd('millisecond', tsql_datediff('millisecond', {r.S}, {l.S}), '1900-01-01 00:00:00.000')", SqlT.DateTime);
        }
        // Arithmetic: a string side takes the number's type, as SQL Server converts it.
        if (ls && r.T?.IsNumeric == true) l = Coerce(l, r.T);
        if (rs && l.T?.IsNumeric == true) r = Coerce(r, l.T);
        var type = Arith(b.BinaryExpressionType, l.T, r.T);
        string op = b.BinaryExpressionType switch
        {
            BinaryExpressionType.Add => "+", BinaryExpressionType.Subtract => "-", BinaryExpressionType.Multiply => "*",
            BinaryExpressionType.Divide => "/", BinaryExpressionType.Modulo => "%", BinaryExpressionType.BitwiseAnd => "&",
            BinaryExpressionType.BitwiseOr => "|", _ => throw Unsupported(b)
        };
        // SQLite yields NULL for division or modulo by zero and does integer arithmetic in 64
        // bits, whereas SQL Server raises a divide-by-zero error and raises an arithmetic overflow
        // when an int result leaves the int range.
        if (op == "/" && !(IsWhole(l.T) && IsWhole(r.T)))
            return new E($"(CAST({l.S} AS REAL) / {r.S})", type);
        return new E($"({l.S} {op} {r.S})", type);
    }

    static bool IsWhole(SqlT t) => t != null && (t.IsInt || t.Name == "bit");

    /// <summary>The result type of arithmetic, with SQL Server's precision and scale rules.</summary>
    static SqlT Arith(BinaryExpressionType op, SqlT a, SqlT b)
    {
        if (a == null || b == null) return a ?? b;
        if (a.IsString) a = b;
        if (b.IsString) b = a;
        if (a.IsFloat || b.IsFloat) return SqlT.Float;
        if (IsWhole(a) && IsWhole(b)) { var h = SqlT.Higher(a, b); return h.Name == "bit" ? SqlT.Int : h; }
        if (a.Name == "money" && (b.Name == "money" || IsWhole(b)) || b.Name == "money" && IsWhole(a)) return SqlT.Money;
        if (!a.IsNumeric || !b.IsNumeric) return SqlT.Higher(a, b);
        var (p1, s1) = a.Dec;
        var (p2, s2) = b.Dec;
        return op switch
        {
            BinaryExpressionType.Multiply => SqlT.Decimal(p1 + p2 + 1, s1 + s2),
            BinaryExpressionType.Divide => SqlT.Decimal(p1 - s1 + s2 + Math.Max(6, s1 + p2 + 1), Math.Max(6, s1 + p2 + 1)),
            _ => SqlT.Decimal(Math.Max(s1, s2) + Math.Max(p1 - s1, p2 - s2) + 1, Math.Max(s1, s2))
        };
    }

    /// <summary>The type of CASE branches, COALESCE arguments and UNION columns.</summary>
    static SqlT Merge(SqlT a, SqlT b)
    {
        if (a == null || b == null) return a ?? b;
        if (a.IsString && b.IsString) return new SqlT(a.Name == "nvarchar" || b.Name == "nvarchar" ? "nvarchar" : "varchar", a.P < 0 || b.P < 0 ? -1 : Math.Max(a.P, b.P));
        if (a.IsNumeric && b.IsNumeric && !a.IsFloat && !b.IsFloat && !(IsWhole(a) && IsWhole(b)) && a != b)
        {
            var (p1, s1) = a.Dec;
            var (p2, s2) = b.Dec;
            int s = Math.Max(s1, s2);
            return SqlT.Decimal(Math.Max(p1 - s1, p2 - s2) + s, s);
        }
        return SqlT.Higher(a, b);
    }

    E Cast(E e, SqlT t, string style)
    {
        if (e.S == "NULL") return new E("NULL", t);
        if (t.IsInt && e.T != null && (e.T.IsNumeric)) return new E($"CAST({e.S} AS INTEGER)", t);
        if (t.IsFloat && e.T != null && e.T.IsNumeric) return new E($"CAST({e.S} AS REAL)", t);
        return new E($"tsql_convert({e.S}, {Lit(t.ToString())}, {style ?? "NULL"}{(e.T != null ? ", " + Lit(e.T.ToString()) : "")})", t);
    }

    /// <summary>A T-SQL type from the syntax tree; a length left out means 30 in CAST and
    /// CONVERT and 1 in declarations.</summary>
    public static SqlT Type(DataTypeReference d, int defaultLength = 1)
    {
        if (d is SqlDataTypeReference s)
        {
            string name = s.SqlDataTypeOption.ToString().ToLowerInvariant();
            var args = s.Parameters.Select(p => p is MaxLiteral ? "max" : p.Value).ToList();
            if (args.Count == 0 && name is "varchar" or "nvarchar" or "char" or "nchar" or "varbinary" or "binary") args.Add(defaultLength.ToString(Inv));
            return SqlT.Parse(args.Count > 0 ? $"{name}({string.Join(",", args)})" : name)
                ?? throw new TsqlError(2715, $"Column, parameter, or variable: Cannot find data type {name}.");
        }
        var u = d is UserDataTypeReference ud ? ud.Name.BaseIdentifier.Value : d.Name?.BaseIdentifier?.Value;
        return SqlT.Parse(u) ?? throw new TsqlError(2715, $"Column, parameter, or variable: Cannot find data type {u}.");
    }

    /// <summary>The type as a SQLite column declares it ("max" written as -1).</summary>
    public static string Decl(DataTypeReference d) => d is SqlDataTypeReference s
        ? s.SqlDataTypeOption.ToString().ToLowerInvariant() + (s.Parameters.Count > 0 ? "(" + string.Join(",", s.Parameters.Select(p => p is MaxLiteral ? "-1" : p.Value)) + ")" : "")
        : Type(d).ToString().Replace("(max)", "(-1)");

    E Call(string name, IList<ScalarExpression> ps, Scope scope, FunctionCall f, OverClause over)
    {
        List<E> A() => ps.Select(p => Expr(p, scope)).ToList();
        string Part(int i) => ps[i] is ColumnReferenceExpression c ? Lit(Conv.DatePart(c.MultiPartIdentifier.Identifiers[^1].Value))
            : ps[i] is StringLiteral s ? Lit(Conv.DatePart(s.Value)) : ps[i] is IdentifierLiteral il ? Lit(Conv.DatePart(il.Value)) : throw Unsupported(ps[i]);
        string Rest(int from) => string.Join(", ", ps.Skip(from).Select(p => Expr(p, scope).S));
        E Str(string sql, E src) => new(sql, src.T?.IsString == true ? src.T : SqlT.NVarChar);
        string distinct = f?.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "";
        E r;
        switch (name)
        {
            case "isnull":
            {
                var a = A();
                if (a.Count != 2) throw new TsqlError(174, "The isnull function requires 2 argument(s).");
                r = new E($"IFNULL({a[0].S}, {Coerce(a[1], a[0].T).S})", a[0].T ?? a[1].T);
                break;
            }
            // All four give the local clock as datetime here, unlike SQL Server, where GETUTCDATE
            // gives UTC time and SYSDATETIME returns datetime2(7).
            case "getdate" or "sysdatetime" or "getutcdate" or "current_timestamp": r = new E(Now, SqlT.DateTime); break;
            case "dateadd":
            {
                var d = Expr(ps[2], scope);
                r = new E($"tsql_dateadd({Part(0)}, {Expr(ps[1], scope).S}, {d.S})", d.T?.IsDate == true ? d.T : SqlT.DateTime);
                break;
            }
            case "datediff": r = new E($"tsql_datediff({Part(0)}, {Rest(1)})", SqlT.Int); break;
            case "datepart": r = new E($"tsql_datepart({Part(0)}, {Rest(1)})", SqlT.Int); break;
            case "datename": r = new E($"tsql_datename({Part(0)}, {Rest(1)})", SqlT.NVarChar); break;
            case "year" or "month" or "day": r = new E($"tsql_datepart('{name}', {Rest(0)})", SqlT.Int); break;
            case "len": r = new E($"tsql_len({Rest(0)})", SqlT.Int); break;
            case "datalength": r = new E($"tsql_datalength({Rest(0)})", SqlT.Int); break;
            case "charindex": r = new E($"tsql_charindex({Rest(0)})", SqlT.Int); break;
            case "substring": { var a = A(); r = Str($"substr({a[0].S}, {a[1].S}, {a[2].S})", a[0]); break; }
            case "left" or "right": { var a = A(); r = Str($"tsql_{name}({a[0].S}, {a[1].S})", a[0]); break; }
            // SQLite's built-in upper and lower change only ASCII letters, unlike SQL Server,
            // which changes the case of letters in any script.
            case "upper" or "lower" or "ltrim" or "rtrim" or "trim": { var a = A(); r = Str($"{name}({a[0].S})", a[0]); break; }
            // SQLite's replace matches case-sensitively, unlike SQL Server's REPLACE, which under
            // a case-insensitive collation also replaces matches that differ only in case.
            case "replace": { var a = A(); r = Str($"replace({a[0].S}, {a[1].S}, {a[2].S})", a[0]); break; }
            case "replicate": { var a = A(); r = Str($"tsql_replicate({a[0].S}, {a[1].S})", a[0]); break; }
            case "reverse": { var a = A(); r = Str($"tsql_reverse({a[0].S})", a[0]); break; }
            case "space": r = new E($"tsql_replicate(' ', {Rest(0)})", SqlT.VarChar); break;
            case "str": r = new E($"tsql_str({Rest(0)})", SqlT.VarChar); break;
            case "format":
            {
                var a = A();
                string cultura = a.Count > 2 ? a[2].S : "NULL";
                r = new E($"tsql_format({a[0].S}, {a[1].S}, {cultura}, {(a[0].T?.IsDate == true ? 1 : 0)})", SqlT.NVarChar);
                break;
            }
            case "concat": r = new E($"tsql_concat({Rest(0)})", SqlT.NVarChar); break;
            case "char" or "nchar": r = new E($"char({Rest(0)})", new SqlT("varchar", 1)); break;
            case "ascii" or "unicode": r = new E($"unicode({Rest(0)})", SqlT.Int); break;
            case "round": { var a = A(); r = new E($"tsql_round({string.Join(", ", a.Select(x => x.S))})", a[0].T); break; }
            case "abs": { var a = A(); r = new E($"abs({a[0].S})", a[0].T); break; }
            case "floor" or "ceiling": { var a = A(); r = new E($"tsql_{name}({a[0].S})", a[0].T?.IsDecimal == true ? SqlT.Decimal(38, 0) : a[0].T); break; }
            // POWER is always typed float here, whereas SQL Server gives POWER the type of its
            // first argument, so POWER(2, 3) is an int there; only SQRT always returns float.
            case "power" or "sqrt": { var a = A(); r = new E($"tsql_{name}({string.Join(", ", a.Select(x => x.S))})", SqlT.Float); break; }
            case "sign": { var a = A(); r = new E($"tsql_sign({a[0].S})", a[0].T); break; }
            case "newid": r = new E("tsql_newid()", SqlT.Guid); break;
            case "isnumeric": r = new E($"tsql_isnumeric({Rest(0)})", SqlT.Int); break;
            case "isdate": r = new E($"tsql_isdate({Rest(0)})", SqlT.Int); break;
            case "eomonth": r = new E($"tsql_eomonth({Rest(0)})", SqlT.Date); break;
            case "datefromparts": r = new E($"tsql_datefromparts({Rest(0)})", SqlT.Date); break;
            // The table argument of IDENT_CURRENT is ignored and the session's last identity comes
            // back, whereas SQL Server's IDENT_CURRENT reports the last identity generated for the
            // named table by any session.
            case "scope_identity" or "ident_current": r = new E("@__identity", SqlT.Decimal(38, 0)); break;
            case "error_message": r = new E("@__error_message", SqlT.NVarChar); break;
            case "error_number": r = new E("@__error_number", SqlT.Int); break;
            case "serverproperty": r = new E($"tsql_serverproperty({Rest(0)})", null); break;
            case "object_id": r = new E($"tsql_object_id({Expr(ps[0], scope).S})", SqlT.Int); break;
            // Always 1 here; SQL Server checks the caller's real permission and can return 0 or
            // NULL.
            case "has_perms_by_name": r = new E("1", SqlT.Int); break;
            // The arguments are ignored and the database's page count comes back, unlike SQL
            // Server's FILEPROPERTY, which returns the named property of the named file.
            case "fileproperty": r = new E("(SELECT page_count FROM pragma_page_count())", SqlT.Int); break;
            case "db_name": r = new E("'SELRAZO'", new SqlT("nvarchar", 128)); break;
            case "db_id": r = new E(ps.Count == 0 ? "5" : $"CASE WHEN upper({Expr(ps[0], scope).S}) = 'SELRAZO' THEN 5 END", new SqlT("smallint")); break;
            // A fixed login name comes back whatever the arguments, unlike SQL Server, which
            // reports the current user or login, or the user whose id is passed.
            case "user_name" or "suser_name" or "suser_sname" or "system_user": r = new E("'sa'", new SqlT("nvarchar", 128)); break;
            // A fixed name comes back here, unlike SQL Server, which reports the client
            // workstation name and the application name of the connection.
            case "host_name" or "app_name": r = new E("'SELRAZO'", new SqlT("nvarchar", 128)); break;
            case "count": r = new E($"count({distinct}{Rest(0)})", SqlT.Int); break;
            case "count_big": r = new E($"count({distinct}{Rest(0)})", SqlT.BigInt); break;
            case "sum":
            {
                var a = A()[0];
                var t = a.T == null ? null : a.T.IsDecimal && a.T.Name == "decimal" ? SqlT.Decimal(38, a.T.S)
                    : a.T.Name is "tinyint" or "smallint" or "bit" ? SqlT.Int : a.T.IsString ? SqlT.Float : a.T;
                r = new E($"sum({distinct}{a.S})", t);
                break;
            }
            case "avg":
            {
                var a = A()[0];
                if (a.T != null && IsWhole(a.T)) r = new E($"CAST(avg({distinct}{a.S}) AS INTEGER)", a.T.Name == "bigint" ? SqlT.BigInt : SqlT.Int);
                else r = new E($"avg({distinct}{a.S})", a.T?.IsDecimal == true ? SqlT.Decimal(38, Math.Max(6, a.T.Dec.S)) : a.T?.IsFloat == true ? SqlT.Float : null);
                break;
            }
            case "min" or "max": { var a = A()[0]; r = new E($"{name}({distinct}{a.S})", a.T); break; }
            case "string_agg": { var a = A(); r = new E($"group_concat({a[0].S}, {a[1].S})", SqlT.NVarChar); break; }
            case "row_number" or "rank" or "dense_rank" or "ntile": r = new E($"{name}({Rest(0)})", SqlT.BigInt); break;
            case "lag" or "lead" or "first_value" or "last_value": { var a = A(); r = new E($"{name}({string.Join(", ", a.Select(x => x.S))})", a[0].T); break; }
            default:
                throw new TsqlError(195, $"'{name}' is not a recognized built-in function name.");
        }
        if (over != null) r = r with { S = r.S + " OVER (" + Over(over, scope) + ")" };
        return r;
    }

    string Over(OverClause o, Scope scope)
    {
        var parts = new List<string>();
        if (o.Partitions.Count > 0) parts.Add("PARTITION BY " + string.Join(", ", o.Partitions.Select(p => Expr(p, scope).S)));
        if (o.OrderByClause != null)
            parts.Add("ORDER BY " + string.Join(", ", o.OrderByClause.OrderByElements.Select(e => Expr(e.Expression, scope).S + (e.SortOrder == SortOrder.Descending ? " DESC" : ""))));
        if (o.WindowFrameClause is { } w)
        {
            string D(WindowDelimiter d) => d.WindowDelimiterType switch
            {
                WindowDelimiterType.UnboundedPreceding => "UNBOUNDED PRECEDING", WindowDelimiterType.UnboundedFollowing => "UNBOUNDED FOLLOWING",
                WindowDelimiterType.CurrentRow => "CURRENT ROW", WindowDelimiterType.ValuePreceding => Expr(d.OffsetValue, scope).S + " PRECEDING",
                _ => Expr(d.OffsetValue, scope).S + " FOLLOWING"
            };
            parts.Add((w.WindowFrameType == WindowFrameType.Rows ? "ROWS " : "RANGE ") + (w.Bottom != null ? "BETWEEN " + D(w.Top) + " AND " + D(w.Bottom) : D(w.Top)));
        }
        return string.Join(" ", parts);
    }
}
