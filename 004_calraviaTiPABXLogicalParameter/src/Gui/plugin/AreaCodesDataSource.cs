namespace calravia.TiPABX.LogicalParameter.Gui.plugin
{
    /// <summary>
    /// One row of an area-codes grid: its position and the code.
    /// </summary>
    internal class AreaCodesDataSource
    {
        public int Ordinal { get; set; }

        public string AreaCode { get; set; }

        public AreaCodesDataSource(int ordinal, string areaCode)
        {
            Ordinal = ordinal;
            AreaCode = areaCode;
        }
    }
}
