using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ExamSystem.Controler;
using ExamSystem.Data;
using ExamSystem.Helper;
using ExamSystem.UI;
using Xunit;

namespace ExamSystem.Tests
{
    public class UpdateAndGuardTests
    {
        [Fact]
        public void UpdaterReportsOnlyANewerVersionOnTheUpdateSite()
        {
            // The local update list sits next to the binaries, and its Url node names the update
            // site.
            string local = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateList.xml");
            string folder = Path.Combine(Path.GetTempPath(), "updater_" + Guid.NewGuid().ToString("N"));
            var updater = new AppUpdater { UpdaterUrl = new XmlFiles(local).GetNodeValue("//Url") + "/UpdateList.xml" };
            try
            {
                // The site's list is downloaded into a temporary folder and compared against the
                // local one.
                updater.DownAutoUpdateFile(folder);
                string server = Path.Combine(folder, "UpdateList.xml");
                var files = new Hashtable();
                // A positive count means updates exist, and files maps each file name to its newer
                // version.
                Assert.True(updater.CheckForUpdate(server, local, ref files) > 0);
                Assert.Equal("1.0.1", files["ExamSystem.UI.exe"]);

                // A local list already at the site's version: nothing to update.
                string same = Path.Combine(folder, "Local.xml");
                // Only the version is copied from the site's list, and the Files element is empty.
                File.WriteAllText(same, "<AutoUpdater><Application><Version>" + new XmlFiles(server).GetNodeValue("//Application/Version") +
                    "</Version></Application><Files /></AutoUpdater>");
                files.Clear();
                Assert.Equal(0, updater.CheckForUpdate(server, same, ref files));
                Assert.Empty(files);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ProcessCheckKillsAListedProcessAndNamesIt()
        {
            // A copy of sleep named after a key of ini.dll's process list.
            string folder = Path.Combine(Path.GetTempPath(), "guard_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // A copy of /bin/sleep is given a name from the guarded process list, so the test
            // needs a Unix system.
            string exe = Path.Combine(folder, "anydesk");
            File.Copy("/bin/sleep", exe);
            var listed = Process.Start(new ProcessStartInfo(exe, "600") { UseShellExecute = false });
            try
            {
                // Waits up to 50 × 100 ms = 5 s for the process to show up by name.
                for (int i = 0; i < 50 && Process.GetProcessesByName("anydesk").Length == 0; i++)
                {
                    Thread.Sleep(100);
                }
                // CheckProcess throws with the process name in its message and ends the process.
                // WaitForExit confirms the process ended.
                var ex = Assert.Throws<Exception>(() => new DataCom().CheckProcess());
                Assert.Contains("anydesk", ex.Message);
                Assert.True(listed.WaitForExit(5000));
            }
            finally
            {
                // The process is killed here only if the check left it running.
                if (!listed.HasExited)
                {
                    listed.Kill();
                }
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void LockDownHooksSwallowCtrlAndTheWindowsKeys()
        {
            // Outside debug mode the exam window is built even when no paper is loaded.
            SystemConfig.ObjectSystemConfigEntity.IsDebug = false;
            DataBaseConfig.CurExaminee = Sample.Examinee();
            DataBaseConfig.CurExamPaper = null;
            using (var form = new ExamForm())
            {
                ScreenTests.StopClocks(form);
                foreach (var key in new[] { Keys.LControlKey, Keys.RControlKey, Keys.LWin })
                {
                    // Both the program-wide hook and the exam window's hook must report Ctrl and
                    // Win keys as swallowed. An ordinary letter passes through.
                    Program.KeyPress(new KeyboardHookLib.HookStruct { vkCode = (int)key }, out bool program);
                    form.KeyPress(new KeyboardHookLib.HookStruct { vkCode = (int)key }, out bool exam);
                    Assert.True(program && exam, key.ToString());
                }
                Program.KeyPress(new KeyboardHookLib.HookStruct { vkCode = (int)Keys.A }, out bool letter);
                Assert.False(letter);
            }
        }
    }
}
