namespace calravia.TiPABX.Internationalization
{
    /// <summary>
    /// A window whose captions are read from the current string table by Localize().
    /// </summary>
    public interface LocalizedObj
    {
        void Localize();
    }
}
