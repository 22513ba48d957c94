/*
 * Hooks a purchase albaran form so that three entries of its options menu refuse to run while the
 * document's offline add-on extension is marked read-only. Each time the form raises _GetOpciones,
 * the items whose caption matches one of three fixed texts get a pre-click handler. That handler
 * looks up the ExtensionDocAlbCompra under OFFLINE._NombreAddOn on the current ewDocCompraALBARAN,
 * and when _bSoloLectura is true it shows a message and sets the cancel flag. Closing the form
 * calls Dispose, which removes the form-level handlers.
 */
using gardenix.offline.Negocio.Documentos;
using brinoria.botones.UserControls;
using brinoria.docscompra.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Windows.Forms;

namespace gardenix.offline.Visual.Forms
{
    public class ExtensionFrmDocCompraAlbaran : IDisposable
    {
        private readonly frmDocCompraAlbaran _oFormDocCompraAlbaran;

        public ExtensionFrmDocCompraAlbaran(IFormBase _toFormBase)
        {
            var lFormDocCompraAlbaran = _toFormBase as frmDocCompraAlbaran;
            if (lFormDocCompraAlbaran != null)
            {
                _oFormDocCompraAlbaran = lFormDocCompraAlbaran;

                SubscripcionEventosInvalidate();
            }

        }

        public void Dispose()
        {
            if (_oFormDocCompraAlbaran == null) return;
            _oFormDocCompraAlbaran._GetOpciones -= _oFormDocCompraAlbaran__GetOpciones;
            _oFormDocCompraAlbaran.FormClosed -= _oFormDocCompraAlbaran_FormClosed;
        }

        private void SubscripcionEventosInvalidate()
        {
            // Removing before adding keeps a single subscription even if this method runs more
            // than once; removing a handler that was never added does nothing.
            _oFormDocCompraAlbaran._GetOpciones -= _oFormDocCompraAlbaran__GetOpciones;
            _oFormDocCompraAlbaran._GetOpciones += _oFormDocCompraAlbaran__GetOpciones;
            _oFormDocCompraAlbaran.FormClosed += _oFormDocCompraAlbaran_FormClosed;
        }

        private void _oFormDocCompraAlbaran__GetOpciones(brinoria.objetos.EventArgsOpciones toEnventArgOpciones)
        {
            if (toEnventArgOpciones.Opciones == null || toEnventArgOpciones.Opciones.Count == 0)
            {
                return;
            }

            // The loop casts every entry to ToolStripMenuItemBase, so the list must hold only that
            // type. Items are matched by exact, case-sensitive caption, and a caption that differs
            // by one character gets no guard.
            foreach (ToolStripMenuItemBase item in toEnventArgOpciones.Opciones)
            {
                if (item.Text == "Modificar marcas del documento")
                {
                    // If the same item object comes through _GetOpciones again, removing before
                    // adding keeps one handler; a plain += would stack copies and show the message
                    // once per copy on a single click.
                    item.OnClickInvalidate -= LoToolStripMenuItemBase_OnClickInvalidate;
                    item.OnClickInvalidate += LoToolStripMenuItemBase_OnClickInvalidate;
                }

                if (item.Text == "Giros del albarán")
                {
                    item.OnClickInvalidate -= LoToolStripMenuItemBase_OnClickInvalidate1;
                    item.OnClickInvalidate += LoToolStripMenuItemBase_OnClickInvalidate1;
                }

                if (item.Text == "Gastos adicionales")
                {
                    item.OnClickInvalidate -= LoToolStripMenuItemBase_OnClickInvalidate2;
                    item.OnClickInvalidate += LoToolStripMenuItemBase_OnClickInvalidate2;
                }
            }
        }

        /// <summary>
        /// Guards the "Gastos adicionales" entry. A read-only add-on produces a message and
        /// tlCancel = true. A document of another type, a missing add-on key or an editable
        /// document leaves tlCancel as the caller passed it, so the action goes ahead unless
        /// something else cancels it.
        /// </summary>
        private void LoToolStripMenuItemBase_OnClickInvalidate2(ToolStripMenuItemBase toToolStripMenuItemBase, ref bool tlCancel)
        {
            if (_oFormDocCompraAlbaran._Documento is brinoria.docscompra.ewDocCompraALBARAN)
            {
                var lDocAlbCompra = _oFormDocCompraAlbaran._Documento as brinoria.docscompra.ewDocCompraALBARAN;
                if (lDocAlbCompra._Addons.ContainsKey(OFFLINE._NombreAddOn) && lDocAlbCompra._Addons[OFFLINE._NombreAddOn] is ExtensionDocAlbCompra)
                {
                    ExtensionDocAlbCompra loExtDocAlbCompra = (ExtensionDocAlbCompra)lDocAlbCompra._Addons[OFFLINE._NombreAddOn];

                    if (loExtDocAlbCompra._bSoloLectura)
                    {
                        FUNCTIONS._MessageBox("El documento es de sólo lectura. No se puede añadir gastos adicionales al documento.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK, true, "");
                        tlCancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same check as the other two guards, bound to the "Giros del albarán" entry; only the
        /// message text differs.
        /// </summary>
        private void LoToolStripMenuItemBase_OnClickInvalidate1(ToolStripMenuItemBase toToolStripMenuItemBase, ref bool tlCancel)
        {
            if (_oFormDocCompraAlbaran._Documento is brinoria.docscompra.ewDocCompraALBARAN)
            {
                var lDocAlbCompra = _oFormDocCompraAlbaran._Documento as brinoria.docscompra.ewDocCompraALBARAN;
                if (lDocAlbCompra._Addons.ContainsKey(OFFLINE._NombreAddOn) && lDocAlbCompra._Addons[OFFLINE._NombreAddOn] is ExtensionDocAlbCompra)
                {
                    ExtensionDocAlbCompra loExtDocAlbCompra = (ExtensionDocAlbCompra)lDocAlbCompra._Addons[OFFLINE._NombreAddOn];

                    if (loExtDocAlbCompra._bSoloLectura)
                    {
                        FUNCTIONS._MessageBox("El documento es de sólo lectura. No se puede añadir giros al documento.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK, true, "");
                        tlCancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Guard for the "Modificar marcas del documento" entry, with the same lookup and cancel
        /// rule as the other two.
        /// </summary>
        private void LoToolStripMenuItemBase_OnClickInvalidate(ToolStripMenuItemBase toToolStripMenuItemBase, ref bool tlCancel)
        {
            if (_oFormDocCompraAlbaran._Documento is brinoria.docscompra.ewDocCompraALBARAN)
            {
                var lDocAlbCompra = _oFormDocCompraAlbaran._Documento as brinoria.docscompra.ewDocCompraALBARAN;
                if (lDocAlbCompra._Addons.ContainsKey(OFFLINE._NombreAddOn) && lDocAlbCompra._Addons[OFFLINE._NombreAddOn] is ExtensionDocAlbCompra)
                {
                    ExtensionDocAlbCompra loExtDocAlbCompra = (ExtensionDocAlbCompra)lDocAlbCompra._Addons[OFFLINE._NombreAddOn];

                    if (loExtDocAlbCompra._bSoloLectura)
                    {
                        FUNCTIONS._MessageBox("El documento es de sólo lectura. No se puede modificar marcas.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK, true, "");
                        tlCancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Closing the form ends the extension's subscriptions through Dispose, which also removes
        /// this handler while it is running; detaching a delegate during its own invocation is
        /// allowed.
        /// </summary>
        private void _oFormDocCompraAlbaran_FormClosed(object sender, FormClosedEventArgs e)
        {
            Dispose();
        }
    }
}
