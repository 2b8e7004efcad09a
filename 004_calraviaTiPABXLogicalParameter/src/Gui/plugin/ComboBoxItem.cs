namespace calravia.TiPABX.LogicalParameter.Gui.plugin
{
    /// <summary>
    /// Classe di appoggio per gestire i combobox.
    /// </summary>
    internal class ComboBoxItem
    {
        /// <summary>
        /// ToString returns Description so a combobox holding these items shows the description
        /// text, while Id stays available for lookups.
        /// </summary>
        internal int Id { get; set; }
        internal string Description { get; set; }
        internal ComboBoxItem(int id, string desc)
        {
            Id = id;
            Description = desc;
        }
        public override string ToString()
        {
            return Description;
        }
    }
}
