/*
 * A button for a purchase invoice document that lets the user add albaranes from the invoice's
 * supplier. On click it checks the bound document in order: number, supplier, and for a document
 * with an _Asi, the accounting month. It then opens a selection form that leaves out albaranes
 * already on the invoice and non-invoiceable ones, and passes the selection to _AddAlbaranes.
 * _Refresh enables the button only when the form is editable and the document has a supplier and a
 * number. _Documento must be set before either path runs.
 */
#region

using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.docscompra.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net.Mime;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Security.Cryptography;

#endregion

namespace brinoria.docscompra
{
    public class btAlbaranesFacturaCompra : ewbutton, IObjetoDocumento, IObjetoRefresh
    {
        /// <summary>
        /// Held as dynamic, so every member used on it (_Numero, _Cabecera, _MessageBox,
        /// _AddAlbaranes) is resolved at runtime, and one the document lacks throws at the call.
        /// </summary>
        private dynamic _oDocumento;

        private System.ComponentModel.IContainer components;

        public dynamic _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        #region Eventos

        #region Click

        /// <summary>
        /// The flag is passed by ref, so a subscriber can set it false to cancel the click.
        /// </summary>
        public delegate void _Click_Before_Handler(ref bool tlOk);

        public event _Click_Before_Handler _Click_Before;

        public delegate void _Click_After_Handler(bool tlOk);

        public event _Click_After_Handler _Click_After;

        #endregion

		#endregion

		#region constructor
		public btAlbaranesFacturaCompra()
        {
            this.Text = "Añadir albaranes a la factura";

            if (!DesignMode) this.Click += new System.EventHandler(btAlbaranesFacturaCompra_Click);
        }
        #endregion

        #region dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.Text = "+";
        }

        private void btAlbaranesFacturaCompra_Click(object sender, EventArgs e)
        {
            bool vlok = true;
            if (_Click_Before != null) _Click_Before(ref vlok);
            // The number check does not test vlok, so it runs and can show its message even after
            // a _Click_Before handler cancelled.
            if (String.IsNullOrWhiteSpace(_Documento._Numero))
            {
                vlok = false;
                _Documento._MessageBox("Debe haber un número de documento en pantalla.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
            // Each later check tests vlok, so at most one of these two messages appears.
            if (vlok && String.IsNullOrWhiteSpace(_Documento._Cabecera._Proveedor))
            {
                vlok = false;
                _Documento._MessageBox("Debe haber un proveedor en pantalla.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
            // Blocks the click only when _Asi is not blank and FUNCTIONS._Comprovar_Mes_Cerrado
            // returns true for _Cabecera._Fecha_Asi.
            if (vlok && (!String.IsNullOrWhiteSpace(_Documento._Asi) && FUNCTIONS._Comprovar_Mes_Cerrado(_Documento._Cabecera._Fecha_Asi)))
            {
                vlok = false;
                _Documento._MessageBox("No se puede añadir un albaran a la factura porqué modificaría el asiento contable y el mes a nivel contable está cerrado." +
                Environment.NewLine + "Si desea modificar la factura debe abrir el mes a nivel contable.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
            if (vlok)
            {
                frmDocumentosAlbaranesPorProveedorSel frmDocumentosAlbaranesPorProveedorSel = new frmDocumentosAlbaranesPorProveedorSel();

                List<string> vlAlbaranes = new List<string>();
                // Collects the numbers of albaranes already on the invoice so the form excludes
                // them and the same one cannot be added twice.
                foreach (AlbaranCompraFactura item in _Documento._AlbaranesCompraFactura)
                {
                    vlAlbaranes.Add(item._Numero);
                }
                frmDocumentosAlbaranesPorProveedorSel._Exclude_Documents = vlAlbaranes;
                frmDocumentosAlbaranesPorProveedorSel._ExcluirNoFacturables = true;
                frmDocumentosAlbaranesPorProveedorSel._Proveedor = _Documento._Cabecera._oProveedor._Codigo;
                frmDocumentosAlbaranesPorProveedorSel._ShowDialog();
                if (frmDocumentosAlbaranesPorProveedorSel.DialogResult == DialogResult.OK)
                {
                    List<object> seleccion = frmDocumentosAlbaranesPorProveedorSel._Seleccion_Multiple_Lista;
                    // An OK with nothing selected shows a warning instead of calling
                    // _AddAlbaranes.
                    if (seleccion.Count > 0)
                    {
                        _Documento._AddAlbaranes(seleccion);                      
                    }
                    else
                    {
                        _Documento._MessageBox("No ha seleccionado ningún documento", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                    
                }

		        // Raised only inside the vlok branch, so _Click_After always receives true, even
		        // when the user closed the dialog without OK.
		        if (_Click_After != null) _Click_After(vlok);
	        }
        }
        public void _Refresh()
        {
            bool lcTodoCorrecto = false;
            bool lbSoloLectura = false;
            // With no document bound, Enabled keeps its previous value.
            if (_oDocumento == null) return;

            lbSoloLectura = _oDocumento._oForm._Controles_En_Formulario_De_Solo_Lectura();

            if (!lbSoloLectura
                && !String.IsNullOrWhiteSpace(_oDocumento._Cabecera._Proveedor)
                && !String.IsNullOrWhiteSpace(_oDocumento._Numero))
            {
                lcTodoCorrecto = true;
            }

            // For example, a read-only form that has a supplier and a number disables the button,
            // and so does an editable form with a blank number.
            this.Enabled = lcTodoCorrecto;
        }
	
    }
}
