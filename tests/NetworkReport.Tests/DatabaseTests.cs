/*
 * Exercises the database code of both programs, the desktop Program and the service manager
 * Program, against the fresh Network.mdb that DatabaseTest builds for each test. It covers the
 * settime form's stored timer interval, Current_Network's joined query, Exist_cname's
 * insert-or-update answer and repeated AddNewColumn calls, reaching form members by reflection
 * through Field and Call.
 */
using System;
using System.Windows.Forms;
using Xunit;
using Manager = Network_report_Service_Manager.Program;
using Desktop = NetworkReport.Program;

namespace NetworkReport.Tests
{
    public class DatabaseTests : DatabaseTest
    {
        [Fact]
        public void SettimeStoresTheNewIntervalAndShowsItReread()
        {
            using (var form = new settime())
            {
                ((TextBox)Field(form, "TxtInterval")).Text = "15";
                Call(form, "CmdSettime_Click", form, EventArgs.Empty);
                // Entering 15 stores 900000, that is 15 × 60000, and the box then shows 15 again,
                // so the form converts in both directions.
                Assert.Equal(900000L, Sql("select [interval] from timer where ID=1"));
                Assert.Equal("15", ((TextBox)Field(form, "TxtInterval")).Text);
                // A non-number and an out-of-range value must each leave the stored 900000
                // unchanged.
                foreach (string bad in new[] { "abc", "40000" })
                {
                    ((TextBox)Field(form, "TxtInterval")).Text = bad;
                    Call(form, "CmdSettime_Click", form, EventArgs.Empty);
                    Assert.Equal(900000L, Sql("select [interval] from timer where ID=1"));
                }
            }
            Sql("delete from timer");
            using (var form = new settime())
            {
                // With no timer row at all, the Load handler shows 0 rather than failing.
                Call(form, "settime_Load", form, EventArgs.Empty);
                Assert.Equal("0", ((TextBox)Field(form, "TxtInterval")).Text);
            }
        }

        [Fact]
        public void CurrentNetworkListsTheStoredNetworksAsAProgramsFirstQuery()
        {
            Sql("insert into user_network values (1, 1, 3, 0, 'ml1', 'pw1', 1)");
            // The selected fields come back joined by '|', in column order.
            Assert.Equal("MarketLeverage|ml1|pw1|3", new Desktop().Current_Network("SELECT network.networkname, user_network.n_user, user_network.n_pass, user_network.nid FROM user_network INNER JOIN network ON user_network.nid = network.nid order by user_network.nid"));
        }

        [Fact]
        public void ExistCnameAnswersInsertForANewNameOrDateAndUpdateForAStoredOne()
        {
            Sql("insert into report (id, unid, c_name, date, price, clicks) values (7, 3, 'sub_a', '2026-12-12 00:00:00', 1.5, '4')");
            var p = new Manager();
            // The trailing space in 'sub_a ' still matches and the answer carries the stored row's
            // id 7; a different name, date or unid (the last argument) each gives insert.
            Assert.Equal("update#7", p.Exist_cname("sub_a ", "2026-12-12", 2.0, "3"));
            Assert.Equal("insert", p.Exist_cname("sub_b", "2026-12-12", 2.0, "3"));
            Assert.Equal("insert", p.Exist_cname("sub_a", "2026-12-13", 2.0, "3"));
            Assert.Equal("insert", p.Exist_cname("sub_a", "2026-12-12", 2.0, "4"));
        }

        [Fact]
        public void AddNewColumnAddsAMissingColumnOnceAndLeavesAnExistingOne()
        {
            new Manager().AddNewColumn("report", "currency", "text");
            new Manager().AddNewColumn("report", "currency", "text");
            new Desktop().AddNewColumn("timer", "checked", "integer");
            new Desktop().AddNewColumn("timer", "checked", "integer");
            // Version already exists as TEXT, so asking for integer must leave its type alone.
            new Desktop().AddNewColumn("timer", "Version", "integer");
            Assert.Equal(1L, Sql("select count(*) from pragma_table_info('report') where name='currency'"));
            Assert.Equal(1L, Sql("select count(*) from pragma_table_info('timer') where name='checked'"));
            Assert.Equal("TEXT", Sql("select type from pragma_table_info('timer') where name='Version'"));
        }
    }
}
