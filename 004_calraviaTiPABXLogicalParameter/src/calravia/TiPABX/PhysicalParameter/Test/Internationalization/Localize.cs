using CalraVia.Core.Resources;

namespace calravia.TiPABX.PhysicalParameter.Test.Internationalization
{
    /// <summary>
    /// Strings of the physical-configuration page; they are in the shell's string table.
    /// </summary>
    static class Localize
    {
        public static TxtResourceManager RM
        {
            get { return GenericUtility.RM; }
        }
    }
}
