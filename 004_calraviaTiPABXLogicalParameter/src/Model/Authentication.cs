/*
 * Holds the security authentication settings. Its description comes from the setup descriptor and
 * its open password starts empty. It serialises only that password, as one indented pwd_open
 * element.
 */
using System.Text;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;

namespace calravia.TiPABX.LogicalParameter.Model
{
    class Authentication
    {
        public string Description
        {
            get;
            set;
        }

        public string PwdOpen
        {
            get;
            set;
        }
        public Authentication()
        {
            Description = SetupDescriptor.SecurityAuthenticationDescription;
            PwdOpen = string.Empty;
        }

        /// <summary>
        /// The element is indented two more than the given level, and no enclosing element is
        /// written here, so the caller supplies it.
        /// </summary>
        public string ToXML(int indent)
        {
            StringBuilder authSb = new StringBuilder();
            // The password is written with XML escaping, and an empty one gives an empty
            // element.
            authSb.AppendLine(StrUt.Indent(indent + 2) + "<pwd_open>" + System.Security.SecurityElement.Escape(PwdOpen) + "</pwd_open>");
            return authSb.ToString();
        }
    }
}
