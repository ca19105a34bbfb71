// Stand-in for SQL Server: one client session. It parses each batch with ScriptDom and runs its
// statements on a SQLite connection: queries and data statements through the translator, and
// control flow, variables, cursors, procedures and transactions itself.
using System.Globalization;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn;

/// <summary>What a batch hands back to the client, in order.</summary>
abstract record Output;
sealed record ResultSet(List<Col> Cols, List<object[]> Rows) : Output;
sealed record Done(long Count, bool HasCount, ushort CurCmd) : Output;
sealed record TranChange(byte Type, long Descriptor) : Output;
sealed record DbChange(string Name) : Output;
sealed record Message(string Text) : Output;
sealed record ReturnStatus(int Value) : Output;
sealed record ReturnValue(string Name, SqlT T, object Value) : Output;

/// <summary>A parameter of an RPC call: name with '@', type and value in SQLite form.</summary>
sealed record Param(string Name, SqlT T, object Value, bool Output);

sealed class Session : IDisposable
{
    const ushort CmdSelect = 0xC1, CmdInsert = 0xC3, CmdDelete = 0xC4, CmdUpdate = 0xC5;

    readonly SqliteConnection conn;
    readonly Stack<Dictionary<string, (SqlT T, object V)>> frames = new();
    readonly Dictionary<string, List<Col>> columns = new(StringComparer.OrdinalIgnoreCase);
    readonly Dictionary<string, Cursor> cursors = new(StringComparer.OrdinalIgnoreCase);
    readonly Dictionary<string, CreateProcedureStatement> procCache = new();
    readonly List<string> tableVariables = new();
    public readonly List<Output> Outputs = new();
    // The server's language is Spanish, as on the program's installations: day-month-year dates,
    // weeks that start on Monday and Spanish month and day names.
    public string DateFormat = "dmy";
    public int DateFirst = 1;
    public bool Spanish = true;
    public int TranCount;
    long tranId;
    bool noCount, fmtOnly;
    (string Table, List<string> Cols)? bulk;
    long rowCount;
    object identity;
    int fetchStatus = -1;
    string errorMessage; int errorNumber;
    string batchText;

    sealed class Cursor { public SelectStatement Def; public List<object[]> Rows; public int Pos; }
    sealed class Return(int value) : Exception { public int Value = value; }
    sealed class Break : Exception;
    sealed class Continue : Exception;

    public Session(string file)
    {
        conn = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file, Pooling = false, DefaultTimeout = 10 }.ToString());
        conn.Open();
        // A double-quoted name that is no column must be an error, not a string.
        SQLitePCL.raw.sqlite3_db_config(conn.Handle, 1013 /* SQLITE_DBCONFIG_DQS_DML */, 0, out _);
        SQLitePCL.raw.sqlite3_db_config(conn.Handle, 1014 /* SQLITE_DBCONFIG_DQS_DDL */, 0, out _);
        // Text columns and comparisons use NOCASE; here it also ignores trailing spaces, as
        // SQL Server's default collation does.
        conn.CreateCollation("NOCASE", (a, b) => string.Compare(a.TrimEnd(' '), b.TrimEnd(' '), StringComparison.OrdinalIgnoreCase));
        Functions.Register(conn, this);
        conn.CreateFunction("tsql_typeinfo", (string decl, string what) =>
        {
            var t = SqlT.Parse(decl);
            if (t == null) return what == "name" ? (object)decl?.ToLowerInvariant() : DBNull.Value;
            return what switch
            {
                "name" => t.Name == "decimal" && decl.TrimStart().StartsWith("num", StringComparison.OrdinalIgnoreCase) ? "numeric" : t.Name,
                "len" => t.IsString || t.IsBinary ? (object)(long)t.P : DBNull.Value,
                "prec" => t.IsNumeric ? (long)(t.IsDecimal ? t.P : t.Name == "bigint" ? 19 : t.Name == "int" ? 10 : t.Name == "smallint" ? 5 : t.Name == "tinyint" ? 3 : t.Name == "bit" ? 1 : 53) : DBNull.Value,
                _ => t.IsDecimal ? (long)t.S : t.IsInt ? 0L : DBNull.Value
            };
        });
        Sql("PRAGMA journal_mode=WAL; PRAGMA synchronous=NORMAL;");
        Sql("CREATE TABLE IF NOT EXISTS __procs (name TEXT PRIMARY KEY COLLATE NOCASE, body TEXT)");
        Sql("CREATE TABLE IF NOT EXISTS __viewcols (view TEXT COLLATE NOCASE, ord INTEGER, name TEXT, type TEXT)");
        // Defaults that SQLite can't hold in the column: ALTER TABLE ... ADD CONSTRAINT ... DEFAULT ... FOR column.
        Sql("CREATE TABLE IF NOT EXISTS __defaults (tbl TEXT COLLATE NOCASE, col TEXT COLLATE NOCASE, expr TEXT, name TEXT COLLATE NOCASE)");
        const string user = "m.type IN ('table','view') AND m.name NOT LIKE 'sqlite!_%' ESCAPE '!' AND m.name NOT LIKE '!_!_%' ESCAPE '!'";
        Sql($@"CREATE TEMP VIEW ""information_schema.tables"" AS SELECT 'SELRAZO' AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA,
                 m.name COLLATE NOCASE AS TABLE_NAME, CASE m.type WHEN 'view' THEN 'VIEW' ELSE 'BASE TABLE' END AS TABLE_TYPE FROM main.sqlite_master m WHERE {user};
            CREATE TEMP VIEW ""information_schema.columns"" AS SELECT 'SELRAZO' AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, m.name COLLATE NOCASE AS TABLE_NAME,
                 p.name COLLATE NOCASE AS COLUMN_NAME, p.cid + 1 AS ORDINAL_POSITION, p.dflt_value AS COLUMN_DEFAULT,
                 CASE WHEN p.""notnull"" THEN 'NO' ELSE 'YES' END AS IS_NULLABLE, tsql_typeinfo(p.type, 'name') AS DATA_TYPE,
                 tsql_typeinfo(p.type, 'len') AS CHARACTER_MAXIMUM_LENGTH, tsql_typeinfo(p.type, 'prec') AS NUMERIC_PRECISION,
                 tsql_typeinfo(p.type, 'scale') AS NUMERIC_SCALE
               FROM main.sqlite_master m JOIN pragma_table_info(m.name, 'main') p WHERE {user};
            CREATE TEMP VIEW ""information_schema.views"" AS SELECT 'SELRAZO' AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, m.name COLLATE NOCASE AS TABLE_NAME
               FROM main.sqlite_master m WHERE m.type = 'view';
            CREATE TEMP VIEW ""information_schema.routines"" AS SELECT 'SELRAZO' AS ROUTINE_CATALOG, 'dbo' AS ROUTINE_SCHEMA, name AS ROUTINE_NAME,
               'PROCEDURE' AS ROUTINE_TYPE FROM main.__procs;
            CREATE TEMP VIEW ""sys.objects"" AS SELECT m.name COLLATE NOCASE AS name, m.rowid AS object_id, m.rowid AS id, 1 AS schema_id,
                 CASE m.type WHEN 'view' THEN 'V' ELSE 'U' END AS type, CASE m.type WHEN 'view' THEN 'V' ELSE 'U' END AS xtype,
                 CASE m.type WHEN 'view' THEN 'VIEW' ELSE 'USER_TABLE' END AS type_desc
               FROM main.sqlite_master m WHERE {user}
               UNION ALL SELECT name, 1000000 + rowid, 1000000 + rowid, 1, 'P', 'P', 'SQL_STORED_PROCEDURE' FROM main.__procs;
            CREATE TEMP VIEW ""sys.tables"" AS SELECT name, object_id, schema_id, type, type_desc FROM ""sys.objects"" WHERE type = 'U';
            CREATE TEMP VIEW ""sys.views"" AS SELECT name, object_id, schema_id, type, type_desc FROM ""sys.objects"" WHERE type = 'V';
            CREATE TEMP VIEW ""sys.procedures"" AS SELECT name, object_id, schema_id, type, type_desc FROM ""sys.objects"" WHERE type = 'P';
            CREATE TEMP VIEW ""sys.columns"" AS SELECT m.rowid AS object_id, m.rowid AS id, p.name COLLATE NOCASE AS name, p.cid + 1 AS column_id, p.cid + 1 AS colid,
                 CASE WHEN p.""notnull"" THEN 0 ELSE 1 END AS is_nullable, CASE WHEN p.pk AND m.sql LIKE '%AUTOINCREMENT%' THEN 1 ELSE 0 END AS is_identity
               FROM main.sqlite_master m JOIN pragma_table_info(m.name, 'main') p WHERE {user};
            CREATE TEMP VIEW ""sys.schemas"" AS SELECT 'dbo' AS name, 1 AS schema_id;
            CREATE TEMP VIEW ""sys.databases"" AS SELECT 'SELRAZO' COLLATE NOCASE AS name, 5 AS database_id, NULL AS create_date,
                 'SQL_Latin1_General_CP1_CI_AS' AS collation_name, 'ONLINE' AS state_desc, 'SIMPLE' AS recovery_model_desc, 160 AS compatibility_level;
            CREATE TEMP VIEW ""sys.database_files"" AS SELECT 1 AS file_id, 'SELRAZO' AS name, 0 AS type, 'ROWS' AS type_desc,
                 (SELECT file FROM pragma_database_list WHERE name = 'main') AS physical_name, (SELECT page_count FROM pragma_page_count()) AS size;");
        frames.Push(new(StringComparer.OrdinalIgnoreCase));
    }

    public void Dispose() => conn.Dispose();

    void Sql(string sql)
    {
        using var c = conn.CreateCommand();
        c.CommandText = sql;
        c.ExecuteNonQuery();
    }

    // ---------------------------------------------------------------- catalog

    /// <summary>The columns of a table or view with their T-SQL types, or null if there is none.</summary>
    public List<Col> Columns(string table)
    {
        table = table.Trim();
        if (columns.TryGetValue(table, out var cols)) return cols;
        cols = new List<Col>();
        using (var c = conn.CreateCommand())
        {
            c.CommandText = $"SELECT name, type FROM pragma_table_info({Translator.Lit(table)})";
            using var r = c.ExecuteReader();
            while (r.Read()) cols.Add(new Col(r.GetString(0), SqlT.Parse(r.IsDBNull(1) ? "" : r.GetString(1))));
        }
        if (cols.Count == 0) return columns[table] = null;
        using (var c = conn.CreateCommand())
        {
            c.CommandText = "SELECT name, type FROM __viewcols WHERE view = $v ORDER BY ord";
            c.Parameters.AddWithValue("$v", table);
            using var r = c.ExecuteReader();
            var vc = new List<Col>();
            while (r.Read()) vc.Add(new Col(r.GetString(0), SqlT.Parse(r.IsDBNull(1) ? "" : r.GetString(1))));
            if (vc.Count == cols.Count) cols = vc;
        }
        return columns[table] = cols;
    }

    public bool Exists(string table) => Columns(table) != null;

    /// <summary>The identity column of a table (its INTEGER PRIMARY KEY AUTOINCREMENT), or null.</summary>
    string IdentityColumn(string table)
    {
        using var c = conn.CreateCommand();
        c.CommandText = "SELECT p.name FROM pragma_table_info($t) p WHERE p.pk = 1 AND upper(p.type) = 'INTEGER' AND " +
            "(SELECT count(*) FROM pragma_table_info($t) WHERE pk > 0) = 1 AND " +
            "EXISTS (SELECT 1 FROM sqlite_master WHERE name = $t AND sql LIKE '%AUTOINCREMENT%' UNION ALL SELECT 1 FROM sqlite_temp_master WHERE name = $t AND sql LIKE '%AUTOINCREMENT%')";
        c.Parameters.AddWithValue("$t", table);
        return c.ExecuteScalar() as string;
    }

    public object ObjectId(string name)
    {
        if (name == null) return null;
        var parts = name.Split('.');
        string b = parts[^1].Trim().Trim('[', ']', ' ');
        if (b.StartsWith('#'))
            return Exists(b) ? 2000000L + Math.Abs(b.ToLowerInvariant().GetHashCode() % 1000000) : null;
        using var c = conn.CreateCommand();
        c.CommandText = "SELECT object_id FROM \"sys.objects\" WHERE name = $n COLLATE NOCASE";
        c.Parameters.AddWithValue("$n", b);
        var v = c.ExecuteScalar();
        return v is DBNull ? null : v;
    }

    public SqlT VarType(string name)
    {
        if (frames.Peek().TryGetValue(name, out var v)) return v.T;
        throw new TsqlError(137, $"Must declare the scalar variable \"{name}\".");
    }

    void SetVar(string name, object value, SqlT src = null)
    {
        var f = frames.Peek();
        if (!f.TryGetValue(name, out var v)) throw new TsqlError(137, $"Must declare the scalar variable \"{name}\".");
        f[name] = (v.T, Conv.To(value, v.T, -1, src, DateFormat));
    }

    // ---------------------------------------------------------------- running SQLite

    SqliteCommand Command(string sql)
    {
        var c = conn.CreateCommand();
        c.CommandText = sql;
        foreach (var (k, v) in frames.Peek())
            c.Parameters.AddWithValue("@" + k.TrimStart('@').ToLowerInvariant(), v.V ?? DBNull.Value);
        c.Parameters.AddWithValue("@__rowcount", rowCount);
        c.Parameters.AddWithValue("@__identity", identity ?? DBNull.Value);
        c.Parameters.AddWithValue("@__fetch_status", (long)fetchStatus);
        c.Parameters.AddWithValue("@__trancount", (long)TranCount);
        // Every session reports the same @@SPID, where SQL Server gives each connection its own.
        c.Parameters.AddWithValue("@__spid", 51L);
        c.Parameters.AddWithValue("@__error_message", (object)errorMessage ?? DBNull.Value);
        c.Parameters.AddWithValue("@__error_number", (long)errorNumber);
        return c;
    }

    static TsqlError Map(SqliteException e)
    {
        string m = e.Message.Replace("SQLite Error " + e.SqliteErrorCode + ": ", "").Trim('\'', ' ', '.');
        string After(string p) => m[(m.IndexOf(p, StringComparison.Ordinal) + p.Length)..].Trim();
        if (m.Contains("no such column:")) return new TsqlError(207, $"Invalid column name '{After("no such column:").Split(" - ")[0].Split('.')[^1].Trim('"')}'.");
        if (m.Contains("no such table:")) return new TsqlError(208, $"Invalid object name '{After("no such table:")}'.");
        if (m.Contains("ambiguous column name:")) return new TsqlError(209, $"Ambiguous column name '{After("ambiguous column name:")}'.");
        if (m.Contains("UNIQUE constraint failed:"))
        {
            var t = After("UNIQUE constraint failed:").Split('.')[0];
            // Every unique failure comes back as error 2627 on a primary key named PK_ plus the
            // table; SQL Server answers 2601 for a unique index and names the real constraint for
            // a UNIQUE KEY.
            return new TsqlError(2627, $"Violation of PRIMARY KEY constraint 'PK_{t}'. Cannot insert duplicate key in object 'dbo.{t}'.", 14);
        }
        if (m.Contains("NOT NULL constraint failed:"))
        {
            var p = After("NOT NULL constraint failed:").Split('.');
            return new TsqlError(515, $"Cannot insert the value NULL into column '{p[^1]}', table 'SELRAZO.dbo.{p[0]}'; column does not allow nulls. INSERT fails.");
        }
        if (e.SqliteErrorCode is 5 or 6) return new TsqlError(1222, "Lock request time out period exceeded.");
        // Any other SQLite failure comes back as number 50000 with SQLite's own text, not SQL
        // Server's number and wording.
        return new TsqlError(50000, m);
    }

    T Run<T>(Func<T> f)
    {
        try { return f(); }
        catch (SqliteException e) { throw Map(e); }
    }

    int NonQuery(string sql) => Run(() => { using var c = Command(sql); return c.ExecuteNonQuery(); });

    object Scalar(string sql) => Run(() =>
    {
        using var c = Command(sql);
        var v = c.ExecuteScalar();
        return v is DBNull ? null : v;
    });

    /// <summary>Runs a query and reads all of it, typing each column: by the translator when it
    /// knows, else by the values (integers as int/bigint, other numbers as decimal).</summary>
    ResultSet Query(string sql, List<Col> known) => Run(() =>
    {
        using var c = Command(sql);
        using var r = c.ExecuteReader();
        int n = r.FieldCount;
        var rows = new List<object[]>();
        while (r.Read())
        {
            var row = new object[n];
            for (int i = 0; i < n; i++) row[i] = r.IsDBNull(i) ? null : r.GetValue(i);
            rows.Add(row);
        }
        if (known != null && known.Count != n) known = null;
        var cols = new List<Col>();
        for (int i = 0; i < n; i++)
            cols.Add(new Col(known?[i].Name ?? r.GetName(i), Fit(known?[i].T, rows.Select(x => x[i]))));
        return new ResultSet(cols, rows);
    });

    static SqlT Fit(SqlT t, IEnumerable<object> values)
    {
        var vals = values.Where(v => v != null).ToList();
        if (t != null && t.IsString) return t;
        bool allLong = vals.All(v => v is long), allNum = vals.All(v => v is long or double);
        int Scale() => vals.OfType<double>().Select(d => Math.Min(10, decimal.GetBits(Conv.Dec(d))[3] >> 16 & 0xFF)).DefaultIfEmpty(0).Max();
        bool FitsInt(long lo, long hi) => vals.All(v => v is long l && l >= lo && l <= hi);
        if (t == null)
        {
            // With no rows and no known type, a column is reported as int, and otherwise the
            // values alone choose bigint, decimal(38, s) or nvarchar; SQL Server types a result
            // column from the query, not from the rows it returns.
            if (vals.Count == 0) return SqlT.Int;
            if (allLong) return FitsInt(int.MinValue, int.MaxValue) ? SqlT.Int : SqlT.BigInt;
            if (allNum) return SqlT.Decimal(38, Math.Max(2, Scale()));
            if (vals.All(v => v is byte[])) return SqlT.VarBinary;
            return SqlT.NVarChar;
        }
        if (t.IsNumeric)
        {
            if (!vals.All(v => v is long or double || v is string s && double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out _))) return SqlT.NVarChar;
            if (t.Name == "bit" && !vals.All(v => v is long l && l is 0 or 1 || v is string)) t = SqlT.Int;
            if (t.IsInt || t.Name == "bit")
            {
                if (vals.Any(v => v is double d && d != Math.Floor(d))) return SqlT.Decimal(38, Math.Max(2, Scale()));
                if (t.Name != "bigint" && t.Name != "bit" && !FitsInt(t.Name == "int" ? int.MinValue : t.Name == "smallint" ? short.MinValue : 0,
                        t.Name == "int" ? int.MaxValue : t.Name == "smallint" ? short.MaxValue : 255))
                    return vals.All(v => v is long) ? SqlT.BigInt : SqlT.Decimal(38, 0);
            }
            return t;
        }
        if (t.IsDate && !vals.All(v => v is string s && Conv.TryDate(s, "ymd", -1, out _) || v is long or double)) return SqlT.NVarChar;
        if (t.Name == "uniqueidentifier" && !vals.All(v => v is string s && Guid.TryParse(s, out _) || v is byte[] { Length: 16 })) return SqlT.NVarChar;
        return t;
    }

    // ---------------------------------------------------------------- batches

    public static TSqlScript Parse(string sql)
    {
        var parser = new TSql160Parser(true);
        var script = (TSqlScript)parser.Parse(new StringReader(sql), out var errors);
        if (errors.Count == 0) return script;
        // "ALTER TABLE t ADD COLUMN c ..." is not T-SQL, but the program sends it: the word COLUMN
        // drops and the statement parses again.
        var tokens = parser.GetTokenStream(new StringReader(sql), out _).Where(t => t.TokenType is not (TSqlTokenType.WhiteSpace
            or TSqlTokenType.SingleLineComment or TSqlTokenType.MultilineComment)).ToList();
        for (int i = 0; i + 4 < tokens.Count; i++)
            if (tokens[i].TokenType == TSqlTokenType.Alter && tokens[i + 1].TokenType == TSqlTokenType.Table
                && tokens[i + 3].TokenType == TSqlTokenType.Add && tokens[i + 4].Text.Equals("COLUMN", StringComparison.OrdinalIgnoreCase))
            {
                var t = tokens[i + 4];
                var again = (TSqlScript)parser.Parse(new StringReader(sql.Remove(t.Offset, t.Text.Length).Insert(t.Offset, new string(' ', t.Text.Length))), out var errors2);
                if (errors2.Count == 0) return again;
            }
        var e = errors[0];
        throw new TsqlError(102, e.Message.StartsWith("Incorrect syntax", StringComparison.Ordinal) ? e.Message : $"Incorrect syntax: {e.Message}", 15) { Data = { ["line"] = e.Line } };
    }

    /// <summary>Runs a batch: a SQL Batch message, or sp_executesql with its parameters.</summary>
    public void RunBatch(string sql, IEnumerable<Param> parameters = null, bool rpc = false)
    {
        columns.Clear();
        var script = Parse(sql);
        var frame = new Dictionary<string, (SqlT, object)>(StringComparer.OrdinalIgnoreCase);
        foreach (var p in parameters ?? Enumerable.Empty<Param>()) frame[p.Name] = (p.T, p.Value);
        frames.Push(frame);
        try
        {
            // All GO-separated batches of one request run in turn with one variable frame, so a
            // variable declared before GO is still visible after it, where SQL Server's variables
            // never outlive a batch. Any error not caught by TRY ends the whole request here,
            // while SQL Server goes on with the batch after statement-level errors such as a key
            // violation.
            foreach (var b in script.Batches) RunStatements(b.Statements, sql);
        }
        catch (Return) { }
        finally
        {
            frames.Pop();
            foreach (var t in tableVariables) try { Sql($"DROP TABLE IF EXISTS temp.{Translator.Quote(t)}"); } catch (SqliteException) { }
            tableVariables.Clear();
            if (rpc)
            {
                Outputs.Add(new ReturnStatus(0));
                foreach (var p in parameters.Where(p => p.Output)) Outputs.Add(new ReturnValue(p.Name, p.T, frame[p.Name].Item2));
            }
        }
    }

    /// <summary>Runs a stored procedure called by RPC (CommandType.StoredProcedure).</summary>
    public void RunProc(string name, List<Param> args)
    {
        columns.Clear();
        var values = args.Select(a => (a.Name, (object)a.Value, a.T, a.Output)).ToList();
        int status = CallProc(name, values, out var outs);
        Outputs.Add(new ReturnStatus(status));
        foreach (var a in args.Where(a => a.Output))
            Outputs.Add(new ReturnValue(a.Name, a.T, outs.TryGetValue(a.Name, out var v) ? v : a.Value));
    }

    void RunStatements(IEnumerable<TSqlStatement> statements, string text)
    {
        var saved = batchText;
        batchText = text;
        try { foreach (var s in statements) Exec(s); }
        finally { batchText = saved; }
    }

    // ---------------------------------------------------------------- transactions

    public void Begin()
    {
        if (TranCount++ == 0)
        {
            NonQuery("BEGIN IMMEDIATE");
            tranId = Random.Shared.NextInt64(1, long.MaxValue);
            Outputs.Add(new TranChange(8, tranId));
        }
    }

    public void Commit()
    {
        if (TranCount == 0) throw new TsqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        if (--TranCount == 0)
        {
            NonQuery("COMMIT");
            Outputs.Add(new TranChange(9, tranId));
        }
    }

    public void Rollback()
    {
        if (TranCount == 0) throw new TsqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        TranCount = 0;
        try { NonQuery("ROLLBACK"); } catch (TsqlError) { }
        Outputs.Add(new TranChange(10, tranId));
    }

    // ---------------------------------------------------------------- statements

    void Count(long n, ushort cmd)
    {
        rowCount = n;
        Outputs.Add(new Done(n, !noCount, cmd));
    }

    bool Test(BooleanExpression b) => Convert.ToInt64(Scalar($"SELECT CASE WHEN {new Translator(this).Bool(b, null)} THEN 1 ELSE 0 END")) == 1;

    (object V, SqlT T) Eval(ScalarExpression e, SqlT target = null)
    {
        var x = new Translator(this).Expr(e, null);
        if (target != null) x = Translator.Coerce(x, target);
        return (Scalar("SELECT " + x.S), x.T);
    }

    void Exec(TSqlStatement st)
    {
        var tr = new Translator(this);
        switch (st)
        {
            case SelectStatement s when s.Into != null: SelectInto(s); break;
            case SelectStatement s:
            {
                var q = tr.Select(s);
                // SET FMTONLY ON reaches only plain SELECT here: INSERT, UPDATE, DELETE and
                // procedure calls still run and change data, where SQL Server runs none of them
                // while FMTONLY is on.
                if (fmtOnly) q = q with { Sql = $"SELECT * FROM ({q.Sql}) LIMIT 0" };
                var rs = Query(q.Sql, q.Cols);
                if (q.Assign != null)
                {
                    if (rs.Rows.Count > 0)
                        for (int i = 0; i < q.Assign.Count; i++)
                        {
                            var (name, kind) = q.Assign[i];
                            object v = rs.Rows[^1][i];
                            if (kind != AssignmentKind.Equals) v = Combine(name, kind, v);
                            SetVar(name, v, rs.Cols[i].T);
                        }
                    rowCount = rs.Rows.Count;
                }
                else
                {
                    Outputs.Add(rs);
                    Count(rs.Rows.Count, CmdSelect);
                }
                break;
            }
            case InsertStatement i: Insert(i.InsertSpecification, tr); break;
            case InsertBulkStatement ib: // SqlBulkCopy: the rows follow in a bulk load message
                bulk = (Target(new NamedTableReference { SchemaObject = ib.To }, null).Table,
                    ib.ColumnDefinitions.Select(c => c.Column.ColumnIdentifier.Value).ToList());
                break;
            case UpdateStatement u: Update(u.UpdateSpecification, tr); break;
            case DeleteStatement d: Delete(d.DeleteSpecification, tr); break;
            case DeclareVariableStatement d:
                foreach (var el in d.Declarations)
                {
                    var t = Translator.Type(el.DataType);
                    // Each run of DECLARE resets the variable to NULL, so one declared inside a
                    // WHILE body starts over on every pass; in SQL Server the declaration does not
                    // reset it, and the value carries from pass to pass.
                    frames.Peek()[el.VariableName.Value] = (t, null);
                    if (el.Value != null) { var (v, vt) = Eval(el.Value, t); SetVar(el.VariableName.Value, v, vt); }
                }
                break;
            case DeclareTableVariableStatement dt:
            {
                string name = dt.Body.VariableName.Value;
                // Declaring the table variable again, as in a loop body, empties it here, while
                // SQL Server keeps the rows from earlier passes.
                Sql($"DROP TABLE IF EXISTS temp.{Translator.Quote(name)}");
                NonQuery(CreateTable(name, dt.Body.Definition, true));
                tableVariables.Add(name);
                columns.Remove(name);
                break;
            }
            case SetVariableStatement sv when sv.CursorDefinition != null:
                cursors[sv.Variable.Name] = new Cursor { Def = sv.CursorDefinition.Select };
                break;
            case SetVariableStatement sv:
            {
                var t = VarType(sv.Variable.Name);
                var (v, vt) = Eval(sv.Expression, sv.AssignmentKind == AssignmentKind.Equals ? t : null);
                if (sv.AssignmentKind != AssignmentKind.Equals) v = Combine(sv.Variable.Name, sv.AssignmentKind, v);
                SetVar(sv.Variable.Name, v, vt);
                break;
            }
            case IfStatement ifs:
                if (Test(ifs.Predicate)) Exec(ifs.ThenStatement);
                else if (ifs.ElseStatement != null) Exec(ifs.ElseStatement);
                break;
            case WhileStatement w:
                while (Test(w.Predicate))
                {
                    try { Exec(w.Statement); }
                    catch (Break) { break; }
                    catch (Continue) { }
                }
                break;
            case BeginEndBlockStatement b: foreach (var x in b.StatementList.Statements) Exec(x); break;
            case BreakStatement: throw new Break();
            case ContinueStatement: throw new Continue();
            case ReturnStatement r: throw new Return(r.Expression == null ? 0 : Convert.ToInt32(Eval(r.Expression).V ?? 0L));
            case TryCatchStatement tc:
                try { foreach (var x in tc.TryStatements.Statements) Exec(x); }
                catch (TsqlError e)
                {
                    errorMessage = e.Message; errorNumber = e.Number;
                    foreach (var x in tc.CatchStatements.Statements) Exec(x);
                }
                break;
            case PrintStatement p: Outputs.Add(new Message(Convert.ToString(Eval(p.Expression).V, CultureInfo.InvariantCulture))); break;
            case RaiseErrorStatement re:
            {
                var msg = Convert.ToString(Eval(re.FirstParameter).V, CultureInfo.InvariantCulture);
                var args = re.OptionalParameters.Select(a => Eval(a).V).ToList();
                int k = 0;
                // Each placeholder takes the next argument as plain text: widths, precision and
                // flags such as %5d or %-10s are dropped and %x gives decimal digits, unlike SQL
                // Server's RAISERROR. The state argument is never evaluated.
                msg = System.Text.RegularExpressions.Regex.Replace(msg, "%[-+ 0#]*\\d*[dsiuxX]", m => k < args.Count ? Convert.ToString(args[k++], CultureInfo.InvariantCulture) : m.Value);
                int sev = Convert.ToInt32(Eval(re.SecondParameter).V);
                if (sev <= 10) Outputs.Add(new Message(msg));
                else throw new TsqlError(50000, msg, sev);
                break;
            }
            // THROW with no arguments outside CATCH rethrows the last caught error here, or error
            // 0 with an empty text; SQL Server refuses it there with error 10704.
            case ThrowStatement th when th.Message == null: throw new TsqlError(errorNumber, errorMessage ?? "");
            case ThrowStatement th: throw new TsqlError(Convert.ToInt32(Eval(th.ErrorNumber).V), Convert.ToString(Eval(th.Message).V, CultureInfo.InvariantCulture));
            case BeginTransactionStatement: Begin(); break;
            case CommitTransactionStatement: Commit(); break;
            case RollbackTransactionStatement: Rollback(); break;
            // No savepoint is kept, so a later ROLLBACK TRANSACTION naming it undoes the whole
            // transaction, as Rollback always does.
            case SaveTransactionStatement: break;
            // USE only tells the client that the database changed: every name still resolves in
            // the one SQLite file, and an unknown database is not refused as SQL Server refuses it
            // with error 911.
            case UseStatement u: Outputs.Add(new DbChange(u.DatabaseName.Value)); break;
            // Only NOCOUNT and FMTONLY are kept; XACT_ABORT, ANSI_NULLS and the other options are
            // ignored, so an error under XACT_ABORT ON does not roll the transaction back here.
            case PredicateSetStatement ps:
                if (ps.Options.HasFlag(SetOptions.NoCount)) noCount = ps.IsOn;
                if (ps.Options.HasFlag(SetOptions.FmtOnly)) fmtOnly = ps.IsOn;
                break;
            case SetCommandStatement sc:
                foreach (var c in sc.Commands.OfType<GeneralSetCommand>())
                {
                    string v = c.Parameter switch { StringLiteral l => l.Value, ColumnReferenceExpression r => r.MultiPartIdentifier.Identifiers[^1].Value, IdentifierLiteral i => i.Value, var e => e?.ToString() };
                    // Any order other than dmy or dym becomes mdy, so ymd, ydm and myd read dates
                    // month first; SQL Server honours each of the six orders.
                    if (c.CommandType == GeneralSetCommandType.DateFormat) DateFormat = v.ToLowerInvariant() is "dmy" or "dym" ? "dmy" : "mdy";
                    if (c.CommandType == GeneralSetCommandType.Language)
                    {
                        // Any language not named English counts as Spanish, including names SQL
                        // Server would refuse and languages with other date orders or first days.
                        Spanish = !(v.ToLowerInvariant() is "us_english" or "english");
                        DateFormat = Spanish ? "dmy" : "mdy";
                        DateFirst = Spanish ? 1 : 7;
                    }
                    if (c.CommandType == GeneralSetCommandType.DateFirst) DateFirst = int.Parse(v, CultureInfo.InvariantCulture);
                }
                break;
            // These are accepted and do nothing: SET ROWCOUNT limits no rows, and an explicit
            // value goes into an identity column even with IDENTITY_INSERT OFF, where SQL Server
            // raises error 544.
            case SetTransactionIsolationLevelStatement or SetIdentityInsertStatement or SetRowCountStatement or SetStatisticsStatement
                or SetErrorLevelStatement or SetTextSizeStatement or SetOffsetsStatement:
                break;
            case ExecuteStatement ex: Execute(ex.ExecuteSpecification); break;
            case DeclareCursorStatement dc: cursors[dc.Name.Value] = new Cursor { Def = dc.CursorDefinition.Select }; break;
            case OpenCursorStatement oc:
            {
                var c = CursorOf(oc.Cursor);
                var q = new Translator(this).Select(c.Def);
                // OPEN reads all of the cursor's rows at once, so changes made to the tables after
                // OPEN never show in FETCH, while SQL Server's default cursor can see them.
                // Opening a cursor that is already open starts it over, where SQL Server raises
                // error 16905.
                c.Rows = Query(q.Sql, q.Cols).Rows;
                c.Pos = 0;
                break;
            }
            case FetchCursorStatement fc:
            {
                var c = CursorOf(fc.Cursor);
                if (c.Rows == null) throw new TsqlError(16917, "Cursor is not open.");
                // Every FETCH takes the next row, so PRIOR, FIRST, LAST, ABSOLUTE and RELATIVE act
                // as NEXT. An INTO list longer or shorter than the row fills only the overlap,
                // where SQL Server raises error 16924.
                if (c.Pos < c.Rows.Count)
                {
                    var row = c.Rows[c.Pos++];
                    for (int i = 0; i < fc.IntoVariables.Count && i < row.Length; i++) SetVar(fc.IntoVariables[i].Name, row[i]);
                    fetchStatus = 0;
                }
                else fetchStatus = -1;
                break;
            }
            // CLOSE of a cursor that is not open passes silently, and so does DEALLOCATE of an
            // unknown name; SQL Server raises errors 16917 and 16916.
            case CloseCursorStatement cc: CursorOf(cc.Cursor).Rows = null; break;
            case DeallocateCursorStatement dc: cursors.Remove(Name(dc.Cursor)); break;
            case CreateTableStatement ct when ct.SelectStatement == null:
            {
                var name = ct.SchemaObjectName.BaseIdentifier.Value;
                if (Exists(name) && !name.StartsWith('#'))
                    throw new TsqlError(2714, $"There is already an object named '{name}' in the database.");
                NonQuery(CreateTable(name, ct.Definition, name.StartsWith('#')));
                columns.Clear();
                break;
            }
            case AlterTableAddTableElementStatement at: AlterAdd(at); break;
            case AlterTableDropTableElementStatement ad:
                foreach (var el in ad.AlterTableDropTableElements)
                    if (el.TableElementType == TableElementType.Column)
                    {
                        // The column's kept default goes with it; SQL Server refuses to drop a
                        // column while a DEFAULT constraint depends on it.
                        NonQuery($"ALTER TABLE {Translator.TableName(ad.SchemaObjectName)} DROP COLUMN {Translator.Quote(el.Name.Value)}");
                        NonQuery($"DELETE FROM __defaults WHERE tbl = {Translator.Lit(ad.SchemaObjectName.BaseIdentifier.Value)} AND col = {Translator.Lit(el.Name.Value)}");
                    }
                    else NonQuery($"DELETE FROM __defaults WHERE name = {Translator.Lit(el.Name.Value)}");
                columns.Clear();
                break;
            // ALTER COLUMN changes nullability no more than type, so a column altered to NOT NULL
            // still takes NULL; CHECK and NOCHECK CONSTRAINT are ignored too.
            case AlterTableAlterColumnStatement or AlterTableConstraintModificationStatement: break; // SQLite keeps any type in any column
            case DropTableStatement dt:
                foreach (var o in dt.Objects)
                {
                    if (!dt.IsIfExists && !Exists(o.BaseIdentifier.Value))
                        throw new TsqlError(3701, $"Cannot drop the table '{o.BaseIdentifier.Value}', because it does not exist or you do not have permission.");
                    NonQuery($"DROP TABLE IF EXISTS {Translator.TableName(o)}");
                }
                columns.Clear();
                break;
            case TruncateTableStatement tt:
                NonQuery($"DELETE FROM {Translator.TableName(tt.TableName)}");
                // The identity starts again at 1, not at the seed CREATE TABLE gave, which SQL
                // Server's TRUNCATE restores.
                try { NonQuery($"DELETE FROM sqlite_sequence WHERE name = {Translator.Lit(tt.TableName.BaseIdentifier.Value)}"); } catch (TsqlError) { }
                break;
            case CreateIndexStatement ci:
                // With IF NOT EXISTS, a second CREATE INDEX of the same name passes silently,
                // where SQL Server raises error 1913.
                NonQuery($"CREATE {(ci.Unique ? "UNIQUE " : "")}INDEX IF NOT EXISTS {Translator.Quote(ci.OnName.BaseIdentifier.Value + "_" + ci.Name.Value)} ON {Translator.TableName(ci.OnName)} ("
                    + string.Join(", ", ci.Columns.Select(c => Translator.Quote(c.Column.MultiPartIdentifier.Identifiers[^1].Value) + (c.SortOrder == SortOrder.Descending ? " DESC" : ""))) + ")");
                break;
            // DROP INDEX leaves the SQLite index in place, so a unique index keeps refusing
            // duplicates after it.
            case DropIndexStatement or CreateDatabaseStatement or AlterDatabaseSetStatement or AlterDatabaseModifyNameStatement: break; // one database, no indexes to keep
            case CreateViewStatement cv: CreateView(cv.SchemaObjectName, cv.Columns, cv.SelectStatement, false); break;
            // ALTER VIEW of a view that does not exist creates it here; SQL Server raises error
            // 208.
            case AlterViewStatement av: CreateView(av.SchemaObjectName, av.Columns, av.SelectStatement, true); break;
            case CreateOrAlterViewStatement cav: CreateView(cav.SchemaObjectName, cav.Columns, cav.SelectStatement, true); break;
            case DropViewStatement dv:
                foreach (var o in dv.Objects)
                {
                    // A view that does not exist drops silently, with or without IF EXISTS, unlike
                    // SQL Server's error 3701.
                    NonQuery($"DROP VIEW IF EXISTS {Translator.TableName(o)}");
                    NonQuery($"DELETE FROM __viewcols WHERE view = {Translator.Lit(o.BaseIdentifier.Value)}");
                }
                columns.Clear();
                break;
            case ProcedureStatementBody pb when pb is CreateProcedureStatement or AlterProcedureStatement or CreateOrAlterProcedureStatement:
            {
                var name = pb switch
                {
                    CreateProcedureStatement c => c.ProcedureReference.Name, AlterProcedureStatement a => a.ProcedureReference.Name,
                    CreateOrAlterProcedureStatement c => c.ProcedureReference.Name, _ => null
                };
                var body = batchText.Substring(pb.StartOffset, pb.FragmentLength);
                using var c2 = conn.CreateCommand();
                // INSERT OR REPLACE lets CREATE PROCEDURE over an existing name replace it, and
                // ALTER of a missing one create it; SQL Server raises errors 2714 and 208.
                c2.CommandText = "INSERT OR REPLACE INTO __procs (name, body) VALUES ($n, $b)";
                c2.Parameters.AddWithValue("$n", name.BaseIdentifier.Value);
                c2.Parameters.AddWithValue("$b", body);
                Run(() => c2.ExecuteNonQuery());
                break;
            }
            case DropProcedureStatement dp:
                // A procedure that does not exist drops silently, where SQL Server raises error
                // 3701 unless IF EXISTS is given.
                foreach (var o in dp.Objects) NonQuery($"DELETE FROM __procs WHERE name = {Translator.Lit(o.BaseIdentifier.Value)}");
                break;
            case BackupDatabaseStatement bd:
            {
                var path = Convert.ToString(Eval(bd.Devices[0].PhysicalDevice).V, CultureInfo.InvariantCulture);
                // An existing file is deleted and replaced by a SQLite copy of the database; SQL
                // Server writes its own backup format and by default appends to an existing file.
                if (File.Exists(path)) File.Delete(path);
                NonQuery($"VACUUM INTO {Translator.Lit(path)}");
                Outputs.Add(new Message($"BACKUP DATABASE successfully processed (copy written to {path})."));
                break;
            }
            default:
                throw new TsqlError(102, $"The SQL Server stand-in does not run {st.GetType().Name} (line {st.StartLine}).", 15);
        }
    }

    object Combine(string var, AssignmentKind kind, object v)
    {
        var cur = frames.Peek()[var];
        string op = kind switch
        {
            AssignmentKind.AddEquals => cur.T.IsString ? "||" : "+", AssignmentKind.SubtractEquals => "-", AssignmentKind.MultiplyEquals => "*",
            AssignmentKind.DivideEquals => "/", AssignmentKind.ModEquals => "%", AssignmentKind.ConcatEquals => "||", _ => "+"
        };
        using var c = conn.CreateCommand();
        c.CommandText = $"SELECT $a {op} $b";
        c.Parameters.AddWithValue("$a", cur.V ?? DBNull.Value);
        c.Parameters.AddWithValue("$b", v ?? DBNull.Value);
        var r = c.ExecuteScalar();
        return r is DBNull ? null : r;
    }

    static string Name(CursorId c) => c.Name.Value;
    Cursor CursorOf(CursorId c) => cursors.TryGetValue(Name(c), out var x) ? x : throw new TsqlError(16916, $"A cursor with the name '{Name(c)}' does not exist.");

    // ---------------------------------------------------------------- data statements

    /// <summary>The table a data statement writes, and the name the statement's FROM knows it by.</summary>
    (string Table, string Alias) Target(TableReference target, Scope scope)
    {
        string name = target switch
        {
            NamedTableReference n => n.SchemaObject.BaseIdentifier.Value,
            VariableTableReference v => v.Variable.Name,
            _ => throw new TsqlError(102, "The SQL Server stand-in does not support this target.")
        };
        if (scope != null)
        {
            var src = scope.Sources.FirstOrDefault(s => Scope.Same(s.Name, name)) ?? scope.Sources.FirstOrDefault(s => Scope.Same(s.Table, name));
            if (src != null) return (src.Table, src.Name);
        }
        if (target is NamedTableReference nt) name = Unquote(Translator.TableName(nt.SchemaObject));
        if (!Exists(name)) throw new TsqlError(208, $"Invalid object name '{name}'.");
        return (name, null);
    }

    static string Unquote(string q) => q[1..^1].Replace("\"\"", "\"");

    string Returning(OutputClause o, string table, out List<Col> cols)
    {
        cols = null;
        if (o == null) return "";
        var tcols = Columns(table);
        var items = new List<string>();
        cols = new List<Col>();
        foreach (var el in o.SelectColumns)
        {
            if (el is SelectStarExpression) { items.Add("*"); cols.AddRange(tcols); continue; }
            if (el is not SelectScalarExpression { Expression: ColumnReferenceExpression c } se) throw new TsqlError(102, "The SQL Server stand-in supports OUTPUT of INSERTED/DELETED columns only.");
            var ids = c.MultiPartIdentifier.Identifiers;
            if (ids[^1].Value == "*" || c.ColumnType == ColumnType.Wildcard) { items.Add("*"); cols.AddRange(tcols); continue; }
            string name = se.ColumnName?.Value ?? ids[^1].Value;
            items.Add(Translator.Quote(ids[^1].Value) + " AS " + Translator.Quote(name));
            cols.Add(new Col(name, tcols.FirstOrDefault(t => Scope.Same(t.Name, ids[^1].Value))?.T));
        }
        return " RETURNING " + string.Join(", ", items);
    }

    void Write(string sql, List<Col> returning, ushort cmd)
    {
        if (returning != null)
        {
            var rs = Query(sql, returning);
            Outputs.Add(rs);
            Count(rs.Rows.Count, CmdSelect);
        }
        else Count(NonQuery(sql), cmd);
    }

    void Insert(InsertSpecification spec, Translator tr)
    {
        var (table, _) = Target(spec.Target, null);
        var all = Columns(table);
        var idCol = IdentityColumn(table);
        var names = spec.Columns.Count > 0 ? spec.Columns.Select(c => c.MultiPartIdentifier.Identifiers[^1].Value).ToList()
            : all.Where(c => !Scope.Same(c.Name, idCol)).Select(c => c.Name).ToList();
        var types = names.Select(n => all.FirstOrDefault(c => Scope.Same(c.Name, n))?.T
            ?? throw new TsqlError(207, $"Invalid column name '{n}'.")).ToList();
        string source;
        List<List<string>> valueRows = null;
        switch (spec.InsertSource)
        {
            case ValuesInsertSource { IsDefaultValues: true }: source = "DEFAULT VALUES"; names.Clear(); break;
            case ValuesInsertSource v:
            {
                var rows = v.RowValues.Select(r => r.ColumnValues.Select((x, i) => x is DefaultLiteral ? null
                    : Translator.Coerce(tr.Expr(x, null), i < types.Count ? types[i] : null).S).ToList()).ToList();
                // The same error 110 also answers when there are more columns than values, where
                // SQL Server uses error 109.
                if (rows.Any(r => r.Count != names.Count))
                    throw new TsqlError(110, "There are fewer columns in the INSERT statement than values specified in the VALUES clause. The number of values in the VALUES clause must match the number of columns specified in the INSERT statement.");
                for (int i = names.Count - 1; i >= 0; i--)
                    if (rows.All(r => r[i] == null)) { names.RemoveAt(i); foreach (var r in rows) r.RemoveAt(i); }
                source = "VALUES " + string.Join(", ", rows.Select(r => "(" + string.Join(", ", r.Select(x => x ?? "NULL")) + ")"));
                valueRows = names.Count > 0 ? rows : null;
                if (names.Count == 0) source = "DEFAULT VALUES";
                break;
            }
            case SelectInsertSource s: source = tr.Query(s.Select, null, types).Sql; break;
            case ExecuteInsertSource ex:
            {
                int mark = Outputs.Count;
                Execute(ex.Execute);
                var sets = Outputs.Skip(mark).OfType<ResultSet>().ToList();
                Outputs.RemoveRange(mark, Outputs.Count - mark);
                long n = 0;
                foreach (var rs in sets)
                    foreach (var row in rs.Rows)
                    {
                        using var c = conn.CreateCommand();
                        c.CommandText = $"INSERT INTO {Translator.Quote(table)} ({string.Join(", ", names.Select(Translator.Quote))}) VALUES ({string.Join(", ", names.Select((_, i) => "$p" + i))})";
                        for (int i = 0; i < names.Count; i++) c.Parameters.AddWithValue("$p" + i, Conv.To(i < row.Length ? row[i] : null, types[i], -1, rs.Cols.ElementAtOrDefault(i)?.T, DateFormat) ?? DBNull.Value);
                        n += Run(() => c.ExecuteNonQuery());
                    }
                Count(n, CmdInsert);
                return;
            }
            default: throw new TsqlError(102, "The SQL Server stand-in does not support this INSERT source.");
        }
        // Kept defaults reach only VALUES and SELECT sources: columns left out of INSERT ... EXEC
        // or of a bulk load get NULL, where SQL Server applies the default.
        var extra = Defaults(table).Where(d => !names.Contains(d.Col, StringComparer.OrdinalIgnoreCase)).ToList();
        if (extra.Count > 0 && spec.InsertSource is ValuesInsertSource)
        {
            // Columns left out take their kept default.
            source = "VALUES " + string.Join(", ", (valueRows ?? new() { new() }).Select(r => "(" + string.Join(", ", r.Select(x => x ?? "NULL").Concat(extra.Select(d => d.Expr))) + ")"));
            names.AddRange(extra.Select(d => d.Col));
        }
        else if (extra.Count > 0 && spec.InsertSource is SelectInsertSource)
        {
            source = $"SELECT *, {string.Join(", ", extra.Select(d => d.Expr))} FROM ({source})";
            names.AddRange(extra.Select(d => d.Col));
        }
        var ret = Returning(spec.OutputClause, table, out var rcols);
        string cols = names.Count > 0 ? " (" + string.Join(", ", names.Select(Translator.Quote)) + ") " : " ";
        Write($"INSERT INTO {Translator.Quote(table)}{cols}{source}{ret}", rcols, CmdInsert);
        if (idCol != null) identity = Scalar("SELECT last_insert_rowid()");
    }

    void Update(UpdateSpecification spec, Translator tr)
    {
        var scope = new Scope(null);
        string from = spec.FromClause == null ? null : string.Join(", ", spec.FromClause.TableReferences.Select(t => tr.TableRef(t, scope)));
        var (table, alias) = Target(spec.Target, from != null ? scope : null);
        if (from == null || alias == null)
        {
            string name = (spec.Target as NamedTableReference)?.Alias?.Value ?? table;
            scope.Sources.Add(new Source(name, table, Columns(table)));
        }
        var all = Columns(table);
        var sets = new List<(string Col, string Val)>();
        foreach (var sc in spec.SetClauses)
        {
            if (sc is not AssignmentSetClause a || a.Column == null) throw new TsqlError(102, "The SQL Server stand-in supports SET column = value only.");
            string col = a.Column.MultiPartIdentifier.Identifiers[^1].Value;
            var ct = all.FirstOrDefault(c => Scope.Same(c.Name, col))?.T;
            var v = Translator.Coerce(tr.Expr(a.NewValue, scope), ct);
            if (a.AssignmentKind != AssignmentKind.Equals)
                v = new E($"({(alias != null ? Translator.Quote(alias) + "." : "")}{Translator.Quote(col)} {(a.AssignmentKind switch { AssignmentKind.SubtractEquals => "-", AssignmentKind.MultiplyEquals => "*", AssignmentKind.DivideEquals => "/", _ => ct?.IsString == true ? "||" : "+" })} {v.S})", ct);
            sets.Add((col, v.S));
        }
        string where = spec.WhereClause != null ? tr.Bool(spec.WhereClause.SearchCondition, scope) : null;
        string top = spec.TopRowFilter != null ? " LIMIT " + tr.Expr(spec.TopRowFilter.Expression, scope).S : "";
        var ret = Returning(spec.OutputClause, table, out var rcols);
        string T = Translator.Quote(table);
        string sql;
        if (from == null || alias == null)
        {
            // Without FROM, or with a FROM that leaves the target out (SQLite's UPDATE ... FROM joins it the same way).
            string w = where != null ? " WHERE " + where : "", f = from != null ? " FROM " + from : "";
            if (top != "") w = $" WHERE rowid IN (SELECT {T}.rowid FROM {T}{(from != null ? ", " + from : "")}{w}{top})";
            sql = $"UPDATE {T} SET {string.Join(", ", sets.Select(s => Translator.Quote(s.Col) + " = " + s.Val))}{(top != "" ? "" : f)}{w}";
        }
        else
        {
            // UPDATE ... FROM: each row of the target takes its values from its row of the join.
            string A = Translator.Quote(alias), w = where != null ? $"({where}) AND " : "";
            string values = $"(SELECT {string.Join(", ", sets.Select(s => s.Val))} FROM {from} WHERE {w}{A}.rowid = \"__u\".rowid LIMIT 1)";
            string lhs = sets.Count == 1 ? Translator.Quote(sets[0].Col) : "(" + string.Join(", ", sets.Select(s => Translator.Quote(s.Col))) + ")";
            sql = $"UPDATE {T} AS \"__u\" SET {lhs} = {values} WHERE \"__u\".rowid IN (SELECT {A}.rowid FROM {from}{(where != null ? " WHERE " + where : "")}{top})";
        }
        Write(sql + ret, rcols, CmdUpdate);
    }

    void Delete(DeleteSpecification spec, Translator tr)
    {
        var scope = new Scope(null);
        string from = spec.FromClause == null ? null : string.Join(", ", spec.FromClause.TableReferences.Select(t => tr.TableRef(t, scope)));
        var (table, alias) = Target(spec.Target, from != null ? scope : null);
        if (from == null || alias == null) scope.Sources.Add(new Source((spec.Target as NamedTableReference)?.Alias?.Value ?? table, table, Columns(table)));
        string where = spec.WhereClause != null ? tr.Bool(spec.WhereClause.SearchCondition, scope) : null;
        string top = spec.TopRowFilter != null ? " LIMIT " + tr.Expr(spec.TopRowFilter.Expression, scope).S : "";
        var ret = Returning(spec.OutputClause, table, out var rcols);
        string T = Translator.Quote(table), sql;
        if (from == null)
            sql = $"DELETE FROM {T}" + (top != "" ? $" WHERE rowid IN (SELECT rowid FROM {T}{(where != null ? " WHERE " + where : "")}{top})" : where != null ? " WHERE " + where : "");
        else if (alias == null) // the FROM leaves the target out: its rows are those the join finds
            sql = $"DELETE FROM {T} WHERE rowid IN (SELECT {T}.rowid FROM {T}, {from}{(where != null ? " WHERE " + where : "")}{top})";
        else
            sql = $"DELETE FROM {T} WHERE rowid IN (SELECT {Translator.Quote(alias)}.rowid FROM {from}{(where != null ? " WHERE " + where : "")}{top})";
        Write(sql + ret, rcols, CmdDelete);
    }

    /// <summary>The rows of a bulk load message, into the table that INSERT BULK named.</summary>
    public void BulkInsert(List<object[]> rows)
    {
        var (table, names) = bulk ?? throw new TsqlError(4804, "While reading current row from host, a premature end-of-message was encountered.");
        bulk = null;
        var all = Columns(table);
        var types = names.Select(n => all.FirstOrDefault(c => Scope.Same(c.Name, n))?.T).ToList();
        string sql = $"INSERT INTO {Translator.Quote(table)} ({string.Join(", ", names.Select(Translator.Quote))}) VALUES ({string.Join(", ", names.Select((_, i) => "$p" + i))})";
        foreach (var row in rows)
        {
            using var c = conn.CreateCommand();
            c.CommandText = sql;
            for (int i = 0; i < names.Count; i++) c.Parameters.AddWithValue("$p" + i, Conv.To(i < row.Length ? row[i] : null, types[i], -1, null, DateFormat) ?? DBNull.Value);
            Run(() => c.ExecuteNonQuery());
        }
        Count(rows.Count, CmdInsert);
    }

    void SelectInto(SelectStatement s)
    {
        var tr = new Translator(this);
        var q = tr.Select(s);
        var rs = Query(q.Sql, q.Cols);
        string name = s.Into.BaseIdentifier.Value;
        if (Exists(name) && !name.StartsWith('#')) throw new TsqlError(2714, $"There is already an object named '{name}' in the database.");
        // An existing #table is dropped first, where SQL Server raises error 2714.
        if (name.StartsWith('#')) Sql($"DROP TABLE IF EXISTS temp.{Translator.Quote(name)}");
        // The new columns carry no identity, while SQL Server's SELECT INTO copies the IDENTITY
        // property of a source column.
        var defs = rs.Cols.Select((c, i) => Translator.Quote(c.Name == "" ? "Column" + (i + 1) : c.Name) + " " + c.T.ToString().Replace("(max)", "(-1)") + (c.T.IsString ? " COLLATE NOCASE" : ""));
        NonQuery($"CREATE {(name.StartsWith('#') ? "TEMP " : "")}TABLE {Translator.Quote(name)} ({string.Join(", ", defs)})");
        foreach (var row in rs.Rows)
        {
            using var c = conn.CreateCommand();
            c.CommandText = $"INSERT INTO {Translator.Quote(name)} VALUES ({string.Join(", ", row.Select((_, i) => "$p" + i))})";
            for (int i = 0; i < row.Length; i++) c.Parameters.AddWithValue("$p" + i, row[i] ?? DBNull.Value);
            Run(() => c.ExecuteNonQuery());
        }
        columns.Clear();
        Count(rs.Rows.Count, CmdInsert);
    }

    // ---------------------------------------------------------------- definitions

    /// <summary>CREATE TABLE in SQLite: columns keep their T-SQL type names (so their types can be
    /// read back), text compares without case, an IDENTITY column is the AUTOINCREMENT key.</summary>
    string CreateTable(string name, TableDefinition def, bool temp)
    {
        var tr = new Translator(this);
        var ident = def.ColumnDefinitions.FirstOrDefault(c => c.IdentityOptions != null);
        var parts = new List<string>();
        foreach (var c in def.ColumnDefinitions) parts.Add(ColumnDef(c, c == ident, false, tr));
        // Only PRIMARY KEY and UNIQUE constraints reach SQLite; CHECK and FOREIGN KEY constraints,
        // at table or column level, are not enforced as SQL Server enforces them.
        foreach (var k in def.TableConstraints.OfType<UniqueConstraintDefinition>())
        {
            var cols = k.Columns.Select(c => c.Column.MultiPartIdentifier.Identifiers[^1].Value).ToList();
            if (ident != null && cols.Count == 1 && Scope.Same(cols[0], ident.ColumnIdentifier.Value)) continue;
            parts.Add((k.IsPrimaryKey && ident == null ? "PRIMARY KEY (" : "UNIQUE (") + string.Join(", ", cols.Select(Translator.Quote)) + ")");
        }
        string sql = $"CREATE {(temp ? "TEMP " : "")}TABLE {Translator.Quote(name)} ({string.Join(", ", parts)})";
        // Only the seed is honoured: AUTOINCREMENT always steps by one, so IDENTITY(1, 10) numbers
        // rows 1, 2, 3 rather than 1, 11, 21.
        if (ident?.IdentityOptions.IdentitySeed is { } seed && Convert.ToInt64(Eval(seed).V) is var sv && sv != 1)
            sql += $"; INSERT INTO {(temp ? "temp." : "")}sqlite_sequence (name, seq) VALUES ({Translator.Lit(name)}, {sv - 1})";
        return sql;
    }

    string ColumnDef(ColumnDefinition c, bool identity, bool alter, Translator tr)
    {
        string n = Translator.Quote(c.ColumnIdentifier.Value);
        if (identity) return n + " INTEGER PRIMARY KEY AUTOINCREMENT";
        if (c.ComputedColumnExpression != null)
            return n + " GENERATED ALWAYS AS (" + tr.Expr(c.ComputedColumnExpression, null).S + ") VIRTUAL";
        var t = Translator.Type(c.DataType);
        var sb = new System.Text.StringBuilder(n + " " + Translator.Decl(c.DataType));
        if (t.IsString) sb.Append(" COLLATE NOCASE");
        string dflt = c.DefaultConstraint != null ? Default(c.DefaultConstraint.Expression, t, alter) : null;
        bool notNull = c.Constraints.OfType<NullableConstraintDefinition>().Any(x => !x.Nullable)
            || c.Constraints.OfType<UniqueConstraintDefinition>().Any(x => x.IsPrimaryKey);
        // A NOT NULL column added by ALTER TABLE without a constant default loses NOT NULL and
        // takes NULL later; SQL Server keeps the constraint and refuses the ADD with error 4901
        // when the table has rows and no default.
        if (notNull && (!alter || dflt != null)) sb.Append(" NOT NULL");
        if (dflt != null) sb.Append(" DEFAULT ").Append(dflt);
        if (!alter)
            foreach (var u in c.Constraints.OfType<UniqueConstraintDefinition>()) sb.Append(u.IsPrimaryKey ? " PRIMARY KEY" : " UNIQUE");
        return sb.ToString();
    }

    /// <summary>A column default: a constant as it is, an expression in parentheses (which
    /// ALTER TABLE ... ADD can't take in SQLite: there it is left out).</summary>
    string Default(ScalarExpression e, SqlT t, bool alter)
    {
        while (e is ParenthesisExpression p) e = p.Expression;
        var x = new Translator(this).Expr(e, null);
        if (e is Literal || e is UnaryExpression { Expression: Literal })
        {
            var v = Conv.To(Scalar("SELECT " + x.S), t, -1, x.T, DateFormat);
            return v switch { null => "NULL", string s => Translator.Lit(s), double d => d.ToString("R", CultureInfo.InvariantCulture), _ => Convert.ToString(v, CultureInfo.InvariantCulture) };
        }
        return alter ? null : "(" + Translator.Coerce(x, t).S + ")";
    }

    void AlterAdd(AlterTableAddTableElementStatement at)
    {
        var tr = new Translator(this);
        string table = Translator.TableName(at.SchemaObjectName);
        if (!Exists(Unquote(table))) throw new TsqlError(4902, $"Cannot find the object \"{Unquote(table)}\" because it does not exist or you do not have permissions.");
        foreach (var c in at.Definition.ColumnDefinitions)
        {
            if (Columns(Unquote(table)).Any(x => Scope.Same(x.Name, c.ColumnIdentifier.Value)))
                throw new TsqlError(2705, $"Column names in each table must be unique. Column name '{c.ColumnIdentifier.Value}' in table '{Unquote(table)}' is specified more than once.");
            NonQuery($"ALTER TABLE {table} ADD COLUMN {ColumnDef(c, false, true, tr)}");
            columns.Clear();
            if (c.DefaultConstraint != null && Default(c.DefaultConstraint.Expression, Translator.Type(c.DataType), true) == null)
                AddDefault(Unquote(table), c.ColumnIdentifier.Value, c.DefaultConstraint.Expression, c.DefaultConstraint.ConstraintIdentifier?.Value,
                    c.DefaultConstraint.WithValues || c.Constraints.OfType<NullableConstraintDefinition>().Any(x => !x.Nullable));
        }
        // A default for a column that already has one replaces it, where SQL Server raises error
        // 1781.
        foreach (var d in at.Definition.TableConstraints.OfType<DefaultConstraintDefinition>().Where(d => d.Column != null))
            AddDefault(Unquote(table), d.Column.Value, d.Expression, d.ConstraintIdentifier?.Value, false);
        // Other table constraints (keys, checks) have nothing to do in SQLite.
    }

    /// <summary>Keeps a default for later inserts; existing rows take it when told (WITH VALUES, NOT NULL).</summary>
    void AddDefault(string table, string col, ScalarExpression e, string name, bool fill)
    {
        var t = Columns(table)?.FirstOrDefault(c => Scope.Same(c.Name, col))?.T;
        string expr = Translator.Coerce(new Translator(this).Expr(e, null), t).S;
        NonQuery($"DELETE FROM __defaults WHERE tbl = {Translator.Lit(table)} AND col = {Translator.Lit(col)}");
        NonQuery($"INSERT INTO __defaults VALUES ({Translator.Lit(table)}, {Translator.Lit(col)}, {Translator.Lit(expr)}, {Translator.Lit(name ?? "DF_" + table + "_" + col)})");
        if (fill) NonQuery($"UPDATE {Translator.Quote(table)} SET {Translator.Quote(col)} = {expr} WHERE {Translator.Quote(col)} IS NULL");
    }

    /// <summary>The kept defaults of a table's columns, as SQLite expressions.</summary>
    List<(string Col, string Expr)> Defaults(string table)
    {
        using var c = conn.CreateCommand();
        c.CommandText = "SELECT col, expr FROM __defaults WHERE tbl = $t";
        c.Parameters.AddWithValue("$t", table);
        using var r = c.ExecuteReader();
        var l = new List<(string, string)>();
        while (r.Read()) l.Add((r.GetString(0), r.GetString(1)));
        return l;
    }

    void CreateView(SchemaObjectName name, IList<Identifier> colNames, SelectStatement select, bool replace)
    {
        var q = new Translator(this).Select(select);
        string v = name.BaseIdentifier.Value;
        if (replace) NonQuery($"DROP VIEW IF EXISTS {Translator.Quote(v)}");
        else if (Exists(v)) throw new TsqlError(2714, $"There is already an object named '{v}' in the database.");
        string cols = colNames.Count > 0 ? "(" + string.Join(", ", colNames.Select(c => Translator.Quote(c.Value))) + ")" : "";
        NonQuery($"CREATE VIEW {Translator.Quote(v)}{cols} AS {q.Sql}");
        NonQuery($"DELETE FROM __viewcols WHERE view = {Translator.Lit(v)}");
        if (q.Cols != null)
            for (int i = 0; i < q.Cols.Count; i++)
            {
                using var c = conn.CreateCommand();
                c.CommandText = "INSERT INTO __viewcols VALUES ($v, $o, $n, $t)";
                c.Parameters.AddWithValue("$v", v);
                c.Parameters.AddWithValue("$o", i);
                c.Parameters.AddWithValue("$n", i < colNames.Count ? colNames[i].Value : q.Cols[i].Name);
                c.Parameters.AddWithValue("$t", (object)q.Cols[i].T?.ToString() ?? DBNull.Value);
                c.ExecuteNonQuery();
            }
        columns.Clear();
    }

    // ---------------------------------------------------------------- procedures

    void Execute(ExecuteSpecification spec)
    {
        switch (spec.ExecutableEntity)
        {
            case ExecutableStringList sl:
            {
                // EXEC('...'): dynamic SQL runs as a batch of its own.
                string sql = string.Concat(sl.Strings.Select(s => Convert.ToString(Eval(s).V, CultureInfo.InvariantCulture)));
                var script = Parse(sql);
                frames.Push(new(StringComparer.OrdinalIgnoreCase));
                try { foreach (var b in script.Batches) RunStatements(b.Statements, sql); }
                finally { frames.Pop(); }
                break;
            }
            case ExecutableProcedureReference pr:
            {
                string name = pr.ProcedureReference.ProcedureReference.Name.BaseIdentifier.Value;
                var args = pr.Parameters.Select(p =>
                {
                    var (v, t) = p.ParameterValue is ColumnReferenceExpression c && c.MultiPartIdentifier.Count == 1
                        ? (c.MultiPartIdentifier.Identifiers[0].Value, SqlT.NVarChar) // a bare word passes as a string
                        : Eval(p.ParameterValue);
                    return (p.Variable?.Name, v, t, p.IsOutput);
                }).ToList();
                int status = CallProc(name, args, out var outs);
                foreach (var (p, i) in pr.Parameters.Select((p, i) => (p, i)))
                    if (p.IsOutput && p.ParameterValue is VariableReference vr && outs.TryGetValue(args[i].Item1 ?? "#" + i, out var ov)) SetVar(vr.Name, ov);
                if (spec.Variable != null) SetVar(spec.Variable.Name, (long)status);
                break;
            }
            default: throw new TsqlError(102, "The SQL Server stand-in does not support this EXEC form.");
        }
    }

    /// <summary>Runs a procedure kept in __procs, or sp_rename; returns its RETURN status and the
    /// values of its OUTPUT parameters (by name, or by "#position" when passed by position).</summary>
    int CallProc(string name, List<(string Name, object Value, SqlT T, bool Output)> args, out Dictionary<string, object> outs)
    {
        outs = new(StringComparer.OrdinalIgnoreCase);
        if (Scope.Same(name, "sp_rename")) { Rename(args); return 0; }
        if (name.EndsWith("extendedproperty", StringComparison.OrdinalIgnoreCase)) return 0; // descriptions of objects: nothing to keep
        if (name.StartsWith("sp_tablecollations", StringComparison.OrdinalIgnoreCase))
        {
            // SqlBulkCopy asks for the collation of each column of its target table.
            string t = Convert.ToString(args[0].Value, CultureInfo.InvariantCulture).Split('.')[^1].Trim('[', ']');
            var cols = Columns(t) ?? throw new TsqlError(208, $"Invalid object name '{t}'.");
            var rows = cols.Select((c, i) => new object[] { (long)(i + 1), c.Name, c.T?.IsString == true ? TdsConnection.Collation : null,
                c.T?.IsString == true ? "SQL_Latin1_General_CP1_CI_AS" : null }).ToList();
            Outputs.Add(new ResultSet(new List<Col> { new("colid", SqlT.Int), new("name", new SqlT("nvarchar", 128)),
                new("tds_collation_100", new SqlT("varbinary", 5)), new("collation_name", new SqlT("nvarchar", 128)) }, rows));
            Count(rows.Count, CmdSelect);
            return 0;
        }
        if (Scope.Same(name, "sp_executesql"))
        {
            var ps = args.Skip(2).Select(a => new Param(a.Name, a.T, a.Value, a.Output)).ToList();
            RunBatch(Convert.ToString(args[0].Value, CultureInfo.InvariantCulture), ps);
            return 0;
        }
        string body;
        using (var c = conn.CreateCommand())
        {
            c.CommandText = "SELECT body FROM __procs WHERE name = $n";
            c.Parameters.AddWithValue("$n", name);
            body = c.ExecuteScalar() as string ?? throw new TsqlError(2812, $"Could not find stored procedure '{name}'.");
        }
        string cacheKey = body;
        if (!procCache.TryGetValue(cacheKey, out var proc))
        {
            var st = Parse(body).Batches.SelectMany(b => b.Statements).FirstOrDefault();
            proc = st switch
            {
                CreateProcedureStatement p => p,
                _ => null
            };
            if (proc == null)
            {
                // ALTER / CREATE OR ALTER keep their text: run it as a CREATE.
                int at = body.IndexOf("PROC", StringComparison.OrdinalIgnoreCase);
                proc = Parse("CREATE " + body[at..]).Batches[0].Statements[0] as CreateProcedureStatement
                    ?? throw new TsqlError(2812, $"Could not find stored procedure '{name}'.");
                body = "CREATE " + body[at..];
            }
            procCache[cacheKey] = proc;
        }
        else if (!body.TrimStart().StartsWith("CREATE", StringComparison.OrdinalIgnoreCase))
            body = "CREATE " + body[body.IndexOf("PROC", StringComparison.OrdinalIgnoreCase)..];
        var frame = new Dictionary<string, (SqlT, object)>(StringComparer.OrdinalIgnoreCase);
        var outMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        frames.Push(frame);
        try
        {
            for (int i = 0; i < proc.Parameters.Count; i++)
            {
                var p = proc.Parameters[i];
                var t = Translator.Type(p.DataType);
                string pn = p.VariableName.Value;
                // Arguments named for no parameter, and positional arguments beyond the last
                // parameter, are ignored, where SQL Server raises errors 8145 and 8144.
                int k = args.FindIndex(a => a.Name != null && Scope.Same(a.Name, pn));
                if (k < 0 && i < args.Count && args[i].Name == null) k = i;
                object v;
                // A value passed as OUTPUT comes back even when the procedure does not declare
                // that parameter OUTPUT; SQL Server refuses such a call with error 8162.
                if (k >= 0) { v = Conv.To(args[k].Value, t, -1, args[k].T, DateFormat); if (args[k].Output) outMap[pn] = args[k].Name ?? "#" + k; }
                else if (p.Value != null) { frames.Pop(); try { v = Conv.To(Eval(p.Value).V, t, -1, null, DateFormat); } finally { frames.Push(frame); } }
                else throw new TsqlError(201, $"Procedure or function '{name}' expects parameter '{pn}', which was not supplied.");
                frame[pn] = (t, v);
            }
            bool savedNoCount = noCount;
            // #tables created in the procedure outlive it here, where SQL Server drops them when
            // the procedure ends.
            try { RunStatements(proc.StatementList.Statements, body); return 0; }
            catch (Return r) { return r.Value; }
            finally { noCount = savedNoCount; }
        }
        finally
        {
            foreach (var (pn, key) in outMap) outs[key] = frame[pn].Item2;
            frames.Pop();
        }
    }

    void Rename(List<(string Name, object Value, SqlT T, bool Output)> args)
    {
        string obj = Convert.ToString(args[0].Value, CultureInfo.InvariantCulture), to = Convert.ToString(args[1].Value, CultureInfo.InvariantCulture);
        string kind = args.Count > 2 ? Convert.ToString(args[2].Value, CultureInfo.InvariantCulture) : "";
        var parts = obj.Split('.').Select(p => p.Trim().Trim('[', ']')).ToArray();
        if (Scope.Same(kind, "COLUMN"))
            NonQuery($"ALTER TABLE {Translator.Quote(parts[^2])} RENAME COLUMN {Translator.Quote(parts[^1])} TO {Translator.Quote(to)}");
        else NonQuery($"ALTER TABLE {Translator.Quote(parts[^1])} RENAME TO {Translator.Quote(to)}");
        columns.Clear();
    }
}
