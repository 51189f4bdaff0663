using System;
using System.ComponentModel;
using System.Configuration.Install;
using Microsoft.Win32;
using System.IO;
using System.Reflection;


namespace Raltafen.Utilities.Controls
{
    /// <summary>
    /// Marks this class so installation tools such as installutil run it when the assembly is
    /// installed.
    /// </summary>
    [RunInstaller(true)]
    public class Installer : System.Configuration.Install.Installer
    {
        // Registry key for the Raltafen.Controls assembly folder
        private const string regKey = @"SOFTWARE\Microsoft\.NETFramework\AssemblyFolders\Raltafen.Controls";

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public Installer() {
            // This call is required by the Designer.
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
        }
        #endregion

        #region Installer Override
        /// <summary>
        /// Stores registry configuration information for Raltafen.Controls Assembly
        /// </summary>
        /// <param name="stateSaver"></param>
        public override void Install(System.Collections.IDictionary stateSaver)
        {
            base.Install(stateSaver);

            // Open Raltafen.Control Registry Key.
            RegistryKey regRaltafenControlsKey = GetKey(Registry.LocalMachine, regKey, true);
            // The recorded folder is wherever this assembly was loaded from, so the key follows
            // the installed location.
            string installDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            // Store Raltafen.Controls Base Directory (same as install directory here)
            regRaltafenControlsKey.SetValue(null, installDir);
            regRaltafenControlsKey.Close();
        }

        // These methods are used for opening or creating the registry keys
        private RegistryKey GetKey(RegistryKey root, string keyName, bool create)
        {
            RegistryKey rk = root;
            try
            {
                // The key path is walked one level at a time. On Windows the directory separator
                // is the backslash used in registry paths.
                foreach (string subKeyName in keyName.Split(Path.DirectorySeparatorChar))
                {
                    RegistryKey subKey = GetSubKey(rk, subKeyName, create);
                    // Each level walked past is closed; the root belongs to the caller.
                    if (rk != root)
                        rk.Close();
                    rk = subKey;
                    // When create is false, this stops at the first missing level and returns
                    // null.
                    if (rk == null)
                        break;
                }
            }
            catch (Exception ex)
            {
                // Failures are wrapped in InstallException so the install framework treats the
                // install as failed.
                throw new InstallException("Could not retrieve registry key", ex);
            }
            return rk;
        }

        private RegistryKey GetSubKey(RegistryKey baseKey, string subKeyName, bool create)
        {
            RegistryKey rk = null;
            try
            {
                // Opened writable so the final key can take SetValue. Missing levels are created
                // only when create is true.
                rk = baseKey.OpenSubKey(subKeyName, true);
                if (rk == null)
                    if (create)
                        rk = baseKey.CreateSubKey(subKeyName);
            }
            catch (Exception ex)
            {
                throw new InstallException("Could not retrieve registry subkey", ex);
            }
            return rk;
        }

        #endregion

    }
}
