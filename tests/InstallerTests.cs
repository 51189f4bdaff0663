/*
 * Checks that installing the control library writes its assembly's folder as the default value of
 * an AssemblyFolders key under HKEY_LOCAL_MACHINE. Install and Commit share one state table, the
 * value is read back, and the key is removed whatever the outcome.
 */
using System.Collections;
using System.ComponentModel;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace Raltafen.Utilities.Controls.Tests
{
    public class InstallerTests
    {
        private const string regKey = @"SOFTWARE\Microsoft\.NETFramework\AssemblyFolders\Raltafen.Controls";

        [Fact]
        public void InstallRecordsTheAssemblyFolder()
        {
            // installutil creates each Installer marked RunInstaller(true), then calls Install and Commit.
            Assert.Contains(RunInstallerAttribute.Yes, typeof(Installer).GetCustomAttributes(typeof(RunInstallerAttribute), false));
            Installer installer = new Installer();
            Hashtable state = new Hashtable();
            try
            {
                installer.Install(state);
                installer.Commit(state);
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(regKey))
                {
                    // GetValue(null) reads the key's unnamed default value.
                    Assert.Equal(Path.GetDirectoryName(typeof(Installer).Assembly.Location), key.GetValue(null));
                }
            }
            finally
            {
                // Passing false keeps the delete quiet when Install failed before creating the
                // key.
                Registry.LocalMachine.DeleteSubKeyTree(regKey, false);
            }
        }
    }
}
