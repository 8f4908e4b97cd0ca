// Part of the System.Data.OleDb stand-in (no counterpart in the framework): rewrites the Access
// SQL the program sends into SQLite SQL, and converts values between the two.
//   [name]            -> "name"
//   #yyyy-MM-dd#      -> '2024-07-03 00:00:00' (dates are stored as sortable text)
//   True / False      -> 1 / 0
//   select top n ...  -> select ... limit n
//   'text' compared with or written into a Date or Yes/No column -> the stored form, as Access
//   converts it ('07-03-24' is read month first)
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Translate tokenizes a statement, finds its table and, for an insert, which column each value
    /// belongs to. It then rewrites the tokens in place and joins them back with their original
    /// spacing. TypeOf, FromStored and ToStored map values between their stored SQLite forms and
    /// the types the reader hands out. Unlike the Access engine, the translated SQL compares text
    /// case-sensitively, because SQLite's = does, and &amp; passes through as SQLite's bitwise and
    /// rather than joining text.
    /// </summary>
    internal static class OleDbSql
    {
        internal const string DateFormat = "yyyy-MM-dd HH:mm:ss";

        private static readonly string[] dateFormats =
        {
            "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd H:mm:ss", "yyyy-MM-dd", "yyyy-M-d",
            "MM-dd-yy", "M-d-yy", "MM-dd-yyyy", "M-d-yyyy",
            "M/d/yy", "M/d/yyyy", "M/d/yyyy H:mm:ss", "M/d/yyyy h:mm:ss tt", "M/d/yyyy H:mm", "yyyy/M/d"
        };

        private enum Kind { Space, Word, Ident, Text, Date, Number, Mark, Symbol }

        private class Token
        {
            public Kind Kind;
            public string Text;
            public Token(Kind kind, string text) { Kind = kind; Text = text; }
        }

        /// <summary>
        /// The .NET type for a declared column type of the SQLite file (as the ADOX stand-in
        /// declares them); null when the type is not one of them.
        /// </summary>
        internal static Type TypeOf(string declared)
        {
            declared = (declared ?? "").ToUpperInvariant();
            if (declared.Contains("BIT") || declared.Contains("BOOL") || declared.Contains("YESNO")) return typeof(bool);
            if (declared.Contains("DATE") || declared.Contains("TIME")) return typeof(DateTime);
            if (declared.Contains("INT")) return typeof(int);
            if (declared.Contains("DOUB") || declared.Contains("REAL") || declared.Contains("FLOA")) return typeof(double);
            if (declared.Contains("CHAR") || declared.Contains("TEXT") || declared.Contains("CLOB")) return typeof(string);
            return null;
        }

        /// <summary>
        /// A value read from SQLite as the given Access type.
        /// </summary>
        internal static object FromStored(object value, Type type)
        {
            if (value == null || value is DBNull) return DBNull.Value;
            if (type == typeof(DateTime))
            {
                if (value is DateTime) return value;
                DateTime date;
                if (TryDate(Convert.ToString(value, CultureInfo.InvariantCulture), out date)) return date;
                return value;
            }
            if (type == typeof(bool))
            {
                if (value is string) return ToBool((string)value) != "0";
                return Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0;
            }
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A parameter value in the form it is stored in: dates as sortable text, Yes/No as 1/0.
        /// </summary>
        internal static object ToStored(object value)
        {
            if (value == null) return DBNull.Value;
            if (value is DateTime) return ((DateTime)value).ToString(DateFormat, CultureInfo.InvariantCulture);
            if (value is bool) return (bool)value ? 1 : 0;
            return value;
        }

        private static bool TryDate(string text, out DateTime date)
        {
            text = text.Trim();
            return DateTime.TryParseExact(text, dateFormats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out date)
                || DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out date);
        }

        private static string ToBool(string text)
        {
            string t = text.Trim().ToLowerInvariant();
            if (t == "true" || t == "yes" || t == "on" || t == "-1" || t == "1") return "1";
            if (t == "false" || t == "no" || t == "off" || t == "0") return "0";
            return null;
        }

        private static string Quote(string text)
        {
            return "'" + text.Replace("'", "''") + "'";
        }

        private static List<Token> Tokenize(string sql)
        {
            List<Token> tokens = new List<Token>();
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                int start = i;
                if (char.IsWhiteSpace(c))
                {
                    while (i < sql.Length && char.IsWhiteSpace(sql[i])) i++;
                    tokens.Add(new Token(Kind.Space, sql.Substring(start, i - start)));
                }
                else if (c == '\'')
                {
                    StringBuilder text = new StringBuilder();
                    i++;
                    while (i < sql.Length)
                    {
                        if (sql[i] == '\'')
                        {
                            if (i + 1 < sql.Length && sql[i + 1] == '\'') { text.Append('\''); i += 2; continue; }
                            i++;
                            break;
                        }
                        text.Append(sql[i++]);
                    }
                    tokens.Add(new Token(Kind.Text, text.ToString()));
                }
                else if (c == '[')
                {
                    int end = sql.IndexOf(']', i);
                    if (end < 0) end = sql.Length;
                    tokens.Add(new Token(Kind.Ident, sql.Substring(i + 1, end - i - 1)));
                    i = Math.Min(end + 1, sql.Length);
                }
                else if (c == '"')
                {
                    int end = sql.IndexOf('"', i + 1);
                    if (end < 0) end = sql.Length;
                    tokens.Add(new Token(Kind.Ident, sql.Substring(i + 1, end - i - 1)));
                    i = Math.Min(end + 1, sql.Length);
                }
                else if (c == '#')
                {
                    int end = sql.IndexOf('#', i + 1);
                    if (end < 0) end = sql.Length;
                    tokens.Add(new Token(Kind.Date, sql.Substring(i + 1, end - i - 1)));
                    i = Math.Min(end + 1, sql.Length);
                }
                else if (char.IsLetter(c) || c == '_')
                {
                    while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_')) i++;
                    tokens.Add(new Token(Kind.Word, sql.Substring(start, i - start)));
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < sql.Length && char.IsDigit(sql[i + 1])))
                {
                    while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '.')) i++;
                    tokens.Add(new Token(Kind.Number, sql.Substring(start, i - start)));
                }
                else if (c == '?')
                {
                    i++;
                    tokens.Add(new Token(Kind.Mark, "?"));
                }
                else if ((c == '<' || c == '>' || c == '!') && i + 1 < sql.Length && (sql[i + 1] == '=' || sql[i + 1] == '>'))
                {
                    i += 2;
                    tokens.Add(new Token(Kind.Symbol, sql.Substring(start, 2)));
                }
                else
                {
                    i++;
                    tokens.Add(new Token(Kind.Symbol, c.ToString()));
                }
            }
            return tokens;
        }

        private static bool IsWord(Token token, string word)
        {
            return token != null && token.Kind == Kind.Word && string.Equals(token.Text, word, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Declared types of the columns of a table, by column name (empty for an unknown table).
        /// </summary>
        private static Dictionary<string, Type> ColumnTypes(SqliteConnection connection, string table)
        {
            Dictionary<string, Type> types = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
            if (table == null || connection == null) return types;
            using (SqliteCommand command = new SqliteCommand("pragma table_info(\"" + table.Replace("\"", "\"\"") + "\")", connection))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    Type type = TypeOf(Convert.ToString(reader["type"]));
                    if (type != null) types[Convert.ToString(reader["name"])] = type;
                }
            }
            return types;
        }

        /// <summary>
        /// The column whose value the significant token at index k is, or null.
        /// </summary>
        private static string ColumnOf(List<Token> s, int k, string[] insertColumns, int[] insertSlot)
        {
            if (insertSlot[k] >= 0 && insertColumns != null && insertSlot[k] < insertColumns.Length) return insertColumns[insertSlot[k]];
            Token prev = k > 0 ? s[k - 1] : null;
            if (prev == null) return null;
            Token column = null;
            if (prev.Kind == Kind.Symbol && (prev.Text == "=" || prev.Text == "<" || prev.Text == ">" || prev.Text == "<=" || prev.Text == ">=" || prev.Text == "<>" || prev.Text == "!="))
            {
                column = k > 1 ? s[k - 2] : null;
            }
            else if (IsWord(prev, "between"))
            {
                column = k > 1 ? s[k - 2] : null;
            }
            else if (IsWord(prev, "and") && k > 3 && IsWord(s[k - 3], "between"))
            {
                column = s[k - 4];
            }
            if (column != null && (column.Kind == Kind.Ident || column.Kind == Kind.Word)) return column.Text;
            return null;
        }

        /// <summary>
        /// The statement in SQLite's dialect; connection is used to look up the column types of
        /// the statement's table.
        /// </summary>
        internal static string Translate(string sql, SqliteConnection connection)
        {
            List<Token> all = Tokenize(sql ?? "");
            List<Token> s = all.FindAll(t => t.Kind != Kind.Space);

            // the table the statement works on
            string table = null;
            for (int k = 0; k + 1 < s.Count && table == null; k++)
            {
                if ((IsWord(s[k], "into") || IsWord(s[k], "update") || IsWord(s[k], "from")) && (s[k + 1].Kind == Kind.Ident || s[k + 1].Kind == Kind.Word))
                {
                    table = s[k + 1].Text;
                }
            }

            // insert into t (c1, c2, ...) values (v1, v2, ...): value slots by column
            string[] insertColumns = null;
            int[] insertSlot = new int[s.Count];
            for (int k = 0; k < s.Count; k++) insertSlot[k] = -1;
            if (s.Count > 0 && IsWord(s[0], "insert"))
            {
                List<string> columns = new List<string>();
                int k = 0;
                while (k < s.Count && s[k].Text != "(") k++;
                for (k++; k < s.Count && s[k].Text != ")"; k++)
                {
                    if (s[k].Kind == Kind.Ident || s[k].Kind == Kind.Word) columns.Add(s[k].Text);
                }
                while (k < s.Count && !IsWord(s[k], "values")) k++;
                while (k < s.Count && s[k].Text != "(") k++;
                int slot = 0;
                int depth = 0;
                for (k++; k < s.Count; k++)
                {
                    if (s[k].Text == "(" && s[k].Kind == Kind.Symbol) depth++;
                    else if (s[k].Text == ")" && s[k].Kind == Kind.Symbol) { if (depth == 0) break; depth--; }
                    else if (s[k].Text == "," && s[k].Kind == Kind.Symbol && depth == 0) slot++;
                    else insertSlot[k] = slot;
                }
                insertColumns = columns.ToArray();
            }

            Dictionary<string, Type> types = null;
            string limit = null;
            for (int k = 0; k < s.Count; k++)
            {
                Token t = s[k];
                switch (t.Kind)
                {
                    case Kind.Ident:
                        t.Text = "\"" + t.Text.Replace("\"", "\"\"") + "\"";
                        break;
                    case Kind.Date:
                        {
                            DateTime date;
                            t.Text = TryDate(t.Text, out date) ? Quote(date.ToString(DateFormat, CultureInfo.InvariantCulture)) : Quote(t.Text);
                            t.Kind = Kind.Symbol;
                        }
                        break;
                    case Kind.Word:
                        // Access stores True as -1; here it becomes 1, so a condition written as =
                        // -1 on a Yes/No column matches nothing.
                        if (IsWord(t, "true")) { t.Text = "1"; }
                        else if (IsWord(t, "false")) { t.Text = "0"; }
                        else if (IsWord(t, "top") && k > 0 && (IsWord(s[k - 1], "select") || IsWord(s[k - 1], "distinct")) && k + 1 < s.Count && s[k + 1].Kind == Kind.Number)
                        {
                            // LIMIT cuts off ties, where Access TOP with an order by also returns
                            // every row tied with the last one.
                            limit = s[k + 1].Text;
                            t.Text = "";
                            s[k + 1].Text = "";
                            s[k + 1].Kind = Kind.Symbol;
                            k++;
                        }
                        break;
                    case Kind.Text:
                        {
                            string column = ColumnOf(s, k, insertColumns, insertSlot);
                            string text = Quote(t.Text);
                            if (column != null)
                            {
                                if (types == null) types = ColumnTypes(connection, table);
                                Type type;
                                if (types.TryGetValue(column.Trim('"'), out type))
                                {
                                    DateTime date;
                                    if (type == typeof(DateTime) && TryDate(t.Text, out date)) text = Quote(date.ToString(DateFormat, CultureInfo.InvariantCulture));
                                    else if (type == typeof(bool) && ToBool(t.Text) != null) text = ToBool(t.Text);
                                }
                            }
                            t.Text = text;
                            t.Kind = Kind.Symbol;
                        }
                        break;
                }
            }

            StringBuilder result = new StringBuilder();
            foreach (Token t in all)
            {
                result.Append(t.Text);
            }
            string translated = result.ToString().TrimEnd();
            if (limit != null)
            {
                bool semicolon = translated.EndsWith(";");
                if (semicolon) translated = translated.Substring(0, translated.Length - 1);
                translated += " limit " + limit + (semicolon ? ";" : "");
            }
            return translated;
        }
    }
}
