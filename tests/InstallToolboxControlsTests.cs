/*
 * Runs the installer with -Install and then -UnInstall on a temp folder, with IIS_VROOTS naming a
 * file where the virtual directory record can be read back.
 */
using System.IO;
using Xunit;

namespace Tests
{
    public class InstallToolboxControlsTests
    {
        [Fact]
        public void InstallRecordsTheVirtualDirectoryAndUninstallRemovesIt()
        {
            string dir = Repo.NewTempFolder();
            string vroots = Path.Combine(dir, "vroots");
            string exe = Repo.Out("InstallToolboxControls", "InstallToolboxControls.exe");
            string output;

            Repo.Run(exe, "-Install \"" + dir + "\"", out output, "IIS_VROOTS", vroots);
            Assert.Contains("Done.", output);
            // The record is the name, a tab, then the folder.
            Assert.Equal("CyriTiaSample\t" + dir, File.ReadAllText(vroots).Trim());

            Repo.Run(exe, "-UnInstall \"" + dir + "\"", out output, "IIS_VROOTS", vroots);
            // Uninstalling removes the record and leaves the file empty.
            Assert.Equal("", File.ReadAllText(vroots).Trim());
        }
    }
}
