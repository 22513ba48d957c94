namespace Sage.AppMirror.Pendo
{
    /// <summary>
    /// An event handler raised when a Guide (i.e. Onboarding Prompt) event is detected.
    /// </summary>
    /// <param name="sender">A reference to the event source object.</param>
    /// <param name="args">The event arguments associated with the event.</param>
    public delegate void GuideEventHandler(object sender, OPGuideEventArgs args);
}
