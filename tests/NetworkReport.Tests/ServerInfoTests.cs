/*
 * Drives the ServerInfo form without user input by setting control values and invoking its event
 * handlers by name, then checks the table rows and control contents they leave behind. Tests that
 * reach the server start a local SiteServer first, and the rest only seed tables through Sql. They
 * cover saving and deleting network logins, a monthly report and its CSV export, editing the
 * stored account, a failing update and the version check.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Desktop = NetworkReport.Program;

namespace NetworkReport.Tests
{
    // ServerInfo's handlers, against the site stand-in's reports.example.
    public class ServerInfoTests : DatabaseTest
    {
        const string Data = @"{ ""accounts"": { ""alice"": { ""pass"": ""secret"", ""name"": ""Alice"", ""email"": ""a@example.com"" } }, ""version"": ""2.5"", ""updates"": [""NetworkReport.exe""] }";

        /// <summary>
        /// Runs the load handler, as showing the form would, so every later step sees the state it
        /// sets up.
        /// </summary>
        static ServerInfo Open()
        {
            var form = new ServerInfo();
            Call(form, "ServerInfo_Load", form, EventArgs.Empty);
            return form;
        }

        static void Type(Form form, string box, string text)
        {
            ((TextBox)Field(form, box)).Text = text;
        }

        static void Click(Form form, string handler)
        {
            Call(form, handler, form, EventArgs.Empty);
        }

        /// <summary>
        /// Selects by item text; a text not in the list gives IndexOf -1, which clears the
        /// selection rather than throwing.
        /// </summary>
        static void Choose(Form form, string combo, string item)
        {
            var box = (ComboBox)Field(form, combo);
            box.SelectedIndex = box.Items.IndexOf(item);
        }

        [Fact]
        public void SaveStoresNothingWhenTheServerRefusesTheLoginAndTheNetworkAndAccountWhenItAccepts()
        {
            using (new SiteServer(Data))
            using (var form = Open())
            {
                Choose(form, "CmbNetwork", "MarketLeverage");
                Type(form, "TxtUser", "alice");
                Type(form, "TxtPass", "wrong");
                Type(form, "TxtName", "Alice");
                Type(form, "TxtEmail", "a@example.com");
                Type(form, "TxtNetUser", "ml1");
                Type(form, "TxtNetPass", "pw1");
                // With the wrong password, the save must write neither the network row nor the
                // account row.
                Click(form, "CmdSave_Click");
                Assert.Equal(0L, Sql("select count(*) from user_network"));
                Assert.Equal(0L, Sql("select count(*) from user_account"));
                Type(form, "TxtPass", "secret");
                Click(form, "CmdSave_Click");
                // The saved network row is read back by nid 3, with its comp_creator field
                // expected to be 0.
                Assert.Equal("ml1|pw1|0", Sql("select n_user || '|' || n_pass || '|' || comp_creator from user_network where nid=3"));
                Assert.Equal("alice|secret|Alice", Sql("select username || '|' || password || '|' || name from user_account"));
                Assert.Equal(new object[] { "MarketLeverage (ml1)" }, ((ListBox)Field(form, "LstNetworks")).Items.Cast<object>());
            }
        }

        [Fact]
        public void DeleteRemovesTheChosenNetworkFromTheStoredList()
        {
            // Two networks are seeded; deleting the one chosen in the combo must leave only the
            // other in the list.
            Sql("insert into user_network values (1, 1, 3, 0, 'ml1', 'pw1', 1), (2, 2, 8, 0, 'pa1', 'pw1', 1)");
            using (var form = Open())
            {
                Choose(form, "CmbNetwork", "MarketLeverage");
                Click(form, "CmdDelete_Click");
                Assert.Equal(new object[] { "PrimaryAds US (pa1)" }, ((ListBox)Field(form, "LstNetworks")).Items.Cast<object>());
            }
        }

        [Fact]
        public void AMonthsReportFillsTheGridAndExportsRoundedAmountsWithoutColumnTwo()
        {
            // Rows are dated in the current year, so choosing Mar should pick the two March rows
            // and leave the April one out.
            int year = DateTime.Now.Year;
            // Clicks are text, including an empty value for sub_b; 12.346 is expected to be
            // exported as 12.35, while 3.1 stays 3.1.
            Sql("insert into report (id, unid, c_name, date, price, clicks) values (1, 1, 'sub_a', ?, 12.346, '22'), (2, 1, 'sub_b', ?, 3.1, ''), (3, 1, 'other', ?, 9, '1')",
                year + "-03-02 00:00:00", year + "-03-05 00:00:00", year + "-04-01 00:00:00");
            string csv = Path.Combine(Folder, "report.csv");
            using (var form = Open())
            {
                form.Show();
                Choose(form, "CmbMonth", "Mar");
                Click(form, "CmdReport_Click");
                var grid = (DataGridView)Field(form, "GrdReport");
                Assert.Equal(2, grid.RowCount);
                ((Desktop)Field(form, "p")).ToCsV(grid, csv);
            }
            // Every field, the last one included, is followed by ", ", and three lines mean a
            // header plus one line for each of the two grid rows.
            string[] lines = File.ReadAllLines(csv);
            Assert.Equal("Name, Amount, Date, Clicks, ", lines[0]);
            Assert.StartsWith("sub_a, 12.35, ", lines[1]);
            Assert.EndsWith(", 22, ", lines[1]);
            Assert.StartsWith("sub_b, 3.1, ", lines[2]);
            Assert.Equal(3, lines.Length);
        }

        [Fact]
        public void AccountEditChangesWhatTheServerAccepts()
        {
            // The account is seeded locally while the server still holds the old password, and
            // loading copies that stored password into the new-password box.
            Sql("insert into user_account values (1, 'alice', 'secret', 'Alice', 'a@example.com')");
            using (new SiteServer(Data))
            using (var form = Open())
            {
                Click(form, "CmdLoadAccount_Click");
                Assert.Equal("secret", ((TextBox)Field(form, "TxtNewPass")).Text);
                // The ampersand checks that the whole new password reaches the server: afterwards
                // neither its prefix "new" nor the old password is accepted.
                Type(form, "TxtNewPass", "new&pass");
                Click(form, "CmdChangeAccount_Click");
                Assert.Equal("Account updated", ((Label)Field(form, "LblAccount")).Text);
                var p = new Desktop();
                Assert.True(p.Validate_User("alice", "new&pass"));
                Assert.False(p.Validate_User("alice", "new"));
                Assert.False(p.Validate_User("alice", "secret"));
            }
        }

        [Fact]
        public void AFailedUpdateSaysWhyAndLeavesTheStoredVersion()
        {
            // No local server runs in this test, and the update is expected to fail.
            using (var form = new update("2.5", "NetworkReport.exe"))
            {
                form.Show();
                var status = (Label)Field(form, "label2");
                string before = status.Text;
                // Pumps the message loop so the form's pending work can run, for at most 200 polls
                // of 50 ms (about ten seconds), stopping as soon as the status label changes.
                for (int i = 0; i < 200 && status.Text == before; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                Assert.NotEqual(before, status.Text);
                Assert.NotEqual("2.5", Sql("select Version from timer where ID=1"));
            }
        }

        [Fact]
        public void TheUpdateCheckTellsANewerServerVersionFromTheSameOne()
        {
            using (new SiteServer(Data))
            using (var form = Open())
            {
                // Gives the server's version while the stored one differs, and an empty string
                // once the timer row holds the same 2.5.
                Assert.Equal("2.5", Call(form, "New_Version"));
                Sql("update timer set Version = '2.5' where ID = 1");
                Assert.Equal("", Call(form, "New_Version"));
            }
        }
    }
}
