// Stand-in for System.Data.OleDb's OleDbConnection: the Jet (Access) provider exists only on
// Windows and Mono's OleDb is not implemented, so this opens Network.mdb as an SQLite file
// through Mono.Data.Sqlite. Only the members that the programs call are here.
using System;
using System.Data;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        internal SqliteConnection Inner = new SqliteConnection();

        public string ConnectionString { get; set; }

        public ConnectionState State
        {
            get { return Inner.State; }
        }

        public void Open()
        {
            // Only Data Source is read; Provider and other keys are ignored.
            string source = "";
            foreach (string part in ConnectionString.Split(';'))
            {
                string[] pair = part.Split(new[] { '=' }, 2);
                if (pair.Length == 2 && pair[0].Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                    source = pair[1].Trim();
            }
            string dataDirectory = AppDomain.CurrentDomain.GetData("DataDirectory") as string
                ?? AppDomain.CurrentDomain.BaseDirectory;
            source = source.Replace("|DataDirectory|", dataDirectory.TrimEnd('/', '\\') + "/").Replace('\\', '/');
            Inner.ConnectionString = "Data Source=" + source + ";Default Timeout=30";
            Inner.Open();
        }

        /// <summary>
        /// Ignores the Guid and every restriction but the third, and returns only COLUMN_NAME,
        /// unlike OleDb's full schema rowset.
        /// </summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            DataTable columns = new DataTable();
            columns.Columns.Add("COLUMN_NAME", typeof(string));
            using (SqliteCommand command = new SqliteCommand("select name from pragma_table_info(?)", Inner))
            {
                command.Parameters.AddWithValue("@table", restrictions[2]);
                using (SqliteDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                        columns.Rows.Add(reader.GetString(0));
            }
            return columns;
        }
    }

    public static class OleDbSchemaGuid
    {
        public static readonly Guid Columns = new Guid("c8b52214-5cf3-11ce-ade5-00aa0044773d");
    }
}
