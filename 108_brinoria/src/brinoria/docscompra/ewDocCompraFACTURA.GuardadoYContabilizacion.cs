/*
 * Handles the purchase invoice side of a document whose lines live in one or more delivery notes
 * held in _dicAlbaranes, keyed by trimmed delivery note number. _New derives a delivery note
 * number from the invoice number, creates the base document under that number, registers a
 * matching ewDocCompraALBARAN, then switches _Numero back to the invoice number and saves the
 * header. _Save writes the delivery notes first, then the invoice columns of C_ALBCOM and the SII
 * description of any accounting entry. _Contabilizar toggles posting: with no entry in _Asi it
 * posts through _Facturar, otherwise it removes the entry, wrapping either path in before/after
 * addon calls. The _ValidContabilizar* checks gate posting, mostly asking the user when _LinkForm
 * is set and otherwise storing the text in _Mensaje_Error and failing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using brinoria.enumerations;
using brinoria.contabilidad;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.interficies;

namespace brinoria.docscompra
{
    public partial class ewDocCompraFACTURA : DocsCompra.ewDocCompra<ewDocCompraCabFACTURA, ewDocCompraLinFACTURA, ewDocCompraPieFACTURA>, interficies.IDocumentoMarcas, interficies.IGridPlanesAnaliticos
    {
        #region Metodos Impresion  
        

        /// <summary>
        /// Fails when there is no number or when _dicAlbaranes is empty; either alone is enough,
        /// e.g. a set number with no delivery notes. The message box is shown in both form and
        /// non-form use, and _Mensaje_Error is filled only when _LinkForm is false.
        /// </summary>
        public bool _ValidImpresion()
        {
            string lcMensaje = string.Empty;
            bool lmRetorno = true;
            if (string.IsNullOrWhiteSpace(_Numero) || _dicAlbaranes.Count == 0)
            {
                lcMensaje = "No hay un documento para imprimir.";
                if (!_LinkForm)
                {
                    _Mensaje_Error = lcMensaje;
                }
                _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }
            return lmRetorno;
        }

        #endregion 

        #region Metodos Numeros 
        /// <summary>
        /// _Empresa is filled from the global wc_empresa when blank, because _Suma_Numero runs
        /// right after and works on the current company.
        /// </summary>
        public string _NumeroAutomatico(string tcProveedor = "")
        {
            if (string.IsNullOrWhiteSpace(_Empresa))
            {
                _Empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
            }
            return _Suma_Numero(tcProveedor);
        }
        #endregion 

        #region Operaciones Básicas de Registros

        /// <summary>
        /// Nothing is deleted unless _Resta_Numero succeeds. Then the delivery note stored under
        /// the trimmed _NumeroAlb is deleted if the dictionary has it, and the loaded data is
        /// discarded; the result of _Resta_Numero is what the caller gets.
        /// </summary>
        public override bool _Borrar_Capsalera(bool tlDescargarDatos = true)
        {
            bool llBorrar = false;
            llBorrar = _Resta_Numero();
            if (llBorrar)
            {
                string lcAlbaran = this._NumeroAlb.Trim();
                if (_dicAlbaranes.ContainsKey(lcAlbaran))
                {
                    _dicAlbaranes[lcAlbaran]._Delete();
                }
                _DescargarDatos();
            }
            return llBorrar;
        }

        /// <summary>
        /// Runs the base supplier-change logic first and only continues when it succeeds, then
        /// refreshes the header's RECC flag and moves rows in c_factcana from the old supplier to
        /// the new one.
        /// </summary>
        public override bool _Procesos_Cambio_Proveedor_Despues(Proveedor toProveedorAnterior, Proveedor toProveedorNuevo)
        {
            bool llOk = base._Procesos_Cambio_Proveedor_Despues(toProveedorAnterior, toProveedorNuevo);
            if (llOk)
            {
                
                if (!string.IsNullOrWhiteSpace(toProveedorNuevo._Codigo))
                {
                     // With _llRecc set the flag comes from the supplier's _RECC property,
                     // otherwise from its recc2 field; a blank new supplier code leaves _Recc as
                     // it was.
                     _Cabecera._Recc = (_llRecc) ? this._Cabecera._oProveedor._RECC : Convert.ToBoolean(_Cabecera._oProveedor._Campo("recc2"));
                }
                
                if (!string.IsNullOrWhiteSpace(_Empresa) && !string.IsNullOrWhiteSpace(_Cabecera._Factura))
                {
                    // Only rows matching this company, the previous supplier code and this invoice
                    // number are moved, and the SQLExec result is not checked, so a failed update
                    // does not change llOk.
                    DB.SQLExec("update "+DB.SQLDatabase("gestion", "c_factcana") +" set proveedor=" +DB.SQLString(toProveedorNuevo._Codigo)+" where empresa="+DB.SQLString(_Empresa) + " and proveedor="+DB.SQLString(toProveedorAnterior._Codigo) + " and factura="+DB.SQLString(_Cabecera._Factura));
                }
                
            }
            return llOk;
        }

        /// <summary>
        /// Creates a new invoice: resolves the invoice number, derives the delivery note number,
        /// creates the base document under that delivery note number, registers the delivery note
        /// object and finally saves the header under the invoice number. Returns false when
        /// read-only, when no number can be obtained, or when the delivery note number is blank or
        /// the base creation fails.
        /// </summary>
        public override bool _New(string tcEmpresa, string tcNumero = "", string tcProveedor = "")
        {
            string lcNumero = tcNumero;
            bool lGeneracionNumeroAutomatico = string.IsNullOrWhiteSpace(lcNumero);
            string lcProveedor = string.Empty;

            if (_Solo_Lectura)
            {
                return false;
            }
            // With no number given and automatic numbering (wl_factucom) off, it returns true
            // without creating anything, so callers cannot tell this apart from a successful
            // creation.
            if (string.IsNullOrWhiteSpace(lcNumero) && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factucom")))
            {
                return true;
            }


            // The supplier argument wins; otherwise the supplier already in the header is used for
            // numbering and for the delivery note.
            lcProveedor = string.IsNullOrWhiteSpace(tcProveedor) ? _Cabecera._Proveedor : tcProveedor;
            _Empresa = tcEmpresa;
            if (String.IsNullOrWhiteSpace(lcNumero))
            {
                lcNumero = _Suma_Numero(lcProveedor);
            }
            if (string.IsNullOrEmpty(lcNumero.Trim()))
            {
                return false;
            }
            // Right-aligns the number with spaces to the configured length, e.g. "125" with
            // _LongFactCompra 10 becomes seven spaces followed by "125"; longer numbers are not
            // cut.
            lcNumero = lcNumero.Trim().PadLeft(_LongFactCompra);
            this._Cabecera._Factura = lcNumero;

            FechaDocumentoNuevo();

            _Cabecera._ActivarFacturaDirecta(true);
            //Calculem quin albaran ha d'anar a la cap del albaran que pertany a la factura
            string lcNumAlb = NumeroAlbaran(lcNumero, lcProveedor);
            if (string.IsNullOrWhiteSpace(lcNumAlb)) { return false; }

            // A fresh GUID is assigned for each new invoice, and _llBaseAlbaran stays true only
            // for the duration of the base._New call below.
            _GuidFactura = Guid.NewGuid().ToString().Trim();
            _llBaseAlbaran = true;
            // The base document is created with the delivery note number, not the invoice number,
            // so _Numero afterwards holds the delivery note number.
            bool llOk = base._New(tcEmpresa, lcNumAlb, lcProveedor);
            if (!llOk)
            {
                _Mensaje_Error = "No se ha podido asignar número de albarán.";
                return false;
            }
            // Keeps only the last 10 characters, e.g. a 12-character "AB0000000123" becomes
            // "0000000123"; shorter numbers are kept whole.
            if (this._Numero.Length > 10)
            {
                lcNumAlb = this._Numero.Substring(this._Numero.Length - 10, 10);
            }
            else
            {
                lcNumAlb = this._Numero;
            }
            _llBaseAlbaran = false;
            if (llOk)
            {
                // The trimmed number is stored in cNumeroAlb first, and _NumeroAlb is read after
                // that for the new delivery note object and the dictionary key.
                cNumeroAlb = lcNumAlb;
                // The delivery note is built for invoice loading with stock updating turned off,
                // then takes company, number and supplier, and finally copies the invoice header
                // through _Clonar.
                ewDocCompraALBARAN lAlb = new ewDocCompraALBARAN();
                lAlb._LoadFacturaCompra = true;
                lAlb._lActualizaStock = false;
                lAlb._Empresa = _Empresa;
                lAlb._Numero = _NumeroAlb;
                lAlb._Cabecera._Proveedor = _Cabecera._Proveedor;
                //cloning albaran properties from factura
                lAlb._Cabecera._Clonar(_Cabecera);
                
                // If the key already exists the existing entry is kept and the new object is
                // dropped.
                if (!_dicAlbaranes.ContainsKey(_NumeroAlb.Trim()))
                {
                    _dicAlbaranes.Add(_NumeroAlb.Trim(), lAlb);
                }
                // _Numero goes back from the delivery note number to the invoice number before the
                // header save, which is called with false.
                _Numero = lcNumero;
                _Save_Capsalera(false);
            }
            // Navigation settings are reloaded for the new number only when a navigation key is
            // configured.
            if (!string.IsNullOrWhiteSpace(_oNavegacion._Clave))
            {
                _Navegacion_Configuracion_Load(_Numero);
            }

            // The form is refreshed only when the number was generated here, not when the caller
            // supplied one.
            if (lGeneracionNumeroAutomatico)
            {
                _Refrescar_Form();
            }

            return true;

        }

        /// <summary>
        /// Saving the delivery notes comes first and is the only step whose failure returns false.
        /// A failed C_ALBCOM update only sets _Mensaje_Error and the method still returns true,
        /// after updating the entry's SII description and running _Refacturar.
        /// </summary>
        public override bool _Save()
        {
            if (!this.SaveAlbaranesFactura(_FacturaCompraEsAutoFacturaFactura)) { return false; }
            
            if (!string.IsNullOrWhiteSpace(_Cabecera._Factura))
            {
                // Copies the invoice description, direct-invoice flag, invoice date and a
                // modification timestamp onto every C_ALBCOM row of this company, invoice number
                // and supplier, so all delivery notes of the invoice share them.
                if (!DB.SQLExec("Update " + DB.SQLDatabase("GESTION", "C_ALBCOM") +
                        " Set descfac = " + DB.SQLString(_Cabecera._DescFac) + " , " +
                        " fradirecta = " + DB.SQLString(_Cabecera._FacturaDirecta) + ", " +
                        " fecha_fac = " + DB.SQLString(_Cabecera._FechaFac) + ", " +
                        "MODIFIED = " + DB.SQLString(DateTime.Now) + "  Where empresa = " + DB.SQLString(_Empresa) +
                        " and factura = " + DB.SQLString(_Cabecera._Factura) + " and proveedor = " + DB.SQLString(this._Cabecera._Proveedor)))
                {
                    this._Mensaje_Error = "No se ha podido actualizar la descripción de la factura.";
                }
            }

            // The SII operation description is updated only when an entry object exists and has a
            // number above zero.
            if (_oAsiento != null && _oAsiento._Numero > 0)
            {
                _oAsiento._DatosSII._SIIDescOpe = _Cabecera._DescFac.Trim();
                _oAsiento._Save();
            }

            this._Refacturar();
            return true;
        }
        #endregion 

        #region Operaciones que no dependen de navegacion_configuración

        /// <summary>
        /// Checks the invoice date against liquidated periods. With a form the user may continue
        /// (default button is No, and only a No answer blocks); without a form the check always
        /// fails and leaves the question text in _Mensaje_Error.
        /// </summary>
        public bool _ValidContabilizarLiquidado()
        {
            bool llRetorno = true;
            string lcMensaje = string.Empty;
            if (FUNCTIONS._Liquidado(Convert.ToDateTime(this._Cabecera._FechaFac), ""))
            {
                lcMensaje = "La fecha de la factura pertenece a un período liquidado." + Environment.NewLine + "¿Desea contabilizar de todas formas?";
                if (_LinkForm)
                {
                    if (_MessageBox(lcMensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.Yes) == DialogResult.No)
                    {
                        llRetorno = false;
                    }
                }
                else
                {
                    _Mensaje_Error = lcMensaje;
                    llRetorno = false;
                }
            }
            return llRetorno;
        }

        /// <summary>
        /// Same rule as the invoice-date check but applied to the entry date _Fecha_Asi.
        /// </summary>
        public bool _ValidContabilizarFechaAsientoLiquidado()
        {
            bool llRetorno = true;
            string lcMensaje = string.Empty;
            if (FUNCTIONS._Liquidado(Convert.ToDateTime(this._Cabecera._Fecha_Asi), ""))
            {
                lcMensaje = "La fecha de la asiento pertenece a un período liquidado." + Environment.NewLine + "¿Desea contabilizar de todas formas?";
                if (_LinkForm)
                {
                    if (_MessageBox(lcMensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.Yes) == DialogResult.No)
                    {
                        llRetorno = false;
                    }
                }
                else
                {
                    llRetorno = false;
                    _Mensaje_Error = lcMensaje;
                }
            }
            return llRetorno;
        }

        /// <summary>
        /// Only when prorrata applies at the entry date, and the regime is General or one of the
        /// two special-regime flags is set, does it look for equivalence surcharge; if found, the
        /// user is warned that the surcharge will be removed, and answering No fails. This uses
        /// FUNCTIONS._MessageBox directly and sets no _Mensaje_Error.
        /// </summary>
        public bool _ValidContabilizarProrrataRecEquiv(string tcNumero = "", string tcProveedor = "")
        {
            bool llRetorno = true;

            bool llProrrataAplicar = CONTABILIDAD._ProrrataAplicar(Convert.ToDateTime(_Cabecera._Fecha_Asi));
            if (llProrrataAplicar)
            {
                // The global integer is mapped to the enum with Enum.ToObject; a value with no
                // enum member still converts but never equals General.
                Empresa.ProrrataTipoRegimen lcRegimenProrrataActual = (Empresa.ProrrataTipoRegimen)Enum.ToObject(typeof(Empresa.ProrrataTipoRegimen), Convert.ToInt32(EW_GLOBAL._GetVariable("wn_prorrata_regimen")));
                llProrrataAplicar = llProrrataAplicar && (lcRegimenProrrataActual == Empresa.ProrrataTipoRegimen.General || (this._ProrrataRegEspAplicar || this._ProrrataRegEspOperNoDeducible));
                if (llProrrataAplicar)
                {
                    bool llRecargoEquivalencia = false;

                    if (!string.IsNullOrWhiteSpace(tcNumero) && !string.IsNullOrWhiteSpace(tcProveedor))
                    {
                        // With both a delivery note number and a supplier the surcharge is checked
                        // for that delivery note; otherwise the whole invoice's tax summary is
                        // used.
                        llRecargoEquivalencia = this._AlbaranConRecEquiv(tcNumero, tcProveedor);
                    }
                    else
                    {
                        // Surcharge counts as present when the imprec column sums to non-zero,
                        // e.g. rows of 5.20 and -5.20 sum to 0 and count as none.
                        llRecargoEquivalencia = this._Pie._Iva.AsEnumerable().Sum(row => row.Field<decimal>("imprec")) != 0;
                    }

                    if (llRecargoEquivalencia && FUNCTIONS._MessageBox(
                        "La aplicación de la regla de prorrata y la presencia de importes de recargo de equivalencia en la factura son incompatibles. " +
                        Environment.NewLine + Environment.NewLine +
                        "Se aplicará la regla de prorrata pero se eliminará el recargo de equivalencia de la factura." +
                        Environment.NewLine + Environment.NewLine +
                        "¿Está seguro de continuar la generación del asiento?", "Facturación de compras",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        llRetorno = false;
                    }
                }
            }
            return llRetorno;
        }

        /// <summary>
        /// Requires cash-criterion input accounts for every tax type used. Lines are grouped by
        /// non-blank _TipoIva, one entry per distinct code in code order, e.g. types "03", "01",
        /// "03" check "01" then "03". The first code missing its tax account, or missing its
        /// surcharge account when _Pie._RecEquiv is set, sets _Mensaje_Error and stops with false;
        /// no lines means true.
        /// </summary>
        public bool _ValidCriterioCaja()
        {
            bool llRetorno = true;

            // The tax label from wc_iva is only used to build the error text.
            string lcTipoDoc = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));

            foreach (rl<string> loRow in (from x in
                (from info in _Lineas where (!string.IsNullOrWhiteSpace(info._TipoIva))
                 group info by (info._TipoIva) into grupo select new rl<string>(grupo.Key)) orderby x.codigo
                                          select x))
            {
                string _CriterioCajaSoportadoCuenta = "";
                string _CriterioCajaSoportadoCuentaRecargoEquivalente = "";
                CONTABILIDAD._CriterioCaja_ObtenerCuentas_IvaRecEquiv(eTipoCuenta.IVASoportado, loRow.codigo,
                    out _CriterioCajaSoportadoCuenta, out _CriterioCajaSoportadoCuentaRecargoEquivalente);
                if (string.IsNullOrWhiteSpace(_CriterioCajaSoportadoCuenta))
                {
                    _Mensaje_Error =
                        "El/los albaranes de la factura están marcados como acogidos al régimen de criterio de caja, pero no se ha detectado la cuenta de " +
                        lcTipoDoc +
                        " soportado de criterio de caja para el código de tipo de " + lcTipoDoc + " " + loRow.codigo +
                        " en el mantenimiento de tipos de " + lcTipoDoc + ". " +
                        Environment.NewLine + Environment.NewLine + "Debería rellenar este campo en el matenimiento de tipos de " + lcTipoDoc +
                        " antes de contabilizar la factura.";
                    llRetorno = false;
                    break;
                }
                else if (_Pie._RecEquiv && string.IsNullOrWhiteSpace(_CriterioCajaSoportadoCuentaRecargoEquivalente))
                {
                    _Mensaje_Error =
                        "El/los albaranes de la factura están marcados como acogidos al régimen de criterio de caja, pero no se ha detectado la cuenta de recargo de equivalencia soportado de criterio de caja para el código de tipo de " + lcTipoDoc +
                        " " + loRow.codigo +
                        " en el mantenimiento de tipos de " + lcTipoDoc + ". " +
                        Environment.NewLine + Environment.NewLine + "Debería rellenar este campo en el matenimiento de tipos de " + lcTipoDoc +
                        " antes de contabilizar la factura.";
                    llRetorno = false;
                    break;
                }
            }
            return llRetorno;
        }

        /// <summary>
        /// A closed month always fails, with no option to continue, unlike the liquidated-period
        /// checks; the message is shown with a form or stored in _Mensaje_Error without one.
        /// </summary>
        public bool _ValidContabilizarCerrado(DateTime tdFechaAsiento)
        {
            string lcMensaje = string.Empty;
            if (FUNCTIONS._Comprovar_Mes_Cerrado(tdFechaAsiento))
            {
                lcMensaje = "La fecha del asiento pertenece a un mes cerrado." + Environment.NewLine + "La fecha no es válida.";
                if (_LinkForm)
                {
                    _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.Yes);
                }
                else
                {
                    _Mensaje_Error = lcMensaje;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fails only when multi-currency is on, a currency is set, it differs from the company
        /// currency and the rate is zero, e.g. a company in EUR billing in USD with _Cambio 0 fails
        /// while _Cambio 1.08 passes.
        /// </summary>
        public bool _ValidContabilizarMultidivisaTasaCambio()
        {
            string lcMensaje = "";
            bool llRetorno = true;
            if (_llDivisa && !string.IsNullOrWhiteSpace(_Divisa) && _Divisa != _lcMonedaEmpresa && _Cambio == 0)
            {
                lcMensaje = "Está facturando en divisa diferente a la divisa de la empresa pero no se ha declarado la tasa de cambio.";
                if (_LinkForm)
                {
                    _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    llRetorno = false;
                }
                else
                {
                    _Mensaje_Error = lcMensaje;
                    llRetorno = false;
                }

            }
            return llRetorno;
        }

        /// <summary>
        /// _ExisteAlbaranFacturado fills tdtAlbaranes through the reference. If a match exists, a
        /// Yes with a form sets tnRetorno to 7 (include and link) and passes, No fails; without a
        /// form it always fails. tnRetorno is untouched when there is no match.
        /// </summary>
        public bool _ValidContabilizarExisteAlbaranFacturado(ref int tnRetorno, ref DataTable tdtAlbaranes)
        {
            bool llRetorno = true;
            string lcMensaje = string.Empty;
            if (_ExisteAlbaranFacturado(_Numero, _Cabecera._Proveedor, ref tdtAlbaranes))
            {
                lcMensaje = "El número de factura " + _Numero.Trim() + " del proveedor " + _Cabecera._Proveedor.Trim() + " ya existe."
                                + Environment.NewLine +
                                "Si incluye este albarán en la factura, solo se enlazará el documento. " +
                                Environment.NewLine +
                                "Si desea refacturar, debe incluir el albarán desde la opción de facturación de compra o utilizar la repetición de facturas." +
                                Environment.NewLine +
                                "¿Desea incluir este albarán a la factura?";
                if (_LinkForm)
                {
                    if (_MessageBox(lcMensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1,
                        DialogResult.OK) == DialogResult.Yes)
                    {
                        tnRetorno = 7;
                    }
                    else
                    {
                        llRetorno = false;
                    }
                }
                else
                {
                    _Mensaje_Error = lcMensaje;
                    llRetorno = false;
                }

            }
            return llRetorno;
        }

        /// <summary>
        /// Applies only when the invoice is already in the input tax register and this document has
        /// no entry. With a form both answers pass: Yes sets tnRetorno to 6 (regenerate the entry),
        /// No to 7 (link to the existing entry); without a form it fails.
        /// </summary>
        public bool _ValidContabilizarExiste_Factucom(ref int tnRetorno)
        {
            bool llRetorno = true;
            string lcMensaje = string.Empty;
            if ((CONTABILIDAD._Existe_Factura_Compra(this._Empresa, this._Numero, this._Cabecera._Proveedor, true)) &&
                string.IsNullOrWhiteSpace(this._Asi))
            {
                lcMensaje = "La factura " + this._Numero.Trim() + " del proveedor " + this._Cabecera._Proveedor.Trim() +
                            " ya existe" + Environment.NewLine + "en el registro de IVA soportado. Posiblemente ha sido " +
                            Environment.NewLine + "introducida desde el generador de compras." + Environment.NewLine +
                            "¿Qué desea hacer? " + Environment.NewLine +
                            "SI - Volver a generar el apunte (eliminando el apunte existente y perdiendo el nº de orden)" +
                            Environment.NewLine + "NO - Enlazar el albarán con el asiento.";

                if (_LinkForm)
                {
                    if (_MessageBox(lcMensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.OK) == DialogResult.Yes)
                    {
                        tnRetorno = 6;
                    }
                    else
                    {
                        tnRetorno = 7;
                    }
                }
                else
                {
                    llRetorno = false;
                    _Mensaje_Error = lcMensaje;
                }
            }
            return llRetorno;
        }

        /// <summary>
        /// Uses the invoice date, or the current time when there is none, to get the supplier's
        /// agreed rate for the currency, and stores the rate type the supplier reports in the
        /// header.
        /// </summary>
        public override decimal _CambioDocumento(string tcMoneda)
        {
            DateTime ldFecha = (!_Cabecera._FechaFac.HasValue) ? DateTime.Now : Convert.ToDateTime(_Cabecera._FechaFac);
            eTipoCambio loTipoCambio = eTipoCambio.Indeterminado;
            decimal lnCambio = this._Cabecera._oProveedor._CambioPactado(tcMoneda, ldFecha, out loTipoCambio);
            _Cabecera._TipoCambio = loTipoCambio;
            return lnCambio;
        }

        /// <summary>
        /// Blocks when the supplier has posted payment forecasts for this number, leaving the text
        /// in _Mensaje_Error; then, only for RECC invoices, the cash-criterion account check must
        /// also pass.
        /// </summary>
        public bool _ValidContabilizar() {

            string lcMensaje = string.Empty;
            if (this._Cabecera._oProveedor._Previsiones_Pagadas(_Numero, 0))
            {
                lcMensaje = "Hay previsiones contabilizadas para esta factura." + Environment.NewLine + Environment.NewLine +
                            "Para poder borrar esta factura antes debe borrar los asientos de las previsiones de pago.";

                _Mensaje_Error = lcMensaje;
                return false;
            }
            if (this._Cabecera._Recc)
            {
                if(!this._ValidCriterioCaja()) { return false; }
            }
            return true;
        }


        /// <summary>
        /// Toggles posting. Without an entry (_Asi blank) it posts through _Facturar after a
        /// confirmation; with one it deletes the entry, tax records and forecasts. In both cases
        /// the document is saved first and addons run before, and after unless the user declined.
        /// Blank arguments fall back to the header's supplier, invoice date and currency.
        /// </summary>
        public bool _Contabilizar(string tcNumero = "", string tcProveedor = "", DateTime? tdFecha = null, string tcDivisa = "")
        {
            string lcEmpresa = _Empresa;
            string lcFactura = _Cabecera._Factura;
            string lcProveedor = string.IsNullOrWhiteSpace(tcProveedor) ? _Cabecera._Proveedor : tcProveedor;
            DateTime? ldFecha = (tdFecha == null) ? _Cabecera._FechaFac : tdFecha;
            string lcDivisa = (string.IsNullOrWhiteSpace(tcDivisa)) ? _Cabecera._Divisa : tcDivisa;
            AccionesContabilizacionAddons? lnAccionAddon;

            bool llAsiento = !string.IsNullOrWhiteSpace(this._Asi);
            lnAccionAddon = llAsiento ? AccionesContabilizacionAddons.Descontabilizar : AccionesContabilizacionAddons.Contabilizar;
            bool llAsientoDTS = llAsiento && this._EsAsiDTS();

            // For a DTS entry the user is warned first; answering No returns true, so the caller
            // sees success with nothing changed.
            if (llAsientoDTS && _MessageBox("Si la factura tiene generado un asiento tendrá que borrar previamente el asiento antes de volver a contabilizarla." + Environment.NewLine + Environment.NewLine + "¿Desea continuar?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.No) { return true; }

            // Pending changes are saved before anything else; a failed save stops here and shows
            // any error text.
            if (!this._Save())
            {
                if (!string.IsNullOrWhiteSpace(this._Mensaje_Error))
                {
                    this._MessageBox(this._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                return false;
            }

            // The before-addons get the action chosen from whether an entry exists, and can cancel
            // the whole operation.
            if (!_AddonsContabilizarDescontabilizar(TipoExecute.Before, (AccionesContabilizacionAddons)lnAccionAddon))
            {
                if (!string.IsNullOrWhiteSpace(this._Mensaje_Error))
                {
                    this._MessageBox(this._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                return false;
            }

            // Posting runs only with no entry and a Yes; with no entry and a No the else branch
            // finds llAsiento false and clears the addon action, so the after-addons are skipped.
            if (!llAsiento && this._MessageBox("¿Desea contabilizar la factura de compra?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.Yes)
            {
                // The full validity check runs only in form use.
                if (_LinkForm && !this._Es_Valido(false)) { return false; }

                // _PresentarPrevisiones is restored after _Facturar on both outcomes; the four
                // other presentation flags set below are not restored.
                bool llPrevisionesTmp = this._PresentarPrevisiones;
                // The invoice number is cleared and saved before _Facturar; on failure the old
                // number is put back in the header.
                this._Cabecera._Factura = "";
                this._Save();

                this.lstAlbaranesActualiza.Clear();

                List<string> lstAlbaranes = new List<string>();
                foreach (string lcKey in this._dicAlbaranes.Keys)
                {
                    lstAlbaranes.Add(this._dicAlbaranes[lcKey]._Numero.Trim());
                }

                // Each presentation flag stays on if it already was and is forced on when either
                // link form is set.
                this._PresentarPrevisiones = this._PresentarPrevisiones || this._LinkForm || this._LinkFormAlbacom;
                this._PresentarFechasAsiFacGenVenc = this._PresentarFechasAsiFacGenVenc || this._LinkForm || this._LinkFormAlbacom;
                this._PresentarCuadrarFacturaCompra = this._PresentarCuadrarFacturaCompra || this._LinkForm || this._LinkFormAlbacom;
                this._PresentarEntregasACuentaProveedor = this._PresentarEntregasACuentaProveedor || this._LinkForm || this._LinkFormAlbacom;
                this._PresentarFacturaCEE = this._PresentarFacturaCEE || this._LinkForm || this._LinkFormAlbacom;
                if (this._Facturar(tcNumero, lcProveedor, ldFecha, lcDivisa))
                {
                    this._PresentarPrevisiones = llPrevisionesTmp;
                    if (this._LinkForm)
                    {
                        // On success with a form, the number now in the header is used to discard
                        // and reload the invoice from GESTION.
                        lcFactura = this._Cabecera._Factura;
                        this._DescargarDatos();
                        this._Load(lcEmpresa, lcFactura, lcProveedor, "GESTION");
                    }
                }
                else
                {
                    this._Cabecera._Factura = lcFactura;
                    this._PresentarPrevisiones = llPrevisionesTmp;
                    if (!string.IsNullOrWhiteSpace(this._Mensaje_Error))
                    {
                        this._MessageBox(this._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                    return false;
                }
            }
            else
            {
                // The confirmation text also mentions the related self-invoice when this invoice
                // is one.
                string lcTextoAsiento = string.Empty;
                if (this._FacturaCompraEsAutoFacturaFactura)
                {
                    lcTextoAsiento = "Se eliminará el asiento, el " + Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim() + ", las previsiones y la autofactura relacionada" +
                      " con la factura " + this._Cabecera._Factura.Trim() + Environment.NewLine + Environment.NewLine + "¿Desea continuar?";
                }
                else
                {
                    lcTextoAsiento = "Se eliminará el asiento, el " + Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim() + " y las previsiones relacionadas" +
                       " con la factura " + this._Cabecera._Factura.Trim() + Environment.NewLine + Environment.NewLine + "¿Desea continuar?";
                }

                // Removal runs with an entry when it is DTS (already confirmed above), when asking
                // is disabled, or on a Yes; the question is shown only when neither flag holds.
                // Otherwise the addon action is cleared.
                if (llAsiento && (llAsientoDTS || this._lNoPreguntarAlDescontabilizarFactura || this._MessageBox(lcTextoAsiento, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.Yes))
                {
                    if (!this.Comprobaciones_Factura(true, true)) { return false; }

                    // Deletes the stored accounting data for the saved invoice number; a failure
                    // shows any error text and stops before the header is touched.
                    if (!this._Delete_InfoFacturaBd(lcFactura, true, false, true))
                    {
                        if (!string.IsNullOrWhiteSpace(this._Mensaje_Error))
                        {
                            this._MessageBox(this._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        }
                        return false;
                    }

                    // The first save writes the header with no order, entry date, entry or invoice
                    // number; after the posted and self-invoice stamps are hidden the invoice
                    // number is restored and saved again.
                    this._Cabecera._Orden = 0;
                    this._Cabecera._Fecha_Asi = null;
                    this._cAsi = "";
                    this._Cabecera._Factura = "";
                    this._Save();

                    this._Cabecera._Mostrar_Sellos(_TipoSello.Contabilizada, false);
                    this._Cabecera._Mostrar_Sellos(_TipoSello.Autofactura, false);
                    this._Cabecera._Factura = lcFactura;
                    this._Save();
                    this._Refrescar_Form();
                }
                else
                {
                    lnAccionAddon = null;
                }
            }

            // The after-addons get the same action as the before-addons, unless it was cleared
            // because nothing was removed.
            if (lnAccionAddon != null)
            {
                if (!_AddonsContabilizarDescontabilizar(TipoExecute.After, (AccionesContabilizacionAddons)lnAccionAddon))
                {
                    if (!string.IsNullOrWhiteSpace(this._Mensaje_Error))
                    {
                        this._MessageBox(this._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                    return false;
                }
            }
            return true;
        }

        #endregion
    }
}
