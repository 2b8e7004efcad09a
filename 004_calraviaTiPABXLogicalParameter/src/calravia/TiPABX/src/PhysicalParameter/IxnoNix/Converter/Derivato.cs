namespace calravia.TiPABX.src.PhysicalParameter.IxnoNix.Converter
{
    /// <summary>
    /// An extension (items BTDerCmd / NoBTDerCmd of the Derivati pages) written to
    /// pabx_parameters/derivati/derivato.
    /// </summary>
    class Derivato
    {
        public string ID { get; set; }
        public string LDer { get; set; }
        public string Descrizione { get; set; }
        public string IsCalraVia { get; set; }
        public TipoDerivato tipo { get; set; }
        public string BloccoChiamIntern { get; set; }
        public string BloccoChiamProg { get; set; }
        public string RoomMonitor { get; set; }
        public string CidSMS { get; set; }
        public string AbLocCall { get; set; }
        public string BloccoChiamCell { get; set; }
        public string AbCallAdv { get; set; }
        public string Master_PostoOperatore { get; set; }
        public string Group { get; set; }
    }
}
