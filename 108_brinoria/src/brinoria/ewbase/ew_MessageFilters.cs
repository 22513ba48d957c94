/*
 * Filters each incoming window message by running every registered _oManager whose message id
 * matches. Keyed managers must also have a key code equal to WParam and a modifier value equal to
 * the held modifiers. It iterates a copy of the list so handlers can dispose managers mid-loop. It
 * returns the result of the last manager that ran, and true stops the message's normal dispatch.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Permissions;
using System.Windows.Forms;

namespace brinoria.ewbase
{
    [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
    public class ew_MessageFilters : IMessageFilter
    {
        public bool PreFilterMessage(ref Message m)
        {
            bool bProcesado = false;
            IntPtr idWparam;

            foreach (var manager in MESSAGEMANAGER._ListManagers.ToList())
            {
                idWparam = new IntPtr(manager._idWParam);

                if (m.Msg == 0x0100 && m.WParam != new IntPtr(17) ) //KEYDOWN excepto control
                {
                    idWparam = new IntPtr(manager._idWParam);
                }

                if (manager._IdMessage == m.Msg)
                {
                    if (manager._idWParam != 0)
                    {
                        // Example: Ctrl+F5 needs WParam 0x74 and _KeysModifier equal to
                        // (int)Keys.Control.
                        if ((idWparam == m.WParam) && (int)System.Windows.Forms.Control.ModifierKeys == manager._KeysModifier)
                        {
                            bProcesado = manager._Execute();
                        }
                    }
                    else
                    {
                        bProcesado = manager._Execute();
                    }
                }
            }
            return bProcesado;
        }
    }
}
