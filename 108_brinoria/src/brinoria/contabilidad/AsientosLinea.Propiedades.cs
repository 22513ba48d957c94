/*
 * Holds the property layer of an accounting entry line, where most values live in tracked field
 * objects that keep an old and a new value. The usual setter pattern turns null into an empty
 * string, zero or false, moves NewVal into OldVal, stores the new value and raises the line event
 * through _DisparaEventLin. Follow-up work runs only when _Changed() reports a difference, such as
 * recalculating the paired currency amount or reloading analytic plans. Several getters create
 * dependent objects lazily, such as VAT, withholding, exempt-VAT and surcharge data, based on the
 * line type, the account or the parent entry's movement type. Many getters also fall back to the
 * parent entry _oAsiento for defaults. The account setter is the main path: it validates the
 * account, checks for a liquidated invoice, clears tax data tied to the old account, raises
 * events, reclassifies the line and finally re-types the entry.
 */
using brinoria.articulo;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    public partial class AsientosLinea : IAsientosLinea, IDivisaOperable
    {
        public string _Cuenta
        {
            get
            {
                // Blank is stored back as an empty string, so later readers of NewVal see a string
                // rather than null.
                if (_ewCampoCuenta._NewVal == null)
                    _ewCampoCuenta._NewVal = "";

                return Convert.ToString(_ewCampoCuenta._NewVal);
            }
            set
            {
                if (_ewCampoCuenta._NewVal == null)
                    _ewCampoCuenta._NewVal = string.Empty;

                string m_Cuenta = value;

                // The value goes through FUNCTIONS._Punto_Por_Ceros before validation, so the
                // length check below sees the converted code rather than the raw input.
                m_Cuenta = FUNCTIONS._Punto_Por_Ceros(m_Cuenta, 0);

                if (!string.IsNullOrWhiteSpace(m_Cuenta))
                {
                    // A non-blank account is rejected unless it is exactly _nDigitos characters
                    // after trimming and exists in the chart. On rejection the field is left
                    // untouched and no event fires. A blank value skips this check, which lets the
                    // account be cleared.
                    if (m_Cuenta.Trim().Length != this._nDigitos || !CONTABILIDAD._Cuenta_Existe(m_Cuenta))
                    {
                        _MessageBox("La cuenta " + m_Cuenta.Trim() + " no existe en cuentas contables."
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Hand
                            , MessageBoxDefaultButton.Button1
                            , DialogResult.OK);
                        return;
                    }
                }

                // controlAsientoFacturaLiquidada receives the old and the new account. A false
                // result blocks the change: a warning is shown and NewVal is put back to OldVal.
                if (!this.controlAsientoFacturaLiquidada(Convert.ToString(_ewCampoCuenta._OldVal), m_Cuenta))
                {
                    // The VAT label in the message comes from the global variable "wc_iva". The
                    // wording switches to withholding only when the line is a withholding line and
                    // has withholding data.
                    string m_TextoIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
                    string m_NombreTipoFactura = _oAsiento._TipoAsiento == eTipoAsiento.AsientoFacturaVenta ? "factura de venta" : "factura de compra";
                    bool m_LineaRetencion = (_EsRetencion && _DatosRetencion != null);
                    string m_Texto = (m_LineaRetencion ? "La retención" : "El " + m_TextoIva) + " del asiento de la " + m_NombreTipoFactura + " está " + (m_LineaRetencion ? "liquidada" : "liquidado") + "."
                        + Environment.NewLine + Environment.NewLine + "No se puede cambiar la cuenta " + Convert.ToString(_ewCampoCuenta._OldVal) + ".";
                    _MessageBox(m_Texto
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Warning
                        , MessageBoxDefaultButton.Button1
                        , DialogResult.OK);
                    _ewCampoCuenta._NewVal = _ewCampoCuenta._OldVal;
                }
                else
                {
                    // The previous NewVal is copied to OldVal before the new code is stored, so
                    // _Changed() and the cleanup below can see what the account was.
                    _ewCampoCuenta._OldVal = _ewCampoCuenta._NewVal;
                    _ewCampoCuenta._NewVal = m_Cuenta;

                    if (_ewCampoCuenta._Changed())
                    {
                        //Al cambiar de cuenta se tiene que eliminar la información que hemos perdido de forma automática
                        if (!string.IsNullOrWhiteSpace(Convert.ToString(_ewCampoCuenta._OldVal)))
                        {
                            // Cleanup runs only if there was a previous account. VAT data with a
                            // non-default type is deleted first; otherwise withholding data with a
                            // non-default type is deleted. If a deletion fails, the account
                            // reverts and the method returns before any event or reclassification.
                            bool m_lOk = true;

                            if (this._DatosIva != null && this._DatosIva._eTipoIVA != eTipoCuenta.Defecto)
                            {
                                m_lOk = this._DatosIva._Delete(false, false);
                            }
                            else if (this._DatosRetencion != null && this._DatosRetencion._eTipoRet != eTipoCuenta.Defecto)
                            {
                                m_lOk = this._DatosRetencion._Delete(false);
                            }

                            if (!m_lOk)
                            {
                                _ewCampoCuenta._NewVal = _ewCampoCuenta._OldVal;
                                return;
                            }
                        }

                        // The change event fires only after any tax-data cleanup has succeeded.
                        _DisparaEventLin(CamposAsientosLinea.Cuenta, this, _ewCampoCuenta);

                        // _TipoCuentaLinea recomputes the line type from the new account.
                        // Everything below that reads _TipoLinea or _eTipoLinea depends on this
                        // running first.
                        ActualizarLineaEOS(this, _ewCampoCuenta);
                        _TipoCuentaLinea(m_Cuenta);

                        // S161363 : Controlar si la línea es carga o asiento.
                        if (_oAsiento == null || !_oAsiento._lLoadAsiento)
                            _oCuenta._Codigo = m_Cuenta;
                        else
                            _oCuenta = _oAsiento._ObtenerCuenta(m_Cuenta);

                        // The line counts as secondary when the account's _Secundaria value is "S"
                        // or "T".
                        _lSecundaria = (_oCuenta._Secundaria == "S" || _oCuenta._Secundaria == "T");

                        // S185005 Implementación de la configuración de suplidos de las facturas
                        if (_lEsTipoEntradaAsientosNegocio || AplicarAnaliticaCuenta())
                        {
                            // S176776 (17072014) SMG : cuando trabajamos con negocio también tenemos que completar el analítica
                            // de las líneas del asiento. No sólo en los asientos contables.
                            if (IncluirAnaliticaCuenta())
                                CargarPlanAnaliticoLineaAsiento();

                            // _lSuplido is recomputed only inside this branch; outside it, the
                            // flag keeps its previous value.
                            _lSuplido = _llTrabajaSuplidos && _eTipoLinea == eTipoCuenta.Suplido;
                        }

                        // In manual entry mode, the counterpart is recalculated and the entry's
                        // patterns are validated with eAccionAsientos.Nada. If the new account is
                        // a customer or supplier, it also becomes the entry's counterpart account.
                        if (_lEsTipoEntradaAsientos)
                        {
                            ValorContrapartida();
                            _oAsiento._oPatrones._Validar(_oAsiento, this, eAccionAsientos.Nada);

                            if (this._LineaAsientos._EsClienteProveedor(m_Cuenta))
                            {
                                _oAsiento._CuentaContrapartidaAsiento = m_Cuenta;
                                this._AsignarContrapartidaAsientoManual();
                            }
                        }

                        if (_oAsiento == null || !this._lEsTipoEntradaAsientosNegocio)
                        {
                            // En los asientos de apertura y cierre no se crean los datos de IVA ni de retención.
                            if (_oAsiento == null
                                || _oAsiento != null && _oAsiento._TipoMovimientoAsiento != eTipoMovimientoAsiento.Apertura && _oAsiento._TipoMovimientoAsiento != eTipoMovimientoAsiento.Cierre)
                            {
                                // Tax data is created only when missing, so existing data is kept.
                                // Withholding data is created for RetencionRepercutida or
                                // RetencionSoportada lines, and VAT data for Defecto or
                                // IVASoportado lines.
                                if (_oDatosRetencion == null)
                                {
                                    if (_TipoLinea == eTipoCuenta.RetencionRepercutida || _TipoLinea == eTipoCuenta.RetencionSoportada)
                                    {
                                        _oDatosRetencion = new AsientosDatosRetencion(this, null, false);
                                    }
                                }

                                if (_oDatosIVA == null)
                                {
                                    if (_TipoLinea == eTipoCuenta.Defecto || _TipoLinea == eTipoCuenta.IVASoportado)
                                    {
                                        _oDatosIVA = new AsientosDatosIva(this, null, false);
                                    }
                                }
                            }
                        }

                        if (this._oAsiento != null)
                        {
                            // The entry is reclassified last, after the line type and its tax data
                            // are settled.
                            this._oAsiento._Tipo_Asiento();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lazily builds the account object. When the entry is not loading, it creates a new Cuenta
        /// carrying the line's code. During a load it asks the entry through _ObtenerCuenta, and
        /// that result is stored through the setter.
        /// </summary>
        public ICuenta _oCuenta
        {
            get
            {
                if (this._oCuen == null)
                {
                    // S161363 : Controlar si la línea es carga o asiento.
                    if (_oAsiento == null || !_oAsiento._lLoadAsiento)
                    {
                        _oCuen = new Cuenta();
                        if (!string.IsNullOrWhiteSpace(this._Cuenta))
                        {
                            _oCuen._Codigo = this._Cuenta;
                        }
                    }
                    else
                    {
                        _oCuenta = _oAsiento._ObtenerCuenta(_Cuenta);
                    }
                }

                return _oCuen;
            }

            set
            {
                if (_oCuen == null)
                {
                    _oCuen = new Cuenta();
                }

                // The given object replaces whatever was held. Assigning null makes the next read
                // rebuild the account.
                _oCuen = value;
            }
        }

        public string _Definicion
        {
            get
            {
                if (_ewCampoDefinicion._NewVal == null)
                    _ewCampoDefinicion._NewVal = "";

                return Convert.ToString(_ewCampoDefinicion._NewVal);
            }
            set
            {
                // S159069 Control de 'null'
                value = FUNCTIONS._NoNullValue<string>(value, null);

                // The flag controls whether _Update runs at the end. It is cleared when a
                // predefined definition replaces the typed text.
                bool lEventoLlamado = true;

                #region Gestionar valores predefinidos
                // The concept lookup applies only inside frmAsientos and only when the text
                // actually differs. If _DefinicionConcepto returns non-blank text, that text
                // replaces the value.
                if (_oAsiento != null
                    && _oAsiento._oForm != null
                    && _oAsiento._oForm is frmAsientos
                    && Convert.ToString(_ewCampoDefinicion._NewVal) != value)
                {
                    // Comprobaciones realizadas a partir de la propiedad '_cConcepto'
                    // del asiento (ya se ha realizado ya esta comprobación).
                    string m_DefinicionTemp = _oAsiento._DefinicionConcepto(value);

                    if (!string.IsNullOrWhiteSpace(m_DefinicionTemp))
                    {
                        lEventoLlamado = false;
                        value = m_DefinicionTemp;
                    }
                }
                #endregion

                if (_ewCampoDefinicion._NewVal == null)
                    _ewCampoDefinicion._NewVal = string.Empty;

                _ewCampoDefinicion._OldVal = _ewCampoDefinicion._NewVal;
                _ewCampoDefinicion._NewVal = value;

                _DisparaEventLin(CamposAsientosLinea.Definicion, this, _ewCampoDefinicion);

                // DRM S18867 El asiento comprueba si le codi del patró'(concepto)' existeix per classificar-lo com un tipus o altre
                ActualizarConceptoLineasAsiento(Convert.ToString(_ewCampoDefinicion._OldVal), value);

                // DRM S18867 Obligar a ejecutar el Change fisic
                if (lEventoLlamado)
                {
                    this._ewCampoDefinicion._Update();
                }
            }
        }

        /// <summary>
        /// The debit lives in _nDebe. Its setter also keeps the currency debit _nDebeDiv in step.
        /// </summary>
        public decimal _Debe
        {
            get
            {
                if (this._nDebe._NewVal == null)
                    _nDebe._NewVal = 0.0M;

                return Convert.ToDecimal(_nDebe._NewVal);
            }
            set
            {
                if (this._nDebe._NewVal == null)
                    this._nDebe._NewVal = 0.0M;

                // m_Auxiliar is read before the new value is stored. In multicurrency it is the
                // current currency debit; otherwise it is the previous debit. Example without
                // multicurrency, 100 changed to 150: m_Auxiliar is 100,
                // CalcularImporteDebeDiv(150, 100) runs, then ActualizarLineaEOS(this, 100).
                decimal m_Auxiliar = this._Multidivisa ? Convert.ToDecimal(this._nDebeDiv._NewVal) : Convert.ToDecimal(this._nDebe._NewVal);

                _nDebe._OldVal = _nDebe._NewVal;
                _nDebe._NewVal = value;

                // The event fires on every assignment, even an unchanged one. Recalculation
                // happens only when _Changed() reports a difference.
                _DisparaEventLin(CamposAsientosLinea.Debe, this, _nDebe);

                if (this._nDebe._Changed())
                {
                    this.CalcularImporteDebeDiv(value, m_Auxiliar);
                    this.ActualizarLineaEOS(this, Convert.ToDecimal(this._nDebe._OldVal));
                }
            }
        }

        public decimal _Haber
        {
            get
            {
                if (this._nHaber._NewVal == null)
                    _nHaber._NewVal = 0.0M;

                return Convert.ToDecimal(_nHaber._NewVal);
            }
            set
            {
                if (this._nHaber._NewVal == null)
                    _nHaber._NewVal = 0.0M;

                // Mirrors the debit setter: the previous credit, or the current currency credit in
                // multicurrency, is captured before storing and passed to CalcularImporteHaberDiv.
                decimal m_Auxiliar = this._Multidivisa ? Convert.ToDecimal(this._nHaberDiv._NewVal) : Convert.ToDecimal(this._nHaber._NewVal);

                this._nHaber._OldVal = this._nHaber._NewVal;
                this._nHaber._NewVal = value;

                this._DisparaEventLin(CamposAsientosLinea.Haber, this, this._nHaber);

                if (this._nHaber._Changed())
                {
                    this.CalcularImporteHaberDiv(value, m_Auxiliar);
                    this.ActualizarLineaEOS(this, Convert.ToDecimal(this._nHaber._OldVal));
                }
            }
        }

        /// <summary>
        /// Identificador del asiento, generado de forma aleatoria si no existe
        /// </summary>
        public string _Asi
        {
            get
            {
                // The identifier is generated on the first read while _cAsi is blank, with length
                // 20 and filler '0'. It is then cached, so later reads return the same value.
                if (string.IsNullOrWhiteSpace(this._cAsi))
                {
                    this._cAsi = brinoria.functions.FUNCTIONS._Random_Asi(20, '0');
                }

                return this._cAsi;
            }
        }//_Asi

        /// <summary>
        /// Posición de la línea
        /// </summary>
        public int _Linea
        {
            get
            {
                return this._nLinea;
            }
            set
            {
                this._nLinea = value;
            }
        }

        /// <summary>
        /// Currency debit; when it changes, CalcularImporteDebe receives the new amount and the
        /// previous currency amount.
        /// </summary>
        public decimal _DebeDiv
        {
            get
            {
                if (_nDebeDiv._NewVal == null)
                    _nDebeDiv._NewVal = 0.0M;

                return Convert.ToDecimal(_nDebeDiv._NewVal);
            }
            set
            {
                if (_nDebeDiv._NewVal == null)
                    _nDebeDiv._NewVal = 0.0M;

                _nDebeDiv._OldVal = _nDebeDiv._NewVal;
                _nDebeDiv._NewVal = value;

                _DisparaEventLin(CamposAsientosLinea.DebeDiv, this, _nDebeDiv);

                if (_nDebeDiv._Changed())
                {
                    CalcularImporteDebe(value, Convert.ToDecimal(_nDebeDiv._OldVal));
                }
            }
        }

        /// <summary>
        /// Currency credit; when it changes, CalcularImporteHaber receives the new amount and the
        /// previous currency amount.
        /// </summary>
        public decimal _HaberDiv
        {
            get
            {
                if (_nHaberDiv._NewVal == null)
                    _nHaberDiv._NewVal = 0.0M;

                return Convert.ToDecimal(_nHaberDiv._NewVal);
            }
            set
            {
                if (_nHaberDiv._NewVal == null)
                    _nHaberDiv._NewVal = 0.0M;

                _nHaberDiv._OldVal = _nHaberDiv._NewVal;
                _nHaberDiv._NewVal = value;

                _DisparaEventLin(CamposAsientosLinea.HaberDiv, this, _nHaberDiv);

                if (_nHaberDiv._Changed())
                {
                    CalcularImporteHaber(value, Convert.ToDecimal(_nHaberDiv._OldVal));
                }
            }
        }

        public decimal _Cambio
        {
            get
            {
                return this._nCambio;
            }
            set
            {
                // The exchange rate is a plain field with no old/new tracking. Assigning the same
                // rate does nothing beyond storing it.
                bool lUpdate = _nCambio != value;

                this._nCambio = value;

                if (lUpdate)
                {
                    // Amounts are recalculated only when _llConversion is set. The rate is pushed
                    // to the entry only when the entry uses a different currency.
                    if (this._llConversion)
                    {
                        this.CalcularImporte();
                    }

                    if (_oAsiento != null && _oAsiento._ConDistintaDivisa)
                    {
                        _oAsiento._Cambio = value;
                    }
                }
            }
        }

        // S172984 Método para controlar la geestión de los valores a punteo.
        public bool _Punteo
        {
            get
            {
                if (this._lPunteo._NewVal == null)
                    _lPunteo._NewVal = false;

                return Convert.ToBoolean(_lPunteo._NewVal);
            }
            set
            {
                if (this._lPunteo._NewVal == null)
                    _lPunteo._NewVal = false;

                // _ValidacionesConciliado receives the current and the requested state. A false
                // result aborts with no change and no event.
                Boolean lValorOriginal = Convert.ToBoolean(_lPunteo._NewVal);

                if (!_ValidacionesConciliado(lValorOriginal, value))
                    return;

                _lPunteo._OldVal = _lPunteo._NewVal;
                _lPunteo._NewVal = value;

                _DisparaEventLin(CamposAsientosLinea.Punteo, this, _lPunteo);
            }
        }

        public string _Factura
        {
            get
            {
                string cFactura = this._cFactura;

                // When _lEsTipoEntradaAsientosNegocio is false and the line has no invoice, the
                // entry's invoice number is used.
                if (!this._lEsTipoEntradaAsientosNegocio && string.IsNullOrWhiteSpace(this._cFactura))
                {
                    cFactura = this._oAsiento._Factura;
                }

                // The result is trimmed and left-padded with spaces, and the padded value is
                // written back to _cFactura. Purchase invoices use width _nLongFactCompra; all
                // others use 10. Example: "123" on a sales entry becomes seven spaces followed by
                // "123".
                if (_oAsiento._eTipoAsiento == eTipoAsiento.AsientoFacturaCompra)
                {
                    this._cFactura = cFactura.Trim().PadLeft(_nLongFactCompra);
                }
                else
                {
                    this._cFactura = cFactura.Trim().PadLeft(10);
                }

                return _cFactura;
            }
            set
            {
                bool lUpdate = this._cFactura != value;

                this._cFactura = value;

                // The entry revises its invoice numbers for this line position only when the value
                // actually changed.
                if (lUpdate && this._oAsiento != null)
                {
                    this._oAsiento._RevisarNumerosFacturas(this._Linea);
                }
            }
        }

        public string _Cif
        {
            get
            {
                // (190513) Si no es agregando (solo podemos saber si es agregando, no edición)
                // y no tiene cif, recoger el de la cabecera.
                if (!this._lEsTipoEntradaAsientosNegocio && string.IsNullOrWhiteSpace(this._cCif))
                {
                    // Once copied, the header CIF stays in the field, so later changes to the
                    // header no longer reach this line.
                    this._cCif = _oAsiento._Cif;
                }

                return _cCif;
            }
            set
            {
                this._cCif = value;
            }
        }

        public string _Nombre
        {
            get
            {
                // (190513) Si no es agregando (solo podemos saber si es agregando, no edición)
                // y no tiene nombre, recoger el de la cabecera.
                if (!this._lEsTipoEntradaAsientosNegocio && string.IsNullOrWhiteSpace(_cNombre))
                {
                    // Same as the CIF: the header name is cached in the field on the first read
                    // that finds it blank.
                    _cNombre = _oAsiento._Nombre;
                }

                return _cNombre;
            }
            set
            {
                _cNombre = value;
            }
        }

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

        public bool _Secundaria
        {
            get { return this._lSecundaria; }
        }

        public string _Observacion
        {
            get
            {
                if (_cObservacion._NewVal == null)
                    _cObservacion._NewVal = string.Empty;

                return Convert.ToString(_cObservacion._NewVal);
            }
            set
            {
                if (_cObservacion._NewVal == null)
                    _cObservacion._NewVal = string.Empty;

                this._cObservacion._OldVal = _cObservacion._NewVal;
                this._cObservacion._NewVal = value;

                this._DisparaEventLin(CamposAsientosLinea.Observacion, this, this._cObservacion);
            }
        }

        public string _ConceptoConciliacion
        {
            get
            {
                return _cConceptoConciliacion;
            }
            set
            {
                _cConceptoConciliacion = value;
            }
        }

        /// <summary>
        /// These read-only values pass straight through to the entry. Without an entry they return
        /// false, null or an empty string.
        /// </summary>
        public bool _ISV
        {
            get { return this._oAsiento != null && this._oAsiento._ISV; }
        }

        public DateTime? _ExportarISV
        {
            get
            {
                if (this._oAsiento != null)
                    return this._oAsiento._ExportarISV;

                return null;
            }
        }

        public bool _Expenses
        {
            get { return this._oAsiento != null && this._oAsiento._Expenses; }
        }

        public string _ReportId
        {
            get
            {
                if (this._oAsiento != null)
                    return this._oAsiento._ReportId;

                return string.Empty;
            }
        }

        // S203037 Propiedad _DatosIva de la línea.
        public IAsientosDatosIva _DatosIva
        {
            get
            {
                // VAT data is created on first read only for Defecto or IVASoportado lines; other
                // line types return null. Assigning null lets the next read recreate it.
                if (_oDatosIVA == null)
                {
                    if (_TipoLinea == eTipoCuenta.Defecto || _TipoLinea == eTipoCuenta.IVASoportado)
                    {
                        _oDatosIVA = new AsientosDatosIva(this, null, false);
                    }
                }

                return _oDatosIVA;
            }
            set
            {
                _oDatosIVA = value;
            }
        }
        // S155534
        #region Analiticos

        #region Properties
        // S161363 : Propiedad para consultar las lineas secundarias del asiento.
        public Dictionary<string, Dictionary<int, decimal>> _TotalNivelesAnaliticos
        {
            // Recomputed by TotalizarNivelesAnaliticos on every read; this property caches
            // nothing.
            get
            {
                return TotalizarNivelesAnaliticos();
            }
        }

        // S163698 Propiedad para consultar las totalizaciones de las lineas secundarias del asiento en divisas.
        public Dictionary<string, Dictionary<int, decimal>> _TotalNivelesAnaliticosDivisa
        {
            get
            {
                return TotalizarNivelesAnaliticosDivisa();
            }
        }
        #endregion
        #endregion

        #region Retencion
        public IAsientosDatosRetencion _DatosRetencion
        {
            get
            {
                // Withholding data is created on first read only for RetencionRepercutida or
                // RetencionSoportada lines; otherwise the result is null.
                if (_oDatosRetencion == null)
                {
                    if (_TipoLinea == eTipoCuenta.RetencionRepercutida || _TipoLinea == eTipoCuenta.RetencionSoportada)
                    {
                        _oDatosRetencion = new AsientosDatosRetencion(this, null, false);
                    }
                }

                return _oDatosRetencion;
            }
            set
            {
                _oDatosRetencion = value;
            }
        }
        #endregion Retencion

        #region IVAExento
        public IAsientosDatosIvaExento _DatosIvaExento
        {
            get
            {
                if (_oDatosIvaExento == null)
                {
                    // Exempt-VAT data is created only when the line's account is a customer,
                    // supplier or worker according to CONTABILIDAD.
                    if (CONTABILIDAD._EsCliente(_Cuenta) || CONTABILIDAD._EsProveedor(_Cuenta) || CONTABILIDAD._EsTrabajador(_Cuenta))
                    {
                        _oDatosIvaExento = new AsientosDatosIvaExento(this, null, false);

                        //S203813 > Si el asiento es de tipo manual y la línea es IVA exento
                        //          creamos los datos de iva exento lo antes posible para que 
                        //           el tipo de asiento se clasifique correctamente.
                        if (this._EsIvaExento && this._oAsiento._eTipoAsiento == eTipoAsiento.AsientoDefecto)
                            _oAsiento._Tipo_Asiento();
                    }
                }

                return _oDatosIvaExento;
            }
            set
            {
                if (_oDatosIvaExento == null)
                {
                    if (CONTABILIDAD._EsCliente(_Cuenta) || CONTABILIDAD._EsProveedor(_Cuenta) || CONTABILIDAD._EsTrabajador(_Cuenta))
                    {
                        _oDatosIvaExento = new AsientosDatosIvaExento(this, null, false);
                    }
                }

                _oDatosIvaExento = value;

                //S203813 > Si el asiento es de tipo manual y la línea es IVA exento
                //          creamos los datos de iva exento lo antes posible para que 
                //           el tipo de asiento se clasifique correctamente.
                if (this._EsIvaExento && this._oAsiento._eTipoAsiento == eTipoAsiento.AsientoDefecto)
                    _oAsiento._Tipo_Asiento();
            }
        }
        #endregion IVAExento

        public eTipoCuenta _TipoLinea
        {
            get
            {
                return this._eTipoLinea;
            }
        }

        //DRM S18255 Propietat per saber si es IVA  
        public bool _EsIva
        {
            get
            {
                // With VAT data present, the answer comes from the line type when
                // _lEsTipoEntradaAsientosNegocio is false or the entry originates from Negocio. In
                // every other case the stored flag _llEsIva is returned.
                if (this._oDatosIVA != null)
                    if (!this._lEsTipoEntradaAsientosNegocio || (_oAsiento != null && _oAsiento._OrigenAsiento == eTipoOrigenAsiento.Negocio))
                        return _TipoLinea == eTipoCuenta.Defecto || _TipoLinea == eTipoCuenta.IVASoportado;

                return this._llEsIva;
            }
        }

        //DRM S18255 Propietat per saber si es un Retenció
        public bool _EsRetencion
        {
            get
            {
                // Same rule as _EsIva, but using withholding data, the two withholding line types
                // and the stored flag _llEsRetencion.
                if (this._oDatosRetencion != null)
                    if (!this._lEsTipoEntradaAsientosNegocio || (_oAsiento != null && _oAsiento._OrigenAsiento == eTipoOrigenAsiento.Negocio))
                        return _TipoLinea == eTipoCuenta.RetencionRepercutida || _TipoLinea == eTipoCuenta.RetencionSoportada;

                return this._llEsRetencion;
            }
        }

        public bool _EsIvaExento
        {
            get
            {
                // Same rule again, but the check runs against the exempt data's own account rather
                // than the line account.
                if (this._oDatosIvaExento != null)
                    if (!this._lEsTipoEntradaAsientosNegocio || (_oAsiento != null && _oAsiento._OrigenAsiento == eTipoOrigenAsiento.Negocio))
                        return (CONTABILIDAD._EsCliente(_oDatosIvaExento._Cuenta) || CONTABILIDAD._EsProveedor(_oDatosIvaExento._Cuenta) || CONTABILIDAD._EsTrabajador(_oDatosIvaExento._Cuenta));

                return this._llEsIvaExento;
            }
        }

        #region PlanAnalitico

        public string _PlanContable1
        {
            get
            {
                if (this._ewCampoPlanContable1._NewVal == null)
                    _ewCampoPlanContable1._NewVal = "";

                return Convert.ToString(_ewCampoPlanContable1._NewVal);
            }
            set
            {
                if (_ewCampoPlanContable1._NewVal == null)
                    _ewCampoPlanContable1._NewVal = string.Empty;

                // The code is normalized by CodigoPlanAnalitico and validated for axis "1". An
                // invalid code leaves the field and event untouched.
                value = CodigoPlanAnalitico(value);

                if (!ValidarPlanContable(value, "1"))
                {
                    return;
                }

                this._ewCampoPlanContable1._OldVal = _ewCampoPlanContable1._NewVal;
                this._ewCampoPlanContable1._NewVal = value;

                this._DisparaEventLin(CamposAsientosLinea.PlanContable1, this, _ewCampoPlanContable1);

                // Secondaries reload only when the code changed and an entry exists. The entry's
                // origin must be EntradaAsientos or GeneradorPredefinidos; otherwise
                // AplicarAnaliticaCuenta is consulted. The line is marked manual, and the new and
                // old codes go to CargarSecundariasLineaAsiento.
                if (this._ewCampoPlanContable1._Changed() && _oAsiento != null)
                    if (_oAsiento._OrigenAsiento == eTipoOrigenAsiento.EntradaAsientos || _oAsiento._OrigenAsiento == eTipoOrigenAsiento.GeneradorPredefinidos || AplicarAnaliticaCuenta())
                    {
                        _lManual = true;

                        CargarSecundariasLineaAsiento(value, Convert.ToString(_ewCampoPlanContable1._OldVal));
                    }
            }
        }//_PlanContable1

        // S160611 Propiedad para obtener el literal del plan analítico.
        public string _PlanContable1Definicion
        {
            get
            {
                return _oAsiento._DefinicionPlanAnalitico(this._PlanContable1);
            }
        }

        #region single_axis_analytics
        // Campos necesarios para implementar S204149 Eje principal y ejes adicionales

        public string _PlanContable2
        {
            get
            {
                if (this._ewCampoPlanContable2._NewVal == null)
                    _ewCampoPlanContable2._NewVal = "";

                return Convert.ToString(_ewCampoPlanContable2._NewVal);
            }
            set
            {
                if (_ewCampoPlanContable2._NewVal == null)
                    _ewCampoPlanContable2._NewVal = string.Empty;

                // Same flow as axis 1, validated for axis "2".
                value = CodigoPlanAnalitico(value);

                if (!ValidarPlanContable(value, "2"))
                {
                    return;
                }

                this._ewCampoPlanContable2._OldVal = _ewCampoPlanContable2._NewVal;
                this._ewCampoPlanContable2._NewVal = value;

                this._DisparaEventLin(CamposAsientosLinea.PlanContable2, this, _ewCampoPlanContable2);

                if (this._ewCampoPlanContable2._Changed() && _oAsiento != null)
                    if (_oAsiento._OrigenAsiento == eTipoOrigenAsiento.EntradaAsientos || _oAsiento._OrigenAsiento == eTipoOrigenAsiento.GeneradorPredefinidos || AplicarAnaliticaCuenta())
                    {
                        _lManual = true;

                        CargarSecundariasLineaAsiento(value, Convert.ToString(_ewCampoPlanContable2._OldVal));
                    }
            }
        }//_PlanContable2

        public string _PlanContable2Definicion
        {
            get
            {
                return _oAsiento._DefinicionPlanAnalitico(this._PlanContable2);
            }
        }
        #endregion

        public string _PlanContable1Completo
        {
            get
            {
                return NombreCompletoPlanContable(this._PlanContable1, 1);
            }
            set
            {
                // S161363 : Control de 'null'
                value = FUNCTIONS._NoNullValue<string>(value, null);

                // Validation of the full text runs only when it differs from the current full name
                // after trimming, or when _EmpresaAnaliticaCodigoManual forces it.
                if (NombreCompletoPlanContable(this._PlanContable1, 1).Trim() != value.Trim() || _EmpresaAnaliticaCodigoManual)
                {
                    ValidarPlanContableDefinicion(value, _EmpresaPlanAnalitico1, 1);
                }
            }
        }

        #region single_axis_analytics
        // Campos necesarios para implementar S204149 Eje principal y ejes adicionales

        public string _PlanContable2Completo
        {
            get
            {
                return NombreCompletoPlanContable(this._PlanContable2, 2);
            }
            set
            {
                // S161363 : Control de 'null'
                value = FUNCTIONS._NoNullValue<string>(value, null);

                // Same rule as axis 1, using _EmpresaPlanAnalitico2 and axis 2.
                if (NombreCompletoPlanContable(this._PlanContable2, 2).Trim() != value.Trim() || _EmpresaAnaliticaCodigoManual)
                {
                    ValidarPlanContableDefinicion(value, _EmpresaPlanAnalitico2, 2);
                }
            }
        }
        #endregion

        /// <summary>
        /// Miro l'anàlitica de la línea... cuando la cargga desde la factura
        /// </summary>
        public Dictionary<string, BindingList<IAsientosDatosSecundarias>> _DatosNivelesAnaliticos
        {
            get
            {
                // Never returns null: an empty dictionary is created on first read, or after null
                // has been assigned.
                if (_dicNivelesAnaliticos == null)
                    _dicNivelesAnaliticos = new Dictionary<string, BindingList<IAsientosDatosSecundarias>>();
                return this._dicNivelesAnaliticos;
            }

            set
            {
                this._dicNivelesAnaliticos = value;
            }
        }
        #endregion

        // S191894 Propiedad a la que asignar los datos de IVA del tipo especial de Recargo de equivalencia.
        public IAsientosDatosIvaRECC _DatosIvaRECC
        {
            get
            {
                // Surcharge data is created only when an entry exists and its _Tipo_mov is 8, 9 or
                // 32.
                if (_oDatosIvaRECC == null && this._oAsiento != null)
                {
                    //S189201 > Se consulta el tipo de movimiento del asiento.
                    if (this._oAsiento._Tipo_mov == 8 || this._oAsiento._Tipo_mov == 9 || this._oAsiento._Tipo_mov == 32)
                        _oDatosIvaRECC = new AsientosDatosIvaRECC(this, null, false);
                }

                return _oDatosIvaRECC;
            }
            set
            {
                _oDatosIvaRECC = value;
            }
        }

        public bool _EsIvaRECC
        {
            get
            {
                // When _lEsTipoEntradaAsientosNegocio is false, the answer comes from the same
                // three _Tipo_mov values; otherwise the stored flag _llEsIvaRECC is returned.
                if (!this._lEsTipoEntradaAsientosNegocio)
                {
                    return _oAsiento._Tipo_mov == 8 || _oAsiento._Tipo_mov == 9 || _oAsiento._Tipo_mov == 32;
                }

                return this._llEsIvaRECC;
            }
        }

        public bool _Suplido
        {
            get
            {
                return _lSuplido;
            }
            set
            {
                this._lSuplido = value;
            }
        }

        /// <summary>
        /// Besides this setter, _lManual is set to true by the plan setters whenever an analytic
        /// code changes.
        /// </summary>
        public bool _Manual
        {
            get
            {
                return _lManual;
            }
            set
            {
                this._lManual = value;
            }
        }

        public bool _EntradaMan
        {
            get
            {
                return _lEntradaMan;
            }
            set
            {
                this._lEntradaMan = value;
            }
        }

        public string _ContrapartidaAsiento
        {
            get
            {
                if (this._cContrapartidaAsiento._NewVal == null)
                    _cContrapartidaAsiento._NewVal = string.Empty;

                return Convert.ToString(_cContrapartidaAsiento._NewVal);
            }
            set
            {
                if (_cContrapartidaAsiento._NewVal == null)
                    _cContrapartidaAsiento._NewVal = string.Empty;

                // S159069 Control de 'null'
                value = FUNCTIONS._NoNullValue<string>(value, null);

                // S135858 : Controlar que la cuenta se guarde con los puntos necesarios.
                string m_Cuenta = brinoria.functions.FUNCTIONS._Punto_Por_Ceros(value, 0);

                if (!string.IsNullOrWhiteSpace(m_Cuenta))
                {
                    // Uses the same validation as the line account: non-blank codes must have
                    // _nDigitos characters and exist, otherwise nothing changes.
                    if (m_Cuenta.Trim().Length != this._nDigitos || !CONTABILIDAD._Cuenta_Existe(m_Cuenta))
                    {
                        _MessageBox("La cuenta " + m_Cuenta.Trim() + " no existe en cuentas contables."
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Hand
                            , MessageBoxDefaultButton.Button1
                            , DialogResult.OK);
                        return;
                    }
                }

                // S15657 Añadimos el concepto de contrapartida manual. Por tanto, tenemos que controlar si el campo contra se
                // ha informado de forma manual o no.
                this._lContrapartidaAsientoAutomatica =
                    !((Convert.ToString(_cContrapartidaAsiento._NewVal) != m_Cuenta
                        && string.IsNullOrWhiteSpace(m_Cuenta) && this._oAsiento != null && this._oAsiento._Lineas.Count() > 1)
                    || (_lContrapartidaAsientoAutomatica && Convert.ToString(_cContrapartidaAsiento._NewVal) == m_Cuenta && string.IsNullOrWhiteSpace(m_Cuenta)));

                // The automatic flag above reads NewVal before it is overwritten here. Traced
                // cases: any non-blank account leaves the flag true. Clearing a non-blank
                // counterpart on an entry with more than one line sets it false. Assigning blank
                // again to a blank counterpart flips the flag: true becomes false, and false
                // becomes true.
                this._cContrapartidaAsiento._OldVal = _cContrapartidaAsiento._NewVal;
                this._cContrapartidaAsiento._NewVal = m_Cuenta;

                _DisparaEventLin(CamposAsientosLinea.ContrapartidaAsiento, this, _cContrapartidaAsiento);
            }
        }

        protected internal string _Almacen
        {
            get
            {
                return this._cAlmacen;
            }
            set
            {
                // S185211 Almacén con plan analítico y evitar repetición de control.
                if (this._cAlmacen != value)
                {
                    this._cAlmacen = value;

                    using (Almacen m_oAlmacen = new Almacen(this._cAlmacen))
                    {
                        if (m_oAlmacen._AlmacenPlanes != null && m_oAlmacen._AlmacenPlanes.Count() > 0)
                        {
                            // _lAlmacenTienePlanes is only ever set to true here. The analytic
                            // plan reloads only if the line already has an account.
                            this._lAlmacenTienePlanes = true;

                            if (!string.IsNullOrWhiteSpace(this._Cuenta))
                            {
                                CargarPlanAnaliticoLineaAsiento();
                            }
                        }
                    }
                }
            }
        }

        protected internal FacturaPlanes _FacturaPlanes
        {
            get
            {
                return _oFacturaPlanes;
            }
            set
            {
                _oFacturaPlanes = value;

                // Both plan codes are cleared through their setters, with validation and events,
                // before the early-return checks. A return below therefore still leaves the codes
                // empty.
                if (_oFacturaPlanes != null && _oFacturaPlanes._Items.Count > 0)
                {
                    _PlanContable1 = "";
                    _PlanContable2 = "";

                    // Automatic secondary handling holds when "wl_secman" is true and both
                    // "wl_repasi" and "wl_distsec" are false.
                    bool lSecundarioAutomatico = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secman")) &&
                                                 !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_repasi")) &&
                                                 !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_distsec"));

                    if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar"))
                        || !this._Secundaria
                        || string.IsNullOrWhiteSpace(this._Asi)
                        || lSecundarioAutomatico
                        )
                        return;

                    // Distinct keeps the first-seen order. Example: plans A, B, A, C give A, B, C,
                    // so axis 1 gets A, axis 2 gets C, and B is not used.
                    var arrayPlanes = _oFacturaPlanes._Items.Select(p => p._Plancont).Distinct();

                    if (arrayPlanes.Count() > 0)
                    {
                        _PlanContable1 = arrayPlanes.FirstOrDefault().ToString();

                        if (arrayPlanes.Count() > 1)
                        {
                            _PlanContable2 = arrayPlanes.LastOrDefault().ToString();
                        }
                    }
                }
            }
        }

        public string _GuidFactura
        {
            get
            {
                // Returns an empty string when there is no entry or the entry's GUID is null.
                return _oAsiento?._GuidFactura ?? string.Empty;
            }
        }
    }
}
