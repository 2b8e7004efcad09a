namespace calravia.TiPABX.src.PhysicalParameter.IxnoNix.Converter
{
    /// <summary>
    /// The IXNONIX pages ProjectConverter reads; GetPage maps them to the page cids 1, 2, 5, 6, 3, 7.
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
}
