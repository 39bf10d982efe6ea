using System;
using System.Windows.Forms;

namespace Network_report_Service_Manager
{
    public partial class Form1 : Form
    {
        Program p = new Program();

        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            timer1.Interval = p.get_time("Select [interval] from timer");
            label1.Text = "Interval: " + timer1.Interval / 60000 + " min.";
            timer1.Start();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
        }
    }
}
