namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid
{
    /// <summary>
    /// Property ids of one scenario in a grid.
    /// </summary>
    internal struct IdPropScenario
    {
        public int idDescription;
        public int idRispAuto;
        public int idCallinAutOpen;
        public int idRoomMonitor;
        public int idStartOnOpen;
        public int idOpenOnStart;
    }

    /// <summary>
    /// Property ids of one extension in a grid.
    /// </summary>
    internal struct IdPropDerivato
    {
        public int idLDer;
        public int idCitoEnable;
        public int idCitoServiceEnable;
        public int idGenericCall;
        public int idPluginLinIn;
        public int idPluginLinOut;
        public int idCitoGenericCall;
    }

    /// <summary>
    /// Property ids of one open command in a grid.
    /// </summary>
    internal struct IdPropOpenCommand
    {
        public int idEnable;
        public int idCommand;
        public int idDescription;
        public int idOpen;
        public int idTxtIn;
        public int idTxtOut;
    }

    /// <summary>
    /// Property ids of one supplier in a grid.
    /// </summary>
    internal struct IdPropSuppliers
    {
        public int idEnable;
        public int idDescription;
        public int idCode;
        public int idLCREnabled;
    }

    /// <summary>
    /// Property ids of one urban line in a grid.
    /// </summary>
    internal struct IdPropLineaUrbana
    {
        public int idId;
        public int idDosaCito1;
        public int idDosaCito2;
        public int idDosaChGen;
        public int idTeleattivabile;
        public int idNumSquilli;
        public int idFaxSwitch;
    }
}
