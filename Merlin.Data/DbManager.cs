/*
 * Wraps one provider-neutral connection and a current command for chained use, such as
 * SetSpCommand(...).ExecuteList<T>(). The connection opens on the first execute and stays open
 * across commands until Dispose. Each row is mapped by creating a T and letting it read itself
 * through IMapDataRecord; the Begin/End pair runs the reader on a pool task.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using Merlin.Data.Mapping;

namespace Merlin.Data
{
    /// <summary>
    /// Runs commands on one connection, built by the provider that the connection string's
    /// providerName names, and maps what they return to objects.
    /// </summary>
    public class DbManager : IDisposable
    {
        private readonly DbConnection _connection;
        /// <summary>
        /// Replaced by each SetCommand; every execute uses whichever command was set last.
        /// </summary>
        private DbCommand _command;
        /// <summary>
        /// Non-null after BeginExecuteReader, which tells Dispose to leave the connection alone.
        /// </summary>
        private Task<IDataReader> _reading;

        public event StateChangeEventHandler ConnectionStateChange;

        public event EventHandler ConnectionDisposed;

        /// <summary>
        /// Uses the program's own connection string, the last one in the configuration.
        /// </summary>
        public DbManager()
            : this(ConfigurationManager.ConnectionStrings[ConfigurationManager.ConnectionStrings.Count - 1])
        {
        }

        public DbManager(string connectionStringName)
            : this(ConfigurationManager.ConnectionStrings[connectionStringName])
        {
        }

        private DbManager(ConnectionStringSettings settings)
        {
            // GetFactory throws when the provider name is not registered; the connection is
            // created closed.
            _connection = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection();
            _connection.ConnectionString = settings.ConnectionString;
            _connection.StateChange += (sender, e) => ConnectionStateChange?.Invoke(this, e);
            _connection.Disposed += (sender, e) => ConnectionDisposed?.Invoke(this, e);
        }

        public DbManager SetCommand(string sql)
        {
            return SetCommand(CommandType.Text, sql);
        }

        public DbManager SetCommand(CommandType commandType, string sql)
        {
            _command = _connection.CreateCommand();
            _command.CommandType = commandType;
            _command.CommandText = sql;
            return this;
        }

        /// <summary>
        /// Calls a stored procedure with its parameters' values in the order it declares them.
        /// </summary>
        public DbManager SetSpCommand(string spName, params object[] values)
        {
            // Example: SetSpCommand("GetProduct", 5, null) builds "EXEC GetProduct @p0, @p1" with
            // @p0 = 5 and @p1 = DBNull; with no values it is just "EXEC GetProduct".
            SetCommand("EXEC " + spName + string.Join(",", values.Select((value, i) => " @p" + i)));
            for (int i = 0; i < values.Length; i++)
            {
                var parameter = _command.CreateParameter();
                parameter.ParameterName = "@p" + i;
                // DBNull.Value is how a parameter carries SQL NULL.
                parameter.Value = values[i] ?? DBNull.Value;
                _command.Parameters.Add(parameter);
            }
            return this;
        }

        public IDataReader ExecuteReader(CommandBehavior behavior)
        {
            Open();
            // The connection stays open after the reader closes unless behavior includes
            // CloseConnection.
            return _command.ExecuteReader(behavior);
        }

        public int ExecuteNonQuery()
        {
            Open();
            return _command.ExecuteNonQuery();
        }

        public T ExecuteScalar<T>()
        {
            Open();
            // Converts the first column of the first row, e.g. an int count read as long.
            return (T)Convert.ChangeType(_command.ExecuteScalar(), typeof(T));
        }

        public IList<T> ExecuteList<T>() where T : IMapDataRecord
        {
            return ReadList<T>(ExecuteReader(CommandBehavior.Default), int.MaxValue);
        }

        /// <summary>
        /// The first row mapped, or null when there is none.
        /// </summary>
        public T ExecuteObject<T>() where T : IMapDataRecord
        {
            // Stops after one row and disposes the reader, leaving any further rows unread.
            return ReadList<T>(ExecuteReader(CommandBehavior.Default), 1).FirstOrDefault();
        }

        /// <summary>
        /// Runs the command in the background; the connection closes with the reader, so this
        /// manager may be disposed before the read ends.
        /// </summary>
        public IAsyncResult BeginExecuteReader(AsyncCallback callback)
        {
            // Captured so a later SetCommand cannot swap the command under the running task.
            var command = _command;
            _reading = Task.Run(() =>
            {
                Open();
                // CloseConnection closes the connection once the reader is disposed, e.g. by
                // EndExecuteList.
                return (IDataReader)command.ExecuteReader(CommandBehavior.CloseConnection);
            });
            if (callback != null)
                _reading.ContinueWith(task => callback(task));
            return _reading;
        }

        public static IDataReader EndExecuteReader(IAsyncResult asyncResult)
        {
            // Blocks until the task ends and rethrows its exception unwrapped; only the object
            // BeginExecuteReader returned can be passed.
            return ((Task<IDataReader>)asyncResult).GetAwaiter().GetResult();
        }

        public static IList<T> EndExecuteList<T>(IAsyncResult asyncResult) where T : IMapDataRecord
        {
            return ReadList<T>(EndExecuteReader(asyncResult), int.MaxValue);
        }

        public static T EndExecuteObject<T>(IAsyncResult asyncResult) where T : IMapDataRecord
        {
            return ReadList<T>(EndExecuteReader(asyncResult), 1).FirstOrDefault();
        }

        public void Dispose()
        {
            if (_reading == null)
                _connection.Dispose();
        }

        private void Open()
        {
            if (_connection.State != ConnectionState.Open)
                _connection.Open();
        }

        private static IList<T> ReadList<T>(IDataReader reader, int count) where T : IMapDataRecord
        {
            var list = new List<T>();
            using (reader)
            {
                // Count is checked before Read, so with count 1 a second row is never fetched; an
                // empty result gives an empty list.
                while (list.Count < count && reader.Read())
                {
                    // T needs a parameterless constructor, which may be non-public.
                    var item = (T)Activator.CreateInstance(typeof(T), true);
                    item.Map(reader);
                    list.Add(item);
                }
            }
            return list;
        }
    }
}
