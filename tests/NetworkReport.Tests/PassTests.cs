using System;
using System.Linq;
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

        void Account(int unid, int nid, string user, string pass, int compCreator = 1)
        {
            Sql("insert into user_network (unid, uid, nid, active, n_user, n_pass, comp_creator) values (?, 1, ?, 0, ?, ?, ?)", unid, nid, user, pass, compCreator);
        }

        void Pass()
        {
            using (var form = new Form1())
                Call(form, "Run_Pass");
        }

        string Stored(int unid)
        {
            return (Sql("select group_concat(r, ';') from (select c_name || '|' || substr(date, 1, 10) || '|' || printf('%.2f', price) || '|' || clicks as r from report where unid = ? order by r)", unid) as string) ?? "";
        }

        static string Expected(params string[] rows)
        {
            return string.Join(";", rows.OrderBy(r => r, StringComparer.Ordinal));
        }

        [Fact]
        public void PassStoresEachNetworksRowsOfTheDaysFetchedAndNothingForAWrongPassword()
        {
            Sql("insert into user_account (id, username, password, name, email) values (1, 'alice', 'secret', 'Alice', 'a@example.com')");
            Account(1, 8, "pa1", "pw1");
            Account(2, 1, "cpa1", "pw1");
            Account(3, 3, "ml1", "pw1");
            Account(4, 1, "cpa2", "wrong");
            Account(5, 3, "ml1", "");
            using (new SiteServer(@"{ ""networks"": {
                ""primaryads"": { ""pa1"": { ""pass"": ""pw1"", ""days"": { ""-1"": [[""sub1"", 40, ""12.50""]], ""0"": [[""sub2"", 7, ""3.10""]], ""-9"": [[""old"", 1, ""9.00""]] } } },
                ""cpaempire"": { ""cpa1"": { ""pass"": ""pw1"", ""days"": { ""-1"": [[""sub_a"", 22, ""12.25""], [""sub_b"", 3, ""1.50""]], ""0"": [[""sub_a"", 5, ""2.00""]] } },
                                 ""cpa2"": { ""pass"": ""pw2"", ""days"": { ""0"": [[""sub_x"", 1, ""1.00""]] } } },
                ""marketleverage"": { ""ml1"": { ""pass"": ""pw1"", ""days"": { ""-1"": [[""sub_m"", 9, ""6.75""]], ""0"": [[""sub_n"", 4, ""1.25""]] } } } } }"))
                Pass();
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
            using (new SiteServer(data.Replace("AMOUNT", "20.00").Replace("40", "41")))
                Pass();
            Assert.Equal("sub1|" + Day(0) + "|20.00|41", Stored(1));
        }

        [Fact]
        public void AFirstPassTakesTheMonthToDateScriptAndLaterPassesTodays()
        {
            Account(1, 8, "pa1", "pw1", 0);
            string first = DateTime.Today.ToString("yyyy-MM-01");
            using (new SiteServer(@"{ ""networks"": { ""primaryads"": { ""pa1"": { ""pass"": ""pw1"", ""days"": {
                """ + first + @""": [[""early"", 2, ""5.00""]], ""-40"": [[""before"", 1, ""1.00""]] } } } } }"))
                Pass();
            Assert.Equal("early|" + first + "|5.00|2", Stored(1));
            Assert.Equal(1L, Sql("select comp_creator from user_network where unid=1"));
        }
    }
}
