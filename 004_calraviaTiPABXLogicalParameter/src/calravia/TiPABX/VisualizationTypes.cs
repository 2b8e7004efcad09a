namespace calravia.TiPABX
{
    /// <summary>
    /// How the logical-parameter editor shows its tree: Configuration shows every section at once,
    /// Wizard shows one first-level section per step with Back/Next between them.
    /// </summary>
    public enum VisualizationTypes
    {
        Configuration,
        Wizard
    }
}
