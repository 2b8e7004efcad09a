namespace calravia.TiPABX.src.PhysicalParameter.IxnoNix.Converter
{
    /// <summary>
    /// Settings of the VCT command (page Main, item VCTCmd) written to pabx_parameters/sistema_2_fili.
    /// </summary>
    class VCT
    {
        public string Presenza { get; set; }
        public string PresenzaPI { get; set; }
        public string DurataChiamata { get; set; }
        public string PEChiamante { get; set; }
        public string CITO1 { get; set; }
        public string CITO2 { get; set; }
        public string videoCITO11 { get; set; }
        public string videoCITO12 { get; set; }
        public string videoCITO13 { get; set; }
        public string videoCITO21 { get; set; }
        public string videoCITO22 { get; set; }
        public string videoCITO23 { get; set; }
    }
}
