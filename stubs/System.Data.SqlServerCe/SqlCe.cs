// Stand-in for SQL Server Compact (System.Data.SqlServerCe), whose native engine cannot run here.
// It gives only the members the forms call and hands the work on to SQLite through Mono.Data.Sqlite;
// the database file named in the connection string is a SQLite file.
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection
    {
        internal readonly SqliteConnection connection;

        public SqlCeConnection(string connectionString)
        {
            // Like SQL Server Compact, a missing database file is an error, not a new empty file.
            connection = new SqliteConnection(connectionString + "FailIfMissing=True;");
        }

        public void Open() { connection.Open(); }

        public void Close() { connection.Close(); }

        public SqlCeTransaction BeginTransaction()
        {
            return new SqlCeTransaction(connection.BeginTransaction());
        }
    }

    public class SqlCeTransaction
    {
        internal readonly SqliteTransaction transaction;

        internal SqlCeTransaction(SqliteTransaction transaction) { this.transaction = transaction; }

        public void Commit() { transaction.Commit(); }

        public void Rollback() { transaction.Rollback(); }
    }

    public class SqlCeCommand
    {
        private readonly SqliteCommand command;

        public SqlCeCommand(string commandText, SqlCeConnection connection, SqlCeTransaction transaction)
        {
            command = new SqliteCommand(commandText, connection.connection, transaction.transaction);
        }

        public SqlCeParameterCollection Parameters { get { return new SqlCeParameterCollection(command.Parameters); } }

        public SqlCeDataReader ExecuteReader()
        {
            return new SqlCeDataReader(command.ExecuteReader());
        }
    }

    public class SqlCeParameterCollection
    {
        private readonly SqliteParameterCollection parameters;

        internal SqlCeParameterCollection(SqliteParameterCollection parameters) { this.parameters = parameters; }

        public void AddWithValue(string parameterName, object value) { parameters.AddWithValue(parameterName, value); }
    }

    public class SqlCeDataReader
    {
        private readonly SqliteDataReader reader;

        internal SqlCeDataReader(SqliteDataReader reader) { this.reader = reader; }

        public object this[string name] { get { return reader[name]; } }

        public object this[int ordinal] { get { return reader[ordinal]; } }

        public bool Read() { return reader.Read(); }

        public void Close() { reader.Close(); }
    }
}
