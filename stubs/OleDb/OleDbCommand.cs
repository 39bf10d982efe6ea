// Stand-in for System.Data.OleDb's OleDbCommand over Mono.Data.Sqlite (see OleDbConnection.cs).
// "?" parameters bind in the order they are added, as in OleDb.
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbCommand
    {
        internal SqliteCommand Inner = new SqliteCommand();
        OleDbConnection connection;

        public string CommandText
        {
            get { return Inner.CommandText; }
            set { Inner.CommandText = value; }
        }

        public OleDbConnection Connection
        {
            get { return connection; }
            // Unlike OleDb, which accepts a null connection, setting null here throws because
            // value.Inner is read.
            set { connection = value; Inner.Connection = value.Inner; }
        }

        /// <summary>
        /// Returns Mono's SqliteParameterCollection, not an OleDbParameterCollection.
        /// </summary>
        public SqliteParameterCollection Parameters
        {
            get { return Inner.Parameters; }
        }

        public int ExecuteNonQuery()
        {
            return Inner.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            return Inner.ExecuteScalar();
        }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(Inner.ExecuteReader());
        }
    }

    public class OleDbDataAdapter
    {
        public OleDbCommand SelectCommand { get; set; }

        public int Fill(DataSet dataSet, string srcTable)
        {
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(SelectCommand.Inner))
                return adapter.Fill(dataSet, srcTable);
        }
    }
}
