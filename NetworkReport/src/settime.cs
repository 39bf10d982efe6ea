/*
 * Lets the user view and change an interval that the timer table stores in milliseconds but the
 * form shows in whole minutes. On load and after each save, the value is read back through p and
 * divided by 60000. The st.dat helpers keep a text copy of a value in the working directory.
 */
using System;
using System.Windows.Forms;
using System.IO;
namespace NetworkReport
{
    public partial class settime : Form
    {
        Program p = new Program();

        public settime()
        {
            InitializeComponent();
        }


        private void settime_Load(object sender, EventArgs e)
        {
            // Integer division drops any remainder, so 3600000 ms shows as 60 and 90000 ms shows
            // as 1.
            int interval = p.get_time("Select [interval] from timer")/60000;
            TxtInterval.Text = interval.ToString();
        }
        private void Create_File(string file)
        {
            string path = "st.dat";
            FileStream fs = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
            StreamWriter sw = new StreamWriter(fs);
            sw.WriteLine(file);
            sw.Flush();
            sw.Close();
            fs.Close();
        }
        private string Read_File()
        {
            string path = "st.dat";
            // OpenOrCreate creates a missing st.dat empty, so the box is set to an empty string
            // instead of an exception being thrown.
            FileStream fst = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Read, FileShare.Read);
            StreamReader srt = new StreamReader(fst);
            String line = srt.ReadToEnd();
            TxtInterval.Text = line;
            srt.Close();
            fst.Close();
            return line;
        }

        private void CmdSettime_Click(object sender, EventArgs e)
        {

            int minutes;
            // The upper bound keeps minutes * 60000 within int: int.MaxValue / 60000 is 35791, and
            // 35791 * 60000 = 2147460000.
            if (!int.TryParse(TxtInterval.Text, out minutes) || minutes > int.MaxValue / 60000)
            {
                label3.Visible = true;
                label3.Text = "Enter the interval in whole minutes.";
                return;
            }
            int time = minutes * 60000;
            p.save_data("Update Timer SET [interval]=" + time + " Where ID=1");
            // Reading the value back shows what the table now holds, not what was typed.
            int interval = p.get_time("Select [interval] from timer")/60000;
            TxtInterval.Text = interval.ToString();
            label3.Visible = true;
            label3.Text = "Interval updated successfully!!";




        }
        private void Create_First()
        {
         string path = "st.dat";
         // The default 3600000 (60 minutes) is written only when st.dat is absent, so an existing
         // file is left untouched.
         if (File.Exists(path) != true)
         {
             FileStream fs = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
             StreamWriter sw = new StreamWriter(fs);
             sw.WriteLine("3600000");
             sw.Flush();
             sw.Close();
             fs.Close();
        
         }
           }
    }
}
