/*
 * Places a button that, when clicked, opens the sales, purchase or point-of-sale delivery note
 * window for the document given by its company, number, letter and supplier values. The
 * constructors and the _TipoDocumentoGeneral setter choose the document type and the caption. The
 * key properties trim and pad their values before the form's _Load receives them. The click
 * handler first raises _Click_Before, which can cancel the navigation, then branches on the
 * document type. For sales it reads the cash register from the stored note, together with the
 * wl_sage50 and TPV module settings, to choose between the standard delivery-note form and the TPV
 * form, which is shown modally.
 */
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
using brinoria.docventatpv;
using brinoria.perfiles.Forms;
using brinoria.@global;

namespace brinoria.botones.Clases
{
    // -----------------------------------------------------------------------
    //  btNavegarAlbaran  (UI > Clases > BotonesWin)
    // -----------------------------------------------------------------------
    /// <summary>
    /// Botón para lanzar la ventana del documento de albarán de venta, compra o TPV.
    /// </summary>
    public class btNavegarAlbaran : ewbutton, IEmpresaNumeroLetra
    {
        /// <summary>
        /// Stored key values are kept as given here and are only trimmed, padded or filled from the
        /// global company when they are read or set through the matching properties.
        /// </summary>
        private string _cEmpresa = string.Empty;
        private string _cLetra = string.Empty;
        private string _cNumero = string.Empty;
        private string _cProveedor = string.Empty;
        /// <summary>
        /// The constructors or _TipoDocumentoGeneral choose this value, and the click handler
        /// switches on it to pick the form.
        /// </summary>
        private eTipoDocumentoGeneral _eTipoDocumentoGeneral;
        private string _cTooltip = "";

        /// <summary>
        /// It is created on the first _Tooltip assignment and reused afterwards.
        /// </summary>
        private ewToolTip _oToolTip = null;
        /// <summary>
        /// Constructor
        /// </summary>
        public btNavegarAlbaran()
        {
            // The button defaults to sales until _TipoDocumentoGeneral changes it.
            _eTipoDocumentoGeneral = eTipoDocumentoGeneral.Ventas;
            Text = "Ver albarán de venta";
            Size = new Size(140, 40);

            // Eventos
            Click += btNavegarAlbaran_Click;

        }

        public btNavegarAlbaran(eTipoDocumentoGeneral toTipoDocumentoGeneral)
        {
            _eTipoDocumentoGeneral = toTipoDocumentoGeneral;
            
            // Document types other than sales and purchases leave Text unchanged.
            switch (toTipoDocumentoGeneral)
            {
                case eTipoDocumentoGeneral.Ventas:
                    Text = "Ver albarán de venta";
                    break;
                case eTipoDocumentoGeneral.Compras:
                    Text = "Ver albarán de compra";
                    break;
                default:
                    break;
            }

            Size = new Size(140, 40);

            // Eventos
            Click += btNavegarAlbaran_Click;
        }

        /// <summary>
        /// All parameters are optional, but a call with no arguments binds to the parameterless
        /// constructor, because C# prefers the overload that needs no default values. A non-blank
        /// supplier selects purchases; for example, tcProveedor "  " is blank and gives sales. The
        /// values are stored raw and normalized only when read through the properties, so the
        /// supplier is not trimmed here.
        /// </summary>
        public btNavegarAlbaran(string tcNumero = "", string tcLetra = "", string tcEmpresa = "", string tcProveedor = "")
        {
            if (string.IsNullOrWhiteSpace(tcProveedor))
            {
                Text = "Ver albarán de venta";
                _eTipoDocumentoGeneral = eTipoDocumentoGeneral.Ventas;
            }
            else
            {
                Text = "Ver albarán de compra";
                _eTipoDocumentoGeneral = eTipoDocumentoGeneral.Compras;
            }

            Size = new Size(140, 40);
            
            _cEmpresa = tcEmpresa;
            _cNumero = tcNumero;
            _cLetra = tcLetra;
            _cProveedor = tcProveedor;

            // Eventos
            Click += btNavegarAlbaran_Click;
        }

        /// <summary>
        /// The setter also refreshes the caption; types other than sales and purchases keep the
        /// previous text.
        /// </summary>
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
                        Text = "Ver albarán de venta";
                        break;
                    case eTipoDocumentoGeneral.Compras:
                        Text = "Ver albarán de compra";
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
                // When EW_GLOBAL._EsEjecutable is true and no company was given, the global
                // wc_empresa is read once and cached in the field. Later changes to that global
                // are therefore not seen by this button.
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
                // The letter is trimmed and right-padded to two characters, so "A" becomes "A ";
                // longer values are not cut. The setter expects a non-null value.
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
                // Only the getter guards against null. The normalized value is written back, so
                // "123" becomes seven spaces followed by 123.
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

        [DefaultValue("")]
        public virtual string _Proveedor
        {
            get
            {
                return _cProveedor;
            }
            set
            {
                // The setter trims the supplier, while the constructor stores it untrimmed.
                _cProveedor = value.Trim();
            }
        }
        public string _Tooltip
        {
            get { return _cTooltip; }
            set
            {
                if (_oToolTip == null)
                {
                    _oToolTip = new ewToolTip();
                }
                _cTooltip = value;
                // SetToolTip is called on each assignment and replaces the previous text on the
                // shared ewToolTip.
                _oToolTip.SetToolTip(this, value);
            }
        }
        public event _Click_Before_Handler _Click_Before;
        /// <summary>
        /// tlOk is passed by reference so a handler can set it to false to cancel. With several
        /// subscribers, each one receives the value left by the one before, and the last one
        /// decides.
        /// </summary>
        public delegate void _Click_Before_Handler(object sender, ref bool tlOk);

        private void btNavegarAlbaran_Click(object sender, EventArgs e)
        {
            bool tlOk = true;

            // Evento _Click_Before 
            if (_Click_Before != null)
            {
                _Click_Before(this, ref tlOk);
            }

            // Se puede continuar
            if (tlOk)
            {
                // Document types other than sales and purchases do nothing.
                switch (_eTipoDocumentoGeneral)
                {
                    case eTipoDocumentoGeneral.Ventas:

                        // Si es un albarán del Tpv, tenemos que abrir el albarán del TPV
                        var lcCajaTPV = string.Empty;

                        // The note is loaded with the "GESTION" argument only to read the header's
                        // cash register, and the object is disposed before any form opens. In the
                        // wl_sage50 branch, an empty register leads to the standard delivery-note
                        // form.
                        using (var loDoc = new obveVanTPV())
                        {
                            loDoc._Load(_Empresa, _Numero, _Letra, "GESTION");
                            lcCajaTPV = loDoc._Cabecera._Caja;
                        }

                        // With wl_sage50 on, the standard form opens when the TPV module is
                        // inactive or the note has no register; otherwise the TPV form opens. With
                        // wl_sage50 off, the TPV form is used.
                        if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")))
                        {
                            if (!EW_GLOBAL._ModuloActivo("TPV") || String.IsNullOrWhiteSpace(lcCajaTPV))
                            {
                                var oFrmDoc = new frmDocVentaAlbaran { _Mantener_Ejecucion = true };
                                oFrmDoc._Load(oFrmDoc._Documento, _Empresa, _Numero, _Letra);
                                oFrmDoc._ShowDialog();
                            }
                            else
                            {
                                // Inside this branch wl_sage50 is already true, so only a
                                // non-blank global wc_cajatpv decides whether the two-flag
                                // frmDocVentaTpv constructor is used.
                                var tcCaja = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv")).ToString();

                                //-> Que el campo caja de cabecera de documento tenga valor y la licencia sea Callevan
                                frmDocVentaTpv oFrmDoc;
                                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")) && !string.IsNullOrWhiteSpace(tcCaja))
                                {
                                    oFrmDoc = new frmDocVentaTpv(true, true);
                                }
                                else
                                {
                                    oFrmDoc = new frmDocVentaTpv();
                                }

                                oFrmDoc._Mantener_Ejecucion = true;
                                oFrmDoc._Load(oFrmDoc._Documento, _Empresa, _Numero, _Letra);
                                oFrmDoc._ShowDialog();
                            }
                        }
                        else
                        {
                            // This uses the same TPV form selection as the branch above: the
                            // two-flag constructor needs wl_sage50 and a non-blank wc_cajatpv.
                            var tcCaja = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv")).ToString();

                            //-> Que el campo caja de cabecera de documento tenga valor y la licencia sea Callevan
                            frmDocVentaTpv oFrmDoc;
                            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")) && !string.IsNullOrWhiteSpace(tcCaja))
                            {
                                oFrmDoc = new frmDocVentaTpv(true, true);
                            }
                            else
                            {
                                oFrmDoc = new frmDocVentaTpv();
                            }

                            oFrmDoc._Mantener_Ejecucion = true;
                            oFrmDoc._Load(oFrmDoc._Documento, _Empresa, _Numero, _Letra);
                            oFrmDoc._ShowDialog();
                        }

                        break;
                    case eTipoDocumentoGeneral.Compras:
                        // Purchase notes are loaded by supplier instead of letter, and _Proveedor
                        // is passed without padding.
                        var oFrmDocCompCab = new frmDocCompraAlbaran { _Mantener_Ejecucion = true };
                        oFrmDocCompCab._Load(oFrmDocCompCab._Documento, _Empresa, _Numero, _Proveedor);
                        oFrmDocCompCab.ShowDialog();
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
