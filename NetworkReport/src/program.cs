/*
 * Program is both the entry point and the data helper: Main runs the ServerInfo form, and each
 * instance opens an OLE DB connection to Network.mdb in its constructor. Most query methods reuse
 * one command and one reader field on that connection, so each must close its reader before the
 * next call, and they fold rows into strings, with ',' between rows and '|' between columns. A
 * second connection and command serve available_network, which runs while Checked_network still
 * holds a reader on the first. Other helpers fetch text from the report server over HTTP, export a
 * grid to CSV, and manage processes and a small text file.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using System.Reflection;


using Microsoft.Win32;



namespace NetworkReport
{
    public class Program
    {
        /// <summary>
        /// Windows Forms needs the UI thread in a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main()
        {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new ServerInfo());
            
         
        }

        /// <summary>
        /// Shared reader: each query method overwrites it and closes it before returning, since the
        /// connection cannot hold two open readers from this command.
        /// </summary>
        OleDbDataReader my;
        public string session="";
        /// <summary>
        /// Opened in the constructor and left open for the life of the instance.
        /// </summary>
        public OleDbConnection con = new OleDbConnection();
        OleDbCommand cmd = new OleDbCommand();
        OleDbDataAdapter da = new OleDbDataAdapter();
        public DataSet ds = new DataSet();
        DataTable dt;
        OleDbDataReader my1;
        /// <summary>
        /// Opened only when available_network first runs, so it can read while con still has a
        /// reader open.
        /// </summary>
        public OleDbConnection con1 = new OleDbConnection();
        OleDbCommand cmd1 = new OleDbCommand();

        public DataRow drow;
        public Program()
        {
            // ADO.NET resolves |DataDirectory| to the application's data directory; both
            // connections point at the same file.
            con.ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=|DataDirectory|\Network.mdb;Jet OLEDB:Database Password=DB_PASSWORD_PLACEHOLDER;Persist Security info=True";
            con1.ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=|DataDirectory|\Network.mdb;Jet OLEDB:Database Password=DB_PASSWORD_PLACEHOLDER;Persist Security info=True";
            // Only con opens here; con1 stays closed until available_network needs it.
            con.Open();
        }
        /// <summary>
        /// Save data to the database network
        /// </summary>
        public void save_data(string q)
        {
            cmd.CommandText = q;
            cmd.Connection = con;
            cmd.ExecuteNonQuery();
            
        }

        public int get_time(string q)
        {
            cmd.CommandText = q;
            cmd.Connection = con;
            my = cmd.ExecuteReader();
            // First column of the first row as an int, or 0 when there are no rows; any further
            // rows are ignored.
            int interval = my.Read() ? my.GetInt32(0) : 0;
            my.Close();
            return interval;
        }

        public string generate_network(string query)
        {
            cmd.CommandText = query;
            cmd.Connection = con;
            my = cmd.ExecuteReader();
            string net_name = "";
            string name= "";
            // Joins the first column of every row with commas, e.g. rows A, B, C give "A,B,C"; no
            // rows gives "".
            while (my.Read())
            {
                net_name = my[0].ToString();
                if (name == "")
                    name = net_name;
                else
                    name = name + ","+net_name;

            }
            my.Close();
            return name;
           }
        /// <summary>
        /// Maps a three-letter month to "1" through "12"; any other text, a different letter case
        /// included, gives "0".
        /// </summary>
        public string Get_Month(string month)
        { int valuesOut=0 ;
        switch (month)
            {
              
                case "Jan":
                    valuesOut = 1;
                    break;
                case "Feb":
                    valuesOut = 2;
                    break;
                case "Mar":
                    valuesOut = 3;
                    break;
                case "Apr":
                    valuesOut = 4;
                    break;
                case "May":
                    valuesOut = 5;
                    break;
                case "Jun":
                    valuesOut = 6;
                    break;
                case "Jul":
                    valuesOut = 7;
                    break;
                case "Aug":
                    valuesOut = 8;
                    break;
                case "Sep":
                    valuesOut = 9;
                    break;
                case "Oct":
                    valuesOut = 10;
                    break;
                case "Nov":
                    valuesOut = 11;
                    break;
                case "Dec":
                    valuesOut = 12;
                    break;
       

            }

            return valuesOut.ToString();
        }
        
        public DataSet get(string q)
        {
            // ds is shared across calls, so clearing it drops the previous result; the table is
            // always named "report", which is the name ServerInfo reads back.
            ds.Clear();
            cmd.CommandText = q;
            cmd.Connection=con;
            da.SelectCommand = cmd;
            cmd.ExecuteNonQuery();
           

            da.Fill(ds, "report");
            return ds;

        }

        public void ToCsV(DataGridView dGV, string filename)
        {
            string header = "";
            // Export titles:


            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(filename))
            {
                //export title
                for (int j = 0; j < dGV.Columns.Count; j++)
                {
                    // Column 2 is left out of both header and rows; in the report query that
                    // column is id.
                    if (j != 2)
                        header = header + dGV.Columns[j].HeaderText + ", ";
                }

                // Every field, header included, is followed by ", ", so each line ends with a
                // trailing separator.
                sw.WriteLine(header);
                for (int i = 0; i < dGV.RowCount; i++)
                {
                    string stLine = "";
                    for (int j = 0; j < dGV.Rows[i].Cells.Count; j++)
                    {
                        if (j != 2)
                        {
                            // Column 1 is the Amount column and is rounded to two places with
                            // decimal rounding to even, e.g. 12.345 becomes 12.34 and 12.355
                            // becomes 12.36.
                            if (j == 1)
                                stLine = stLine + Convert.ToString(Math.Round(Convert.ToDecimal(dGV.Rows[i].Cells[1].Value), 2)) + ", ";
                            else
                                stLine = stLine + Convert.ToString(dGV.Rows[i].Cells[j].Value) + ", ";
                        }
                    }
                    sw.WriteLine(stLine);

                }

            }
        }

        public Boolean Check_Run(string Application_name)
        {
            Boolean check = false;
            Process[] processes = Process.GetProcesses();
            // ProcessName is compared exactly and carries no ".exe" extension, so the argument
            // must be given without it.
            foreach (Process p in processes)
            { if (p.ProcessName == Application_name)
                {
                    check = true;
                    break;
                }
            }

            return check;
        }
       
        public void Run_Application(string Application_name)
        {
            Process CommandLine = new Process();
                          
            CommandLine.StartInfo.FileName = Application_name;
            CommandLine.Start();
        }

        public void Kill_Process(string Application_name)
        {
            Process[] processes = Process.GetProcesses();
            foreach (Process p in processes)
            { if (p.ProcessName == Application_name)
                {
                    // Only the first matching process is killed; other instances keep running.
                    p.Kill();
                    break;
                }
            }
        }

        public string Current_Network(string query)
        {
        
           
            
            // Closes any reader an earlier call left open, because the shared command cannot open
            // a second reader on con.
            if (my != null)
                my.Close();
            cmd.CommandText = query;
            cmd.Connection = con;
            cmd.ExecuteNonQuery();
             my = cmd.ExecuteReader();
            string networkname = "";
            string networknames = "";
            string users = "";
            string user = "";
            string passwords = "";
            string pass = "";
            string nid = "";
            string result = "";
            string nids = "";

            while (my.Read())
            {
                networkname = my["networkname"].ToString();
                if (networknames == "")
                    networknames = networkname;
                else
                    networknames = networknames + "," + networkname;

                user = my["n_user"].ToString();
                if (users== "")
                    users = user;
                else
                    users = users + "," + user;

                pass = my["n_pass"].ToString();
                if (passwords == "")
                    passwords = pass;
                else
                    passwords = passwords + "," + pass;
                nid=my["nid"].ToString();
                if (nids == "")
                    nids = nid;
                else
                    nids = nids + "," + nid;

            }

            my.Close();
            // Result is names|users|passwords|nids, each a comma list in row order, e.g. two rows
            // give "A,B|u1,u2|p1,p2|1,2"; ServerInfo relies on part 3 holding the nids.
            result = networknames + "|" + users + "|" + passwords+"|"+nids;
            return result;
        }

        public string Checked_network(string query)
        {
            cmd.CommandText = query;
            cmd.Connection = con;
            cmd.ExecuteNonQuery();
            my = cmd.ExecuteReader();
            string account = "";
            string user = "";
            string users = "";
            string pass = "";
            string passwords = "";
            string[] fields = { "" };
            string result = "";
            int uid, nid;

            while (my.Read())
            {
                uid = Convert.ToInt32(my["uid"]);
                nid = Convert.ToInt32(my["nid"]);
                // This runs through con1 because my still holds an open reader on con.
                account = available_network("SELECT user_network.nid,user_network.n_user,user_network.n_pass FROM user_network INNER JOIN network ON user_network.nid = network.nid where user_network.uid=" + uid + " and user_network.nid=" + nid + "");
                // available_network returns "|" when the pair has no row or only empty values, and
                // such pairs are skipped.
                if (account != "|")
                {
                    fields = account.Split('|');
                    user = fields[0];
                    if (users == "")
                        users = user;
                    else
                        users = users + "," + user;


                    pass = fields[1];
                    if (passwords == "")
                        passwords = pass;
                    else
                        passwords = passwords + "," + pass;
                }


            }
            result = users + "|" + passwords;
            my.Close();
            return result;

        }
        public string available_network(string query) 
            
            
    {
         // con1 is opened once and then kept open for later calls.
         if (con1.State == ConnectionState.Closed)
            con1.Open();
        cmd1.CommandText = query;
        cmd1.Connection = con1;
        cmd1.ExecuteNonQuery();
        my1 = cmd1.ExecuteReader();
        string user = "";
        string pass = "";
        string users = "";
        string passwords = "";
        string result = "";

        while (my1.Read())
        {
            user = my1["n_user"].ToString();
            // Empty users and empty passwords are skipped separately, so the two lists can differ
            // in length.
            if(user!="")
                {
                    if (users == "")
                users = user;
            else
                users = users + "," + user;
                }
            
            pass = my1["n_pass"].ToString();
            if(pass!="")
                {
                    if (passwords == "")
                passwords = pass;
            else
                passwords = passwords + "," + pass;
                }
           
          
        }

        result = users + "|" + passwords;
        my1.Close();
        return result;
    }


        public string name_pass(string query)
        {
            cmd.CommandText = query;
            cmd.Connection = con;
            cmd.ExecuteNonQuery();
            my = cmd.ExecuteReader();
            string user = "";
            string pass = "";
            string nid = "";
            string result = "";

            // Only the last row's values survive; no rows gives "||".
            while (my.Read())
            {
                user = my["n_user"].ToString();

                pass = my["n_pass"].ToString();

                nid = my["nid"].ToString();

            }

            result = user + "|" + pass + "|"+nid;
            my.Close();
            return result;
        }

        public string Display_User(string query)
        {
            cmd.CommandText = query;
            cmd.Connection = con;
            cmd.ExecuteNonQuery();
            my = cmd.ExecuteReader();
            string Id = "";
            string Name = "";
            string Username = "";
            string Password = "";
            string email = "";
            string Result = "";

            while (my.Read())
            {
                Id = my["id"].ToString();

                Name = my["name"].ToString();

                Username = my["username"].ToString();
                Password = my["password"].ToString();

                email = my["email"].ToString();

            }

            // Username and password come before name here, which is the order ServerInfo_Load
            // indexes.
            Result =Id+"|"+Username+"|"+ Password+"|"+Name+"|"+email;
            my.Close();
            return Result;
        }



        public void Delete_network(string query)
        {
            cmd.CommandText = query;
            cmd.Connection = con;
            cmd.ExecuteNonQuery();
        }
        public void Save_update_data(string Nid, string NetUserName, string NetPass, string LUserName, string Lpass, string LName, string Lemail,string Check_Edit)
        {
            
     

            // With no network id nothing is written, user_account included.
            if (Nid !="")
            {
               
               cmd.CommandText = "select * from user_network where nid=" + Convert.ToInt32(Nid) + "";
               cmd.Connection = con;
               cmd.ExecuteNonQuery();
                my = cmd.ExecuteReader();
                string NidResult = "";
                string UnidResult = "";
                string UidResult = "";
            
            
                int uid=0;
                int unid=0;
                while (my.Read())
                {
                    NidResult = my["nid"].ToString();
                }
                my.Close();
                // No row for this nid means a new user_network row is inserted; otherwise the
                // stored login is updated.
                if (NidResult == "")
                {
                    cmd.CommandText = "select max(uid) from user_network ";
                    cmd.Connection = con;
                    UidResult = cmd.ExecuteScalar().ToString();
                    // max() over an empty table yields DBNull, whose text is "", so the first row
                    // gets uid and unid 1.
                    if (UidResult != "")
                    {
                        uid = Convert.ToInt32(UidResult);
                        cmd.CommandText = "select max(unid)from user_network";
                        cmd.Connection = con;
                        UnidResult = cmd.ExecuteScalar().ToString();
                        unid = Convert.ToInt32(UnidResult);
                        // New ids are one past the current maxima, e.g. max uid 4 and max unid 7
                        // give 5 and 8.
                        uid = uid + 1;
                        unid = unid + 1;
                    
                    }
                    else
                    {
                        uid = 1;
                        unid = 1;
                    
                    }


                    // OLE DB binds '?' markers by position, so parameters must be added in marker
                    // order; their names are not used for binding.
                    cmd.CommandText = "INSERT INTO  user_network ([unid],[uid],[nid],[active],[n_user],[n_pass],[comp_creator]) values(" + unid + "," + uid + "," + Convert.ToInt32(Nid) + ",0,?,?,0 )";
                    cmd.Connection = con;
                    // Parameters are cleared before and after because cmd is shared with every
                    // other method.
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@n_user", NetUserName ?? "");
                    cmd.Parameters.AddWithValue("@n_pass", NetPass ?? "");
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                }
                else
                {
                    cmd.CommandText = "Update user_network Set [n_user]=?,[n_pass]=? Where [nid]=" + Convert.ToInt32(Nid) + "";
                    cmd.Connection = con;
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@n_user", NetUserName ?? "");
                    cmd.Parameters.AddWithValue("@n_pass", NetPass ?? "");
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                
                }

               // The highest account id picks the row to update; when the table is empty a row
               // with id 1 is inserted instead.
               cmd.CommandText = "select max(id) from user_account ";
               cmd.Connection = con;
                string UserResult  = cmd.ExecuteScalar().ToString();

              // Any other value leaves user_account untouched.
              if (Check_Edit == "1")
                {
                    if (UserResult == "")
                    {
                        cmd.CommandText = "insert into user_account ([id],[username],[Password],[Name],[Email]) values(1,?,?,?,?)";
                        cmd.Connection = con;
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@username", LUserName ?? "");
                        cmd.Parameters.AddWithValue("@Password", Lpass ?? "");
                        cmd.Parameters.AddWithValue("@Name", LName ?? "");
                        cmd.Parameters.AddWithValue("@Email", Lemail ?? "");
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();

                    }
                    else
                    {
                        cmd.CommandText = "update User_Account set [UserName]=?,[Password]=?,[Name]=?,[Email]=?" + "where [id]=" + Convert.ToInt32(UserResult) + "";
                        cmd.Connection = con;
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@UserName", LUserName.ToString());
                        cmd.Parameters.AddWithValue("@Password", Lpass.ToString());
                        cmd.Parameters.AddWithValue("@Name", LName.ToString());
                        cmd.Parameters.AddWithValue("@Email", Lemail.ToString());
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                    }

                }
              
            }
        }

        public string get_field(string q)
        {
            string result="";
            cmd.CommandText = q;
            cmd.Connection = con;
            my = cmd.ExecuteReader();
            while (my.Read())
            {

                // Keeps the first column of the last row read, or "" when there are none.
                result = my[0].ToString();

            }
            my.Close();
            
            return result;
        }

        //testconnection

        public Boolean IsConnectionAvailable()
        {
            Uri objUri = new Uri("http://reports.example/");
            System.Net.WebRequest objWebRequest = System.Net.WebRequest.Create(objUri);
            System.Net.WebResponse objWebResponse = null;
            try
            {
                // Any response counts as reachable; any exception, an HTTP error status included,
                // counts as unreachable.
                objWebResponse = objWebRequest.GetResponse();
                objWebResponse.Close();
                objWebRequest = null;
                return true;
            }
            catch (Exception)
            {
                if (objWebResponse != null)
                    objWebResponse.Close();
                objWebRequest = null;
                return false;
            }

        }

        public Boolean Validate_User(string User_name,string pass)
        {
            Boolean retval = false;
            // Both values are URL-escaped before going into the query string.
            string url = "https://reports.example/desktop_scripts/user_net.php?uname=" + Uri.EscapeDataString(User_name) + "&pass=" + Uri.EscapeDataString(pass);
            string result =FetchHTML(url);
            // Only the exact reply "Failed" rejects the login; any other text, an empty reply
            // included, accepts it. A failed download throws rather than returning false.
            if (result == "Failed")
                retval = false;
            else
                retval = true;

            return retval;
        }

        public string FetchHTML(string sUrl)
        {
            System.Net.WebClient wcDownload = new System.Net.WebClient();
            // Blocks the calling thread until the whole reply is downloaded; network errors
            // surface as exceptions.
            return wcDownload.DownloadString(sUrl);
        }

        public Boolean Check_Server_Nid_Exist(string Query)
        {
            cmd.CommandText = Query;
            cmd.Connection = con;
            cmd.ExecuteNonQuery();
            my = cmd.ExecuteReader();
            string nid = "";
            Boolean result=false;
            while (my.Read())
            {
                nid= my["nid"].ToString();
            }
            my.Close();
            // True when at least one row had a non-empty nid.
            if(nid!="")
            {
                result=true;
            
            }
             else
            {
                result=false;
            
            }

            return result;
     
        }

        public void insert_update_server_data(string query)
        {
            cmd.CommandText = query;
            cmd.Connection = con;
            cmd.ExecuteNonQuery();
        }

        public string Max_Unid(string query)
        {
            cmd.CommandText = query;
            cmd.Connection = con;
            cmd.ExecuteNonQuery();
            string results = "";
            results = cmd.ExecuteScalar().ToString();
            return results;

        }

        public Boolean check_for_server_user_exist(string query)
        {
            cmd.CommandText = query;
            cmd.Connection = con;
            cmd.ExecuteNonQuery();
            Boolean result = false;
            string results = "";
            // An aggregate over no rows returns DBNull, whose text is "", giving false.
            results= cmd.ExecuteScalar().ToString();
             if (results == "")
                   result = false;
              else
                 result = true;
            return result;
        }


        public string Current_Name_pass_Email(string query)
        {
            cmd.CommandText = query;
            cmd.Connection = con;
            cmd.ExecuteNonQuery();
            my = cmd.ExecuteReader();
            string userName = "";
            string name = "";
            string password = "";
            string email = "";
            string result = "";

            while (my.Read())
            {
                userName = my["UserName"].ToString();

                name = my["Name"].ToString();

                password = my["Password"].ToString();

                email = my["Email"].ToString();

            }

            my.Close();
            // Order is name|password|email|userName; ServerInfo reads only the first three parts.
            result = name + "|" + password + "|" + email+"|"+userName;
            return result;
        }


        public string change_login_pass(string User_name,string name,string pass,string email)
        {

            // Each value is trimmed and URL-escaped; the reply is returned unread for the caller
            // to show.
            string url = "https://reports.example/desktop_scripts/edituser.php?user=" + Uri.EscapeDataString(User_name.Trim()) + "&name=" + Uri.EscapeDataString(name.Trim()) + "&pass=" + Uri.EscapeDataString(pass.Trim()) + "&email=" + Uri.EscapeDataString(email.Trim()) + "";
            string result = FetchHTML(url);
            return result;
            
        }

        private delegate void SetControlValueCallback(Control oControl, string propName, object propValue);
#region check for update

        public void SetControlPropertyValue(Control oControl, string propName, object propValue)
        {
            // From a non-UI thread the call is marshalled to the control's thread and re-enters
            // this method there.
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
                    // Names are compared upper-cased, so "text" sets Text; every property whose
                    // name matches is set.
                    if (p.Name.ToUpper() == propName.ToUpper())
                    {
                        p.SetValue(oControl, propValue, null);
                    }
                }

            }

        }
        public string check_update()
        {
          
            string url = "http://reports.example/desktop_scripts/update_status.php";
            string result = FetchHTML(url);
            return result;
        }

     

        public string getDefaultBrowser()
        {
            string browser = string.Empty;
            RegistryKey key = null;

            try
            {
                // Reads the default open command of the HTTP protocol handler under
                // HKEY_CLASSES_ROOT.
                key = Registry.ClassesRoot.OpenSubKey(@"HTTP\shell\open\command");

                browser = key.GetValue(null).ToString().ToLower();
                // Cuts after the last ".exe", e.g. "\"c:\\b\\b.exe\" %1" becomes "\"c:\\b\\b.exe"
                // with its leading quote kept.
                if (!browser.EndsWith("exe"))
                {
                    //get rid of everything after the ".exe"
                    browser = browser.Substring(0, browser.LastIndexOf(".exe") + 4);
                }
            }
            finally
            {
                // The key is closed whether or not reading it throws.
                if (key != null) key.Close();
            }

            return browser;
        }
#endregion

        public string Update_network(int nid, string networkname, string network_type)
        {
            string result = "";
            
            return result;
        }

        public Boolean exist_network(string query)
        {
            // Reopens con if something closed it, since the query below needs it open.
            if (con.State == ConnectionState.Closed)
            con.Open();
            
            Boolean result = false;
            string check = "";
            cmd.CommandText = query;
            cmd.Connection = con;
            my = cmd.ExecuteReader();
            while (my.Read())
            {
                check = my["nid"].ToString();
            }
            my.Close();

            if (check != "")
            {
                result = true;
            
            }
            return result;
        }

        public Boolean rd_visible(string query)
        {
            Boolean result = false;
            cmd.CommandText = query;
            cmd.Connection = con;
            my=cmd.ExecuteReader();
            while(my.Read())
            {
                 // The flag reflects the last row only: a user blank after trimming or an empty
                 // password sets it, and no rows leaves it false.
                 if ( my["n_user"].ToString().Trim() ==""||my["n_pass"].ToString() =="" )
                 {
                     result = true;
                 }
                 else
                 {
                     result=false;

                 }
            }
            my.Close();
            return result;

        }
        public string file_retrive()
        {
            int count = 0;
            string url = "http://reports.example/list_file.php";
            string result = FetchHTML(url);
            // "No Updates" is passed through; otherwise each "<br>" becomes a comma and the last
            // character is dropped, e.g. "a.exe<br>b.dll<br>" gives "a.exe,b.dll".
            if (result == "No Updates")
            {

                result = "No Updates";
            }
            else
            {
                result = result.Replace("<br>", ",").Trim();
                count = result.Length;
                result = result.Remove(count - 1, 1);

            }

            return result;
        }

        public void AddNewColumn(string table_name, string column_name,string data_type)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();
 
            // Restrictions run catalog, schema, table, column, so only the named table's columns
            // are listed.
            string[] restrictions = new string[] { null, null, table_name, null };
            DataTable schema;
            schema = con.GetOleDbSchemaTable(OleDbSchemaGuid.Columns,restrictions);
            string name="";
            Boolean column_found=false;
            foreach (DataRow row in schema.Rows)
            {
                 name=row["COLUMN_NAME"].ToString();
                 // Exact, case-sensitive comparison with the stored column name.
                 if(name==column_name)
                 {
                     column_found=true;
                 }
             
            }
            if(column_found==false)
            {
            // The type is trimmed, upper-cased and appended as given, e.g. ("report", "clicks",
            // "int") runs "ALTER TABLE report ADD COLUMN clicks INT".
            save_data("ALTER TABLE " + table_name.Trim() + " ADD COLUMN " + column_name.Trim() + " " + data_type.Trim().ToUpper());
            }
        }

        public void Create_File(string file)
        {
         // Relative path, so it resolves against the current working directory, and each call
         // overwrites the file.
         string path = "st.txt";
         
             StreamWriter sw = new StreamWriter(path);
            
             sw.WriteLine(file);
             // The message box shows the text before the writer is closed, so the file is flushed
             // only after it is dismissed.
             MessageBox.Show(file);
             sw.Close();
    }

      
           
    

        public string Read_File()
        {
             string result="";
            string path = "st.txt";
            StreamReader srt = new StreamReader(path);
              result = srt.ReadToEnd();
              srt.Close();
            
             // Content comes back trimmed; a missing file makes StreamReader throw.
             return result.Trim();
       
        }
    }
}
