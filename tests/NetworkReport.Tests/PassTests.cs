/*
 * Seeds user_network accounts, runs fetch passes against a SiteServer loaded with JSON of each
 * network's users, passwords and rows per day, then compares the report rows stored for each
 * account. Day keys in the JSON are offsets from today or a literal date, and expected strings are
 * built with Day so that Stored and Expected yield the same sorted, flattened form. The last test
 * instead points the proxies at a closed port to check that a pass still ends.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Network_report_Service_Manager;
using Xunit;

namespace NetworkReport.Tests
{
    // Form1's own fetch pass, run against the site stand-in with the test's data file.
    public class PassTests : DatabaseTest
    {
        static string Day(int offset)
        {
            return DateTime.Today.AddDays(offset).ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// uid is always 1 and active 0; comp_creator defaults to 1, and only the month-to-date
        /// test passes 0.
        /// </summary>
        void Account(int unid, int nid, string user, string pass, int compCreator = 1)
        {
            Sql("insert into user_network (unid, uid, nid, active, n_user, n_pass, comp_creator) values (?, 1, ?, 0, ?, ?, ?)", unid, nid, user, pass, compCreator);
        }

        /// <summary>
        /// Run_Pass is invoked by reflection on a fresh Form1, which is disposed once the pass
        /// returns.
        /// </summary>
        void Pass()
        {
            using (var form = new Form1())
                Call(form, "Run_Pass");
        }

        string Stored(int unid)
        {
            // Each row becomes name|yyyy-MM-dd|price to two decimals|clicks, e.g. price 12.5 with
            // 40 clicks gives sub1|day|12.50|40; rows are sorted and joined with ';', and with no
            // rows group_concat yields null, turned into an empty string.
            return (Sql("select group_concat(r, ';') from (select c_name || '|' || substr(date, 1, 10) || '|' || printf('%.2f', price) || '|' || clicks as r from report where unid = ? order by r)", unid) as string) ?? "";
        }

        static string Expected(params string[] rows)
        {
            // Ordinal sorting matches SQLite's default binary ordering of r, so the two strings
            // line up.
            return string.Join(";", rows.OrderBy(r => r, StringComparer.Ordinal));
        }

        [Fact]
        public void PassStoresEachNetworksRowsOfTheDaysFetchedAndNothingForAWrongPassword()
        {
            Sql("insert into user_account (id, username, password, name, email) values (1, 'alice', 'secret', 'Alice', 'a@example.com')");
            Account(1, 8, "pa1", "pw1");
            Account(2, 1, "cpa1", "pw1");
            Account(3, 3, "ml1", "pw1");
            // cpa2 is stored with password 'wrong' while the site expects pw2, and unid 5 has an
            // empty password; both must store nothing.
            Account(4, 1, "cpa2", "wrong");
            Account(5, 3, "ml1", "");
            using (new SiteServer(@"{ ""networks"": {
                ""primaryads"": { ""pa1"": { ""pass"": ""pw1"", ""days"": { ""-1"": [[""sub1"", 40, ""12.50""]], ""0"": [[""sub2"", 7, ""3.10""]], ""-9"": [[""old"", 1, ""9.00""]] } } },
                ""cpaempire"": { ""cpa1"": { ""pass"": ""pw1"", ""days"": { ""-1"": [[""sub_a"", 22, ""12.25""], [""sub_b"", 3, ""1.50""]], ""0"": [[""sub_a"", 5, ""2.00""]] } },
                                 ""cpa2"": { ""pass"": ""pw2"", ""days"": { ""0"": [[""sub_x"", 1, ""1.00""]] } } },
                ""marketleverage"": { ""ml1"": { ""pass"": ""pw1"", ""days"": { ""-1"": [[""sub_m"", 9, ""6.75""]], ""0"": [[""sub_n"", 4, ""1.25""]] } } } } }"))
                Pass();
            // The row 'old' from nine days back is absent: with comp_creator 1 only yesterday's
            // and today's rows are expected.
            Assert.Equal(Expected("sub1|" + Day(-1) + "|12.50|40", "sub2|" + Day(0) + "|3.10|7"), Stored(1));
            Assert.Equal(Expected("sub_a|" + Day(-1) + "|12.25|22", "sub_b|" + Day(-1) + "|1.50|3", "sub_a|" + Day(0) + "|2.00|5"), Stored(2));
            Assert.Equal(Expected("sub_m|" + Day(-1) + "|6.75|9", "sub_n|" + Day(0) + "|1.25|4"), Stored(3));
            Assert.Equal("", Stored(4));
            Assert.Equal("", Stored(5));
        }

        [Fact]
        public void ASecondPassUpdatesAChangedAmountAndAddsNoRow()
        {
            Account(1, 8, "pa1", "pw1");
            const string data = @"{ ""networks"": { ""primaryads"": { ""pa1"": { ""pass"": ""pw1"", ""days"": { ""0"": [[""sub1"", 40, ""AMOUNT""]] } } } } }";
            using (new SiteServer(data.Replace("AMOUNT", "12.50")))
                Pass();
            // The second pass changes both price and clicks, and the single stored row must carry
            // the new values.
            using (new SiteServer(data.Replace("AMOUNT", "20.00").Replace("40", "41")))
                Pass();
            Assert.Equal("sub1|" + Day(0) + "|20.00|41", Stored(1));
        }

        [Fact]
        public void AFirstPassTakesTheMonthToDateScriptAndLaterPassesTodays()
        {
            Account(1, 8, "pa1", "pw1", 0);
            Account(2, 1, "cpa1", "pw1", 0);
            Account(3, 3, "ml1", "pw1", 0);
            string first = DateTime.Today.ToString("yyyy-MM-01");
            // The fragment opens by closing the user-name string, so appending it after a user
            // name yields one user object with rows on the first of the month and 40 days back.
            string days = @""": { ""pass"": ""pw1"", ""days"": { """ + first + @""": [[""early"", 2, ""5.00""]], ""-40"": [[""before"", 1, ""1.00""]] } } }";
            using (new SiteServer(@"{ ""networks"": { ""primaryads"": { ""pa1" + days + @", ""cpaempire"": { ""cpa1" + days + @", ""marketleverage"": { ""ml1" + days + " } }"))
                Pass();
            // Only the month's first day is stored, since 40 days back always falls before the
            // month began.
            Assert.Equal("early|" + first + "|5.00|2", Stored(1));
            Assert.Equal("early|" + first + "|5.00|2", Stored(2));
            Assert.Equal("early|" + first + "|5.00|2", Stored(3));
            // The pass must switch comp_creator to 1, the value the other tests start from.
            Assert.Equal(1L, Sql("select comp_creator from user_network where unid=1"));
        }

        [Fact]
        public void PassStoresNeverBlueAndMsnRowsAndNothingForAWrongPassword()
        {
            Account(1, 2, "nb1", "pw1");
            Account(2, 7, "msn1", "pw1");
            Account(3, 2, "nb1", "wrong");
            Account(4, 7, "msn1", "wrong");
            using (new SiteServer(@"{ ""networks"": {
                ""neverblue"": { ""nb1"": { ""pass"": ""pw1"", ""days"": { ""-1"": [[""abc"", 30, ""10.00""], [""xyz"", 10, ""2.50""]], ""0"": [[""abc"", 5, ""1.50""], [""abc"", 5, ""0.25""]] } } },
                ""msn"": { ""msn1"": { ""pass"": ""pw1"", ""days"": { ""-1"": [[""Camp C"", 8, ""5.00""]], ""0"": [[""Camp A"", 12, ""12.34""], [""Camp B"", 2, ""1.00""]] } } } } }"))
                Pass();
            // Today's two abc rows are merged: prices 1.50 + 0.25 give 1.75, while clicks stay 5.
            Assert.Equal(Expected("abc|" + Day(-1) + "|10.00|30", "xyz|" + Day(-1) + "|2.50|10", "abc|" + Day(0) + "|1.75|5"), Stored(1));
            // MSN rows end in an empty clicks field; a NULL clicks would make the concatenation in
            // Stored NULL and drop the row, so empty text is what gets stored.
            Assert.Equal(Expected("Camp C|" + Day(-1) + "|5.00|", "Camp A|" + Day(0) + "|12.34|", "Camp B|" + Day(0) + "|1.00|"), Stored(2));
            Assert.Equal("", Stored(3));
            Assert.Equal("", Stored(4));
        }

        [Fact]
        public void PassStoresAdWordsAdSenseAndYahooRowsAndNothingForAWrongPassword()
        {
            Account(1, 4, "aw1", "pw1");
            Account(2, 5, "as1", "pw1");
            Account(3, 6, "y1", "pw1");
            Account(4, 4, "aw1", "wrong");
            Account(5, 5, "as1", "wrong");
            Account(6, 6, "y1", "wrong");
            using (new SiteServer(@"{ ""networks"": {
                ""adwords"": { ""aw1"": { ""pass"": ""pw1"", ""days"": { ""-1"": [[""Kampagne A"", 22, ""1234.51""], [""Kampagne B"", 3, ""0.40""]], ""0"": [[""Kampagne D"", 7, ""2.01""]] } } },
                ""adsense"": { ""as1"": { ""pass"": ""pw1"", ""days"": { ""0"": [[""chan1"", 5, ""1.00""]], ""-1"": [[""chan1"", 12, ""1.50""], [""chan2"", 3, ""0.25""]] } } },
                ""yahoo"": { ""y1"": { ""pass"": ""pw1"", ""days"": { ""-1"": [[""Camp 2"", 43, ""24.30""]], ""0"": [[""Camp 1"", 34, ""38.40""], [""Camp 3"", 6, ""2.00""]] } } } } }"))
                Pass();
            // Amounts above a thousand, such as 1234.51, must be stored whole.
            Assert.Equal(Expected("Kampagne A|" + Day(-1) + "|1234.51|22", "Kampagne B|" + Day(-1) + "|0.40|3", "Kampagne D|" + Day(0) + "|2.01|7"), Stored(1));
            Assert.Equal(Expected("chan1|" + Day(0) + "|1.00|5", "chan1|" + Day(-1) + "|1.50|12", "chan2|" + Day(-1) + "|0.25|3"), Stored(2));
            Assert.Equal(Expected("Camp 2|" + Day(-1) + "|24.30|43", "Camp 1|" + Day(0) + "|38.40|34", "Camp 3|" + Day(0) + "|2.00|6"), Stored(3));
            // Concatenating the three wrong-password results checks all of them in one assertion.
            Assert.Equal("", Stored(4) + Stored(5) + Stored(6));
        }

        [Fact]
        public void APassEndsAndStoresNothingWhenTheSitesCannotBeReached()
        {
            Account(1, 7, "msn1", "pw1");
            // Binding port 0 picks a free port, and stopping the listener leaves it closed, so
            // connections through the proxy are refused.
            var closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            string proxy = "http://127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            Environment.SetEnvironmentVariable("http_proxy", proxy);
            Environment.SetEnvironmentVariable("https_proxy", proxy);
            // PERL_LWP_ENV_PROXY makes LWP's user agents read http_proxy and https_proxy, so the
            // Perl fetches also go to the closed port.
            Environment.SetEnvironmentVariable("PERL_LWP_ENV_PROXY", "1");
            var pass = new Thread(Pass);
            pass.Start();
            // The pass runs on its own thread so a hang cannot block the test; after 60 seconds
            // any perl processes are killed to free it, and the assertion then fails.
            bool ended = pass.Join(60000);
            if (!ended)
                foreach (Process perl in Process.GetProcessesByName("perl"))
                    perl.Kill();
            Assert.True(ended);
            Assert.Equal("", Stored(1));
        }
    }
}
