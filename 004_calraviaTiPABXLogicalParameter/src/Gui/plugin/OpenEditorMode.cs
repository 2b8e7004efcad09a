namespace calravia.TiPABX.LogicalParameter.Gui.plugin
{
    /// <summary>
    /// How many commands PluginOpenBlocks accepts: one, or up to twenty.
    /// </summary>
    public enum OpenEditorMode
    {
        singleCommand,
        multipleCommands
    }
}
