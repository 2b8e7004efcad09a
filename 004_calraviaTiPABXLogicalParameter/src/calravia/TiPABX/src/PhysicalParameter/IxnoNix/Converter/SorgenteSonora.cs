namespace calravia.TiPABX.src.PhysicalParameter.IxnoNix.Converter
{
    /// <summary>
    /// The sound source command (page Main, item SogenteSonCmd) written to pabx_parameters/mus_lin/mus_lin.
    /// </summary>
    class SorgenteSonora
    {
        public string ID { get; set; }
        public string Active { get; set; }
    }
}
