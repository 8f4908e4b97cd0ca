using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;
using VAr_Min_Companion_Software;
using Xunit;

namespace VArMin.Tests
{
    /// <summary>
    /// Start-up of the main window (constructor and Load under Mono, against a folder without databases) and
    /// Help > Save Support File.
    /// </summary>
    [Collection("Program")]
    public class StartTests : IDisposable
    {
        // The program keeps its databases beside the exe: office creates them in the current directory, dBase
        // reads them from Application.StartupPath (under the test host, the host's own folder). Both are made
        // the same folder, as when the program is started from its folder; the files are removed afterwards.
        static readonly string[] Dbs = { "varmin.accdb", "vartrend.accdb" };
        readonly string oldDir = Directory.GetCurrentDirectory();

        public StartTests()
        {
            Directory.SetCurrentDirectory(Application.StartupPath);
            DeleteDbs();
        }

        public void Dispose()
        {
            DeleteDbs();
            Directory.SetCurrentDirectory(oldDir);
        }

        static void DeleteDbs()
        {
            foreach (string n in Dbs) File.Delete(Path.Combine(Application.StartupPath, n));
        }

        [Fact]
        public void MainWindowStartsAndLoadCreatesDatabases()
        {
            var mdi = new mdiVArMin();
            try
            {
                mdi.Show();   // raises Load: databases, connection attempt, timers
                foreach (string n in Dbs) Assert.True(File.Exists(Path.Combine(Application.StartupPath, n)), n);
                Assert.Same(mdi, global.mdv);
                var status = (StatusStrip)mdi.Controls["ssMDI"];
                Assert.NotEqual("", status.Items["tss0"].Text);   // the connection attempt's answer
                comStatus.stop();   // started last in Load
            }
            finally
            {
                mdi.tenab(false);
                mdi.Close();
                mdi.Dispose();
            }
        }

        [Fact]
        public void SaveSupportFileZipsDatabasesAndLog()
        {
            string dir = Path.Combine(Path.GetTempPath(), "varmin-support-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The program's RollingFileAppender (App.config), writing into the temp folder.
            var appender = new RollingFileAppender
            {
                Name = "RollingFileAppender",
                File = Path.Combine(dir, "VAr-Min.log"),
                AppendToFile = true,
                Layout = new PatternLayout("%message%newline")
            };
            appender.ActivateOptions();
            BasicConfigurator.Configure(appender);
            try
            {
                LogManager.GetLogger(typeof(StartTests)).Info("support file test");
                office.zCreateDBs();
                string zipPath = Path.Combine(dir, "out", "support.zip");   // folder made by the writer

                SupportZipHelpers.WriteSupportZip(zipPath);

                using (ZipArchive zip = ZipFile.OpenRead(zipPath))
                {
                    var names = zip.Entries.Select(e => e.Name).ToList();
                    Assert.Contains("varmin.accdb", names);
                    Assert.Contains("vartrend.accdb", names);
                    using (var r = new StreamReader(zip.GetEntry("VAr-Min.log").Open()))
                        Assert.Contains("support file test", r.ReadToEnd());
                }
            }
            finally
            {
                LogManager.GetRepository().ResetConfiguration();
                appender.Close();
                Directory.Delete(dir, true);
            }
        }
    }
}
