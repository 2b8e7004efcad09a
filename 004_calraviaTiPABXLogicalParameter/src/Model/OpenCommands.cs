/*
 * Holds an ordered list of OpenCommand entries and writes each one inside its own numbered cmd
 * element.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;

namespace calravia.TiPABX.LogicalParameter.Model
{
    class OpenCommands
    {
        public string Description { get; set; }

        public List<OpenCommand> Commands { get; set; }

        public OpenCommands()
        {
            Description = OpenCommandsDescriptor.Description;
            Commands = new List<OpenCommand>();
        }

        public void AddCommand(OpenCommand command)
        {
            Commands.Add(command);
        }

        public string ToXML(int indent)
        {
            StringBuilder result = new StringBuilder();
            // Numbering is 1-based by list position, so the second command is wrapped in cmd_2; an
            // empty list returns an empty string.
            for (int i = 1; i <= Commands.Count; i++)
            {
                result.AppendLine(StrUt.Indent(indent) + "<cmd_" + i.ToString() + ">");
                // The command's fields are indented two more than its cmd_N tags.
                result.AppendLine(Commands[i - 1].ToXML(indent+2));
                result.AppendLine(StrUt.Indent(indent) + "</cmd_" + i.ToString() + ">");
            }
            return result.ToString();
        }
    }
}
