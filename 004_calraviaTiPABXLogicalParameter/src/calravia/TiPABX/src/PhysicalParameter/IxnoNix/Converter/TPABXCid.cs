namespace calravia.TiPABX.src.PhysicalParameter.IxnoNix.Converter
{
    /// <summary>
    /// Cids of the TiPABX pages and commands in the gui section of conf.xml; the values are the ones
    /// the IXNONIX designer writes (calravia.ixnonix TiPABXGUIEventHandler).
    /// </summary>
    enum TPABXCid
    {
        MainPage        = 1,
        DerivatiPage1   = 2,
        LineePage1      = 3,
        PABXPage        = 4,
        DerivatiPage2   = 5,
        DerivatiPage3   = 6,
        LineePage2      = 7,
        PABXCmd         = 101,
        VCTCmd          = 102,
        LineeCmd        = 103,
        DerivatiCmd     = 104,
        BTDerCmd        = 107,
        NoBTDerCmd      = 108,
        LineaCmd        = 109,
        SogenteSonCmd   = 110,
        SetupCmd        = 111,
        ScenariCmd      = 112,
        BlocksCmd       = 113,
        CommandsCmd     = 114,
        NationsCmd      = 115,
        AddressBookCmd  = 116
    }
}
