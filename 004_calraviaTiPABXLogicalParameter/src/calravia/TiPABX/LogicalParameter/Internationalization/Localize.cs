using CalraVia.Core.Resources;

namespace calravia.TiPABX.LogicalParameter.Internationalization
{
    /// <summary>
    /// String table of the logical-parameter editor (calravia.TiPABX.LogicalParameter). It stays
    /// null until LogParScenariManager loads it for the current language.
    /// </summary>
    public static class Localize
    {
        public const string TableName = "calravia.TiPABX.LogicalParameter";

        public static TxtResourceManager RM { get; set; }
    }
}
