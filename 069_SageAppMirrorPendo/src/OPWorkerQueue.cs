/*
 * Thread-safe queue of OPEvent with a Changed notification. The constructor builds one IPD event,
 * and Clear(true) empties the queue and enqueues that same event again, so each new user context
 * starts with it.
 */
using System;
using System.Diagnostics;
using System.Collections.Concurrent;
using Sage.AppMirror.Pendo;

namespace Sage.AppMirror.Pendo
{
  internal class OPWorkerQueue : ConcurrentQueue<OPEvent>
  {
    private OPEvent IPDEvent { get; }
    public event EventHandler Changed;

    internal OPWorkerQueue(OPWorker worker)
    {
      this.IPDEvent = worker.CreateEvent(Properties.Resources.DEFAULT_IPD_MODULE, String.Empty, String.Empty);
      this.Clear(true);
    }

    internal void Clear()
    {
      // Drains one item at a time, so items enqueued concurrently may still remain afterwards.
      while (this.TryDequeue(out _)) {}
    }

    internal void Clear(bool newUserContext)
    {
      this.Clear();
      if (newUserContext) 
      {
        // Goes through the hiding Enqueue, so it is traced and raises Changed.
        this.Enqueue(this.IPDEvent);
      }
    }

    private const string QUEUE_GUIDE_TRACE_INFO = "QueueGuide";
    private const string QUEUE_INTERACTION_TRACE_INFO = "QueueInteraction";
    /// <summary>
    /// Because this hides rather than overrides, calls made through a ConcurrentQueue reference
    /// skip the trace and Changed.
    /// </summary>
    public new void Enqueue(OPEvent item)
    {
      OPFactory.TraceInteraction(item.Session, item.Module, item.Feature, nameof(OPWorkerQueue), item.IsGuideRequest ? QUEUE_GUIDE_TRACE_INFO : QUEUE_INTERACTION_TRACE_INFO);
      base.Enqueue(item);
      this.OnChanged();
    }

    internal void OnChanged()
    {
      try
      {
        this.Changed?.Invoke(this, EventArgs.Empty);
      }
      catch (Exception ex)
      {
        Trace.TraceError(ex.ToString());
      }
    }
  }
}
