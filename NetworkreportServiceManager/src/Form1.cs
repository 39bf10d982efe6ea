/*
 * Runs a recurring report fetch: on load and on every timer tick, a worker thread walks the stored
 * networks and their accounts, writes each account's report script to a work folder, runs it with
 * perl and upserts the records it prints into the report table. Every query goes through the
 * single command, connection and reader held by p, so Start_Pass lets only one pass run at a time.
 * Status text is written from the worker thread through p.SetControlPropertyValue.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using NetworlReportengine;

namespace Network_report_Service_Manager
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// The command, connection and reader that Rows reuses live on this one instance, so all
        /// queries of a pass share its state.
        /// </summary>
        Program p = new Program();
        /// <summary>
        /// Holds the latest worker thread, which Start_Pass checks before starting another.
        /// </summary>
        Thread pass;

        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // The interval is read once at load, so later changes to the timer table only take
            // effect after a restart.
            timer1.Interval = p.get_time("Select [interval] from timer");
            // Integer division truncates, so an interval of 90000 shows as "1 min.".
            label1.Text = "Interval: " + timer1.Interval / 60000 + " min.";
            timer1.Start();
            // The first pass starts at once instead of waiting a full interval.
            Start_Pass();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            Start_Pass();
        }

        private void Start_Pass()
        {
            // A tick that comes while a pass is still alive is dropped rather than queued, so
            // queries never overlap on the shared command.
            if (pass != null && pass.IsAlive)
                return;
            pass = new Thread(Run_Pass);
            // As a background thread it does not keep the process alive when the form closes
            // mid-pass.
            pass.IsBackground = true;
            pass.Start();
        }

        /// <summary>
        /// One fetch: each stored network account runs its network's report script, and each line it prints is stored.
        /// </summary>
        private void Run_Pass()
        {
            string name = p.Get_string_field("Select name from user_account");
            List<object[]> networks = Rows("Select nid, networkname, site from network");
            foreach (object[] network in networks)
            {
                // Each network row holds nid, networkname and site, in the order selected above.
                int nid = Convert.ToInt32(network[0]);
                if (!p.Match("Select nid from user_network", nid))
                    continue;
                // The account ids come back joined by '#'; empty pieces are removed, so "12#15#"
                // yields 12 and 15.
                foreach (string unid in p.Getunid("Select nid, uid, unid from user_network", nid).Split(new[] { '#' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // Uses the first row for the id; an id with no row throws here and ends the
                    // whole pass.
                    object[] account = Rows("Select n_user, n_pass, comp_creator from user_network where unid=?", unid)[0];
                    string user = account[0].ToString(), password = account[1].ToString();
                    if (user.Trim() == "" || password.Trim() == "")
                        continue;
                    // A comp_creator of 0 picks the first variant of the script; after a run it is
                    // set to 1, so later passes use the other variant.
                    bool month = Convert.ToInt32(account[2]) == 0;
                    // Unknown network names give null and their accounts are skipped.
                    string script = Script(network[1].ToString(), month);
                    if (script == null)
                        continue;
                    p.SetControlPropertyValue(label2, "Text", "Fetching " + network[1] + " for " + user);
                    string argument = string.Join("##", network[2], user, password, unid, name);
                    // the scripts that read up to the eleventh field take the display name as the seventh
                    if (script.Contains("$commargs[10]"))
                        argument = string.Join("##", network[2], user, password, unid, "", "", name, "", "", "", "");
                    // Each account's script goes to its own file named after its id and is
                    // overwritten on the next pass.
                    Store(Run_Script(script, unid + ".pl", argument), unid);
                    // Reached only if Store did not throw, so a failed parse leaves the flag at 0
                    // and the same variant runs again.
                    if (month)
                        Rows("Update user_network Set comp_creator=1 where unid=?", unid);
                }
            }
            p.SetControlPropertyValue(label2, "Text", "Last fetch: " + DateTime.Now);
        }

        /// <summary>
        /// Maps a network name to the script text from its report class; two networks have a single
        /// script for both cases, and any other name returns null.
        /// </summary>
        private static string Script(string networkname, bool month)
        {
            switch (networkname)
            {
                case "CPA Empire":
                    return month ? new CPA_report().Get_Month_CPA() : new CPA_report().Get_all_CPA();
                case "NeverBlue":
                    return month ? new neverblueads_report().Get_Month_neverblueeads() : new neverblueads_report().Get_all_neverblueeads();
                case "MarketLeverage":
                    return month ? new marketleverage_report().Get_Month_marketleverage() : new marketleverage_report().Get_All_marketleverage();
                case "Google AdWords":
                    return month ? new google_adwords_report().Get_Month_Google() : new google_adwords_report().Get_All_Google();
                case "Google AdSense":
                    return new google_adsense().Get_All_google_adsense();
                case "Yahoo":
                    return month ? new yahoo_report().Get_Month_Yahoo() : new yahoo_report().Get_all_Yahoo();
                case "MSN":
                    return new Msn_report().Get_All_MSN();
                case "PrimaryAds US":
                    return month ? new primaryAds_US().Get_Month_primaryAds_US() : new primaryAds_US().Get_All_primaryAds_US();
            }
            return null;
        }

        private static string Run_Script(string script, string file, string argument)
        {
            string work = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "work");
            // CreateDirectory does nothing if the folder already exists.
            Directory.CreateDirectory(work);
            File.WriteAllText(Path.Combine(work, file), script);
            Process CommandLine = new Process();
            CommandLine.StartInfo.WorkingDirectory = work;
            CommandLine.StartInfo.UseShellExecute = false;
            CommandLine.StartInfo.FileName = "perl";
            // The whole "##"-joined argument is wrapped in quotes, with inner quotes
            // backslash-escaped, so perl receives it as one argument even when it contains spaces.
            CommandLine.StartInfo.Arguments = file + " \"" + argument.Replace("\"", "\\\"") + "\"";
            CommandLine.StartInfo.RedirectStandardOutput = true;
            CommandLine.StartInfo.CreateNoWindow = true;
            CommandLine.Start();
            // Output is read to its end before WaitForExit, so the script cannot stall on a full
            // output pipe.
            string output = CommandLine.StandardOutput.ReadToEnd();
            CommandLine.WaitForExit();
            CommandLine.Close();
            return output;
        }

        /// <summary>
        /// Stores each item of lines such as "name::amount::clicks##name2::amount2#____#YYYY-MM-DD#______#USD";
        /// records may also be joined by "&&&&&". Anything without a date part (Failed, ERROR, error texts) is no record.
        /// </summary>
        private void Store(string output, string unid)
        {
            foreach (string record in output.Split(new[] { "\n", "&&&&&" }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = record.Split(new[] { "#____#" }, StringSplitOptions.None);
                // Lines without exactly one "#____#" separator, such as plain error text, are
                // skipped.
                if (parts.Length != 2)
                    continue;
                // Only the text before "#______#" is the date; the currency part is ignored, and
                // an unparsable date throws and ends the pass.
                DateTime date = Convert.ToDateTime(parts[1].Split(new[] { "#______#" }, StringSplitOptions.None)[0].Trim(), CultureInfo.InvariantCulture);
                foreach (string item in parts[0].Split(new[] { "##" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] field = item.Split(new[] { "::" }, StringSplitOptions.None);
                    if (field.Length < 2 || field[0].Trim() == "")
                        continue;
                    // The invariant culture makes "12.50" parse as 12.5 on any machine.
                    double price = Convert.ToDouble(field[1], CultureInfo.InvariantCulture);
                    string clicks = field.Length > 2 ? field[2].Trim() : "";
                    // Exist_cname answers "insert" or a string whose piece after the first '#' is
                    // the id of the existing row to update.
                    string action = p.Exist_cname(field[0], date.ToString("yyyy-MM-dd"), price, unid);
                    if (action == "insert")
                        Rows("Insert into report (unid, c_name, [date], price, clicks) values (?, ?, ?, ?, ?)", unid, field[0].Trim(), date, price, clicks);
                    else
                        Rows("Update report Set price=?, clicks=? where id=?", price, clicks, action.Split('#')[1]);
                }
            }
        }

        /// <summary>
        /// Runs one statement through the program's command, its values as parameters, and returns the rows it reads.
        /// </summary>
        private List<object[]> Rows(string q, params object[] values)
        {
            List<object[]> rows = new List<object[]>();
            p.cmd.CommandText = q;
            p.cmd.Connection = p.con;
            p.cmd.Parameters.Clear();
            // Values are added in order as @p0, @p1 and so on, matching the ? markers from left to
            // right.
            for (int i = 0; i < values.Length; i++)
                p.cmd.Parameters.AddWithValue("@p" + i, values[i]);
            // Insert and update statements also go through here and simply return an empty list.
            p.my = p.cmd.ExecuteReader();
            while (p.my.Read())
            {
                object[] row = new object[p.my.FieldCount];
                for (int i = 0; i < row.Length; i++)
                    row[i] = p.my[i];
                rows.Add(row);
            }
            // The reader must be closed before the next call reuses the same command and
            // connection.
            p.my.Close();
            p.cmd.Parameters.Clear();
            return rows;
        }
    }
}
