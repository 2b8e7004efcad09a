namespace calravia.ixnonix.Entity2
{
    /// <summary>
    /// Empty cell; imgName holds the background colour.
    /// </summary>
    class LBoxEmpty : LBox
    {
        public LBoxEmpty(string bkgColor)
        {
            this.imgName = bkgColor;
        }
    }
}
