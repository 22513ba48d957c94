/*
 * Handles the cash-collection button click. On most forms it charges the ticket directly. On the
 * "albaven" screen with _PerfilS50 set, or when no form is found, it prints the document instead,
 * and after a printed delivery note or invoice with WL_ALBAUTO enabled it triggers the form's
 * new-document button. Either way, open FormHandler windows are then brought forward and
 * maximized.
 */
using System;
using System.Windows.Forms;
//EW INIUSINGS
using System.Net.Sockets;
using System.Data.OleDb;
using System.Data.SqlClient;
using brinoria.@global;
using brinoria.functions;
using brinoria.botones;
using brinoria.objetos;
using brinoria.perfiles.Forms;
using brinoria.docsven;
using brinoria.interficies;
using brinoria.reports;
using System.Linq.Expressions;

namespace brinoria.tpv
{
    public partial class btCobrosCaja : ewbutton, IObjetoDocumento
    {

        private dynamic _oDocumento = null;

        private void NuevoDocumento() {
            // Only delivery notes and invoices start a new document, and only when the global
            // WL_ALBAUTO variable converts to true.
            if ((_oDocumento._TipoDocumento == eTipoDocumento.AlbaranVenta || _oDocumento._TipoDocumento == eTipoDocumento.Factura) && Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_ALBAUTO")))
            {
                Control[] controles = this.FindForm().Controls.Find("btDocNuevoVentas", true);
                // If no btDocNuevoVentas control exists anywhere in the form's control tree,
                // nothing happens.
                if (controles.Length>0)((btDocNuevoVentas)controles[0])._Ejecutar_Accion_BtNuevo_Click(false);
            }
        }

        public void btCobrosCaja_Click(object sender, EventArgs e)
        {
            frmGestionPerfil ff = (frmGestionPerfil)this.FindForm();
            // A null form also falls through to the print branch.
            if (ff != null && (!ff._PerfilS50 || ff._Pantalla != "albaven"))
                _CobrarTiquet(true);
            else
            {
                // An empty document is not printed; the user only gets a warning.
                if (this._Documento._Documento_Vacio())
                {
                    FUNCTIONS._MessageBox("El documento está vacío." + Environment.NewLine +
                            "No se puede imprimir este documento.",
                                                     MessageBoxButtons.OK,
                                                     MessageBoxIcon.Asterisk,
                                                     MessageBoxDefaultButton.Button1,
                                                    DialogResult.OK,
                                                     true, "");
                }
                else
                {
                    
                    _oDocumento._Show_Print(this.__Abrir_Formulario_En());
                    // A new document is started only once the header is marked printed, so an
                    // unprinted document stays open.
                    if (_oDocumento._Cabecera._Impreso)
                    {
                       NuevoDocumento();
                    }
                }
            }
            // This runs after both the charge and print branches.
            foreach (System.Windows.Forms.Form frm in Application.OpenForms)
            {
                if (frm.GetType() == typeof(FormHandler))
                {
                    frm.BringToFront();
                    frm.WindowState = FormWindowState.Maximized;
                }
            }
        }
    }
}
