using System;
using System.Collections;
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
            Program.Start();
        }

        [Fact]
        public void SettingAndConnectionStringRoundTripThroughTheConfigFile()
        {
            AppConfig config = new AppConfig();
            string key = "TestKey" + Guid.NewGuid().ToString("N");
            Assert.Null(config.GetAppSetting(key));
            config.UpdateAppSetting(key, "1");
            config.UpdateAppSetting(key, "2");
            Assert.Equal("2", new AppConfig().GetAppSetting(key));
            Assert.Contains(key, File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile));

            int dbType = new Random().Next(100, 100000);
            Assert.Equal("", config.GetUserConnStr(dbType));
            config.AddUserConnStr(dbType, "Server=a;Database=b");
            config.UpdateUserConnStr(dbType, "Server=c;Database=d");
            Assert.Equal("Server=c;Database=d", new AppConfig().GetUserConnStr(dbType));
            Assert.DoesNotContain("Server=c", File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile));
        }

        [Fact]
        public void PlainConnectionStringReadsBackTheSameAfterProtection()
        {
            string file = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            int dbType = new Random().Next(100000, 200000);
            Configuration plain = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            plain.ConnectionStrings.ConnectionStrings.Add(new ConnectionStringSettings("DBConnStr" + dbType, "Server=plain;Pwd=x"));
            plain.Save(ConfigurationSaveMode.Modified);
            AppConfig config = new AppConfig();
            config.ToggleConnStrProtection(true);
            Assert.DoesNotContain("Server=plain", File.ReadAllText(file));
            Assert.Equal("Server=plain;Pwd=x", config.GetUserConnStr(dbType));
        }

        [Fact]
        public void ZipThenExtractGivesBackTheFiles()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            ArrayList files = new ArrayList();
            for (int i = 0; i < 2; i++)
            {
                string file = Path.Combine(dir, "table" + i + ".txt");
                File.WriteAllText(file, "line " + i + new string('x', 3000 * i));
                files.Add(file);
            }
            string zip = Path.Combine(dir, "export.zip");
            ZipUtil.Zip(zip, files);
            string outDir = Path.Combine(dir, "out");
            ZipUtil.Extract(zip, outDir);
            for (int i = 0; i < 2; i++)
                Assert.Equal(File.ReadAllText((string)files[i]), File.ReadAllText(Path.Combine(outDir, "table" + i + ".txt")));
        }
    }
}
