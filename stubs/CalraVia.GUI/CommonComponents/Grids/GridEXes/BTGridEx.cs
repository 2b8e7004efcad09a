// Stand-in for the maker's CalraVia.GUI.CommonComponents.Grids.GridEXes.BTGridEx over the Janus GridEX stand-in.
using System.Windows.Forms;
using CalraVia.Core.Validation.NodeListValidation;
using Janus.Windows.GridEX;

namespace CalraVia.GUI.CommonComponents.Grids.GridEXes
{
    /// <summary>A grid that shows the data of one node (SetData, Draw) and checks it (CheckValidity).</summary>
    public abstract class BTGridEx : GridEX
    {
        protected BTGridEx()
        {
        }

        /// <summary>A grid for the node nodeName with the images imageList; no caller reads either back.</summary>
        protected BTGridEx(string nodeName, ImageList imageList)
        {
        }

        public abstract bool CheckValidity();

        public abstract bool CheckValidity(ValidityCheckModes validityCheckMode, out NodeStatus nodeStatus);

        public abstract void SetData(object data);

        public abstract void Draw(string nodeLabel);
    }
}
