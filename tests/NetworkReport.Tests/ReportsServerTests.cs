/*
 * Checks the desktop program's server calls against a local site server fed from a JSON string:
 * account validation, the version the server reports and its update file list, including the "No
 * Updates" answer when that list is empty.
 */
using Xunit;
using Desktop = NetworkReport.Program;

namespace NetworkReport.Tests
{
    public class ReportsServerTests : DatabaseTest
    {
        /// <summary>
        /// One account, version 2.5 and two update files, which file_retrive is expected to join
        /// with a bare comma and no space.
        /// </summary>
        const string Data = @"{ ""accounts"": { ""alice"": { ""pass"": ""secret"", ""name"": ""Alice"", ""email"": ""a@example.com"" } },
            ""version"": ""2.5"", ""updates"": [""NetworkReport.exe"", ""engine.dll""] }";

        [Fact]
        public void ValidateUserAcceptsTheStoredAccountAndRefusesAWrongPassword()
        {
            using (new SiteServer(Data))
            {
                var p = new Desktop();
                Assert.True(p.IsConnectionAvailable());
                Assert.True(p.Validate_User("alice", "secret"));
                Assert.False(p.Validate_User("alice", "wrong"));
                Assert.False(p.Validate_User("bob", "secret"));
            }
        }

        [Fact]
        public void CheckUpdateAndFileRetriveReturnTheServersVersionAndFiles()
        {
            using (new SiteServer(Data))
            {
                var p = new Desktop();
                Assert.Equal("2.5", p.check_update());
                Assert.Equal("NetworkReport.exe,engine.dll", p.file_retrive());
            }
            // This second server starts only after the first is disposed, and its constructor
            // repoints the proxy settings at its own port.
            using (new SiteServer(@"{ ""version"": ""2.5"", ""updates"": [] }"))
                Assert.Equal("No Updates", new Desktop().file_retrive());
        }
    }
}
