// Stand-in for SQL Server: the in-memory SQLite database behind the TDS server, made at start from
// the *.sql files of one folder, read in name order. In each file, what stands before the first
// procedure or function is run once at start (tables and seed rows). A procedure is written as
//     -- PROCEDURE name(@a, @b OUTPUT)
// followed by SQLite statements over its @parameters, each ending with ';', up to the next
// procedure or the end of the file. Each statement that returns columns gives one result set.
// Besides plain SQLite statements a procedure may hold:
//     SET @b = expression;      sets a parameter (an OUTPUT parameter goes back to the caller)
//     RETURN expression;        ends the procedure with that return status
// A scalar function (called as dbo.name(...) in the program's statements) is written as
//     -- FUNCTION name(@a, @b)
// followed by one SELECT whose first column of the first row is its value. A table-valued
// function (FROM dbo.name(...) in the program's statements) is written as
//     -- TABLE FUNCTION name(@a)
// followed by one SELECT: the call is replaced by that SELECT with the arguments in place of @a.
// sqldate(x) and sqldatetime(x) read a date as SQL Server converts text to a date ('05-Mar-2024',
// '2024-03-05 10:00', ...) and give it as 'yyyy-MM-dd' or 'yyyy-MM-dd HH:mm:ss'.
// A parameter that the caller leaves out is NULL. Parameter names are not case-sensitive.
// A result column has the type that its table declares (T-SQL type names); a computed column
// takes its type from its values, or from its name: "Name::datetime" is column Name of type datetime.
// A SQL batch (or sp_executesql) that is only a procedure's name runs it with the batch's
// parameters; [EXEC] name arg, ... runs it with those arguments (an argument @x OUTPUT gets the
// procedure's value back); any other batch runs as SQLite
// statements after the few T-SQL forms the program uses are translated (Translate).
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

sealed class Param
{
    public string Name;
    public bool Output;
    public TdsType Type;
    public object Value;
}

sealed class Column
{
    public string Name;
    public TdsType Type;
}

// One result set (Columns and Rows) or, for a statement that returns no columns, its row count.
sealed class ResultSet
{
    public List<Column> Columns;
    public List<object[]> Rows = new();
    public long Count;
}

sealed class SqlError
{
    public int Number;
    public byte State = 1;
    public string Message;
    public string Procedure;
}

sealed class Results
{
    public List<ResultSet> Sets = new();
    public List<Param> Parameters = new();
    public int ReturnStatus;
    public SqlError Error;
}

sealed class Procedure
{
    public string Name;
    public List<(string Name, bool Output)> Parameters = new();
    public List<string> Statements;
}

sealed class Database
{
    readonly SqliteConnection connection;
    readonly Dictionary<string, Procedure> procedures = new(StringComparer.OrdinalIgnoreCase);
    readonly object gate = new();
    readonly Dictionary<string, Procedure> tableFunctions = new(StringComparer.OrdinalIgnoreCase);
    TdsSession transactionOwner;

    static readonly Regex ProcedureHeader = new(@"^--\s*(PROCEDURE|FUNCTION|TABLE FUNCTION)\s+(\w+)\s*\((.*)\)\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
    static readonly Regex SetStatement = new(@"^\s*SET\s+(@\w+)\s*=\s*(.*)$", RegexOptions.Singleline | RegexOptions.IgnoreCase);
    static readonly Regex ReturnStatement = new(@"^\s*RETURN\b(.*)$", RegexOptions.Singleline | RegexOptions.IgnoreCase);
    static readonly Regex ProcedureCall = new(@"^\s*(?:EXEC(?:UTE)?\s+)?((?:\[?\w+\]?\.){0,2}\[?\w+\]?)\s*;?\s*$", RegexOptions.IgnoreCase);

    static readonly Regex ExecCall = new(@"^\s*(?:EXEC(?:UTE)?\s+)?((?:\[?\w+\]?\.){0,2}\[?\w+\]?)\s+(.+?)\s*;?\s*$", RegexOptions.Singleline | RegexOptions.IgnoreCase);

    public int ProcedureCount => procedures.Count;

    public Database(string folder)
    {
        connection = new SqliteConnection("Data Source=:memory:");
        connection.Open();
        connection.CreateFunction("sqldate", (object x) => DateText(x, "yyyy-MM-dd"), isDeterministic: true);
        connection.CreateFunction("sqldatetime", (object x) => DateText(x, "yyyy-MM-dd HH:mm:ss"), isDeterministic: true);
        foreach (string file in Directory.GetFiles(folder, "*.sql").OrderBy(f => f, StringComparer.Ordinal))
        {
            string text = File.ReadAllText(file);
            var headers = ProcedureHeader.Matches(text);
            string setup = headers.Count > 0 ? text[..headers[0].Index] : text;
            using (var command = new SqliteCommand(setup, connection)) command.ExecuteNonQuery();
            for (int i = 0; i < headers.Count; i++)
            {
                int start = headers[i].Index + headers[i].Length;
                int end = i + 1 < headers.Count ? headers[i + 1].Index : text.Length;
                var procedure = new Procedure { Name = headers[i].Groups[2].Value };
                foreach (string p in headers[i].Groups[3].Value.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
                {
                    string[] words = p.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    procedure.Parameters.Add((words[0].ToLowerInvariant(), words.Length > 1 && words[1].StartsWith("OUT", StringComparison.OrdinalIgnoreCase)));
                }
                procedure.Statements = Split(text[start..end]);
                string kind = headers[i].Groups[1].Value.ToUpperInvariant();
                if (procedures.ContainsKey(procedure.Name) || tableFunctions.ContainsKey(procedure.Name))
                    Console.WriteLine($"{Path.GetFileName(file)}: {procedure.Name} replaces an earlier one of that name");
                if (kind == "FUNCTION") AddFunction(procedure);
                else if (kind == "TABLE FUNCTION") tableFunctions[procedure.Name] = procedure;
                else procedures[procedure.Name] = procedure;
            }
        }
    }

    static string DateText(object value, string format)
    {
        if (value == null || value is DBNull) return null;
        return DateTime.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime t)
            ? t.ToString(format, CultureInfo.InvariantCulture) : null;
    }

    void AddFunction(Procedure function)
    {
        connection.CreateFunction(function.Name, (object[] args) =>
        {
            var binds = new Dictionary<string, object>();
            for (int i = 0; i < function.Parameters.Count; i++) binds[function.Parameters[i].Name] = i < args.Length ? args[i] : null;
            return Scalar(function.Statements[0], binds);
        }, isDeterministic: false);
    }

    // Statements end with ';' outside quotes, brackets and comments; @names are lower-cased.
    static List<string> Split(string text)
    {
        var statements = new List<string>();
        var current = new StringBuilder();
        for (int i = 0; i < text.Length; i++)
        {
            char c = text[i];
            if (c == '-' && i + 1 < text.Length && text[i + 1] == '-')
            {
                while (i < text.Length && text[i] != '\n') i++;
                current.Append('\n');
                continue;
            }
            if (c == '\'' || c == '"' || c == '[')
            {
                char close = c == '[' ? ']' : c;
                int j = text.IndexOf(close, i + 1);
                if (j < 0) j = text.Length - 1;
                current.Append(text, i, j - i + 1);
                i = j;
                continue;
            }
            if (c == '@')
            {
                int j = i + 1;
                while (j < text.Length && (char.IsLetterOrDigit(text[j]) || text[j] == '_')) j++;
                current.Append(text[i..j].ToLowerInvariant());
                i = j - 1;
                continue;
            }
            if (c == ';')
            {
                if (current.ToString().Trim().Length > 0) statements.Add(current.ToString().Trim());
                current.Clear();
                continue;
            }
            current.Append(c);
        }
        if (current.ToString().Trim().Length > 0) statements.Add(current.ToString().Trim());
        return statements;
    }

    static string BareName(string name) => name.Split('.').Last().Trim('[', ']');

    public Results RunProcedure(TdsSession session, string name, List<Param> parameters)
    {
        lock (gate)
        {
            var results = new Results { Parameters = parameters };
            if (!procedures.TryGetValue(BareName(name), out var procedure))
            {
                Console.WriteLine($"unknown procedure {name}");
                results.Error = new SqlError { Number = 2812, State = 62, Message = $"Could not find stored procedure '{name}'." };
                return results;
            }
            var binds = new Dictionary<string, object>();
            foreach (var p in procedure.Parameters) binds[p.Name] = null;
            foreach (var p in parameters) binds[p.Name.ToLowerInvariant()] = p.Value is TableValue table ? Fill(table) : p.Value;
            Console.WriteLine($"exec {procedure.Name} " + string.Join(", ", parameters.Select(p => $"{p.Name}={p.Value}")));
            Execute(procedure.Statements, binds, results, procedure.Name);
            foreach (var p in parameters)
                if (p.Output && binds.TryGetValue(p.Name.ToLowerInvariant(), out object value)) p.Value = value;
            return results;
        }
    }

    // A table-valued parameter: its rows replace those of the table named like its type (which a .sql
    // file declares with the type's columns in order); the parameter itself stands for its row count.
    object Fill(TableValue table)
    {
        using (var clear = new SqliteCommand($"DELETE FROM [{table.TypeName}]", connection)) clear.ExecuteNonQuery();
        foreach (object[] row in table.Rows)
        {
            var values = new Dictionary<string, object>();
            for (int i = 0; i < row.Length; i++) values["@v" + i] = row[i] is float f ? (double)f : row[i];
            using var insert = Command($"INSERT INTO [{table.TypeName}] VALUES ({string.Join(", ", values.Keys)})", values);
            insert.ExecuteNonQuery();
        }
        return (long)table.Rows.Count;
    }

    public Results RunBatch(TdsSession session, string sql, List<Param> parameters)
    {
        sql = Translate(sql).Replace("@@SPID", session.Id.ToString(), StringComparison.OrdinalIgnoreCase);
        foreach (var function in tableFunctions.Values)
            sql = Regex.Replace(sql, $@"\b{function.Name}\s*\(([^()]*)\)", m =>
            {
                string body = function.Statements[0];
                string[] args = m.Groups[1].Value.Split(',');
                for (int i = 0; i < function.Parameters.Count; i++)
                    body = Regex.Replace(body, Regex.Escape(function.Parameters[i].Name) + @"(?!\w)", i < args.Length ? "(" + args[i].Trim() + ")" : "NULL");
                return "(" + body + ")";
            }, RegexOptions.IgnoreCase);
        var call = ProcedureCall.Match(sql);
        if (call.Success && procedures.ContainsKey(BareName(call.Groups[1].Value)))
            return RunProcedure(session, call.Groups[1].Value, parameters);
        var exec = ExecCall.Match(sql);
        if (exec.Success && procedures.TryGetValue(BareName(exec.Groups[1].Value), out var target))
        {
            var outputs = new List<(Param Arg, string Into)>();
            var results = RunProcedure(session, target.Name, Arguments(target, exec.Groups[2].Value, parameters, outputs));
            foreach (var (arg, into) in outputs)
                foreach (var p in parameters.Where(p => p.Name.Equals(into, StringComparison.OrdinalIgnoreCase))) p.Value = arg.Value;
            results.Parameters = parameters;
            return results;
        }
        lock (gate)
        {
            var results = new Results { Parameters = parameters };
            var binds = parameters.ToDictionary(p => p.Name.ToLowerInvariant(), p => p.Value);
            Console.WriteLine($"batch {sql.Replace('\n', ' ')}");
            Execute(Split(sql), binds, results, null);
            return results;
        }
    }

    // EXEC name arg, ...: each argument (a parameter of the batch or a literal) goes to the
    // procedure's parameter in its place, or to the one it names (@a = ...); "@x OUTPUT" goes to
    // outputs, whose values the caller copies back to the batch's @x.
    List<Param> Arguments(Procedure target, string text, List<Param> parameters, List<(Param Arg, string Into)> outputs)
    {
        var given = parameters.ToDictionary(p => p.Name.ToLowerInvariant(), p => p.Value);
        var args = new List<Param>();
        var parts = new List<string>();
        int depth = 0, start = 0;
        bool quoted = false;
        for (int i = 0; i <= text.Length; i++)
        {
            char c = i < text.Length ? text[i] : ',';
            if (c == '\'') quoted = !quoted;
            else if (!quoted && c == '(') depth++;
            else if (!quoted && c == ')') depth--;
            else if (!quoted && depth == 0 && c == ',') { parts.Add(text[start..i].Trim()); start = i + 1; }
        }
        lock (gate)
        {
            for (int i = 0; i < parts.Count; i++)
            {
                var named = Regex.Match(parts[i], @"^(@\w+)\s*=\s*(.*)$", RegexOptions.Singleline);
                string name = named.Success ? named.Groups[1].Value : i < target.Parameters.Count ? target.Parameters[i].Name : null;
                string expr = named.Success ? named.Groups[2].Value.Trim() : parts[i];
                var output = Regex.Match(expr, @"^(@\w+)\s+OUT(?:PUT)?$", RegexOptions.IgnoreCase);
                if (output.Success) expr = output.Groups[1].Value;
                if (name == null || expr.Length == 0) continue;
                object value = given.TryGetValue(expr.ToLowerInvariant(), out object v) ? v : Scalar("SELECT " + expr, given);
                var arg = new Param { Name = name, Value = value, Output = output.Success };
                args.Add(arg);
                if (output.Success) outputs.Add((arg, expr));
            }
        }
        return args;
    }

    public void Transaction(TdsSession session, string what)
    {
        lock (gate)
        {
            if (what == "BEGIN" && transactionOwner != null) return;
            if (what != "BEGIN" && transactionOwner != session) return;
            using (var command = new SqliteCommand(what, connection)) command.ExecuteNonQuery();
            transactionOwner = what == "BEGIN" ? session : null;
        }
    }

    public void EndSession(TdsSession session)
    {
        if (transactionOwner == session) Transaction(session, "ROLLBACK");
    }

    // The few T-SQL forms that the program's own statements use, in SQLite's words.
    static string Translate(string sql)
    {
        sql = Regex.Replace(sql, @"\bGETDATE\(\)", "datetime('now','localtime')", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"\bISNULL\(", "IFNULL(", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"(?:\[?\w+\]?\.)?\[?dbo\]?\.", "", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"\bN'", "'");
        sql = Regex.Replace(sql, @"\bWITH\s*\(\s*NOLOCK\s*\)", "", RegexOptions.IgnoreCase);
        var top = Regex.Match(sql, @"^\s*SELECT\s+TOP\s*\(?\s*(\d+)\s*\)?", RegexOptions.IgnoreCase);
        if (top.Success) sql = "SELECT " + sql[(top.Index + top.Length)..].TrimEnd().TrimEnd(';') + " LIMIT " + top.Groups[1].Value;
        return sql;
    }

    void Execute(List<string> statements, Dictionary<string, object> binds, Results results, string procedure)
    {
        try
        {
            foreach (string statement in statements)
            {
                var set = SetStatement.Match(statement);
                if (set.Success)
                {
                    binds[set.Groups[1].Value.ToLowerInvariant()] = Scalar("SELECT " + set.Groups[2].Value, binds);
                    continue;
                }
                var ret = ReturnStatement.Match(statement);
                if (ret.Success)
                {
                    if (ret.Groups[1].Value.Trim().Length > 0)
                        results.ReturnStatus = Convert.ToInt32(Scalar("SELECT " + ret.Groups[1].Value, binds) ?? 0L);
                    return;
                }
                using var command = Command(statement, binds);
                using var reader = command.ExecuteReader();
                if (reader.FieldCount > 0) results.Sets.Add(Read(reader));
                else if (reader.RecordsAffected >= 0) results.Sets.Add(new ResultSet { Count = reader.RecordsAffected });
            }
        }
        catch (Exception e) when (e is SqliteException or InvalidOperationException or FormatException)
        {
            Console.WriteLine($"error in {procedure ?? "batch"}: {e.Message}");
            // A parameter that the statement names but nobody passed: SQL Server's error 137.
            bool undeclared = e is InvalidOperationException && e.Message.Contains("parameters: ");
            results.Error = undeclared
                ? new SqlError { Number = 137, State = 2, Message = $"Must declare the scalar variable \"{e.Message[(e.Message.IndexOf("parameters: ") + 12)..]}\".", Procedure = procedure }
                : new SqlError { Number = 50000, Message = e.Message, Procedure = procedure };
        }
    }

    object Scalar(string sql, Dictionary<string, object> binds)
    {
        using var command = Command(sql, binds);
        object value = command.ExecuteScalar();
        return value is DBNull ? null : value;
    }

    SqliteCommand Command(string sql, Dictionary<string, object> binds)
    {
        var command = new SqliteCommand(sql, connection);
        foreach (var (name, value) in binds)
        {
            object bound = value switch
            {
                null => DBNull.Value,
                decimal d => (double)d,
                float f => (double)f,
                DateTime t => t.TimeOfDay == TimeSpan.Zero ? t.ToString("yyyy-MM-dd 00:00:00", CultureInfo.InvariantCulture) : t.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                byte or short or int => Convert.ToInt64(value),
                _ => value
            };
            if (name.StartsWith('@')) command.Parameters.AddWithValue(name, bound);
        }
        return command;
    }

    static ResultSet Read(SqliteDataReader reader)
    {
        var set = new ResultSet();
        int n = reader.FieldCount;
        var declared = new string[n];
        for (int i = 0; i < n; i++)
        {
            try { declared[i] = reader.GetDataTypeName(i); } catch (InvalidOperationException) { }
        }
        while (reader.Read())
        {
            var row = new object[n];
            for (int i = 0; i < n; i++) row[i] = reader.IsDBNull(i) ? null : reader.GetValue(i);
            set.Rows.Add(row);
        }
        set.Columns = new List<Column>();
        for (int i = 0; i < n; i++)
        {
            string name = reader.GetName(i);
            string type = null;
            int hint = name.IndexOf("::", StringComparison.Ordinal);
            if (hint >= 0) { type = name[(hint + 2)..]; name = name[..hint]; }
            else if (!string.IsNullOrEmpty(declared[i]) && !IsStorageClass(declared[i]) ) type = declared[i];
            else type = Infer(set.Rows.Select(r => r[i]));
            bool longText = set.Rows.Any(r => r[i] is string s && s.Length > 4000 || r[i] is byte[] b && b.Length > 8000);
            set.Columns.Add(new Column { Name = name, Type = TdsType.ForColumn(type, longText) });
        }
        return set;
    }

    // GetDataTypeName gives SQLite's storage class when a column has no declared type.
    static bool IsStorageClass(string name) => name is "INTEGER" or "REAL" or "TEXT" or "BLOB";

    static string Infer(IEnumerable<object> values)
    {
        var present = values.Where(v => v != null).ToList();
        if (present.Count == 0) return "nvarchar";
        if (present.All(v => v is long)) return present.All(v => (long)v is >= int.MinValue and <= int.MaxValue) ? "int" : "bigint";
        if (present.All(v => v is long or double)) return "float";
        if (present.All(v => v is byte[])) return "varbinary";
        return "nvarchar";
    }
}
