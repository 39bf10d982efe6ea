/*
 * Runs an external updater behind a wait screen, then records the new version and restarts the
 * service manager. Once the form is shown, run_Update runs on its own thread and stops the
 * manager, runs stats_r.exe and writes Version to the Timer row. It then relaunches the manager.
 * Control changes go through p.SetControlPropertyValue and closing goes through Invoke because
 * that thread is not the UI thread.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;


namespace NetworkReport
{
    public partial class update : Form
    {
        Program p = new Program();
        string ver = "";
        string files = "";
        public update(string version,string files)
        {
          
            ver = version;
            this.files = files;
            InitializeComponent();
        }

        /// <summary>
        /// Does the same check-and-stop as run_Update, but reports errors in a message box.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            try
            {
                if (p.Check_Run("Network report Service Manager"))
                {
                    p.Kill_Process("Network report Service Manager");
                }



            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void run_Update()
        {
            if (p.Check_Run("Network report Service Manager"))
            {
                p.Kill_Process("Network report Service Manager");
            }

            try
            {
                // root is the drive holding the system directory, for example C:\, so the updater
                // runs from C:\StatsRobot\.
                string root = System.IO.Path.GetPathRoot(Environment.SystemDirectory);
                Process CommandLine = new Process();

                CommandLine.StartInfo.WorkingDirectory = root + "StatsRobot\\";

                CommandLine.StartInfo.UseShellExecute = false;
                CommandLine.StartInfo.FileName = root + "StatsRobot\\stats_r.exe";
                CommandLine.StartInfo.RedirectStandardOutput = true;
                CommandLine.StartInfo.CreateNoWindow = true;
                CommandLine.Start();

                // ReadToEnd returns only when the updater closes its output, so the later steps
                // run after it stops writing.
                string output = CommandLine.StandardOutput.ReadToEnd();

                CommandLine.WaitForExit(100);
                CommandLine.Close();
                p.SetControlPropertyValue(label1, "Visible", false);
                p.SetControlPropertyValue(pictureBox1, "Visible", false);
                p.SetControlPropertyValue(label2, "Text", "Downloaded completed");
                p.save_data("Update Timer SET Version='" +ver.Trim()+ "' Where Id=1");
                MessageBox.Show("Downloaded completed", "StatsRobot", MessageBoxButtons.OK, MessageBoxIcon.Information);
                p.Run_Application(root + "\\StatsRobot\\Network\\Bin\\Network report Service Manager.exe");
                this.Invoke(new MethodInvoker(this.Close));
            }
            catch (Exception ex)
            {
                // Any failure after the manager check leaves the form open and shows the error in
                // place of the status text.
                p.SetControlPropertyValue(label2, "Text", ex.Message);
            }

        }

        private void update_Load(object sender, EventArgs e)
        {
          
        }

        private void Form_Show(object sender, EventArgs e)
        {


            // Starting the thread on Shown lets the wait screen appear before the blocking run
            // begins.
            System.Threading.Thread myThread = new System.Threading.Thread(run_Update);

            myThread.Start();
           
            
        }

        
    }
}
