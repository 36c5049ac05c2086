// Stand-in for Microsoft SQL Server (see Program.cs): hands each stored-procedure call and each text command on to
// PostgreSQL, by this convention:
//   [schema].[Name] -> routine schema.name (dbo when no schema), @Param -> argument p_param (or param, _param);
//   OUTPUT parameters -> INOUT arguments; INOUT rs_* refcursor -> result sets, in declaration order;
//   INOUT return_value int -> RETURN value; INOUT rows_affected int -> the count ExecuteNonQuery returns.
using System.Globalization;
using System.Text;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn
{
    /// <summary>A SQL Server error to send back to the client.</summary>
    sealed class SqlError : Exception
    {
        public readonly int Number;

        public SqlError(int number, string message) : base(message) { Number = number; }
    }

    /// <summary>One RPC parameter as the client sent it.</summary>
    sealed class RpcParam
    {
        public string Name;       // with its leading @, as sent (empty for unnamed ones)
        public bool Output;
        public bool UseDefault;   // sent with no value: the routine's default applies
        public TdsType Type;
        public object Value;
    }

    sealed class Bridge : IDisposable
    {
        readonly NpgsqlConnection _pg;
        readonly List<PostgresNotice> _notices = new List<PostgresNotice>();

        public Bridge(string connectionString)
        {
            _pg = new NpgsqlConnection(new NpgsqlConnectionStringBuilder(connectionString) { IncludeErrorDetail = true }.ConnectionString);
            _pg.Notice += (sender, e) => _notices.Add(e.Notice);
            _pg.Open();
        }

        public void Dispose() => _pg.Dispose();

        /// <summary>Drops session state (temporary tables, settings) between users of a pooled connection.</summary>
        public void Reset()
        {
            using (var command = new NpgsqlCommand("DISCARD ALL", _pg))
                command.ExecuteNonQuery();
        }

        sealed class Argument
        {
            public string Name;
            public char Mode;     // i, o, b (INOUT), v, t
            public string Type;
            public bool HasDefault;
            public bool IsInput => Mode == 'i' || Mode == 'b' || Mode == 'v';
            public bool IsOutput => Mode == 'o' || Mode == 'b';
        }

        sealed class ResultSet
        {
            public List<(string Name, TdsType Type)> Columns = new List<(string, TdsType)>();
            public List<object[]> Rows = new List<object[]>();
        }

        /// <summary>Runs a stored procedure and writes its result sets, count, return value and outputs.</summary>
        public void ExecuteProcedure(string procName, List<RpcParam> parameters, TokenWriter tokens)
        {
            var parts = procName.Replace("[", "").Replace("]", "").Split('.');
            string name = parts[parts.Length - 1].ToLowerInvariant();
            string schema = parts.Length > 1 && parts[parts.Length - 2] != "" ? parts[parts.Length - 2].ToLowerInvariant() : "dbo";

            char kind = ' ';
            bool returnsSet = false;
            string returnType = null;
            var arguments = new List<Argument>();
            using (var lookup = new NpgsqlCommand(
                @"SELECT p.prokind::text, p.proretset, format_type(p.prorettype, NULL), coalesce(p.proargnames, '{}'),
                         coalesce(p.proargmodes::text[], array_fill('i'::text, array[p.pronargs::int])),
                         array(SELECT format_type(a.t, NULL) FROM unnest(coalesce(p.proallargtypes, p.proargtypes::oid[])) WITH ORDINALITY a(t, i) ORDER BY a.i),
                         p.pronargs, p.pronargdefaults
                  FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace
                  WHERE n.nspname = $1 AND p.proname = $2", _pg))
            {
                lookup.Parameters.Add(new NpgsqlParameter { Value = schema });
                lookup.Parameters.Add(new NpgsqlParameter { Value = name });
                using (var reader = lookup.ExecuteReader())
                {
                    if (!reader.Read())
                        throw new SqlError(2812, $"Could not find stored procedure '{procName}'.");
                    kind = reader.GetString(0)[0];
                    returnsSet = reader.GetBoolean(1);
                    returnType = reader.GetString(2);
                    var names = (string[])reader.GetValue(3);
                    var modes = (string[])reader.GetValue(4);
                    var types = (string[])reader.GetValue(5);
                    int inputs = reader.GetInt16(6), defaults = reader.GetInt16(7), input = 0;
                    for (int i = 0; i < types.Length; i++)
                    {
                        var argument = new Argument { Name = i < names.Length ? names[i] : "", Mode = modes[i][0], Type = types[i] };
                        if (argument.IsInput)
                            argument.HasDefault = input++ >= inputs - defaults;
                        arguments.Add(argument);
                    }
                    if (reader.Read())
                        throw new SqlError(2812, $"Stored procedure '{procName}' has more than one PostgreSQL routine {schema}.{name}; overloads are not supported.");
                }
            }

            // Bind the client's parameters to the routine's arguments by name.
            var bound = new List<(RpcParam Param, Argument Argument)>();
            foreach (var p in parameters)
            {
                string key = p.Name.TrimStart('@').ToLowerInvariant();
                var argument = arguments.FirstOrDefault(a => a.IsInput && (a.Name == "p_" + key || a.Name == key || a.Name == "_" + key));
                if (argument == null)
                    throw new SqlError(8145, $"{p.Name} is not a parameter for procedure {procName}.");
                if (p.Output && !argument.IsOutput)
                    throw new SqlError(8162, $"The formal parameter \"{p.Name}\" was not declared as an OUTPUT parameter, but the actual parameter passed in requested output.");
                bound.Add((p, argument));
            }
            foreach (var a in arguments.Where(a => a.IsInput && !a.HasDefault))
                if (!bound.Any(b => b.Argument == a && !b.Param.UseDefault))
                    throw new SqlError(201, $"Procedure or function '{procName}' expects parameter '@{(a.Name.StartsWith("p_") ? a.Name.Substring(2) : a.Name)}', which was not supplied.");

            var sql = new StringBuilder(kind == 'p' ? "CALL " : returnType == "void" ? "SELECT " : "SELECT * FROM ");
            sql.Append(Quote(schema)).Append('.').Append(Quote(name)).Append('(');
            var command = new NpgsqlCommand { Connection = _pg };
            var list = new List<string>();
            foreach (var b in bound.Where(b => !b.Param.UseDefault))
            {
                command.Parameters.Add(Parameter(b.Param.Value, b.Param.Type));
                list.Add($"{Quote(b.Argument.Name)} => ${command.Parameters.Count}::{b.Argument.Type}");
            }
            if (kind == 'p')
                list.AddRange(arguments.Where(a => a.Mode == 'o').Select(a => Quote(a.Name) + " => NULL"));
            sql.Append(string.Join(", ", list)).Append(')');
            command.CommandText = sql.ToString();

            var values = new Dictionary<string, object>();
            var sets = new List<ResultSet>();
            var portals = new List<string>();
            bool outputRow = kind == 'p' || !returnsSet && arguments.Any(a => a.IsOutput) && !arguments.Any(a => a.Mode == 't');
            _notices.Clear();
            using (var transaction = _pg.BeginTransaction())
            using (command)
            {
                command.Transaction = transaction;
                if (returnType == "void" && kind != 'p')
                    command.ExecuteNonQuery();
                else
                    using (var reader = command.ExecuteReader())
                    {
                        if (outputRow)
                        {
                            if (reader.Read())
                                for (int i = 0; i < reader.FieldCount; i++)
                                    values[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                        }
                        else if (returnType == "refcursor")
                        {
                            while (reader.Read())
                                if (!reader.IsDBNull(0))
                                    portals.Add(reader.GetString(0));
                        }
                        else
                            sets.Add(Read(reader));
                    }
                foreach (var a in arguments.Where(a => a.IsOutput && a.Type == "refcursor"))
                    if (values.TryGetValue(a.Name, out var portal) && portal != null)
                        portals.Add(portal.ToString());
                foreach (var portal in portals)
                    using (var fetch = new NpgsqlCommand("FETCH ALL FROM " + Quote(portal), _pg, transaction))
                    using (var reader = fetch.ExecuteReader())
                        sets.Add(Read(reader));
                transaction.Commit();
            }

            WriteNotices(tokens, procName);
            foreach (var set in sets)
                WriteSet(tokens, set, 0xFF);
            if (values.TryGetValue("rows_affected", out var rows) && rows != null)
                tokens.Done(0xFF, TokenWriter.DoneMore | TokenWriter.DoneCount, TokenWriter.CmdUpdate, Convert.ToInt64(rows));
            tokens.ReturnStatus(values.TryGetValue("return_value", out var status) && status != null ? Convert.ToInt32(status) : 0);
            for (int i = 0; i < parameters.Count; i++)
                if (parameters[i].Output)
                {
                    var argument = bound.First(b => b.Param == parameters[i]).Argument;
                    values.TryGetValue(argument.Name, out var value);
                    tokens.ReturnValue((ushort)i, parameters[i].Name, OutputType(parameters[i].Type), value);
                }
            tokens.Done(0xFE, 0, 0, 0);
        }

        /// <summary>
        /// Runs T-SQL text (a SQL batch, or sp_executesql's statement with its @parameters) as written, statement by
        /// statement. Brackets are dropped and @names become positional parameters; T-SQL functions such as
        /// GETUTCDATE() come from the shims of the tsql schema on the database's search_path.
        /// </summary>
        public void ExecuteText(string text, List<RpcParam> parameters, TokenWriter tokens, bool rpc)
        {
            byte done = rpc ? (byte)0xFF : (byte)0xFD;
            _notices.Clear();
            foreach (var statement in Split(text, parameters))
            {
                var trimmed = statement.sql.Trim();
                if (trimmed.Length == 0 || IsSessionSet(trimmed))
                    continue;
                using (var command = new NpgsqlCommand(trimmed, _pg))
                {
                    foreach (var p in statement.parameters)
                        command.Parameters.Add(Parameter(p.Value, p.Type));
                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.FieldCount > 0)
                            WriteSet(tokens, Read(reader), done);
                        else if (reader.RecordsAffected >= 0)
                        {
                            string verb = trimmed.Split(' ', '\t', '\r', '\n')[0].ToUpperInvariant();
                            ushort cmd = verb == "INSERT" ? TokenWriter.CmdInsert : verb == "DELETE" ? TokenWriter.CmdDelete : TokenWriter.CmdUpdate;
                            tokens.Done(done, TokenWriter.DoneMore | TokenWriter.DoneCount, cmd, reader.RecordsAffected);
                        }
                    }
                }
            }
            WriteNotices(tokens, null);
            if (rpc)
            {
                tokens.ReturnStatus(0);
                tokens.Done(0xFE, 0, 0, 0);
            }
            else
                tokens.Done(0xFD, 0, 0, 0);
        }

        /// <summary>The SET statements SqlClient and T-SQL use for session options; PostgreSQL has no use for them.</summary>
        static bool IsSessionSet(string statement)
        {
            var words = statement.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            return words.Length > 1 && words[0].Equals("SET", StringComparison.OrdinalIgnoreCase)
                && (words[1].StartsWith("@") == false) && !words[1].Equals("search_path", StringComparison.OrdinalIgnoreCase)
                && (words.Length == 3 && (words[2].Equals("ON", StringComparison.OrdinalIgnoreCase) || words[2].Equals("OFF", StringComparison.OrdinalIgnoreCase))
                    || words[1].Equals("TRANSACTION", StringComparison.OrdinalIgnoreCase) || words[1].Equals("LANGUAGE", StringComparison.OrdinalIgnoreCase)
                    || words[1].Equals("DATEFORMAT", StringComparison.OrdinalIgnoreCase) || words[1].Equals("TEXTSIZE", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Splits T-SQL text into statements at top-level semicolons, drops [brackets] and turns each @name into a
        /// positional $n parameter (names match case-insensitively, as under SQL Server's default collation).
        /// </summary>
        static List<(string sql, List<RpcParam> parameters)> Split(string text, List<RpcParam> parameters)
        {
            var statements = new List<(string, List<RpcParam>)>();
            var sql = new StringBuilder();
            var bound = new List<RpcParam>();
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (c == '\'' || c == '"')
                {
                    int end = i + 1;
                    while (end < text.Length && (text[end] != c || end + 1 < text.Length && text[end + 1] == c))
                        end += text[end] == c ? 2 : 1;
                    sql.Append(text, i, Math.Min(end + 1, text.Length) - i);
                    i = end + 1;
                }
                else if (c == '-' && i + 1 < text.Length && text[i + 1] == '-')
                {
                    int end = text.IndexOf('\n', i);
                    end = end < 0 ? text.Length : end;
                    sql.Append(text, i, end - i);
                    i = end;
                }
                else if (c == '/' && i + 1 < text.Length && text[i + 1] == '*')
                {
                    int end = text.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    end = end < 0 ? text.Length : end + 2;
                    sql.Append(text, i, end - i);
                    i = end;
                }
                else if (c == '[')
                {
                    int end = text.IndexOf(']', i);
                    end = end < 0 ? text.Length : end;
                    sql.Append(text, i + 1, end - i - 1);
                    i = end + 1;
                }
                else if (c == '@' && i + 1 < text.Length && text[i + 1] == '@')
                {
                    sql.Append("@@");
                    i += 2;
                }
                else if (c == '@')
                {
                    int end = i + 1;
                    while (end < text.Length && (char.IsLetterOrDigit(text[end]) || text[end] == '_' || text[end] == '#' || text[end] == '$'))
                        end++;
                    string name = text.Substring(i, end - i);
                    var p = parameters.FirstOrDefault(x => x.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
                    if (p == null)
                        throw new SqlError(137, $"Must declare the scalar variable \"{name}\".");
                    if (p.UseDefault)
                        throw new SqlError(8178, $"The parameterized query expects the parameter '{p.Name}', which was not supplied.");
                    // Each occurrence gets its own $n, so that PostgreSQL deduces its type from its own context.
                    bound.Add(p);
                    sql.Append('$').Append(bound.Count);
                    i = end;
                }
                else if (c == ';')
                {
                    statements.Add((sql.ToString(), bound));
                    sql.Clear();
                    bound = new List<RpcParam>();
                    i++;
                }
                else
                {
                    sql.Append(c);
                    i++;
                }
            }
            statements.Add((sql.ToString(), bound));
            return statements;
        }

        /// <summary>A positional PostgreSQL parameter for a value the client sent. Text goes as PostgreSQL's unknown
        /// type, so that the context (column, argument cast) decides its type as T-SQL's implicit conversions would.</summary>
        static NpgsqlParameter Parameter(object value, TdsType type)
        {
            var p = new NpgsqlParameter { Value = value ?? DBNull.Value };
            object sample = value;
            if (sample == null)
                switch (type.Type)
                {
                    case TdsType.IntN: sample = type.Length == 8 ? 0L : type.Length == 4 ? 0 : (object)(short)0; break;
                    case TdsType.BitN: sample = false; break;
                    case TdsType.FltN: sample = 0.0; break;
                    case TdsType.DateTimN: case TdsType.DateTime2: case TdsType.Date: sample = DateTime.MinValue; break;
                    case TdsType.MoneyN: case TdsType.DecimalN: case TdsType.NumericN: sample = 0m; break;
                    case TdsType.Guid: sample = Guid.Empty; break;
                    case TdsType.VarBinary: case TdsType.Binary: case TdsType.Image: sample = new byte[0]; break;
                    default: sample = ""; break;
                }
            switch (sample)
            {
                case byte _: p.NpgsqlDbType = NpgsqlDbType.Smallint; if (value != null) p.Value = (short)(byte)value; break;
                case short _: p.NpgsqlDbType = NpgsqlDbType.Smallint; break;
                case int _: p.NpgsqlDbType = NpgsqlDbType.Integer; break;
                case long _: p.NpgsqlDbType = NpgsqlDbType.Bigint; break;
                case bool _: p.NpgsqlDbType = NpgsqlDbType.Boolean; break;
                case float _: p.NpgsqlDbType = NpgsqlDbType.Real; break;
                case double _: p.NpgsqlDbType = NpgsqlDbType.Double; break;
                case decimal _: p.NpgsqlDbType = NpgsqlDbType.Numeric; break;
                case DateTime _: p.NpgsqlDbType = NpgsqlDbType.Timestamp; if (value != null) p.Value = DateTime.SpecifyKind((DateTime)value, DateTimeKind.Unspecified); break;
                case TimeSpan _: p.NpgsqlDbType = NpgsqlDbType.Time; break;
                case Guid _: p.NpgsqlDbType = NpgsqlDbType.Uuid; break;
                case byte[] _: p.NpgsqlDbType = NpgsqlDbType.Bytea; break;
                default: p.NpgsqlDbType = NpgsqlDbType.Unknown; break;
            }
            return p;
        }

        /// <summary>Reads a whole result set, choosing each column's TDS type from its values' CLR type.</summary>
        static ResultSet Read(NpgsqlDataReader reader)
        {
            var set = new ResultSet();
            if (reader.FieldCount == 0)
                return set;
            while (reader.Read())
            {
                var row = new object[reader.FieldCount];
                for (int i = 0; i < row.Length; i++)
                    row[i] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                set.Rows.Add(row);
            }
            for (int i = 0; i < reader.FieldCount; i++)
            {
                var clr = reader.GetFieldType(i);
                TdsType type;
                if (clr == typeof(int)) type = TdsType.Of(TdsType.IntN, 4);
                else if (clr == typeof(long) || clr == typeof(uint)) type = TdsType.Of(TdsType.IntN, 8);
                else if (clr == typeof(short)) type = TdsType.Of(TdsType.IntN, 2);
                else if (clr == typeof(byte)) type = TdsType.Of(TdsType.IntN, 1);
                else if (clr == typeof(bool)) type = TdsType.Of(TdsType.BitN, 1);
                else if (clr == typeof(double)) type = TdsType.Of(TdsType.FltN, 8);
                else if (clr == typeof(float)) type = TdsType.Of(TdsType.FltN, 4);
                else if (clr == typeof(DateTime)) type = TdsType.Of(TdsType.DateTimN, 8);
                else if (clr == typeof(DateOnly))
                {
                    type = TdsType.Of(TdsType.DateTimN, 8);
                    foreach (var row in set.Rows)
                        if (row[i] != null)
                            row[i] = ((DateOnly)row[i]).ToDateTime(TimeOnly.MinValue);
                }
                else if (clr == typeof(Guid)) type = TdsType.Of(TdsType.Guid, 16);
                else if (clr == typeof(byte[])) type = TdsType.Of(TdsType.VarBinary, 0xFFFF);
                else if (clr == typeof(decimal))
                {
                    int column = i;
                    byte scale = (byte)set.Rows.Select(r => r[column] == null ? 0 : (decimal.GetBits((decimal)r[column])[3] >> 16) & 0xFF).DefaultIfEmpty(0).Max();
                    type = TdsType.Of(TdsType.DecimalN, 17, 38, scale);
                }
                else
                {
                    type = TdsType.Of(TdsType.NVarChar, 0xFFFF);
                    foreach (var row in set.Rows)
                        if (row[i] != null)
                            row[i] = Convert.ToString(row[i], CultureInfo.InvariantCulture);
                }
                set.Columns.Add((reader.GetName(i), type));
            }
            return set;
        }

        static void WriteSet(TokenWriter tokens, ResultSet set, byte done)
        {
            if (set.Columns.Count == 0)
                return;
            tokens.ColMetadata(set.Columns);
            foreach (var row in set.Rows)
                tokens.Row(set.Columns, row);
            tokens.Done(done, TokenWriter.DoneMore | TokenWriter.DoneCount, TokenWriter.CmdSelect, set.Rows.Count);
        }

        void WriteNotices(TokenWriter tokens, string procedure)
        {
            foreach (var notice in _notices)
                tokens.Message(0, 0, notice.MessageText, procedure);
            _notices.Clear();
        }

        /// <summary>The type an output value goes back in: the one the client declared, where the stand-in can send it.</summary>
        static TdsType OutputType(TdsType declared)
        {
            switch (declared.Type)
            {
                case TdsType.Date: case TdsType.DateTime2: return TdsType.Of(TdsType.DateTimN, 8);
                case TdsType.NText: case TdsType.Text: case TdsType.Variant: case TdsType.Time: return TdsType.Of(TdsType.NVarChar, 0xFFFF);
                case TdsType.Image: return TdsType.Of(TdsType.VarBinary, 0xFFFF);
                default: return declared;
            }
        }

        /// <summary>Maps PostgreSQL errors to the SQL Server error numbers applications test.</summary>
        public static int ErrorNumber(PostgresException e)
        {
            switch (e.SqlState)
            {
                case "23505": return 2627;
                case "23503": return 547;
                case "23502": return 515;
                case "40P01": return 1205;
                case "42883": return 2812;
                case "42P01": return 208;
                case "42703": return 207;
                case "57014": return 3617;
                case "22001": return 8152;
                case "22003": return 8115;
                case "22P02": return 245;
                default: return 50000;
            }
        }

        static string Quote(string identifier) => "\"" + identifier.Replace("\"", "\"\"") + "\"";
    }
}
