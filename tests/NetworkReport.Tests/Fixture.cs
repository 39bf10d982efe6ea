/*
 * Gives each test a throwaway database folder plus helpers to run SQL on it and to reach
 * non-public form members by reflection. The constructor must set DataDirectory before any program
 * code opens a connection, and Dispose removes the folder afterwards.
 */
using System;
using System.IO;
using System.Reflection;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NetworkReport.Tests
{
    // Each test gets a fresh Network.mdb made from Network.sql, found by both programs through |DataDirectory|.
    public abstract class DatabaseTest : IDisposable
    {
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "nrtest-" + Guid.NewGuid().ToString("N"));

        protected DatabaseTest()
        {
            Directory.CreateDirectory(Folder);
            // DataDirectory is process-wide AppDomain data, which is why test parallelization is
            // switched off for the assembly.
            AppDomain.CurrentDomain.SetData("DataDirectory", Folder);
            Sql(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Network.sql")));
        }

        /// <summary>
        /// A new connection is opened per call, so nothing stays open between statements; values
        /// bind positionally to '?' in the order given.
        /// </summary>
        protected object Sql(string text, params object[] values)
        {
            using (var con = new SqliteConnection("Data Source=" + Path.Combine(Folder, "Network.mdb")))
            {
                con.Open();
                using (var cmd = new SqliteCommand(text, con))
                {
                    foreach (object v in values) cmd.Parameters.Add(new SqliteParameter { Value = v });
                    return cmd.ExecuteScalar();
                }
            }
        }

        protected static object Field(object target, string name)
        {
            // A misspelled name makes GetField return null and this line throw
            // NullReferenceException.
            return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        protected static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        public virtual void Dispose()
        {
            // A folder that is still in use is left behind rather than failing the test.
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
