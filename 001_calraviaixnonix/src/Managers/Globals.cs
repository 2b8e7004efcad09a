using System;

namespace calravia.ixnonix.managers
{
    /// <summary>
    /// delegate notifiy event for right button click
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    public delegate void PanelRightButtonEventHandler(Object sender, Object args);

    /// <summary>
    /// delegate notifiy event for selected panel changed
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void SelectedPanelChangedEventHandler(Object sender, Janus.Windows.UI.Dock.PanelActionEventArgs e);
}
