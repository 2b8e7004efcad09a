/*
 * Models a profile with an ID, a description and an ordered list of timed actions, each a pair of
 * Time and Command strings. It is serialised as a profile element with numbered act_N children.
 */
using System.Collections.Generic;
using System.Text;

namespace calravia.TiPABX.LogicalParameter.Model
{
    public class Profile
    {
        public int ID { get; set; }

        public string Descr { get; set; }

        public List<ProfileAction> Actions { get; set; }

        public Profile()
        {
            Actions = new List<ProfileAction>();
        }

        /// <summary>
        /// Builds a ProfileAction from the two strings, while the other overload adds an existing
        /// action as it is.
        /// </summary>
        public void AddAction(string t, string cmd)
        {
            ProfileAction pa = new ProfileAction();
            pa.Time = t;
            pa.Command = cmd;
            Actions.Add(pa);
        }

        public void AddAction(ProfileAction action)
        {
            Actions.Add(action);
        }

        public string ToXML(int indent)
        {
            StringBuilder result = new StringBuilder();

            result.AppendLine(StrUt.Indent(indent) + "<profile>");
            result.AppendLine(StrUt.Indent(indent+2) + "<ID>" + ID + "</ID>");
            result.AppendLine(StrUt.Indent(indent+2) + "<descr>" + Descr + "</descr>");
            for (int i = 1; i <= Actions.Count; i++)
            {
                // ProfileAction.ToXML returns whole lines, so the opening act_N tag shares a line
                // with the indent and t element, and the closing tag follows the newline of the
                // cmd line. With indent 0, the act tag sits at 2 and the t element gets indent 4.
                result.AppendLine(StrUt.Indent(indent+2) + "<act_" + i + ">" + Actions[i-1].ToXML(indent+2) + "</act_" + i + ">");
            }
            result.AppendLine(StrUt.Indent(indent) + "</profile>");

            return result.ToString();
        }
    }

    public class ProfileAction
    {
        public string Time { get; set; }

        public string Command { get; set; }

        public string ToXML(int indent)
        {
            StringBuilder result = new StringBuilder();

            result.AppendLine(StrUt.Indent(indent+2) + "<t>" + Time + "</t>");
            result.AppendLine(StrUt.Indent(indent+2) + "<cmd>" + Command + "</cmd>");

            return result.ToString();
        }
    }
}
