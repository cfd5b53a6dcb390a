/*
 * Installer component run by the setup's install step (RunInstaller(true)). After the base
 * install, it copies PCLink7_config and PCLink7_default from the installed assembly's folder into
 * a PCLink7 folder under the user's Personal (Documents) folder. Any failure while copying is
 * shown in a message box and is not rethrown.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Windows.Forms;
using System.IO;

namespace PCLink7
{
    [RunInstaller(true)]
    public class Installer1 : System.Configuration.Install.Installer
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion

        public Installer1() : base()
        {
            // この呼び出しはデザイナで必要です。
            InitializeComponent();
        }

        public override void Install(IDictionary stateSaver)
        {
            // The base install runs first, so the standard install steps finish before any file is
            // copied.
            base.Install(stateSaver);

            try
            {
                // The AssemblyPath context parameter is the full path of the installed assembly,
                // and its directory holds the two source files.
                string sDir = Path.GetDirectoryName(Context.Parameters["AssemblyPath"]);
                string sFromFile = sDir + "\\PCLink7_config";
                string sOutDir = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\PCLink7";
                if (!File.Exists(sOutDir))
                {
                    // Directory.CreateDirectory succeeds without error when the folder already
                    // exists.
                    Directory.CreateDirectory(sOutDir);
                }
                string sToFile = sOutDir + "\\PCLink7_config";
                // The config is copied only when the source exists and the user folder has no copy
                // yet, so a reinstall keeps the user's existing settings.
                if (File.Exists(sFromFile) && !File.Exists(sToFile))
                {
                    File.Copy(sFromFile, sToFile);
                }

                string sDefaultFile = sDir + "\\PCLink7_default";
                string sOutDefaultFile = sOutDir + "\\PCLink7_default";
                // The default file is overwritten on every install. If the source is missing,
                // File.Copy throws and the catch below reports it.
                File.Copy(sDefaultFile, sOutDefaultFile, true);
            }
            catch (Exception ex)
            {
                // The exception is swallowed here, so Install returns normally and the
                // installation continues.
                MessageBox.Show("Copying PCLink7_config/default file Error:" + ex.Message);
            }
        }

        public override void Commit(System.Collections.IDictionary savedState) {
        }

    }
}
