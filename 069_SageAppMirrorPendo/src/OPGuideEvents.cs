/*
 * Holds guide event args keyed by their module-and-feature Key. Add keeps the first args for a key
 * and ignores later ones, and SyncWith copies Dismissed onto the stored entry. Clear(true) removes
 * only entries not marked dismissed, so dismissed guides stay remembered.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Linq;
using System.Text;

namespace Sage.AppMirror.Pendo
{
    public sealed class OPGuideEvents : Dictionary<string, OPGuideEventArgs>
    {
        public void Add(OPGuideEventArgs args)
        {
            if (!ContainsKey(args.Key))
            {
                Add(args.Key, args);
            }
        }

        internal void SyncWith(OPGuideEventArgs args)
        {
            if (TryGetValue(args.Key, out var item))
            {
                item.Dismissed = args.Dismissed;
            }
        }

        public void Clear(bool keepDismissed)
        {
            if (Count > 0)
            {
              if (keepDismissed)
              {
                var keys = new string[Count];
                // Keys are copied first because removing entries while enumerating the dictionary
                // would throw.
                Keys.CopyTo(keys, 0);

                foreach (var key in keys)
                {
                  if (TryGetValue(key, out var item))
                  {
                    if (!item.Dismissed)
                    {
                      Remove(key);
                    }
                  }
                }
              }
              else
              {
                Clear();
              }
            }
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            foreach (var item in this)
            {
                if (sb.Length > 0)
                {
                    // Keys are joined by tabs, so two entries give "sales+invoice\tsales" and an
                    // empty collection gives "".
                    sb.Append('\t');
                }
                sb.Append(item.Key);
            }
            return sb.ToString();
        }
    }
}
