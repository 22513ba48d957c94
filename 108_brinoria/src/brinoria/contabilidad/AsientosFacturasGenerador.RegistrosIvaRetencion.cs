/*
 * Builds the VAT and withholding detail for invoice journal entries. Amounts are grouped into
 * TipoIvaLinea objects by VAT code, and counter-entry amounts are grouped by account and suplido
 * flag. The resulting figures are copied into an entry's exempt-VAT register and an entry line's
 * withholding data; tax amounts are converted when the invoice uses a currency other than the
 * company's. A TipoIvaLinea loads its rates and accounts from TIPO_IVA when its code is assigned,
 * and calls the owning generator's _Recalcular_Totales whenever a base or tax amount changes. Both
 * grouping lists accumulate across calls until Vaciar_Listas_Internas clears them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;


using brinoria.db;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.interficies;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    using brinoria.@global;
    using System.ComponentModel;

    public partial class AsientosFacturasGenerador : IAsientosFacturasGenerador, INotifyPropertyChanged
    {
        /// <summary>
        /// Copies one VAT line into the entry's exempt-VAT register: type 2 for sales and 1 for any
        /// other generator, with the invoice and operation dates, the account and its type. The
        /// base goes to _ImporteDiv unconverted when foreign currency applies and to _Importe
        /// otherwise. VAT and surcharge are converted from _Divisa to the global currency at
        /// _Cambio.
        /// </summary>
        protected void AsientoFacturaLinea_AñadirRegIvaExento(Asientos toAsiento, TipoIvaLinea toLiniaIva)
        {
            // Foreign currency applies only when the flag is on, a currency is given and it
            // differs from the company currency; a blank _Divisa always takes the plain path.
            bool llDivisa = _llDivisa && !string.IsNullOrWhiteSpace(_Divisa) && _Divisa != _cMonedaEmpresa;
            bool llVenta = _TipoGenerador == TipoGenerador.FacturasVenta;
            toAsiento._DatosIvaExento._Tipo = llVenta ? 2 : 1;
            toAsiento._DatosIvaExento._Fecha = _Fecha_Factura;
            toAsiento._DatosIvaExento._Cuenta = _CliPro;
            toAsiento._DatosIvaExento._FechaOper = _Fecha_Operacion;
            int lnTipoCliPro = obtenerTipoCliPro();
            toAsiento._DatosIvaExento._TipoCuenta = lnTipoCliPro;

            if (llDivisa)
            {
                toAsiento._DatosIvaExento._ImporteDiv = toLiniaIva._Base;
              
            }
            else
            {
                toAsiento._DatosIvaExento._Importe = toLiniaIva._Base;
             
            }

            if (_TipoGenerador == TipoGenerador.FacturasCompra)
            {
                // The cast requires every generator of type FacturasCompra to be an
                // AsientosFacturasCompraGenerador, or it throws InvalidCastException.
                toAsiento._DatosIvaExento._FechaRegistro = ((AsientosFacturasCompraGenerador)this)._Fecha_Registro;
            }
            toAsiento._DatosIvaExento._TipoIva = toLiniaIva._Codigo;
            toAsiento._DatosIvaExento._PorcenIVA = toLiniaIva._PrcIva;
            if (llDivisa)
            {
                toAsiento._DatosIvaExento._IVA = brinoria.ewbase.Divisa._Convertir_Importe_Moneda(toLiniaIva._TotalIva, _Divisa, EW_GLOBAL._Moneda._Codigo, _Cambio);
            }
            else
            {
                toAsiento._DatosIvaExento._IVA = toLiniaIva._TotalIva;
            }
            toAsiento._DatosIvaExento._PorcenRec = toLiniaIva._PrcRecEquiv;
            if (llDivisa)
            {
                toAsiento._DatosIvaExento._Recargo = brinoria.ewbase.Divisa._Convertir_Importe_Moneda(toLiniaIva._TotalRecEquiv, _Divisa, EW_GLOBAL._Moneda._Codigo, _Cambio);
            }
            else
            {
                toAsiento._DatosIvaExento._Recargo = toLiniaIva._TotalRecEquiv;
            }
        }

        /// <summary>
        /// Attaches a new AsientosDatosRetencion to the line, replacing any earlier one. It fills
        /// that object from the generator's withholding code, percentage, base and total. Base and
        /// withholding go to the Div fields in foreign currency and to the plain fields otherwise,
        /// with no conversion.
        /// </summary>
        protected void AsientoFacturaLinea_AñadirRegRetencion(AsientosLinea toLineaAsiRetencion, string tcCuenta, eTipoCuenta teTipoCuenta)
        {
            bool llDivisa = _llDivisa && !string.IsNullOrWhiteSpace(_Divisa) && _Divisa != _cMonedaEmpresa;

            toLineaAsiRetencion._DatosRetencion = new AsientosDatosRetencion(toLineaAsiRetencion);
            toLineaAsiRetencion._DatosRetencion._Cuenta = tcCuenta;
            toLineaAsiRetencion._DatosRetencion._Fecha = _Fecha_Factura;
            
            if (llDivisa)
            {
                toLineaAsiRetencion._DatosRetencion._BaseDiv = _TotalBaseCalcRetencion;   
            }
            else
            {
                toLineaAsiRetencion._DatosRetencion._Base = _TotalBaseCalcRetencion;
            }
            toLineaAsiRetencion._DatosRetencion._CodigoRetencion = _Retencion_Codigo;
            toLineaAsiRetencion._DatosRetencion._PorcenRetencion = _PrcRetencion;
            
            if (llDivisa)
            {
                toLineaAsiRetencion._DatosRetencion._RetencionDiv = _TotalRetencion;
              
            }
            else
            {
                toLineaAsiRetencion._DatosRetencion._Retencion = _TotalRetencion;
            }
            // The mode records whether the withholding percentage applied to the invoice total or
            // to the base: 2 for the total, 1 for the base, as PatronFacturaBaseRetencion reads modo_ret.
            toLineaAsiRetencion._DatosRetencion._ModoRetencion = _RetencionSobreTotal ? 2 : 1;
        }


        /// <summary>
        /// Resolves the cash-basis VAT, surcharge and non-deductible VAT accounts for a VAT code.
        /// It returns false with _Error_Message set when a required account is missing. The VAT
        /// account is always required. The surcharge account is required only when tnTotalRecEquiv
        /// is nonzero. The non-deductible account is required only for supported VAT with prorrata
        /// applied.
        /// </summary>
        protected bool Obtener_Cuentas_IvaRecEquiv_CriterioCaja(eTipoCuenta teTipoCuenta, DateTime tdFechaOper, string tcCodigoTipoIva, decimal tnTotalRecEquiv,
                bool tlAplicarProrrata, out string tcCuentaIva, out string tcCuentaRecEquiv, out string tcCuentaIvaNodeduc)
        {
            // The out values are cleared first, so callers get empty strings on every early false
            // return.
            tcCuentaIva = "";
            tcCuentaRecEquiv = "";
            tcCuentaIvaNodeduc = "";

            // Only output VAT checks the initial cash-basis fiscal year, and the failure text is
            // copied from CONTABILIDAD.
            if (teTipoCuenta == eTipoCuenta.IVARepercutido && !CONTABILIDAD._CriterioCaja_Comprobar_Ejercicio_Inicial(tdFechaOper))
            {
                _Error_Message = CONTABILIDAD._Error_Message;
                return false;
            }

            CONTABILIDAD._CriterioCaja_ObtenerCuentas_IvaRecEquiv(teTipoCuenta, tcCodigoTipoIva, out tcCuentaIva, out tcCuentaRecEquiv, out tcCuentaIvaNodeduc);
            
            if (string.IsNullOrWhiteSpace(tcCuentaIva))
            {
                _Error_Message = "No se ha detectado la cuenta de " + _lcIva + " repercutido de criterio de caja para el código de tipo de IVA " + tcCodigoTipoIva;
                return false;
            }
            
            if (tnTotalRecEquiv != 0M && string.IsNullOrWhiteSpace(tcCuentaRecEquiv))
            {
                _Error_Message = "No se ha detectado la cuenta de recargo de equivalencia repercutido de criterio de caja para el código de tipo de IVA " + tcCodigoTipoIva;
                return false;
            }
            
            if (teTipoCuenta == eTipoCuenta.IVASoportado & tlAplicarProrrata && string.IsNullOrWhiteSpace(tcCuentaIvaNodeduc))
            {
                _Error_Message = "No se ha detectado la cuenta de " + _lcIva + " soportado no deducible (prorrata) de criterio de caja para el código de tipo de IVA " + tcCodigoTipoIva;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs _Recalcular_Linea on each VAT line in list order, with no call to
        /// _Recalcular_Totales here.
        /// </summary>
        protected void _TipoIva_Recalcular_Lineas()
        {
            foreach (TipoIvaLinea loLinea in _TipoIvaLineas)
            {
                loLinea._Recalcular_Linea();
            }

        }

        /// <summary>
        /// Adds an amount to the VAT line for a code, creating the line if none matches. A net
        /// amount adds to _Base. A VAT-included amount is split into base and VAT at the line's
        /// rate. tnImporteIvaInc is added to _ImpIvaInc_Auxi in both cases.
        /// </summary>
        protected void Factualb_Anadir_TipoIva(string tcTipoIva, decimal tnImporte, bool tlIvaIncluido = false, decimal tnImporteIvaInc = 0m)
        {
            TipoIvaLinea loLinea;
            decimal lnTotalImporte;
            decimal lnBase;
            decimal lnImpIva;
            // The lookup compares the code exactly as passed; the _Codigo setter pads
            // one-character codes, so the caller's format decides whether an existing line is
            // found.
            loLinea = _TipoIvaLineas.Where(x => x._Codigo == tcTipoIva).FirstOrDefault();

            if (loLinea == null)
            {
                // The line is added to the list before its code is set. If the _Codigo setter
                // rejects the code, the line stays in the list with no code and the reason is left
                // in _Error_Message.
                loLinea = new TipoIvaLinea(this);
                _TipoIvaLineas.Add(loLinea);
                loLinea._Codigo = tcTipoIva;
                
                if (!tlIvaIncluido)
                {
                    loLinea._Base = tnImporte;
                }
            }
            else if (!tlIvaIncluido)
            {
                lnTotalImporte = loLinea._Base + tnImporte;
                loLinea._Base = lnTotalImporte;
            }

            if (tlIvaIncluido)
            {
                // Example with 2 decimals at 21%: 121 gives base 121/1.21 = 100.00 and VAT 21.00;
                // 100 gives base 82.6446 rounded to 82.64 and VAT 17.36, so base plus VAT always
                // equals the gross amount.
                lnBase = FUNCTIONS._Round(tnImporte / (1M + (loLinea._PrcIva / 100)), _oDivisa._Decimales);
                lnImpIva = tnImporte - lnBase;

                // The flag is held true only while the split amounts are added and is cleared
                // straight after. On purchase generators, the _TotalIva setter can still refuse or
                // prompt unless _PermitirActTotalIvaCompras is set. At a 0% rate that setter
                // ignores the change.
                loLinea._NoRecalcularLinea = true;
                loLinea._Base += lnBase;
                loLinea._TotalIva += lnImpIva;
                // The surcharge is recomputed from the accumulated base rather than added per
                // call, so the summed bases are rounded once.
                loLinea._TotalRecEquiv = FUNCTIONS._Round(loLinea._Base * loLinea._PrcRecEquiv / 100, _oDivisa._Decimales);
                loLinea._NoRecalcularLinea = false;
            }

            loLinea._ImpIvaInc_Auxi += tnImporteIvaInc;
        }

        /// <summary>
        /// Sums amounts per account and suplido flag. Tuples are immutable, so a match is removed
        /// and re-added with both sums, which moves it to the end of the list. Example: ("700",
        /// false, 100, 0) plus 50 becomes ("700", false, 150, 0) as the last item.
        /// </summary>
        protected void Factualb_Anadir_Contrapartida(List<Tuple<string, bool, decimal, decimal>> toListaContraPartidas, string tcCuenta, decimal tnImporte, bool tlEsSuplido, decimal tnImpIVAEuropeo=0m)
        {
            var loItem = toListaContraPartidas.Where(x => x.Item1 == tcCuenta && x.Item2 == tlEsSuplido).FirstOrDefault();

            if (loItem == null)
            {
                toListaContraPartidas.Add(new Tuple<string, bool, decimal, decimal>(tcCuenta, tlEsSuplido, tnImporte, tnImpIVAEuropeo));
                return;
            }

            var lnImporte = loItem.Item3 + tnImporte;
            var lnImporteIVAEuropeo = loItem.Item4 + tnImpIVAEuropeo;

            toListaContraPartidas.Remove(loItem);
            toListaContraPartidas.Add(new Tuple<string, bool, decimal, decimal>(tcCuenta, tlEsSuplido, lnImporte, lnImporteIVAEuropeo));
        }

        /// <summary>
        /// Both lists only accumulate in the adders above, so amounts from a previous generation
        /// stay in them until this is called.
        /// </summary>
        protected void Vaciar_Listas_Internas()
        {
            _ContrapartidasLineas.Clear();
            _TipoIvaLineas.Clear();
        }

        /// <summary>
        /// Opens the delivery selection dialog for _CliPro and _EntregasCliProPendientes only when
        /// linked to a form and not running a configurable report; otherwise it returns without
        /// action.
        /// </summary>
        protected void EntregasCliPro_Seleccionar_Entregas()
        {
            if (!_LinkForm)
            {
                return;
            }
            if (_EjecucionInformeConfigurable)
            {
                return;
            }
            new frmSelEntregas(_CliPro, _EntregasCliProPendientes)._ShowDialog();
        }

        /// <summary>
        /// Loads entregas for _CliPro whose entrega is nonzero, not equal to liquidado and whose
        /// asi is not blank, ordered by entrega. They are filtered by the VAT codes returned from
        /// Factualb_Obtener_TiposIva_Albaranes.
        /// </summary>
        protected void EntregasCliPro_CargarPendientes()
        {
            DataTable ltTiposIva = Factualb_Obtener_TiposIva_Albaranes();
            
            string lcFiltroTipoIva = "";

            if (ltTiposIva.Rows.Count > 0)
            {
                foreach (DataRow oRow in ltTiposIva.Rows)
                {
                    // Quotes in codes are doubled for the SQL literal. Codes 03 and 21 give
                    // "tipo_iva='03' or tipo_iva='21' or ", and the last four characters are then
                    // trimmed.
                    lcFiltroTipoIva = lcFiltroTipoIva + "tipo_iva='" + Convert.ToString(oRow["tipo_iva"]).Replace("'", "''") + "' or ";
                }
                if (!string.IsNullOrWhiteSpace(lcFiltroTipoIva))
                {
                    lcFiltroTipoIva = lcFiltroTipoIva.Substring(0, lcFiltroTipoIva.Length - 4);}
            }

            if (_lstEntregas == null)
            {
                // The collection is created once and then reused, with only its key code updated
                // before each load.
                _lstEntregas = new EntregasFactura(_CliPro);
            }
            else
            {
                _lstEntregas._Claves._Codigo._Valor = _CliPro;
            }

            #region GESTIÓN DEL FILTRO PARA COGER SOLO LAS ENTREGAS DE TIPOS DE IVA QUE ESTEN EN LA COLECCIÓN DE TIPOS DE IVA
            if (_TipoGenerador == TipoGenerador.FacturasCompra)
            {
                if (!string.IsNullOrWhiteSpace(lcFiltroTipoIva))
                {
                    // Purchases also accept entregas with a blank tipo_iva, whether or not any
                    // codes were found.
                    _lstEntregas._Condicion = " entrega != 0 and liquidado != entrega and asi!=' ' and (tipo_iva=' ' or  (tipo_iva!=' ' and  (" + lcFiltroTipoIva + ")))";}
                else
                {
                    _lstEntregas._Condicion = " entrega != 0 and liquidado != entrega and asi!=' ' and tipo_iva=' '";
                }
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(lcFiltroTipoIva))
                {
                    _lstEntregas._Condicion = " entrega != 0 and liquidado != entrega and asi!=' ' and (tipo_iva!=' ' and  (" + lcFiltroTipoIva + "))";
                }
                else
                {
                    // Sales with no VAT codes use a condition that is never true, so the load
                    // returns no entregas.
                    _lstEntregas._Condicion = " 1=0 ";
                }
            }
            #endregion
            _lstEntregas._OrdenarPor = "entrega";
            _lstEntregas._Load();
        }
        #region CLASES INTERNAS

        public partial class TipoIvaLinea: INotifyPropertyChanged
        {
            public event PropertyChangedEventHandler PropertyChanged;
            protected void NotifyPropertyChanged(String tcNombrePropiedad)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(tcNombrePropiedad));
                }
            }

            private decimal _nBase,_nPrcIva, _nTotalIva;
            private decimal _nPrcRecEquiv, _nTotalRecEquiv;
            private decimal _nTotalIvaIncluido;
            private decimal _nImpIvaInc_Auxi;
            private bool _lNoRecalcularLinea;
            private bool _lPermitirActTotalIvaCompras;

            /// <summary>
            /// Owning generator: used for the duplicate check, error messages, currency decimals,
            /// the surcharge flag and total recalculation. Every recalculating setter dereferences
            /// it.
            /// </summary>
            public IAsientosFacturasGenerador _CabecAsiFactGen;
            private bool _lIvaExento;
            private bool _lIvaServicios;
            private bool _lIva0;
            private bool _lEsIvaCEE;
            private bool _lProrrata_IvaNoDeduc;
            private int _nTipo;

            public string _Codigo
            {
                get { return _cCodigo; }
                set
                {
                    // Unchanged or blank codes are ignored. Rejections set _Error_Message on the
                    // generator and return, leaving the line's code and amounts unchanged, without
                    // throwing.
                    if (_cCodigo != value && !string.IsNullOrWhiteSpace(value))
                    {
                        string lcValorIntroducido = value;
                        if (!string.IsNullOrWhiteSpace(lcValorIntroducido) && (lcValorIntroducido.Length < 2))
                        {
                            // A one-character code is zero-padded, so "5" is looked up and stored
                            // as "05".
                            lcValorIntroducido = lcValorIntroducido.PadLeft(2, '0');
                        }

                        bool llProrrataIvaNoDeduc = _Prorrata_IvaNoDeduc;
                        // A code counts as a duplicate only on a line with the same prorrata flag,
                        // so one code can appear once as deductible and once as non-deductible.
                        if (_CabecAsiFactGen._TipoIvaLineas.Where(x => x._cCodigo == lcValorIntroducido && x._lProrrata_IvaNoDeduc == llProrrataIvaNoDeduc).Count() >= 1)
                        {
                            _CabecAsiFactGen._Error_Message = "El código de " + _lcIva.Trim().ToUpper() + " introducido ya existe.";
                            return;
                        }

                        string[] tcFields = new string[] { "CODIGO" };
                        object[] taData = new object[] { lcValorIntroducido };
                        string[] tcFieldsValor = { "CODIGO", "NOMBRE", "IVA", "RECARG", "EXENTO", "INMOVIL", "CTA_IV_SOP", "CTA_IV_REP", "CTA_RE_SOP", "CTA_RE_REP", "PRTIVSOPND", "CERO", "TIPO" };

                        Dictionary<string, object> loCamposValorIVA = new Dictionary<string, object>();

                        loCamposValorIVA = DB.SQLValor("TIPO_IVA", tcFields, taData, tcFieldsValor, "GESTION");
                        // The TIPO_IVA row is read from the GESTION database; a blank codigo in
                        // the result means no row exists for the code.
                        if (string.IsNullOrWhiteSpace(Convert.ToString(loCamposValorIVA["codigo"])))
                        {
                            _CabecAsiFactGen._Error_Message = "El código de " + _lcIva.Trim().ToUpper() + " introducido no existe.";
                            return;
                        }

                        // Purchase generators reject codes flagged exento that carry a rate above
                        // zero.
                        if (_CabecAsiFactGen._TipoGenerador == TipoGenerador.FacturasCompra && Convert.ToBoolean(loCamposValorIVA["exento"]) && Convert.ToDecimal(loCamposValorIVA["iva"]) > 0)
                        {
                            _CabecAsiFactGen._Error_Message = "El código de " + _lcIva.Trim().ToUpper() + " introducido no es posible utilizarlo para la generación de asientos de facturas de compra, ya que se " +
                                                              "trata de un " + _lcIva.Trim().ToUpper() + " no sujeto con porcentaje mayor que cero.";
                            return;
                        }

                        var lcSerieOrdSopr = Convert.ToString(DB.SQLValor("ord_sopt", "tipo_iva", lcValorIntroducido, "serie", "GESTION"));
                        // A blank series from ord_sopt defaults to "00".
                        lcSerieOrdSopr = (string.IsNullOrWhiteSpace(lcSerieOrdSopr)) ? "00" : lcSerieOrdSopr;

                        _cCodigo = lcValorIntroducido;
                        _cNombre = Convert.ToString(loCamposValorIVA["nombre"]);
                        _nPrcIva = Convert.ToDecimal(loCamposValorIVA["iva"]);
                        _lIvaExento = Convert.ToBoolean(loCamposValorIVA["exento"]);
                        _lIvaServicios = Convert.ToBoolean(loCamposValorIVA["inmovil"]);
                        _lIva0 = Convert.ToBoolean(loCamposValorIVA["cero"]);
                        _nTipo = Convert.ToInt32(loCamposValorIVA["tipo"]);
                        _cCta_Iv_Sop = Convert.ToString(loCamposValorIVA["cta_iv_sop"]);
                        _cCta_Iv_Rep = Convert.ToString(loCamposValorIVA["cta_iv_rep"]);
                        _cCta_Re_Sop = Convert.ToString(loCamposValorIVA["cta_re_sop"]);
                        _cCta_Re_Rep = Convert.ToString(loCamposValorIVA["cta_re_rep"]);
                        _cCta_Iv_Sop_Nodeduc = Convert.ToString(loCamposValorIVA["prtivsopnd"]);
                        _cSerieOrdSopor = lcSerieOrdSopr;

                        if (_CabecAsiFactGen._RecEquiv)
                        {
                            // The surcharge rate goes through its setter, which recomputes the
                            // surcharge total and the generator's totals. Without _RecEquiv on the
                            // generator it is forced to 0.
                            _PrcRecEquiv = Convert.ToDecimal(loCamposValorIVA["recarg"]);
                        }
                        else
                        {
                            _PrcRecEquiv = 0M;
                        }

                        string lcCodigoIvaCEE = Convert.ToString(DB.SQLValor("TIPO_IVA", "IVA_CEE", lcValorIntroducido, "CODIGO", "GESTION"));
                        // _EsIvaCEE is set when the TIPO_IVA lookup on IVA_CEE with this code
                        // returns a non-blank CODIGO.
                        _EsIvaCEE = !string.IsNullOrWhiteSpace(lcCodigoIvaCEE);

                        _Recalcular_Linea();
                        _CabecAsiFactGen._Recalcular_Totales();
                    }
                }
            }

            public string _Nombre
            {
                get { return _cNombre; }
                set { _cNombre = value; }
            }

            public decimal _Base
            {
                get { return _nBase; }
                set
                {
                    // The value is always stored, but recalculation runs only when it changed.
                    bool llCambio = _nBase != value;
                    _nBase = value;
                    if (llCambio)
                    {
                        _Recalcular_Linea();
                        bool llRecIvaInc = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_recivainc"));
                        // The VAT-included total adds the surcharge only when both the generator's
                        // _RecEquiv and the global wl_recivainc are true. Example: base 100, VAT
                        // 21, surcharge 5.20 gives 126.20, or 121 if either flag is off.
                        _nTotalIvaIncluido = _nBase + _nTotalIva + (_CabecAsiFactGen._RecEquiv & llRecIvaInc ? _nTotalRecEquiv : 0M);
                        _CabecAsiFactGen._Recalcular_Totales();
                    }
                }
            }

            /// <summary>
            /// Read-only; the rate is set only when _Codigo loads a VAT type.
            /// </summary>
            public decimal _PrcIva
            {
                get { return _nPrcIva; }
            }

            public decimal _TotalIva
            {
                get { return _nTotalIva; }
                set
                {
                    // At a 0% rate any assigned VAT is ignored, keeping VAT at whatever the line
                    // already holds.
                    if (_nPrcIva == 0M)
                    {
                        return;
                    }

                    if (_nTotalIva != value)
                    {
                        // On purchase generators, a manual VAT change needs
                        // _PermitirActTotalIvaCompras, _llFactCom or adviser mode (solution 1 or
                        // wn_AsesorContable above 0). With a linked form the user must also
                        // confirm, and the dialog defaults to No.
                        if (_CabecAsiFactGen is AsientosFacturasCompraGenerador && !_PermitirActTotalIvaCompras)
                        {
                            int lnAsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
                            bool llAsesor = EW_GLOBAL._Solucion == 1 || lnAsesorContable > 0;
                            if (!_llFactCom && !llAsesor)
                            {
                                _CabecAsiFactGen._Error_Message = "No se puede modificar el importe calculado." + Environment.NewLine + Environment.NewLine +
                                                                  "Active 'Cuadrar facturas de compra' si desea modificar manualmente los importes calculados de " + _lcIva.Trim().ToUpper() + ".";
                                return;
                            }

                            if (_CabecAsiFactGen._LinkForm && FUNCTIONS._MessageBox("¿Desea modificar el importe de IVA calculado?", "Generador de asientos", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                            {
                                return;
                            }
                        }
                        // Only the generator totals are recalculated here; the line is not
                        // recalculated after a manual VAT change.
                        _nTotalIva = value;
                        _CabecAsiFactGen._Recalcular_Totales();
                    }
                }
            }

            public decimal _PrcRecEquiv
            {
                get { return _nPrcRecEquiv; }
                set
                {
                    if (_nPrcRecEquiv != value)
                    {
                        _nPrcRecEquiv = value;
                        // Example with 2 decimals: base 100 at 5.2% gives a surcharge total of
                        // 5.20.
                        _nTotalRecEquiv = FUNCTIONS._Round(_nBase * _nPrcRecEquiv / 100, _CabecAsiFactGen._oDivisa._Decimales);
                        _CabecAsiFactGen._Recalcular_Totales();
                        NotifyPropertyChanged("_PrcRecEquiv");
                    }
                }
            }

            public decimal _TotalRecEquiv
            {
                get { return _nTotalRecEquiv; }
                set
                {
                    bool llVenta = _CabecAsiFactGen is AsientosFacturasVentaGenerador;
                    // On sales generators the value is applied only when the generator has
                    // _RecEquiv; other generators always apply it. PropertyChanged is raised even
                    // when the value is ignored or unchanged.
                    if (llVenta && _CabecAsiFactGen._RecEquiv || !llVenta)
                    {
                        bool llCambio = _nTotalRecEquiv != value;
                        _nTotalRecEquiv = value;
                        if (llCambio)
                        {
                            _CabecAsiFactGen._Recalcular_Totales();
                        }
                    }
                    NotifyPropertyChanged("_TotalRecEquiv");
                }
            }

            /// <summary>
            /// Setting the gross amount back-calculates the base at the VAT rate, plus the
            /// surcharge rate when wl_recivainc is on. Any rounding gap is absorbed into VAT, so
            /// base, VAT and any included surcharge add up to the gross.
            /// </summary>
            public decimal _TotalIvaIncluido
            {
                get { return _nTotalIvaIncluido; }
                set
                {
                    bool llCambio = _nTotalIvaIncluido != value;
                    _nTotalIvaIncluido = value;
                    if (llCambio)
                    {
                        bool llRecIvaInc = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_recivainc"));
                        decimal lnPrcTotal = _nPrcIva + (llRecIvaInc ? _nPrcRecEquiv : 0M);
                        decimal lnBase = _nTotalIvaIncluido / (1M + lnPrcTotal / 100);
                        // _nBase is written directly, bypassing the _Base setter, so
                        // _nTotalIvaIncluido keeps the value just assigned.
                        _nBase = FUNCTIONS._Round(lnBase, _CabecAsiFactGen._oDivisa._Decimales);
                        _Recalcular_Linea();
                        // Example at 21% with no surcharge: 100 gives base 82.64; if recalculation
                        // gave VAT 17.35, the 0.01 difference would raise it to 17.36.
                        decimal lnDiferencia = _nTotalIvaIncluido - (_nBase + _nTotalIva + (llRecIvaInc ? _nTotalRecEquiv : 0M));
                        if (lnDiferencia != 0M)
                        {
                            _nTotalIva += lnDiferencia;
                        }
                        _CabecAsiFactGen._Recalcular_Totales();
                    }
                }
            }

            /// <summary>
            /// Sum of tnImporteIvaInc values added through Factualb_Anadir_TipoIva; it is never
            /// reset by the shown code except by discarding the line.
            /// </summary>
            public decimal _ImpIvaInc_Auxi
            {
                get { return _nImpIvaInc_Auxi; }
                set { _nImpIvaInc_Auxi = value; }
            }

            public bool _NoRecalcularLinea
            {
                get { return _lNoRecalcularLinea; }
                set { _lNoRecalcularLinea = value; }
            }

            /// <summary>
            /// When true, purchase generators skip the permission check and confirmation in the
            /// _TotalIva setter.
            /// </summary>
            public bool _PermitirActTotalIvaCompras
            {
                get { return _lPermitirActTotalIvaCompras; }
                set { _lPermitirActTotalIvaCompras = value; }
            }

            public bool _IvaExento
            {
                get { return _lIvaExento; }
                set { _lIvaExento = value; }
            }

            public bool _IvaServicios
            {
                get { return _lIvaServicios; }
                set { _lIvaServicios = value; }
            }

            public bool _Iva0
            {
                get { return _lIva0; }
                set { _lIva0 = value; }
            }

            public string _Cta_Iv_Sop
            {
                get { return _cCta_Iv_Sop; }
                set { _cCta_Iv_Sop = value; }
            }

            public string _Cta_Iv_Rep
            {
                get { return _cCta_Iv_Rep; }
                set { _cCta_Iv_Rep = value; }
            }

            public string _Cta_Re_Sop
            {
                get { return _cCta_Re_Sop; }
                set { _cCta_Re_Sop = value; }
            }
        }

        #endregion
    }
}
