using System;
using System.Windows.Forms;

namespace NetworkReport
{
    public partial class ServerInfo : Form
    {
        Program p = new Program();

        public ServerInfo()
        {
            InitializeComponent();
        }

        private void ServerInfo_Load(object sender, EventArgs e)
        {
            string[] user = p.Display_User("Select * from user_account").Split('|');
            TxtUser.Text = user[1];
            TxtPass.Text = user[2];
            TxtName.Text = user[3];
            TxtEmail.Text = user[4];
            CmbNetwork.Items.Clear();
            string networks = p.generate_network("Select networkname from network order by nid");
            if (networks != "")
                CmbNetwork.Items.AddRange(networks.Split(','));
        }

        private void CmdSettime_Click(object sender, EventArgs e)
        {
            new settime().ShowDialog(this);
        }
    }
}
