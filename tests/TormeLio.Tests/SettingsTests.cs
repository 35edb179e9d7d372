/*
 * Checks that turning on connection string protection hides a plain connection string saved in the
 * configuration file, while AppConfig still reads it back unchanged. Tests run one at a time
 * because they share that file.
 */
using System;
using System.Configuration;
using System.IO;
using TormeLio.Utilities;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TormeLio.Tests
{
    public class SettingsTests
    {
        public SettingsTests()
        {
            // Does the program's first start only once per process; later calls return at once.
            Program.Start();
        }

        [Fact]
        public void PlainConnectionStringReadsBackTheSameAfterProtection()
        {
            string file = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            // The random suffix makes it unlikely that the key already exists.
            int dbType = new Random().Next(100000, 200000);
            Configuration plain = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            plain.ConnectionStrings.ConnectionStrings.Add(new ConnectionStringSettings("DBConnStr" + dbType, "Server=plain;Pwd=x"));
            plain.Save(ConfigurationSaveMode.Modified);
            AppConfig config = new AppConfig();
            config.ToggleConnStrProtection(true);
            Assert.DoesNotContain("Server=plain", File.ReadAllText(file));
            Assert.Equal("Server=plain;Pwd=x", config.GetUserConnStr(dbType));
        }
    }
}
