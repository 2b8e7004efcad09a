// The tests drive the editor's internal classes (grids, model, UISynchronize).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("TiPABX.Tests")]

namespace calravia.TiPABX.LogicalParameter.Service
{
    /// <summary>
    /// Raised when a value in any grid of the editor changes.
    /// </summary>
    public delegate void ProjectModifiedEventHandler();

    /// <summary>
    /// Raised when the editor starts and ends drawing its tree.
    /// </summary>
    public delegate void DrawingInProgressEventHandler();

    /// <summary>
    /// Raised in wizard mode when the editor shows another step.
    /// </summary>
    public delegate void LogParStepChangedEventHandler(LogParWizardStep currentStep);

    /// <summary>
    /// The wizard steps, one per first-level node, in tree order. UISynchronize.Navigate moves
    /// through them by value, so the values run 0, 1, 2... with no gaps.
    /// </summary>
    public enum LogParWizardStep
    {
        Root,
        Setup,
        Scenari,
        Rubrica,
        Comandi,
        Blocchi,
        Nazioni
    }

    public enum NavigationDirection
    {
        Forward,
        Back
    }
}
