namespace calravia.TiPABX.src.PhysicalParameter.IxnoNix.Converter
{
    /// <summary>
    /// IXNONIX pages of the gui section that ProjectConverter reads (their cid in GetPage).
    /// </summary>
    enum PageType
    {
        Main,
        Derivati1,
        Derivati2,
        Derivati3,
        LineeUrbane,
        LineeUrbane2
    }

    /// <summary>
    /// cid values of the gui section's pages and items, as in part 001's TiPABXGUIEventHandler.
    /// </summary>
    enum TPABXCid
    {
        MainPage = 1,
        DerivatiPage1 = 2,
        LineePage1 = 3,
        PABXPage = 4,
        DerivatiPage2 = 5,
        DerivatiPage3 = 6,
        LineePage2 = 7,
        PABXCmd = 101,
        VCTCmd = 102,
        LineeCmd = 103,
        DerivatiCmd = 104,
        BTDerCmd = 107,
        NoBTDerCmd = 108,
        LineaCmd = 109,
        SogenteSonCmd = 110,
        SetupCmd = 111,
        ScenariCmd = 112,
        BlocksCmd = 113,
        CommandsCmd = 114,
        NationsCmd = 115,
        AddressBookCmd = 116
    }

    class PABX
    {
        public string PWDAdmin;
        public string PWDUser;
        public string Nation;
    }

    class TipoDerivato
    {
        public string Segreteria;
        public string Fax;
        public string Modem;
        public string PostoOperatore;
    }

    class Derivato
    {
        public string ID;
        public string LDer;
        public string Descrizione;
        public string IsCalraVia;
        public TipoDerivato tipo;
        public string BloccoChiamIntern;
        public string BloccoChiamProg;
        public string RoomMonitor;
        public string CidSMS;
        public string AbLocCall;
        public string BloccoChiamCell;
        public string AbCallAdv;
        public string Master_PostoOperatore;
        public string Group;
    }

    /// <summary>
    /// An urban line; the access mode, waiting message, LCR and local prefix are common to all
    /// lines.
    /// </summary>
    class Linea
    {
        public static string ModAccesso;
        public static string MSGAttesa;
        public static string LCR;
        public static string LocalPref;

        public string ID;
        public string ModSelezione;
    }

    class VCT
    {
        public string Presenza;
        public string PresenzaPI;
        public string DurataChiamata;
        public string PEChiamante;
        public string CITO1;
        public string CITO2;
        public string videoCITO11;
        public string videoCITO12;
        public string videoCITO13;
        public string videoCITO21;
        public string videoCITO22;
        public string videoCITO23;
    }

    class SorgenteSonora
    {
        public string ID;
        public string Active;
    }
}
