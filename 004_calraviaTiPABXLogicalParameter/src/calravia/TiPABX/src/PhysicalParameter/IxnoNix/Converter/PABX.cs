namespace calravia.TiPABX.src.PhysicalParameter.IxnoNix.Converter
{
    /// <summary>
    /// Settings of the PABX command (page Main, item PABXCmd) written to pabx_parameters/pabx.
    /// </summary>
    class PABX
    {
        public string PWDAdmin { get; set; }
        public string PWDUser { get; set; }
        public string Nation { get; set; }
    }
}
