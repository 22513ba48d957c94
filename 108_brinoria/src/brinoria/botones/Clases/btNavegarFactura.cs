/*
 * Places a button that opens the sales or purchase invoice window for a stored company, number,
 * letter and supplier. The document type comes from a constructor or the _TipoDocumentoGeneral
 * setter. Choosing purchases through the setter also fetches the configured purchase invoice
 * length, which the _Numero getter uses as its padding width. Clicking raises _Click_Before, which
 * may cancel, and then opens the matching form modally. In the AsesorContable flavour, purchases
 * are refused with a message instead.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.interficies;
using brinoria.functions;
using brinoria.formul;
using brinoria.docscompra.Forms;
using brinoria.docsven.Forms;
using brinoria.@global;
using brinoria.@global.Diccionarios;

namespace brinoria.botones.Clases
{
    // -----------------------------------------------------------------------
    //  btNavegarFactura  (UI > Clases > BotonesWin)
    // -----------------------------------------------------------------------
    /// <summary>
    /// Botón para lanzar la ventana del documento de la factura de venta o compra.
    /// </summary>
    public class btNavegarFactura : ewbutton
    {
        private string _cEmpresa = string.Empty;
        private string _cLetra = string.Empty;
        private string _cNumero = string.Empty;
        private string _cProveedor = string.Empty;
        /// <summary>
        /// This is the padding width for the number when it is read. It stays at 10 unless set
        /// through _LongFactura or replaced by the purchases branch of the _TipoDocumentoGeneral
        /// setter.
        /// </summary>
        private int _nLongFactura = 10;
        private eTipoDocumentoGeneral _eTipoDocumentoGeneral;

        /// <summary>
        /// Constructor
        /// </summary>
        public btNavegarFactura()
        {
            _eTipoDocumentoGeneral = eTipoDocumentoGeneral.Ventas;
            Text = "Ver factura de venta";
            Size = new Size(140, 40);

            // Eventos
            Click += btNavegarFactura_Click;
        }
        /// <summary>
        /// This constructor assigns the field directly, so unlike the setter it sets no caption and
        /// leaves _LongFactura at 10.
        /// </summary>
        public btNavegarFactura(eTipoDocumentoGeneral toTipoDocumentoGeneral)
        {
            _eTipoDocumentoGeneral = toTipoDocumentoGeneral;
            Size = new Size(140, 40);

            // Eventos
            Click += btNavegarFactura_Click;

        }

        /// <summary>
        /// This constructor also bypasses the setter, so it sets no caption and keeps the default
        /// length. The letter stays empty, and _Letra returns it as two spaces.
        /// </summary>
        public btNavegarFactura(eTipoDocumentoGeneral toTipoDocumentoGeneral, string tcNumero , string tcEmpresa = "", string tcProveedor = ""){
            _eTipoDocumentoGeneral = toTipoDocumentoGeneral;
            _cEmpresa = tcEmpresa;
            _cNumero = tcNumero;
            _cProveedor = tcProveedor;
            Size = new Size(140, 40);

            // Eventos
            Click += btNavegarFactura_Click;
            }

        /// <summary>
        /// This constructor sets a sales caption but does not assign the type field, so the type
        /// keeps the enum's zero value.
        /// </summary>
        public btNavegarFactura(string tcNumero, string tcLetra = "", string tcEmpresa = "")
        {
            Text = "Ver factura de venta";
            Size = new Size(140, 40);
            _cEmpresa = tcEmpresa;
            _cNumero = tcNumero;
            _cLetra = tcLetra;

            // Eventos
            Click += btNavegarFactura_Click;
        }

        /// <summary>
        /// Order matters here: a value set through this property is overwritten if
        /// _TipoDocumentoGeneral is later set to purchases, and vice versa.
        /// </summary>
        [DefaultValue(10)]
        public int _LongFactura
        {
            get
            {
                return _nLongFactura;
            }
            set
            {
                _nLongFactura = value;
            }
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

                switch (_eTipoDocumentoGeneral)
                {
                    case eTipoDocumentoGeneral.Ventas:
                        Text = "Ver factura de venta";

                        break;
                    case eTipoDocumentoGeneral.Compras:
                        Text = "Ver factura de compra";
                        // Purchase invoices use the length stored under wn_factcompra, so the
                        // number is padded to that width when read.
                        _nLongFactura = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_factcompra));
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
                // When EW_GLOBAL._EsEjecutable is true, a blank company is filled from the global
                // wc_empresa and cached after the first read.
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
                // The letter is right-padded to two characters; for example, "A" becomes "A ".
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
                // With _LongFactura set to 12, a stored "45" is read back as ten spaces followed
                // by 45. A value already longer than the width is not truncated.
                if (_cNumero != null)
                {
                    // Padding is to _LongFactura, so the configured length sets the lookup key.
                    _cNumero = _cNumero.Trim().PadLeft(_nLongFactura);
                }

                return _cNumero ;
            }
            set
            {
                // The setter pads to 10 regardless of _LongFactura, and the getter re-pads to the
                // configured width on the next read.
                _cNumero = value.Trim().PadLeft(10);
            }
        }

        [DefaultValue("")]
        public string _Proveedor
        {
            get
            {
                return _cProveedor;
            }
            set
            {
                _cProveedor = value;
            }
        }

        public event _Click_Before_Handler _Click_Before;
        /// <summary>
        /// Passing tlOk by reference lets any subscriber cancel the click, and the last
        /// subscriber's value wins.
        /// </summary>
        public delegate void _Click_Before_Handler(object sender, ref bool tlOk);

        private void btNavegarFactura_Click(object sender, EventArgs e)
        {
            var tlOk = true;

            // Evento _Click_Before 
            if(_Click_Before != null)
            {
                this._Click_Before(this, ref tlOk);
            }

            // Se puede continuar
            if (tlOk)
            {
                // Only sales and purchases are handled; other types do nothing.
                switch (_eTipoDocumentoGeneral)
                {
                    case eTipoDocumentoGeneral.Ventas:

                        frmDocVentaFra oFrm = new frmDocVentaFra {_Mantener_Ejecucion = true};
                        oFrm._Load(oFrm._Documento, _Empresa, _Numero, _Letra);
                        oFrm._ShowDialog();


                        break;
                    case eTipoDocumentoGeneral.Compras:
                        // In the AsesorContable flavour, purchase invoices are not opened: a
                        // message is shown and the switch exits.
                        if (EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.AsesorContable)
                        {
                            FUNCTIONS._MessageBox("Opción no disponible en la versión Asesor Contable.", "Ver factura de compra", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            break;
                        }

                        var oFrmDocCompFactura = new frmDocCompraFactura { _Mantener_Ejecucion = true };
                        // Purchase invoices are loaded by supplier instead of letter, and
                        // _Proveedor is passed as stored, without trimming.
                        oFrmDocCompFactura._Load(oFrmDocCompFactura._Documento, _Empresa, _Numero, _Proveedor);
                        oFrmDocCompFactura._ShowDialog();
                        
                        break;
                }
            }
        }

    }
}
