namespace calravia.ixnonix.Entity2
{
    /// <summary>
    /// Empty cell; only the background colour is set.
    /// </summary>
    class LBoxEmpty : LBox
    {
        public LBoxEmpty(string bkgColor)
        {
            this.backColor = bkgColor;
        }
    }
}
