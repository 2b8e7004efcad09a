using System;
using System.IO;
using System.Windows.Forms;

using CalraVia.Core.Logging;
using CalraVia.GUI.Template.v2;

using calravia.TiPABX.Managers;
using calravia.TiPABX.Utility;

namespace calravia.TiPABX
{
    static class Program
    {
        /// <summary>
        /// Setting (environment variable) naming the base folder of the application folders; by
        /// default they lie in the program folder.
        /// </summary>
        internal const string BaseFolderSetting = "TIPABX_FOLDER";

        internal const string DefaultLanguage = "it";

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Init();
            Application.Run(new MainForm());
        }

        /// <summary>
        /// Sets up what MainForm's constructor reads: folders, logger, string table and theme.
        /// </summary>
        internal static void Init()
        {
            string baseFolder = Environment.GetEnvironmentVariable(BaseFolderSetting);
            AppFolderManager.Init(String.IsNullOrEmpty(baseFolder) ? AppDomain.CurrentDomain.BaseDirectory : baseFolder);

            AppHelper.MyLogger = new Logger(Path.Combine(AppFolderManager.BaseFolder, "TiPABX.log"));

            GenericUtility.ChangeLanguage(DefaultLanguage);

            GenericUtility.ThemeParser = new BTThemeParser();
        }
    }
}
