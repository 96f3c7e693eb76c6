// Stand-in for SQL Server (not the real server): runs the project's T-SQL on SQLite.
// It translates only the T-SQL that the project's SQL uses and keeps stored procedures
// (CREATE PROCEDURE name @params AS body) to run their bodies with bound parameters.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    enum ColType { Int, BigInt, DateTime, NVarChar }

    class Result
    {
        public string[] Names;            // null for a statement without a result set
        public ColType[] Types;
        public List<object[]> Rows;
        public long Count = -1;           // rows affected or selected; -1 when not counted
        public byte CurCmd;
        public int ErrorNumber;           // 0 when the statement succeeded
        public string ErrorMessage;
    }

    class Procedure
    {
        public string Name;
        public List<(string Name, bool HasDefault, object Default)> Params = new List<(string, bool, object)>();
        public string Body;
    }

    class Engine
    {
        readonly SqliteConnection db;
        readonly Dictionary<string, Procedure> procs = new Dictionary<string, Procedure>();
        const RegexOptions IC = RegexOptions.IgnoreCase;

        public Engine(string file)
        {
            db = new SqliteConnection("Data Source=" + file);
            db.Open();
        }

        /// <summary>A file or batch text: batches split on GO lines; CREATE PROCEDURE batches are kept.</summary>
        public List<Result> RunBatch(string text)
        {
            var results = new List<Result>();
            foreach (var batch in Regex.Split(StripComments(text), @"^\s*GO\s*$", RegexOptions.Multiline | IC))
            {
                if (Regex.IsMatch(batch, @"^\s*CREATE\s+PROC", IC)) { results.Add(CreateProcedure(batch)); continue; }
                results.AddRange(Execute(batch, new Dictionary<string, object>()));
            }
            return results;
        }

        Result CreateProcedure(string batch)
        {
            var m = Regex.Match(batch, @"^\s*CREATE\s+PROC(?:EDURE)?\s+([\w\[\]\.]+)\s*(.*?)\bAS\b(.*)$", RegexOptions.Singleline | IC);
            var p = new Procedure { Name = m.Groups[1].Value };
            string list = m.Groups[2].Value.Trim();
            if (list.StartsWith("(") && list.EndsWith(")")) list = list.Substring(1, list.Length - 2);
            foreach (var part in SplitTopLevel(list, ','))
            {
                // Declared parameter types are matched only to be skipped. Arguments keep the
                // types the client sent and defaults are parsed as literals, whereas SQL Server
                // converts each argument to the parameter's declared type.
                var pm = Regex.Match(part, @"@(\w+)\s+\w+(?:\s*\([^)]*\))?\s*(?:=\s*(.+))?$", RegexOptions.Singleline);
                if (!pm.Success) continue;
                string def = pm.Groups[2].Value.Trim();
                p.Params.Add((pm.Groups[1].Value.ToLowerInvariant(), def.Length > 0, Literal(def)));
            }
            p.Body = Regex.Replace(m.Groups[3].Value.Trim(), @"^BEGIN\b(.*)\bEND\s*;?$", "$1", RegexOptions.Singleline | IC);
            // Creating a procedure whose name already exists silently replaces it here, whereas
            // SQL Server refuses with an error that the object already exists.
            lock (db) procs[Key(p.Name)] = p;
            return new Result();
        }

        static object Literal(string s)
        {
            if (s.Length == 0 || s.Equals("NULL", StringComparison.OrdinalIgnoreCase)) return DBNull.Value;
            var q = Regex.Match(s, @"^N?'(.*)'$", RegexOptions.Singleline);
            if (q.Success) return q.Groups[1].Value.Replace("''", "'");
            if (long.TryParse(s, out long l)) return l;
            return double.Parse(s, CultureInfo.InvariantCulture);
        }

        static string Key(string name)
        {
            string n = name.Replace("[", "").Replace("]", "").ToLowerInvariant();
            return n.Contains(".") ? n : "dbo." + n;
        }

        /// <summary>A stored procedure by name, with the sent parameters (names without @, any case).</summary>
        public List<Result> CallProcedure(string name, Dictionary<string, object> sent)
        {
            Procedure p;
            lock (db) procs.TryGetValue(Key(name), out p);
            if (p == null) return new List<Result> { Error(2812, "Could not find stored procedure '" + name + "'.") };
            var args = new Dictionary<string, object>();
            foreach (var prm in p.Params)
            {
                if (sent.TryGetValue(prm.Name, out object v)) args[prm.Name] = v;
                else if (prm.HasDefault) args[prm.Name] = prm.Default;
                else
                {
                    string shortName = p.Name.Replace("[", "").Replace("]", "").Split('.').Last();
                    return new List<Result> { Error(201, "Procedure or function '" + shortName + "' expects parameter '@" + prm.Name + "', which was not supplied.") };
                }
            }
            return Execute(p.Body, args);
        }

        static Result Error(int number, string message) => new Result { ErrorNumber = number, ErrorMessage = message };

        /// <summary>Runs the statements of a text one by one; it stops at the first error.</summary>
        public List<Result> Execute(string sql, Dictionary<string, object> args)
        {
            var results = new List<Result>();
            // One lock on the single SQLite connection makes every statement from every session
            // run in turn, whereas SQL Server runs sessions concurrently.
            lock (db)
            {
                foreach (var stmt in SplitTopLevel(StripComments(sql), ';'))
                {
                    if (stmt.Trim().Length == 0) continue;
                    try { results.Add(Run(Translate(stmt), args)); }
                    catch (SqliteException ex)
                    {
                        var missing = Regex.Match(ex.Message, @"no such table: (\S+?)'?\.?$");
                        // Any SQLite error other than a missing table becomes number 50000 with
                        // SQLite's own message, not the number and text SQL Server would report.
                        results.Add(missing.Success
                            ? Error(208, "Invalid object name '" + missing.Groups[1].Value + "'.")
                            : Error(50000, ex.Message));
                        break;
                    }
                }
            }
            return results;
        }

        Result Run(string sql, Dictionary<string, object> args)
        {
            using (var cmd = db.CreateCommand())
            {
                cmd.CommandText = sql;
                foreach (var a in args) cmd.Parameters.AddWithValue("@" + a.Key.ToLowerInvariant(), a.Value ?? DBNull.Value);
                using (var reader = cmd.ExecuteReader())
                {
                    var verb = Regex.Match(sql, @"^\s*(\w+)").Groups[1].Value.ToUpperInvariant();
                    if (reader.FieldCount == 0)
                    {
                        byte cur = verb == "INSERT" ? (byte)0xC3 : verb == "DELETE" ? (byte)0xC4 : verb == "UPDATE" ? (byte)0xC5 : (byte)0;
                        return new Result { Count = cur == 0 ? -1 : reader.RecordsAffected, CurCmd = cur };
                    }
                    var r = new Result { Names = new string[reader.FieldCount], Types = new ColType[reader.FieldCount], Rows = new List<object[]>(), CurCmd = 0xC1 };
                    var decl = new string[reader.FieldCount];
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        r.Names[i] = reader.GetName(i);
                        try { decl[i] = reader.GetDataTypeName(i).ToUpperInvariant(); } catch (Exception) { decl[i] = ""; }
                    }
                    while (reader.Read())
                    {
                        var row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        r.Rows.Add(row);
                    }
                    // Only whole-number and date columns keep a type. Decimal (stored as REAL),
                    // bit and all other columns are sent as nvarchar text, whereas SQL Server
                    // reports each column in its own type.
                    for (int i = 0; i < r.Names.Length; i++) r.Types[i] = TypeOf(decl[i], r.Rows.Select(x => x[i]).Where(v => !(v is DBNull)).ToList());
                    r.Count = r.Rows.Count;
                    return r;
                }
            }
        }

        /// <summary>The column's declared type decides; an expression takes the type of its values.</summary>
        static ColType TypeOf(string decl, List<object> values)
        {
            bool ints = values.All(v => v is long), dates = values.All(v => v is string s && ParseDate(s) != null);
            bool big = values.Any(v => v is long l && (l > int.MaxValue || l < int.MinValue));
            if (decl.Contains("INT") && ints || decl.Length == 0 && values.Count > 0 && ints) return big ? ColType.BigInt : ColType.Int;
            if ((decl.Contains("DATE") || decl.Contains("TIME")) && dates) return ColType.DateTime;
            return ColType.NVarChar;
        }

        public static DateTime? ParseDate(string s)
        {
            DateTime d;
            return DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d : (DateTime?)null;
        }

        static string StripComments(string sql)
        {
            var sb = new StringBuilder();
            bool inQuote = false;
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'') inQuote = !inQuote;
                if (!inQuote && c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
                {
                    while (i < sql.Length && sql[i] != '\n') i++;
                    sb.Append('\n');
                    continue;
                }
                sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>Splits on a separator outside quotes and parentheses.</summary>
        static List<string> SplitTopLevel(string s, char sep)
        {
            var parts = new List<string>();
            int depth = 0, start = 0;
            bool inQuote = false;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\'') inQuote = !inQuote;
                else if (inQuote) continue;
                else if (c == '(') depth++;
                else if (c == ')') depth--;
                else if (c == sep && depth == 0) { parts.Add(s.Substring(start, i - start)); start = i + 1; }
            }
            parts.Add(s.Substring(start));
            return parts;
        }

        /// <summary>T-SQL to SQLite, for what the project's SQL uses.</summary>
        public static string Translate(string stmt)
        {
            // Work on the code between string literals only.
            var parts = Regex.Split(stmt.Trim(), @"('(?:[^']|'')*')");
            for (int i = 0; i < parts.Length; i += 2)
            {
                string c = parts[i];
                if (i + 1 < parts.Length) c = Regex.Replace(c, @"\bN$", "");
                c = Regex.Replace(c, @"\[?\b(dbo|mobileapp|transport)\b\]?\s*\.\s*", "", IC);
                c = c.Replace('[', '"').Replace(']', '"');
                c = Regex.Replace(c, @"\bGETDATE\s*\(\s*\)", "(datetime('now','localtime'))", IC);
                c = Regex.Replace(c, @"@@ROWCOUNT\b", "changes()", IC);
                c = Regex.Replace(c, @"\bSCOPE_IDENTITY\s*\(\s*\)", "last_insert_rowid()", IC);
                c = Regex.Replace(c, @"\bRAND\s*\(\s*\)", "(abs(random()) / 9223372036854775808.0)", IC);
                c = Regex.Replace(c, @"\(\s*MAX\s*\)", "", IC);
                c = Regex.Replace(c, @"\bISNULL\s*\(", "ifnull(", IC);
                // SQLite's NUMERIC affinity would store 499.00 as the integer 499 and divide as integers.
                c = Regex.Replace(c, @"\b(DECIMAL|NUMERIC)\s*\(\s*\d+\s*(,\s*\d+\s*)?\)", "REAL", IC);
                c = Regex.Replace(c, @"\bINT\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)\s*(NOT\s+NULL\s+)?PRIMARY\s+KEY", "INTEGER PRIMARY KEY AUTOINCREMENT", IC);
                c = Regex.Replace(c, @"(?<!@)@(\w+)", m => "@" + m.Groups[1].Value.ToLowerInvariant());
                parts[i] = c;
            }
            string sql = string.Concat(parts);
            var top = Regex.Match(sql, @"^SELECT\s+TOP\s+(\d+)\s", IC);
            // Only TOP n at the very start of a statement is rewritten. TOP (n), TOP in a subquery
            // and TOP in UPDATE or DELETE are left as they are and fail in SQLite, although SQL
            // Server accepts them.
            if (top.Success) sql = "SELECT " + sql.Substring(top.Length) + " LIMIT " + top.Groups[1].Value;
            sql = RewriteCalls(sql, "CONVERT", a => Convert(a[0], a[1], a.Count > 2 ? a[2].Trim() : null));
            sql = RewriteCalls(sql, "CAST", a =>
            {
                var m = Regex.Match(a[0], @"^(.*)\s+AS\s+([\w\s\(\),]+)$", RegexOptions.Singleline | IC);
                return Convert(m.Groups[2].Value, m.Groups[1].Value, null);
            });
            // Abbreviated dateparts such as dd or mm, and the week part, produce modifiers SQLite
            // does not know, so the result is NULL instead of the date SQL Server computes.
            sql = RewriteCalls(sql, "DATEADD", a =>
            {
                // day, month, year, hour or minute, as SQLite's modifiers name them
                return "datetime(" + a[2] + ", (" + a[1] + ") || ' " + a[0].Trim().ToLowerInvariant() + "s')";
            });
            return sql;
        }

        static string Convert(string type, string expr, string style)
        {
            type = type.Trim().ToUpperInvariant();
            var len = Regex.Match(type, @"\((\d+)\)");
            string text;
            if (style == "106")
                text = "(strftime('%d'," + expr + ") || ' ' || substr('JanFebMarAprMayJunJulAugSepOctNovDec', strftime('%m'," + expr + ") * 3 - 2, 3) || ' ' || strftime('%Y'," + expr + "))";
            else if (style == "108") text = "strftime('%H:%M:%S'," + expr + ")";
            else if (type == "DATE") return "date(" + expr + ")";
            else if (type == "TIME") return "time(" + expr + ")";
            else if (type.Contains("INT")) return "CAST(" + expr + " AS INTEGER)";
            else if (type.StartsWith("REAL") || type.StartsWith("FLOAT")) return "CAST(" + expr + " AS REAL)";
            else text = "CAST(" + expr + " AS TEXT)";
            return len.Success ? "substr(" + text + ", 1, " + len.Groups[1].Value + ")" : text;
        }

        /// <summary>Replaces each call of a function, innermost first, by what rewrite makes of its arguments.</summary>
        static string RewriteCalls(string sql, string name, Func<List<string>, string> rewrite)
        {
            var call = new Regex(@"\b" + name + @"\s*\(", IC);
            var m = call.Match(sql);
            while (m.Success)
            {
                int depth = 1, i = m.Index + m.Length;
                bool inQuote = false;
                for (; i < sql.Length && depth > 0; i++)
                {
                    if (sql[i] == '\'') inQuote = !inQuote;
                    else if (!inQuote && sql[i] == '(') depth++;
                    else if (!inQuote && sql[i] == ')') depth--;
                }
                string inner = RewriteCalls(sql.Substring(m.Index + m.Length, i - 1 - m.Index - m.Length), name, rewrite);
                string replaced = rewrite(name == "CAST" ? new List<string> { inner } : SplitTopLevel(inner, ','));
                sql = sql.Substring(0, m.Index) + replaced + sql.Substring(i);
                m = call.Match(sql, m.Index + replaced.Length);
            }
            return sql;
        }
    }
}
