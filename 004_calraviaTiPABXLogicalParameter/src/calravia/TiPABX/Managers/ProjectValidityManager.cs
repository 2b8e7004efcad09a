using System;
using System.Collections.Generic;
using System.Windows.Forms;

using calravia.TiPABX.Utility;

namespace calravia.TiPABX.Managers
{
    /// <summary>
    /// Checks the logical parameters of the working project and shows the result on the status
    /// bar.
    /// </summary>
    class ProjectValidityManager
    {
        public ProjectValidityManager()
        {
        }

        /// <summary>
        /// Returns true if the project has neither invalid rules nor invalid logical parameters.
        /// </summary>
        internal bool CheckValidity(IWin32Window owner)
        {
            List<string> invalidRule;
            List<string> invalidLP;

            AppHelper.LPScenariManager.IsProjectValid(owner, out invalidRule, out invalidLP);

            bool valid = invalidRule.Count == 0 && invalidLP.Count == 0;
            AppHelper.StatusBarManager.SetValidity(valid);
            return valid;
        }
    }
}
