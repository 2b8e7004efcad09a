/*
 * Describes one command entry and serialises it, turning the Open text into numeric object and
 * command IDs along the way. It looks first in the PluginOpenBlocks lists and falls back to
 * OpenParserUtility when the text is not listed there.
 */
using System;
using System.ComponentModel;
using System.Text;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Descriptor;
using calravia.TiPABX.LogicalParameter.Gui.PropGrid.Converter;
using calravia.TiPABX.LogicalParameter.Gui.plugin;

namespace calravia.TiPABX.LogicalParameter.Model
{
    class OpenCommand
    {
        public int Enable { get; set; }

        public string Description { get; set; }

        public int Command { get; set; }

        public string Open { get; set; }

        public string TextIn { get; set; }

        public string TextOut { get; set; }

        public string ToXML(int indent)
        {
            // -1 marks an unresolved ID, and ToXML writes any negative value as an empty element.
            int objectId = -1;
            int commandId = -1;
            int selectIndex = -1;

            StringBuilder result = new StringBuilder();
            result.AppendLine(StrUt.Indent(indent) + "<abil>" + Enable.ToString() + "</abil>");
            result.AppendLine(StrUt.Indent(indent) + "<descr>" + Description + "</descr>");
            result.AppendLine(StrUt.Indent(indent) + "<cmd>" + Command.ToString() + "</cmd>");
            
            // commandList, objectIDList and commandIDList are read as parallel lists, so the same
            // index must refer to the same command in all three.
            selectIndex = PluginOpenBlocks.commandList.IndexOf(Open);
            if (selectIndex >= 0)
            {
                objectId = Convert.ToInt32(PluginOpenBlocks.objectIDList[selectIndex]);
                commandId = Convert.ToInt32(PluginOpenBlocks.commandIDList[selectIndex]);
            }
            else
            {
                // Both values are out parameters, so whatever the utility returns replaces the -1
                // defaults.
                CalraVia.GUI.Plugins.OpenParser2.OpenParserUtility.GetIdsByOpenCommand(Open, out objectId, out commandId);
            }

            result.AppendLine(StrUt.Indent(indent+2) + "<action>");
            // These children share the indent of the action element itself and are not nested one
            // level deeper.
            result.AppendLine(StrUt.Indent(indent+2) + "<open>" + Open + "</open>");
            result.AppendLine(StrUt.Indent(indent+2) + "<objectID>" + (objectId >= 0 ? objectId.ToString() : string.Empty) + "</objectID>");
            result.AppendLine(StrUt.Indent(indent+2) + "<commandID>" + (commandId >= 0 ? commandId.ToString() : string.Empty) + "</commandID>");
            result.AppendLine(StrUt.Indent(indent+2) + "</action>");
            result.AppendLine(StrUt.Indent(indent) + "<txt_in>" + TextIn + "</txt_in>");
            result.AppendLine(StrUt.Indent(indent) + "<txt_out>" + TextOut + "</txt_out>");

            return result.ToString();
        }
    }
}
