namespace calravia.TiPABX.LogicalParameter.Model
{
    /// <summary>
    /// Which CITO calls an extension answers (abil_cito).
    /// </summary>
    public enum CitoEnable
    {
        CITO_BOTH = 0,
        CITO_FIRST = 1,
        CITO_SECOND = 2,
        CITO_NONE = 3
    }

    /// <summary>
    /// CITO services of an extension (abil_servizi_cito).
    /// </summary>
    public enum CitoService
    {
        DISABLE = 0,
        ENABLE = 1
    }

    /// <summary>
    /// Whether the extension takes the CITO generic call (abil_ch_gen).
    /// </summary>
    public enum GenericCallCito
    {
        DISABLE = 0,
        ENABLE = 1
    }

    /// <summary>
    /// When the extension rings on a generic call (chiamata_generica).
    /// </summary>
    public enum GenericCallImpl
    {
        NO_CALL = 0,
        CALL_STANDARD_IMMEDIATELY = 1,
        CALL_STANDARD_AFTER_5_SECONDS = 2
    }
}
