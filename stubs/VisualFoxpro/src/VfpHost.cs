// Stand-in for the Visual FoxPro runtime that the other half of the program runs in, and for the
// Windows window functions (user32) through which NETVFP reaches it. These machines have neither:
// there is no FoxPro host window, so a lookup by title finds only this process's own open forms,
// a message to a window that is not one of them is not delivered, and nothing answers a call.
using System;
using System.Linq;
using System.Windows.Forms;

namespace VisualFoxpro
{
    public static class VfpHost
    {
        /// <summary>
        /// Handle of the first open form of this process whose caption is tcTitulo (and whose
        /// class name, when given, is its type name), or IntPtr.Zero.
        /// </summary>
        public static IntPtr FindWindow(string tcClase, string tcTitulo)
        {
            foreach (Form loForm in Application.OpenForms.Cast<Form>().ToList())
            {
                if (loForm.IsDisposed || !loForm.IsHandleCreated)
                    continue;
                if (tcTitulo != null && loForm.Text != tcTitulo)
                    continue;
                if (tcClase != null && loForm.GetType().Name != tcClase)
                    continue;
                return loForm.Handle;
            }
            return IntPtr.Zero;
        }

        public static bool IsWindow(IntPtr tnHandle)
        {
            return tnHandle != IntPtr.Zero && Control.FromHandle(tnHandle) != null;
        }

        /// <summary>
        /// Gives focus to a window of this process; returns the handle that had it, or IntPtr.Zero.
        /// </summary>
        public static IntPtr SetFocus(IntPtr tnHandle)
        {
            Control loControl = Control.FromHandle(tnHandle);
            if (loControl == null)
                return IntPtr.Zero;
            Form loActivo = Form.ActiveForm;
            IntPtr lnAnterior = loActivo != null && loActivo.IsHandleCreated ? loActivo.Handle : IntPtr.Zero;
            loControl.Focus();
            return lnAnterior;
        }

        /// <summary>
        /// Re-parents a window of this process under another window of this process; returns the
        /// previous parent's handle, or IntPtr.Zero when either window is not one of them.
        /// </summary>
        public static IntPtr SetParent(IntPtr tnHijo, IntPtr tnPadre)
        {
            Control loHijo = Control.FromHandle(tnHijo);
            Control loPadre = Control.FromHandle(tnPadre);
            if (loHijo == null || loPadre == null)
                return IntPtr.Zero;
            IntPtr lnAnterior = loHijo.Parent != null ? loHijo.Parent.Handle : IntPtr.Zero;
            if (loHijo is Form loForm)
                loForm.TopLevel = false;
            loHijo.Parent = loPadre;
            return lnAnterior;
        }

        /// <summary>
        /// Delivers tcDatos (the WM_COPYDATA text) to the FoxPro window tnDestino. No FoxPro window
        /// exists here, so nothing is delivered and false is returned.
        /// </summary>
        public static bool SendCopyData(IntPtr tnDestino, IntPtr tnOrigen, string tcDatos)
        {
            return false;
        }

        /// <summary>
        /// Asks the window tnHandle to close. Only windows of this process can be reached.
        /// </summary>
        public static bool PostClose(IntPtr tnHandle)
        {
            Control loControl = Control.FromHandle(tnHandle);
            Form loForm = loControl as Form;
            if (loForm == null)
                return false;
            loForm.BeginInvoke(new Action(loForm.Close));
            return true;
        }
    }
}
