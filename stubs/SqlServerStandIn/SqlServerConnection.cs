// Stand-in for SQL Server: a connection to a SQLite database file through the Mono.Data.Sqlite
// provider. "Data Source" names the file, relative to the program's folder; when the file is
// missing it is built from the T-SQL script of the same name ending in .sql beside it.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using System.Transactions;

namespace SqlServerStandIn
{
    public sealed class SqlServerConnection : DbConnection
    {
        internal static readonly DbProviderFactory Sqlite = DbProviderFactories.GetFactory("Mono.Data.Sqlite");
        private static readonly object BuildLock = new object();

        private string _connectionString;
        private string _path;
        private ConnectionState _state;

        public SqlServerConnection()
        {
            Inner.StateChange += (sender, e) =>
            {
                if (e.CurrentState == ConnectionState.Closed)
                    SetState(ConnectionState.Closed);
            };
        }

        internal DbConnection Inner { get; } = Sqlite.CreateConnection();

        public override string ConnectionString
        {
            get { return _connectionString; }
            set
            {
                _connectionString = value;
                var builder = new DbConnectionStringBuilder { ConnectionString = value };
                _path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, (string)builder["Data Source"]);
                Inner.ConnectionString = "Data Source=" + _path;
            }
        }

        public override string Database
        {
            get { return Path.GetFileNameWithoutExtension(_path); }
        }

        public override string DataSource
        {
            get { return _path; }
        }

        public override string ServerVersion
        {
            get { return Inner.ServerVersion; }
        }

        public override ConnectionState State
        {
            get { return _state; }
        }

        public override void Open()
        {
            // Opening an already open connection does nothing here, whereas SqlConnection throws
            // InvalidOperationException.
            if (Inner.State != ConnectionState.Open)
            {
                lock (BuildLock)
                    if (!File.Exists(_path))
                        Build();
                Inner.Open();
            }
            SetState(ConnectionState.Open);
        }

        public override void Close()
        {
            SetState(ConnectionState.Closed);
            Inner.Close();
        }

        public override void ChangeDatabase(string databaseName)
        {
            // ChangeDatabase always fails here, whereas SqlConnection switches to the named
            // database.
            throw new NotSupportedException();
        }

        protected override DbTransaction BeginDbTransaction(System.Data.IsolationLevel isolationLevel)
        {
            return Inner.BeginTransaction(isolationLevel);
        }

        protected override DbCommand CreateDbCommand()
        {
            return new SqlServerCommand { Connection = this };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Close();
            base.Dispose(disposing);
        }

        private void SetState(ConnectionState state)
        {
            var original = _state;
            _state = state;
            if (original != state)
                OnStateChange(new StateChangeEventArgs(original, state));
        }

        /// <summary>
        /// Runs the script's batches, each ended by a line holding only "go", in one transaction;
        /// a script that fails leaves no database file behind.
        /// </summary>
        private void Build()
        {
            string script = File.ReadAllText(Path.ChangeExtension(_path, ".sql"));
            using (new TransactionScope(TransactionScopeOption.Suppress))
            {
                Inner.Open();
                try
                {
                    using (var transaction = Inner.BeginTransaction())
                    {
                        foreach (string batch in Regex.Split(script, @"^\s*go\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                            if (batch.Trim().Length > 0)
                                new SqlServerCommand { Connection = this, CommandText = batch }.ExecuteNonQuery();
                        transaction.Commit();
                    }
                }
                catch
                {
                    Inner.Close();
                    File.Delete(_path);
                    throw;
                }
                Inner.Close();
            }
        }
    }
}
