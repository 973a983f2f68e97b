// Stand-in for SQL Server: a command that takes the T-SQL the examples send and runs it on SQLite.
// It rewrites only what the project sends: WAITFOR DELAY, TOP n, schema-qualified table names,
// INSERT without INTO, TRUNCATE TABLE, int identity, "if exists (select * from sys.objects ...)",
// 'True'/'False' into a bit column, and stored procedures, which it keeps in the table __procs.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;

namespace SqlServerStandIn
{
    public sealed class SqlServerCommand : DbCommand
    {
        private const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        private const string IfExists = @"\s*if\s+exists\s*\(\s*select\s+\*\s+from\s+sys\.objects\s+where\s+name\s*=\s*'\w+'\s*\)\s*";
        private readonly DbCommand _parameters = SqlServerConnection.Sqlite.CreateCommand();

        public override string CommandText { get; set; }

        /// <summary>
        /// CommandTimeout is only stored and never applied here, whereas SqlCommand starts at 30
        /// seconds and stops a command that runs longer.
        /// </summary>
        public override int CommandTimeout { get; set; }

        /// <summary>
        /// CommandType is stored but never read. SqlCommand runs the text as a procedure name when
        /// it is StoredProcedure, while here only an exec statement in the text reaches a
        /// procedure.
        /// </summary>
        public override CommandType CommandType { get; set; }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        protected override DbConnection DbConnection { get; set; }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return _parameters.Parameters; }
        }

        protected override DbTransaction DbTransaction { get; set; }

        /// <summary>
        /// Cancel does nothing here, whereas SqlCommand tries to stop the running command.
        /// </summary>
        public override void Cancel()
        {
        }

        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            return _parameters.CreateParameter();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return Translate().ExecuteReader(behavior);
        }

        public override int ExecuteNonQuery()
        {
            return Translate().ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            return Translate().ExecuteScalar();
        }

        private DbConnection Sqlite
        {
            get { return ((SqlServerConnection)Connection).Inner; }
        }

        /// <summary>
        /// The SQLite command for this T-SQL: a procedure call becomes the procedure's body, with
        /// its parameters given the values passed in their places.
        /// </summary>
        private DbCommand Translate()
        {
            var values = Parameters.Cast<DbParameter>()
                .ToDictionary(parameter => parameter.ParameterName.TrimStart('@'), parameter => parameter.Value, StringComparer.OrdinalIgnoreCase);
            string sql = CommandText;

            var wait = Regex.Match(sql, @"^\s*waitfor\s+delay\s+'([^']*)'\s*;?", Options);
            if (wait.Success)
            {
                Thread.Sleep(TimeSpan.Parse(wait.Groups[1].Value));
                sql = sql.Substring(wait.Length);
            }

            var exec = Regex.Match(sql, @"^\s*exec(?:ute)?\s+(\w+)(.*)$", Options);
            if (exec.Success)
            {
                string name = exec.Groups[1].Value;
                string[] names;
                using (var reader = Command("select params, body from __procs where name = @name", new Dictionary<string, object> { ["name"] = name }).ExecuteReader())
                {
                    if (!reader.Read())
                        throw new DataException("Could not find stored procedure '" + name + "'.");
                    names = reader.GetString(0).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    sql = reader.GetString(1);
                }
                var arguments = exec.Groups[2].Value.Split(',').Select(argument => argument.Trim()).Where(argument => argument.Length > 0).ToArray();
                values = names.Zip(arguments, (parameter, argument) => new { parameter, value = values[argument.TrimStart('@')] })
                    .ToDictionary(pair => pair.parameter, pair => pair.value, StringComparer.OrdinalIgnoreCase);
            }

            var create = Regex.Match(sql, @"^\s*create\s+proc(?:edure)?\s+(?:\w+\.)?(\w+)(.*?)\bas\b(.*)$", Options);
            var drop = Regex.Match(sql, @"^\s*(?:" + IfExists + @")?drop\s+proc(?:edure)?\s+(\w+)", Options);
            if (create.Success)
            {
                values = new Dictionary<string, object>
                {
                    ["name"] = create.Groups[1].Value,
                    ["params"] = string.Join(",", Regex.Matches(create.Groups[2].Value, @"@(\w+)").Cast<Match>().Select(match => match.Groups[1].Value)),
                    ["body"] = create.Groups[3].Value.Trim()
                };
                return Command("create table if not exists __procs (name text primary key collate nocase, params text, body text);" +
                               "insert or replace into __procs values (@name, @params, @body)", values);
            }
            if (drop.Success)
                return Command("delete from __procs where name = @name", new Dictionary<string, object> { ["name"] = drop.Groups[1].Value });

            sql = Regex.Replace(sql, @"^" + IfExists + @"drop\s+table\b", "drop table if exists", Options);
            sql = Regex.Replace(sql, @"\bselect\s+top\s*\(?\s*(\d+)\s*\)?\s+(.*?)\s*;?\s*$", "select $2 limit $1", Options);
            sql = Regex.Replace(sql, @"\b(from|join|update|into|table|insert)(\s+)\[?\w+\]?\.(\[?\w+\]?)", "$1$2$3", Options);
            sql = Regex.Replace(sql, @"\binsert\s+(?!into\b)", "insert into ", Options);
            sql = Regex.Replace(sql, @"\btruncate\s+table\b", "delete from", Options);
            sql = Regex.Replace(sql, @"\bint\s+identity\b", "integer primary key", Options);
            sql = Regex.Replace(sql, @"\[?(\w+)\]?\s*=\s*'(true|false)'", match => IsBitColumn(match.Groups[1].Value)
                ? match.Groups[1].Value + " = " + (match.Groups[2].Value.Equals("true", StringComparison.OrdinalIgnoreCase) ? "1" : "0")
                : match.Value, Options);
            return Command(sql, values);
        }

        private bool IsBitColumn(string column)
        {
            return Convert.ToInt32(Command("select count(*) from sqlite_master t, pragma_table_info(t.name) c where t.type = 'table' and c.name = @column collate nocase and c.type = 'bit'",
                new Dictionary<string, object> { ["column"] = column }).ExecuteScalar()) > 0;
        }

        private DbCommand Command(string sql, Dictionary<string, object> values)
        {
            var command = Sqlite.CreateCommand();
            command.CommandText = sql;
            foreach (var pair in values)
            {
                var parameter = command.CreateParameter();
                parameter.ParameterName = "@" + pair.Key;
                parameter.Value = pair.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }
    }
}
