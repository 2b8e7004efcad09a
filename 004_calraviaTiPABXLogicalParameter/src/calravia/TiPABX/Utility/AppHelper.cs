using System;

using CalraVia.Core.Logging;

using calravia.TiPABX.Managers;

namespace calravia.TiPABX.Utility
{
    /// <summary>
    /// Holds the application's logger, controller and managers. MainForm.InitManagers fills the
    /// managers; Program.Main sets the logger before MainForm is built.
    /// </summary>
    static class AppHelper
    {
        internal static Logger MyLogger;

        internal static AppController Controller;

        internal static WizardManager WizardManager;

        internal static StatusbarManager StatusBarManager;

        internal static ProjectValidityManager PrjValidityManager;

        internal static ProjectFileManager PrjManager;

        internal static LogParScenariManager LPScenariManager;

        internal static IXNONIXManager IXNONIXManager;

        internal static FinalStepManager FSManager;
    }
}
