/*
 * Starts the Windows Forms application on Form1. As an instance, it is a helper around one Jet OLE
 * DB connection that opens in the constructor and stays open. Every query method reuses the shared
 * command and the reader field, and closes that reader before returning, so calls must run one
 * after another and never overlap. The query methods take SQL text from the caller and reduce the
 * rows to one value. The other helpers check, start or kill processes by name, and set control
 * properties from any thread.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using System.Diagnostics;
using System.Reflection;


namespace Network_report_Service_Manager
{
    public class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Both calls must come before any window is created; SetCompatibleTextRenderingDefault
            // throws once a window exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Blocks until Form1 closes.
            Application.Run(new Form1());
        }
        /// <summary>
        /// Reassigned by every query method. While it is open, the shared command cannot run
        /// another command, so each method closes it before returning.
        /// </summary>
        public OleDbDataReader my;
        public OleDbConnection con = new OleDbConnection();
        public OleDbDataAdapter da = new OleDbDataAdapter();
        public OleDbCommand cmd = new OleDbCommand();
        public DataSet ds = new DataSet();
        public Program()
        {
            // |DataDirectory| is resolved at open time from the application domain's data
            // directory.
            con.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" +
      "|DataDirectory|\\Network.mdb" + ";Jet OLEDB:Database Password=YOUR_DB_PASSWORD;Persist Security info=True";
            // Opened here and never closed by this class, so creating a Program throws if the
            // database file is missing or locked.
            con.Open();
        }
        /// <summary>
        /// Save to database
        /// </summary>
        public void Save_data(string query)
        {
            // Runs whatever statement text it is given. It depends on the parameter collection
            // being empty, which Exist_cname ensures by clearing it after use.
            cmd.CommandText = query;
            cmd.Connection = con;
            cmd.ExecuteNonQuery();
        }
        /// <param name="c_name">New Company Name</param>
        /// <param name="date">New Date</param>
        /// <param name="price">New Price</param>
        /// <param name="unid">Network account (user_network unid)</param>
        /// <returns>Perform Action</returns>
        public string Exist_cname(string c_name, string date, double price, string unid)
        {
            // Returns "insert", or "update#<id>" when a row with the same name and date exists for
            // this unid.
            string action = "insert";
         
                cmd.CommandText = "Select c_name,date,price,id from report where unid=?";
                cmd.Parameters.Clear();
                // OLE DB binds "?" by position, not by name. A null unid is sent as an empty
                // string.
                cmd.Parameters.AddWithValue("@unid", unid ?? "");
                cmd.Connection = con;
                my = cmd.ExecuteReader();
                // Cleared once the reader is open, so later commands on the shared cmd carry no
                // stray parameter.
                cmd.Parameters.Clear();
            
            
            // Non-matching rows keep resetting the result to "insert", so only the break keeps an
            // update. For example, with c_name "A " and rows (A, 1/1, id 7) then (B, ...), the
            // trimmed name matches on the first row and the result is "update#7".
            while (my.Read())
            {
                
                // Only the argument is trimmed. The stored name must match exactly and is
                // case-sensitive.
                if (c_name.Trim() == my.GetString(0))
                {

                    // Parsed with the current culture, and throws on unparseable text. Time parts
                    // take part in the comparison.
                    if (Convert.ToDateTime(date) == (my.GetDateTime(1)))
                    {
                       
                        
                        action="update#"+my.GetInt32(3);

                      

                        break;
                    }
                    else
                    {
                        action = "insert";
                    }

                  
                    
                }
                else
                {
                    action = "insert";
                }
            }
            my.Close();
            
            return action;
        }
        /// <summary>
        /// Returns true on the first row whose integer first column equals nid. The query must put
        /// an Int32 in column 0.
        /// </summary>
        public Boolean Match(string q,int nid)
        {
            Boolean found = false;
            cmd.CommandText = q;
            cmd.Connection = con;
            my = cmd.ExecuteReader();
            while (my.Read())
            {
                if (my.GetInt32(0) == nid)
                {
                    found = true;
                    break;
                }
            }
            my.Close();
            return found;
        }
        /// <summary>
        /// Appends "#" and the third column for every row whose first column equals nid. For rows
        /// (5,x,12), (5,y,30) and (6,z,40) with nid 5, the result is "#12#30". It returns "" when
        /// nothing matches.
        /// </summary>
        public string Getunid(string q, int nid)
        {
            string unids = "";
            cmd.CommandText =q;
            cmd.Connection = con;
            my = cmd.ExecuteReader();
            while (my.Read())
            {
                if (my.GetInt32(0) == nid)
                {
                    unids = unids + "#" +my.GetInt32(2);
                }
            }
            my.Close();
            return unids;
        }
        public bool Check_Update()
        {
            bool act = false;


            return act;

        }
        public bool Validate_User(string q)
        {
            cmd.CommandText = q;
            cmd.Connection = con;
            my = cmd.ExecuteReader();
            while (my.Read())
            {
               
            }
            my.Close();
            return false;
        
        }
        public int get_time(string q)
        {
            cmd.CommandText = q;
            cmd.Connection = con;
            my = cmd.ExecuteReader();
            // First column of the first row, or 0 when the query returns no rows.
            int interval = my.Read() ? my.GetInt32(0) : 0;
           
                my.Close();
                return interval;
         

        }
        public void Kill_Process(string Application_name)
        {
           
                Process[] processes = Process.GetProcesses();

                foreach (Process p in processes)
                {
                    // ProcessName has no ".exe" extension and the comparison is case-sensitive.
                    // Only the first match is killed.
                    if (p.ProcessName == Application_name)
                    {
                        p.Kill();
                        break;
                    }
                }

          
        }
        private delegate void SetControlValueCallback(Control oControl, string propName, object propValue);
        public void SetControlPropertyValue(Control oControl, string propName, object propValue)
        {
            // Off the UI thread, it re-enters itself through a synchronous Invoke on the control's
            // thread.
            if (oControl.InvokeRequired)
            {
                SetControlValueCallback d = new SetControlValueCallback(SetControlPropertyValue);
                oControl.Invoke(d, new object[] { oControl, propName, propValue });
            }
            else
            {
                Type t = oControl.GetType();
                PropertyInfo[] props = t.GetProperties();
                foreach (PropertyInfo p in props)
                {
                    // Property names match case-insensitively; an unknown name sets nothing.
                    // SetValue throws if propValue's type does not fit.
                    if (p.Name.ToUpper() == propName.ToUpper())
                    {
                        p.SetValue(oControl, propValue, null);
                    }
                }
            }
        }


        public string Get_string_field(string q)
        {

            string field = "";

            cmd.CommandText = q;
            cmd.Connection = con;
            my = cmd.ExecuteReader();
            // Keeps the last row's value, or "" when there are no rows.
            while (my.Read())
            {

                field = my.GetString(0);
            }
            my.Close();
            return field;


        }
        public int Get_int_Field(string q)
        {
            int field = 0;
            cmd.CommandText = q;
            cmd.Connection = con;
            my = cmd.ExecuteReader();
            // Last row's value, or 0 when there are no rows.
            while (my.Read())
            {

                field = my.GetInt32(0);
            }
            my.Close();
            return field;
        }
        public int count(string q)
        {
            int rows = 0;
            cmd.CommandText = q;
            cmd.Connection = con;
            my = cmd.ExecuteReader();
            // Counts by reading every row.
            while (my.Read())
            {
                rows = rows + 1;
            }
            my.Close();
            return rows;
        }
        public Boolean Check_Run(string Application_name)
        {



            Boolean found = false;

            Process[] processes = Process.GetProcesses();

            foreach (Process p in processes)
            {
                // Same name rule as Kill_Process.
                if (p.ProcessName == Application_name)
                {
                    found = true;
                    break;
                }
            }
            return found;
        }

        public void Run_Application(string Application_name)
        {
            Process p = new Process();

            p.StartInfo.FileName = Application_name;

            p.Start();

       
        }
        public string get_Col(string q)
        {
            string values = "";
            cmd.CommandText = q;
            cmd.Connection = con;
            my = cmd.ExecuteReader();
            while (my.Read())
            {
                // Values are concatenated with no separator. A DBNull contributes an empty string.
                values = values + my[0];
            }
            my.Close();
            return values;

        }
        public void AddNewColumn(string table_name, string column_name, string data_type)
        {



 
                object[] tableInfo;
                if (con.State == ConnectionState.Closed) con.Open();
                tableInfo = new object[4];
                // The restriction array is (catalog, schema, table, column), so slot 2 filters by
                // table.
                tableInfo[2] = table_name;

                DataTable dtColumnInfo = con.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, tableInfo);
                string findValue = "";
                bool column_found = false;
                foreach (DataRow dr in dtColumnInfo.Rows)
                {
                    findValue = dr["COLUMN_NAME"].ToString();

                    // Case-sensitive. A stored name that differs only in case is not found, and
                    // the ALTER TABLE is still attempted.
                    if (findValue == column_name)
                    {
                        column_found = true;
                    }


                }
                if (!column_found)
                {
                    // For ("report", "notes", "text"), this builds "ALTER TABLE report ADD COLUMN
                    // notes TEXT".
                    Save_data("ALTER TABLE " + table_name.Trim() + " ADD COLUMN " + column_name.Trim() + " " + data_type.Trim().ToUpper());
                }
             
                
   
        
        }
    }
}
