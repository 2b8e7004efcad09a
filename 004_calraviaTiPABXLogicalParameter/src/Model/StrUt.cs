namespace calravia.TiPABX.LogicalParameter.Model
{
    /// <summary>
    /// String helpers for the ToXML writers.
    /// </summary>
    static class StrUt
    {
        /// <summary>
        /// n spaces, the indentation of an XML line.
        /// </summary>
        public static string Indent(int n)
        {
            return new string(' ', n);
        }
    }
}
