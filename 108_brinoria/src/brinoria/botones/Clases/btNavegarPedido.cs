using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.interficies;
using brinoria.formul;
using brinoria.functions;
using brinoria.docscompra.Forms;
using brinoria.docsven.Forms;
using brinoria.@global;

namespace brinoria.botones.Clases
{
    // Written from its callers (pending orders, customer references and the transfer form open an
    // order through it) after its sibling btNavegarDeposito: no file held it.
    /// <summary>
    /// Botón para lanzar la ventana del pedido de venta o compra.
    /// </summary>
    public class btNavegarPedido : ewbutton, IEmpresaNumeroLetra
    {
        /// <summary>
        /// Same key fields as the delivery note button, without a supplier.
        /// </summary>
        private string _cEmpresa = string.Empty;
        private string _cLetra = string.Empty;
        private string _cNumero = string.Empty;
        private eTipoDocumentoGeneral _eTipoDocumentoGeneral;

        /// <summary>
        /// Constructor
        /// </summary>
        public btNavegarPedido()
        {
            // Sales is the default type; purchase orders require the typed constructor or the
            // property.
            _eTipoDocumentoGeneral = eTipoDocumentoGeneral.Ventas;
            Text = "Ver pedido de venta";
            Size = new Size(140, 40);

            // Eventos
            Click += btNavegarPedido_Click;

        }

        public btNavegarPedido(eTipoDocumentoGeneral toTipoDocumentoGeneral)
        {
            _eTipoDocumentoGeneral = toTipoDocumentoGeneral;
            
            // Other type values keep the inherited caption, and a click on them opens nothing.
            switch (toTipoDocumentoGeneral)
            {
                case eTipoDocumentoGeneral.Ventas:
                    Text = "Ver pedido de venta";
                    break;
                case eTipoDocumentoGeneral.Compras:
                    Text = "Ver pedido de compra";
                    break;
                default:
                    break;
            }

            Size = new Size(140, 40);

            // Eventos
            Click += btNavegarPedido_Click;
        }

        /// <summary>
        /// This constructor always builds a sales order button. Change _TipoDocumentoGeneral
        /// afterwards to open a purchase order.
        /// </summary>
        public btNavegarPedido(string tcNumero, string tcLetra = "", string tcEmpresa = "")
        {

            Text = "Ver pedido de venta";
            Size = new Size(140, 40);
            _eTipoDocumentoGeneral = eTipoDocumentoGeneral.Ventas;
            _cEmpresa = tcEmpresa;
            _cNumero = tcNumero;
            _cLetra = tcLetra;

            // Eventos
            Click += btNavegarPedido_Click;
        }

        public virtual eTipoDocumentoGeneral _TipoDocumentoGeneral
        {
            get
            {
                return _eTipoDocumentoGeneral;
            }
            set
            {
                _eTipoDocumentoGeneral = value;

                // The caption follows the type; a value other than sales or purchases keeps the
                // old caption.
                switch (_eTipoDocumentoGeneral)
                {
                    case eTipoDocumentoGeneral.Ventas:
                        Text = "Ver pedido de venta";
                        break;
                    case eTipoDocumentoGeneral.Compras:
                        Text = "Ver pedido de compra";
                        break;
                    default:
                        break;
                }
            }
        }

        [DefaultValue("")]
        public string _Empresa
        {
            get
            {
                // In the running application an empty company is filled from the session and kept.
                // The designer never consults the globals.
                if (EW_GLOBAL._EsEjecutable && String.IsNullOrWhiteSpace(_cEmpresa))
                {
                    _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                }

                return _cEmpresa;
            }
            set
            {
                _cEmpresa = value;
            }
        }

        [DefaultValue("")]
        public virtual string _Letra
        {
            get
            {
                // The letter is padded to two characters to match the stored key; a null letter
                // throws.
                return _cLetra.Trim().PadRight(2);
            }
            set
            {
                _cLetra = value.Trim().PadRight(2);
            }
        }

        [DefaultValue("")]
        public virtual string _Numero
        {
            get
            {
                // Right-aligned to ten characters, so "7" becomes nine spaces then "7". A null
                // number stays null.
                if (_cNumero != null)
                {
                    _cNumero = _cNumero.Trim().PadLeft(10);
                }

                return _cNumero ;
            }
            set
            {
                _cNumero = value.Trim().PadLeft(10);
            }
        }

        public event _Click_Before_Handler _Click_Before;
        /// <summary>
        /// Handlers can veto the opening by setting tlOk to false.
        /// </summary>
        public delegate void _Click_Before_Handler(object sender, ref bool tlOk);

        private void btNavegarPedido_Click(object sender, EventArgs e)
        {
            bool tlOk = true;

            // Evento _Click_Before 
            Raise_Click_Before(ref tlOk);

            // Se puede continuar
            if (!tlOk)
                return;
            // A type outside sales and purchases falls through without opening any window.
            switch (_eTipoDocumentoGeneral)
            {
                case eTipoDocumentoGeneral.Ventas:
                    {
                        var oFrmDoc = new frmDocVentaPed { _Mantener_Ejecucion = true };
                        oFrmDoc._Load(oFrmDoc._Documento, _Empresa, _Numero, _Letra);
                        oFrmDoc._ShowDialog();

                        break;
                    }
                case eTipoDocumentoGeneral.Compras:
                    {
                        var oFrmDoc = new frmDocCompraPedido { _Mantener_Ejecucion = true };
                        // Purchase orders are loaded by company and number only; the letter is
                        // not passed.
                        oFrmDoc._Load(oFrmDoc._Documento, _Empresa, _Numero);
                        oFrmDoc._ShowDialog();

                        break;
                    }
            }
        }

        private void Raise_Click_Before(ref bool tlOk)
        {
            // Copying the delegate first avoids a race if the last subscriber detaches between the
            // null check and the call.
            _Click_Before_Handler handler = _Click_Before;
            if (handler != null)
            {
                handler(this, ref tlOk);
            }
        }
    }
}
