using System;
using System.Linq;
using System.Diagnostics;
using System.Collections.Generic;

namespace Sage.AppMirror.Pendo
{
  /// <summary>
  /// A generic <c>Queue</c> with an added flag to indicate a change occurred.
  /// </summary>
  /// <typeparam name="T"></typeparam>
  internal class OPQueue<T> : Queue<T>
  {
    /// <summary>
    /// Event triggered whenever the queue is changed.
    /// </summary>
    public event EventHandler Changed;

    /// <summary>
    /// Gets a value indicating whether the queue is empty.
    /// </summary>
    public bool IsEmpty => !this.Any();

    /// <summary>
    /// Adds an item to the end of the queue and triggers the <c>OnChanged</c> event.
    /// </summary>
    /// <param name="item"></param>
    public new void Enqueue(T item)
    {
      // The base method is hidden, not overridden, so Changed fires only when called through an
      // OPQueue reference.
      base.Enqueue(item);
      OnChanged();
    }

    /// <summary>
    /// Attempts to return the object at the beginning of the Queue<T> without removing it.
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public bool TryPeek(out T item)
    {
      if (this.Any())
      {
        item = base.Peek();
        return true;
      }
      item = default;
      return false;
    }

    /// <summary>
    /// Attempts to remove and return the object at the beginning of the Queue<T>.
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public bool TryDequeue(out T item)
    {
      if (this.Any())
      {
        item = base.Dequeue();
        return true;
      }
      item = default;
      return false;
    }

    /// <summary>
    /// Triggers the <c>Changed</c> event safely.
    /// </summary>
    internal void OnChanged()
    {      
      try
      {
        // A throwing handler is logged and swallowed so Enqueue still completes.
        this.Changed?.Invoke(this, EventArgs.Empty);
      }
      catch (Exception ex)
      {
        Trace.TraceError(ex.ToString());
      }
    }
  }
}
