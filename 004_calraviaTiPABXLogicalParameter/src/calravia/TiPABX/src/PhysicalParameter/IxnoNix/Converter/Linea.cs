namespace calravia.TiPABX.src.PhysicalParameter.IxnoNix.Converter
{
    /// <summary>
    /// An outside line (item LineaCmd of the LineeUrbane pages). The settings of the lines command
    /// (page Main, item LineeCmd) are shared by every line, so they are static.
    /// </summary>
    class Linea
    {
        public static string ModAccesso { get; set; }
        public static string MSGAttesa { get; set; }
        public static string LCR { get; set; }
        public static string LocalPref { get; set; }

        public string ID { get; set; }
        public string ModSelezione { get; set; }
    }
}
