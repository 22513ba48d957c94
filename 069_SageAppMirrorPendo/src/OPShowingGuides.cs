/*
 * Tracks the guides currently shown, keyed by guide Id rather than by the module-and-feature Key.
 * Entries are mapped back to WinForms controls through their client window handle so that a shown
 * guide can be reused, closed or given focus.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Windows.Forms;

namespace Sage.AppMirror.Pendo
{
    internal class OPShowingGuides : Dictionary<string, OPGuideEventArgs>
    {
        public void Add(OPGuideEventArgs value)
        {
            if (!ContainsKey(value.Id))
            {
                Add(value.Id, value);
            }
        }

        public Control GetReusable(string id, out OPGuideEventArgs value)
        {
            Control control = null;
            if (TryGetValue(id, out value))
            {
                if (value.HasClientWindowHandle)
                {
                    // Control.FromHandle gives null for a handle that no WinForms control in this
                    // process owns, so callers check for null.
                    control = Control.FromHandle(value.ClientWindow.Handle);
                }
            }
            return control;
        }

        public void CloseAll()
        {
            try
            {
                var keys = new string[Count];
                Keys.CopyTo(keys, 0);

                foreach (var key in keys)
                {
                    var control = this.GetReusable(key, out var _);
                    if (control != null)
                    {
                        control.Dispose();
                        // Entries whose control cannot be found stay in the dictionary.
                        Remove(key);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop early, leaving the remaining entries untouched.
                OPFactory.TraceError(null, "UIFactory", "CloseAll", $"{ex}");
            }
        }

        public bool ForwardFocus(out OPGuideEventArgs value)
        {
            value = null;

            foreach (var item in this.Values)
            {
                // Keeps the last modal entry in enumeration order, not the first.
                if (!item.WindowModeless)
                {
                    value = item;
                }
            }

            // value stays set to that modal entry even when its control is not found and false is
            // returned.
            if (value != null)
            {
                var control = this.GetReusable(value.Id, out var _);
                if (control != null)
                {
                    control.Focus();
                    return true;
                }
            }
            return false;
        }
    }
}
