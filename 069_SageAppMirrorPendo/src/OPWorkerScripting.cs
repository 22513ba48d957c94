/*
 * COM script object for the worker-level page; COM clients receive its events through the
 * IOPWorkerScriptingEvents source interface. Show-guide requests, IPD notifications, ready and
 * status calls are posted to the calling thread's SynchronizationContext, and each then raises the
 * matching ScriptingEventHandler with the raw data string. The per-guide dismiss, action and step
 * callbacks do nothing here, the reverse of OPScripting.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using IDictEntry = System.Collections.IDictionaryEnumerator;
using System.Runtime.InteropServices;
using System.Web;
using Sage.AppMirror.Pendo;

namespace Sage.AppMirror.Pendo
{
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.None)]
  [ComDefaultInterface(typeof(IOPScripting))]
  [Guid("17BCFD85-9BBB-47C4-9A8D-D0462ABCEE54")]
  [ComSourceInterfaces(typeof(IOPWorkerScriptingEvents))]
  public sealed class OPWorkerScripting : IOPScripting
  {
    public event ScriptingEventHandler ShowGuideRequest;
    public event ScriptingEventHandler IPDGuideNotification;
    public event ScriptingEventHandler GuideReady;
    public event ScriptingEventHandler Status;

    /// <summary>
    /// Triggers <c>OnShowGuideRequest</c> event using the specified data.
    /// </summary>
    /// <param name="data"></param>
    public void OnShowGuideRequest(string data)
    {
      // Requires a SynchronizationContext on the calling thread; the data is captured by the
      // closure and the event is raised after this method returns, or not at all with no
      // subscribers.
      SynchronizationContext.Current.Post((_) =>
      { 
        this.ShowGuideRequest?.Invoke(this, data);
      }, null);    
    }

    public void OnIPDGuideNotification(string data)
    {
      SynchronizationContext.Current.Post((_) =>
      {     
        this.IPDGuideNotification?.Invoke(this, data);
      }, null);
    }

    /// <summary>
    /// Triggers <c>OnGuideReady</c> event using the specified data.
    /// </summary>
    /// <param name="data"></param>
    public void OnGuideReady(string data)
    {
      SynchronizationContext.Current.Post((_) =>
      {     
        this.GuideReady?.Invoke(this, data);
      }, null);    
    }

    /// <summary>
    /// Triggers <c>OnStatus</c> event using the specified data.
    /// </summary>
    /// <param name="data"></param>
    public void OnStatus(string data)
    {
      SynchronizationContext.Current.Post((_) =>
      {     
        this.Status?.Invoke(this, data);
      }, null);   
    }

    /// <summary>
    /// Per-guide callbacks are handled by OPScripting instead.
    /// </summary>
    public void OnGuideDismiss(bool dontShowAgain) { }
    public void OnGuideAction(string action) { }
    public void OnGuideStep(int step) { }
  }
}
