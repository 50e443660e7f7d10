// Stand-in for SQL Server Compact's System.Data.SqlServerCe, whose engine runs only on Windows.
// Only the members that GalneVioDALMsSqlCe calls are here, and each hands its work on to SQLite
// through Mono.Data.Sqlite. The connection string keeps SQL Server Compact's form,
// Data Source ="<file>"; Password ="<...>"; - a path written with \ is opened with /, and the
// password is not used: SQLite opens the file unencrypted.
// "Select @@IDENTITY" is answered with SQLite's last_insert_rowid(); no other SQL is translated.
using System;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection : IDisposable
    {
        internal SqliteConnection Connection;

        public SqlCeConnection(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            string file = builder["Data Source"].ToString().Replace('\\', '/');
            Connection = new SqliteConnection("Data Source=" + file + ";FailIfMissing=True");
        }

        public ConnectionState State
        {
            get { return Connection.State; }
        }

        public void Open()
        {
            Connection.Open();
        }

        public void Close()
        {
            Connection.Close();
        }

        public SqlCeTransaction BeginTransaction()
        {
            return new SqlCeTransaction(Connection.BeginTransaction());
        }

        public void Dispose()
        {
            Connection.Dispose();
        }
    }

    public class SqlCeTransaction
    {
        internal SqliteTransaction Transaction;

        internal SqlCeTransaction(SqliteTransaction transaction)
        {
            Transaction = transaction;
        }

        public void Commit()
        {
            Transaction.Commit();
        }

        public void Rollback()
        {
            Transaction.Rollback();
        }
    }

    public class SqlCeCommand : IDisposable
    {
        private SqliteCommand Command;

        public SqlCeCommand(string commandText, SqlCeConnection connection, SqlCeTransaction transaction)
        {
            if (commandText.Trim().Equals("Select @@IDENTITY", StringComparison.OrdinalIgnoreCase))
            {
                commandText = "SELECT last_insert_rowid()";
            }
            Command = new SqliteCommand(commandText, connection.Connection);
            // A transaction that has been committed or rolled back no longer belongs to the connection.
            if (transaction != null && transaction.Transaction.Connection != null)
            {
                Command.Transaction = transaction.Transaction;
            }
        }

        public CommandType CommandType
        {
            get { return Command.CommandType; }
            set { Command.CommandType = value; }
        }

        public int ExecuteNonQuery()
        {
            return Command.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            return Command.ExecuteScalar();
        }

        public void Dispose()
        {
            Command.Dispose();
        }
    }

    public class SqlCeDataAdapter : IDisposable
    {
        private SqliteDataAdapter Adapter;

        public SqlCeDataAdapter(string selectCommandText, SqlCeConnection connection)
        {
            Adapter = new SqliteDataAdapter(selectCommandText, connection.Connection);
        }

        public int Fill(DataSet dataSet)
        {
            return Adapter.Fill(dataSet);
        }

        public void Dispose()
        {
            Adapter.Dispose();
        }
    }
}
