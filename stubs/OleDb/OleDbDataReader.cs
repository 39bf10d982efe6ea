// Stand-in for System.Data.OleDb's OleDbDataReader over Mono.Data.Sqlite (see OleDbConnection.cs).
// SQLite keeps integers as 64-bit and dates as text, so the typed getters convert as Jet would return them.
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbDataReader
    {
        readonly SqliteDataReader inner;

        internal OleDbDataReader(SqliteDataReader reader)
        {
            inner = reader;
        }

        public object this[int i]
        {
            get { return inner.GetValue(i); }
        }

        public object this[string name]
        {
            get { return inner.GetValue(inner.GetOrdinal(name)); }
        }

        public int FieldCount
        {
            get { return inner.FieldCount; }
        }

        public bool Read()
        {
            return inner.Read();
        }

        public void Close()
        {
            inner.Close();
        }

        public int GetInt32(int i)
        {
            return Convert.ToInt32(inner.GetValue(i));
        }

        public string GetString(int i)
        {
            return Convert.ToString(inner.GetValue(i));
        }

        public DateTime GetDateTime(int i)
        {
            return Convert.ToDateTime(inner.GetValue(i));
        }
    }
}
