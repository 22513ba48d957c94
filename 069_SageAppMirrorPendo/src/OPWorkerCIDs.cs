/*
 * Caches CId strings per event key. Register stores only a non-empty CId, replacing any earlier
 * one, and SyncWith copies the cached CId onto args.
 */
using System.Collections.Generic;
using System.Web;
using System.Windows.Forms;

namespace Sage.AppMirror.Pendo
{
  /// <summary>
  /// Provides a <c>OPDictionary</c> for worker Key based caching of <c>CId</c> values.
  /// </summary>
  internal class OPWorkerCIDs : OPDictionary<string, string>
  {
    public void Register(OPEvent evt)
    {
      if (evt.CId.Something())
      {
        this.Add(evt.Key, evt.CId);
      }
    }

    public void UnRegister(OPGuideEventArgs args)
    {
      // Remove is Dictionary's own method, so the key is lowercased here to match what Add stored.
      this.Remove(this.CreateKey(args.Key));
    }

    public OPGuideEventArgs SyncWith(OPGuideEventArgs args)
    {
      if (base.TryGetValue(this.CreateKey(args.Key), out string cid))
      {
        args.CId = cid;
      }
      return args;
    }
  }
}
