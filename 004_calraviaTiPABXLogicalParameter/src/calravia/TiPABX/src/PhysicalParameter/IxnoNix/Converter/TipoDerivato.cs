namespace calravia.TiPABX.src.PhysicalParameter.IxnoNix.Converter
{
    /// <summary>
    /// The kind of an extension, written to derivato/tipo_derivato.
    /// </summary>
    class TipoDerivato
    {
        public string Segreteria { get; set; }
        public string Fax { get; set; }
        public string Modem { get; set; }
        public string PostoOperatore { get; set; }
    }
}
