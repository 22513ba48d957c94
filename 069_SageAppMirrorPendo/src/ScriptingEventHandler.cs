namespace Sage.AppMirror.Pendo
{
    /// <summary>
    /// An event handler raised when a Scripting event is detected.
    /// </summary>
    /// <param name="sender">A reference to the event source object.</param>
    /// <param name="data">The event data (i.e. string).</param>
    public delegate void ScriptingEventHandler(object sender, string data);
}
