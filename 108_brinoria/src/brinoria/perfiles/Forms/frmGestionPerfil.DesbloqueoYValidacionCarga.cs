/*
 * Runs the entry checks for the profile form and handles a Ctrl+Shift+D shortcut that releases the
 * in-use lock on the current document. Validar_Carga_Perfil chains its checks through one flag,
 * lContinuar, which any check can turn false. Most failing checks call Integracion_Fox_NET with
 * "integrar" before showing a message, and some call it with "cerrar" afterwards. When any check
 * fails, the form is made fully transparent and _lSalir is set.
 */
using brinoria.@global;
using brinoria.db;
using brinoria.formul;
using brinoria.objetos.UserControls;
using brinoria.functions;
using System;
using System.Data;
using System.Windows.Forms;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : FormBase
    {
        /// <summary>
        /// Acts only when D is pressed while both Shift and Control are held; any other key
        /// combination does nothing.
        /// </summary>
        private void KeyDown_Desbloquear_Documento(KeyEventArgs e)
        {
            //Teclarar Ctrl + Shift + D 
            if (e.KeyCode == Keys.D && e.Shift && e.Control)
            {
                // Searches all nested child controls by name, and only the first match is used.
                Control[] matchingControls = this.Controls.Find("ewSelloEnUso", true);
                if (matchingControls.Length > 0)
                {
                    ewSelloEnUso sello = (ewSelloEnUso)matchingControls[0];
                    // Requires the seal to be visible and a document number to be present, plus
                    // either a copy key or _lCompras being false.
                    if (sello.Visible && !string.IsNullOrWhiteSpace(_Documento._Numero) && (!string.IsNullOrWhiteSpace(_Documento._KeyCopy) || !_lCompras))
                    {
                        _Documento._Desbloquear_Documento();
                        // The document is reloaded and locked again only if the unlock actually
                        // cleared _EnUso; otherwise nothing more happens.
                        if (!_Documento._EnUso)
                        {
                            _Documento._RecargarDocumento();
                            _Documento._Bloquear_Documento(true); //recargamos el sello
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Empty virtual hook, so derived forms can supply their own click behaviour.
        /// </summary>
        protected virtual void _TxtSelTipoDoc_Click()
        {

        }

        /// <summary>
        /// Función que intenta realizar todas las validaciones necesarias al entrar en el maestro de perfiles
        /// </summary>
        private bool Validar_Carga_Perfil()
        {
            // Starts true, and checks only ever set it to false.
            bool lContinuar = true;

            string TPV = (string)EW_GLOBAL._GetVariable("wc_cajatpv");
            string DetallesEntrar = string.Empty;
            string DetallesEntrar2 = string.Empty;

            // Outside management mode, a false wl_normal denies entry. For example, _Tipodoc 3
            // gives the message "no se puede consultar facturas de venta.", while an unlisted type
            // leaves DetallesEntrar2 empty, so the text reads "entrar ." and the title is empty.
            if (!_lGestion && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")))
            {
                Integracion_Fox_NET("integrar", false);

                DetallesEntrar = "entrar ";

                switch (_Tipodoc)
                {
                    case 1:
                        DetallesEntrar2 = "Tickets / albaranes de venta";
                        break;
                    case 2:
                        DetallesEntrar2 = "Pedidos de venta";
                        break;
                    case 3:
                        DetallesEntrar = "consultar ";
                        DetallesEntrar2 = "Facturas de venta";
                        break;
                    case 4:
                        DetallesEntrar2 = "Presupuesto de venta";
                        break;
                    case 5:
                        DetallesEntrar2 = "Depósito de venta";
                        break;
                    case 11:
                        DetallesEntrar2 = "Albarán compra";
                        break;
                    case 12:
                        DetallesEntrar2 = "Pedido compra";
                        break;
                    case 13:
                        DetallesEntrar2 = "Factura compra";
                        break;
                    case 14:
                        DetallesEntrar2 = "Presupuesto compra";
                        break;
                    case 15:
                        DetallesEntrar2 = "Depósito compra";
                        break;
                }

                // Access is marked as denied before the message is shown.
                _NivelAcceso = _TiposAccesosPantalla.Denegado;
                _MessageBox("En una empresa consolidada no se puede " + DetallesEntrar + DetallesEntrar2.ToLower() + "." + Environment.NewLine + Environment.NewLine + "Opción no disponible.", DetallesEntrar2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                Integracion_Fox_NET("cerrar", false);
                lContinuar = false;
            }

            // Runs whether or not the earlier check failed. It applies only in management mode
            // with a nonzero _nHandleVfp, and the user name must match "SUPERVISOR" exactly,
            // including case.
            if (_lGestion && EW_GLOBAL._nHandleVfp != 0 && Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) != "SUPERVISOR")
            {
                Integracion_Fox_NET("integrar", false);

                _MessageBox("El usuario SUPERVISOR es el único que tiene acceso para poder gestionar los perfiles.", "Gestión de perfiles", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                lContinuar = false;
            }

            //control sobre si se ha definido alguna forma de pago para poder utilizar en el TPV
            if (lContinuar && !string.IsNullOrWhiteSpace(TPV) && TPV != "NO")
            {
                DataTable Result = new DataTable();
                // Reads the codes in F_COBROS from the TPV database, and a single row is enough to
                // pass.
                DB.SQLExec("Select CODIGO From " + DB.SQLDatabase("TPV", "F_COBROS"), ref Result, 0, false);
                if (Result == null || Result.Rows.Count == 0)
                {
                    Integracion_Fox_NET("integrar", false);

                    _MessageBox("Para poder acceder al TPV, es necesario definir alguna Forma de Cobro.", "Formas de Cobro", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    lContinuar = false;

                    Integracion_Fox_NET("cerrar", false);
                }
                Result = null;
                FUNCTIONS._DisposeDatatable(ref Result);
            }

            // Operation selection applies only to tickets (type 1), when not navigating and not in
            // management mode, with a cash register set and wl_operTPV true.
            if (lContinuar && _Tipodoc == 1 && !_lNavegar && !_lGestion && !string.IsNullOrWhiteSpace(Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"))) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_operTPV")))                            // solo gestiona tickets
            {
                Integracion_Fox_NET("integrar", false);

                //Seleccionar la operación para entrar
                _Operacio_Entrar = _Show_frmSelOper();
                // A blank result from the selection dialog, such as a cancel, stops loading.
                if (string.IsNullOrWhiteSpace(_Operacio_Entrar))
                {
                    Integracion_Fox_NET("cerrar", false);
                    lContinuar = false;
                }
            }

           // Even when every check passed, a form that is disposing or already disposed returns
           // false.
           lContinuar = lContinuar && !this.Disposing && !this.IsDisposed;

            if (!lContinuar)
            {
                // Hides the form by making it fully transparent and flags _lSalir instead of
                // closing it here.
                Opacity = 0;
                _lSalir = true;
            }
            return lContinuar;
        }
    }
}
