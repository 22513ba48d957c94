/*
 * Opens the list of orders still pending receipt from the supplier on the current document. A
 * click first checks whether the action is allowed on an independent terminal, then reads the
 * supplier code from the document header. It then raises _Click_Before, which can cancel. If not
 * cancelled, it validates the code and looks up the supplier name. It then opens a .NET form or
 * the VFP form "RECIBIR2", depending on the configured mode, and finally raises _Click_After.
 */
using System;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.formul.Forms;
using System.Windows.Forms;
using brinoria.netvfp;

namespace brinoria.botones
{
    public class btPendRecibirProveedor : ewbutton, IObjetoDocumento
    {
        #region "Variables y Propiedades"

        #region _Documento
        private dynamic _oDocumento;
        public dynamic _Documento
        {
            get
            {
                return _oDocumento;
            }
            set
            {
                _oDocumento = value;
            }

        }

        #endregion

        public delegate void _Click_Before_Handler(ref bool tlOk);
        /// <summary>
        /// Subscribers can set tlOk to false to skip validation, form opening and _Click_After.
        /// </summary>
        public event _Click_Before_Handler _Click_Before;

        public delegate void _Click_After_Handler(bool tlOk);
        public event _Click_After_Handler _Click_After;

        /// <summary>
        /// Refilled from the document header on each click, before _Click_Before fires, so handlers
        /// can read or replace it.
        /// </summary>
        public string _Proveedor;

        #endregion

        public btPendRecibirProveedor()
        {
            this.Text = "Pendientes de recibir del proveedor";
            this.Click += new EventHandler(btPendRecibirArticulo_Click);
            _ControlTerminalSeguridad = true;
        }

        public void btPendRecibirArticulo_Click(object sender, EventArgs e)
        {

            bool tlOk = true;

            if (!this._PermitirEnTerminalIndependiente(_Documento)) return;

            _Proveedor = _Documento._Cabecera._oProveedor._Codigo;

            #region _Click_Before
            if (_Click_Before != null)
            {
                _Click_Before(ref tlOk);
            }
            #endregion

            if (tlOk)
            {
                // A null or blank code, such as "   ", shows a warning and returns without raising
                // _Click_After.
                if (_Proveedor == null || _Proveedor.Trim() == "")
                {
                    _Documento._MessageBox("No se ha especificado el proveedor.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return;
                }

                string lcProveedor = db.DB.SQLValor("proveed", "codigo", _Proveedor, "nombre", "GESTION").ToString();
                // Single quotes become spaces, so "O'Neil" becomes "O Neil"; the name is only used
                // by the VFP branches.
                lcProveedor = lcProveedor.Replace("'", " ");

                object[] parametrosAlformulario = null;

                // En funcion del modo de operación, llamamos a la funcion o formulario correspondiente
                switch (brinoria.functions.ExtensionesFUNCTIONS.__Abrir_Formulario_En(this))
                {
                    case brinoria.interficies.FORMULARIO.NET:
                        frmPedidosPendientesRecibir nfrmPedidosPendientesRecibir = new frmPedidosPendientesRecibir { _Proveedor = this._Proveedor };
                        nfrmPedidosPendientesRecibir._ShowDialog();
                        break;

                    case brinoria.interficies.FORMULARIO.VFP:
                    case brinoria.interficies.FORMULARIO.VFPNET:
                        // VFP modes receive the code, the cleaned name and the header currency,
                        // while the .NET form gets only the code.
                        parametrosAlformulario = new object[] { this._Proveedor, lcProveedor, _Documento._Cabecera._Divisa };
                        netvfp.NETVFP._Abrir_Formulario_VFP("RECIBIR2", parametrosAlformulario, this.FindForm());
                        break;
                }


                #region _Click_After
                if (_Click_After != null)
                {
                    // tlOk is always true here, since a false value skips this whole block.
                    _Click_After(tlOk);
                }
                #endregion

            }

        }
    }
}
