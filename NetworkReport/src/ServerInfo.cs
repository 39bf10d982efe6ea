/*
 * Drives the form: on load it fills the login boxes from the user_account row, fills the network
 * drop-down and the list of stored network logins, and selects the current month. Drop-down
 * positions map to database ids through the parallel nids array, which Nid() reads by index.
 * Saving first reaches the server and checks the login, then writes through Program and refreshes
 * the list and the selected network's fields. The report tab queries one month of the current year
 * and exports the grid to CSV.
 */
using System;
using System.Windows.Forms;

namespace NetworkReport
{
    public partial class ServerInfo : Form
    {
        /// <summary>
        /// The one Program instance opens its database connection in its constructor, and every
        /// handler on this form shares it.
        /// </summary>
        Program p = new Program();
        /// <summary>
        /// Network ids in the same order as CmbNetwork's items, since both queries order by nid, so
        /// index i of one matches index i of the other.
        /// </summary>
        string[] nids = { };

        public ServerInfo()
        {
            InitializeComponent();
        }

        private void ServerInfo_Load(object sender, EventArgs e)
        {
            // Display_User returns id|username|password|name|email, so index 0 is skipped and
            // fields 1 to 4 fill the four login boxes.
            string[] user = p.Display_User("Select * from user_account").Split('|');
            TxtUser.Text = user[1];
            TxtPass.Text = user[2];
            TxtName.Text = user[3];
            TxtEmail.Text = user[4];
            CmbNetwork.Items.Clear();
            string networks = p.generate_network("Select networkname from network order by nid");
            // Splitting an empty string would add one blank item, so an empty result adds nothing.
            if (networks != "")
                CmbNetwork.Items.AddRange(networks.Split(','));
            nids = p.generate_network("Select nid from network order by nid").Split(',');
            Show_Networks();
            CmbMonth.Items.AddRange(new object[] { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" });
            // Month runs 1 to 12 and the list index 0 to 11, e.g. March gives index 2, "Mar".
            CmbMonth.SelectedIndex = DateTime.Now.Month - 1;
        }

        private string Nid()
        {
            // Returns "" when nothing is selected, which the callers treat as no network.
            return CmbNetwork.SelectedIndex < 0 ? "" : nids[CmbNetwork.SelectedIndex];
        }

        private void Show_Networks()
        {
            string[] current = p.Current_Network("SELECT network.networkname, user_network.n_user, user_network.n_pass, user_network.nid FROM user_network INNER JOIN network ON user_network.nid = network.nid order by user_network.nid").Split('|');
            LstNetworks.Items.Clear();
            // Current_Network joins four comma lists with '|'; with no rows every part is empty,
            // so an empty nid part means nothing to list.
            if (current[3] == "")
                return;
            string[] names = current[0].Split(','), users = current[1].Split(',');
            for (int i = 0; i < names.Length; i++)
                LstNetworks.Items.Add(names[i] + " (" + users[i] + ")");
        }

        private void CmbNetwork_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the user and password parts are used; with no stored row both come back "".
            string[] stored = p.name_pass("select n_user, n_pass, nid from user_network where nid=" + Nid()).Split('|');
            TxtNetUser.Text = stored[0];
            TxtNetPass.Text = stored[1];
            // rd_visible is true when the stored row has a blank user or password, and false when
            // there is no row.
            LblMissing.Visible = p.rd_visible("select n_user, n_pass from user_network where nid=" + Nid());
        }

        private void CmdSave_Click(object sender, EventArgs e)
        {
            if (!p.IsConnectionAvailable())
            {
                LblServer.Text = "The server cannot be reached; nothing was saved.";
                return;
            }
            // Nothing is written unless the server answers and accepts the login; the label says
            // which check stopped the save.
            if (!p.Validate_User(TxtUser.Text.Trim(), TxtPass.Text.Trim()))
            {
                LblServer.Text = "The server refused this user name and password; nothing was saved.";
                return;
            }
            // "1" makes Save_update_data also write the user_account row; with no network selected
            // it writes nothing at all.
            p.Save_update_data(Nid(), TxtNetUser.Text.Trim(), TxtNetPass.Text.Trim(), TxtUser.Text.Trim(), TxtPass.Text.Trim(), TxtName.Text.Trim(), TxtEmail.Text.Trim(), "1");
            LblServer.Text = "Saved.";
            Show_Networks();
            // Reloads the selected network's stored login and the missing-login warning after the
            // write.
            if (Nid() != "")
                CmbNetwork_SelectedIndexChanged(sender, e);
        }

        private void CmdDelete_Click(object sender, EventArgs e)
        {
            if (Nid() == "")
                return;
            p.Delete_network("delete from user_network where nid=" + Nid());
            LblServer.Text = CmbNetwork.Text + " deleted.";
            Show_Networks();
            CmbNetwork_SelectedIndexChanged(sender, e);
        }

        private void CmdSettime_Click(object sender, EventArgs e)
        {
            new settime().ShowDialog(this);
        }

        private void CmdReport_Click(object sender, EventArgs e)
        {
            string month = p.Get_Month(CmbMonth.Text);
            // The month number and the current year filter the date column; the id column is shown
            // in the grid but ToCsV leaves it out of the export.
            GrdReport.DataSource = p.get("select c_name as Name, price as Amount, id, [date] as [Date], clicks as Clicks from report where cast(strftime('%m', [date]) as integer)=" + month + " and cast(strftime('%Y', [date]) as integer)=" + DateTime.Now.Year + " order by [date], c_name").Tables["report"];
        }

        private void CmdExport_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "CSV files (*.csv)|*.csv";
            dialog.FileName = "report-" + CmbMonth.Text + ".csv";
            if (dialog.ShowDialog(this) == DialogResult.OK)
                p.ToCsV(GrdReport, dialog.FileName);
        }

        private void CmdLoadAccount_Click(object sender, EventArgs e)
        {
            string[] account = p.Current_Name_pass_Email("Select * from user_account").Split('|');
            TxtNewName.Text = account[0];
            TxtNewPass.Text = account[1];
            TxtNewEmail.Text = account[2];
        }

        private void CmdChangeAccount_Click(object sender, EventArgs e)
        {
            // The server's reply text is shown as is.
            LblAccount.Text = p.change_login_pass(TxtUser.Text, TxtNewName.Text, TxtNewPass.Text, TxtNewEmail.Text);
        }

        /// <summary>
        /// The server's version when it differs from the one stored in the timer row, else "".
        /// </summary>
        private string New_Version()
        {
            string version = p.check_update().Trim();
            return version == p.get_field("Select Version from timer").Trim() ? "" : version;
        }

        private void CmdUpdate_Click(object sender, EventArgs e)
        {
            string version = New_Version();
            if (version == "")
            {
                LblUpdate.Text = "NetworkReport is up to date.";
                return;
            }
            string files = p.file_retrive();
            LblUpdate.Text = "Version " + version + ": " + files;
            new update(version, files).Show();
        }
    }
}
