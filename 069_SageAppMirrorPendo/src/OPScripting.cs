/*
 * COM object handed to a guide page's script, wrapping one OPGuideEventArgs. Ready, action, step
 * and dismiss calls are posted to the calling thread's SynchronizationContext, so the args events
 * run later on that context rather than inside the script callback. The other interface members do
 * nothing here.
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
  /// <summary>
  /// A view which <c>OPGuide</c> data is exposed to JavaScript.
  /// </summary>
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.None)]
  [ComDefaultInterface(typeof(IOPScripting))]
  [Guid("77FD0F1B-4820-4A05-8DAD-356B9C9189AA")]
  public sealed class OPScripting : IOPScripting
  {
    public OPScripting(OPGuideEventArgs args)
    {
      this.Args = args;
    }

    public OPGuideEventArgs Args { get; }

    public void PostMessage(string message) { }

    public void OnGuideReady(string data)
    {
      // Requires a non-null SynchronizationContext on the calling thread, such as a WinForms UI
      // thread; Post returns before OnGuideReady runs.
      SynchronizationContext.Current.Post((_) => 
      {  
        this.Args.OnGuideReady();
      }, null);
    }

    public void OnGuideAction(string action)
    {
      SynchronizationContext.Current.Post((_) =>
      {  
        this.Args.OnGuideAction(action);
      }, null);
    }

    public void OnGuideStep(int step)
    {
      SynchronizationContext.Current.Post((_) =>
      {  
        this.Args.OnGuideStep(step);
      }, null);
    }

    public void OnGuideDismiss(bool dontShowAgain)
    {
      SynchronizationContext.Current.Post((_) =>
      {
        this.Args.OnGuideDismiss(dontShowAgain);
      }, null);
    }

    public void OnStatus(string status) { }

    public void OnShowGuideRequest(string data) { }

    public void OnIPDGuideNotification(string data) { }
  }
}
