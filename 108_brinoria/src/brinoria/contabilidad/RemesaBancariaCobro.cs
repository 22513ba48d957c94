/*
 * Defines the bank collection remittance, whose detail can be either forecasts (previsiones) or
 * promissory notes (pagarés), each held in its own detail collection. Inicializar creates and
 * registers both collections and apuntarARemesaTipoDocumento switches which one is active.
 * _Contabilizar reads its options from a parameter dictionary and dispatches by document type and
 * posting mode. In per-due-date posting, generarAsientosPorConcepto builds one journal entry per
 * due date and then calls actualizarCamposCobroPagoEnPrevisiones to stamp the entry, date and bank
 * account on those forecasts. _DesContabilizar clears those stamps, deletes the entry and saves
 * the remittance; both posting and unposting recalculate risk when they finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Reflection;
using System.ComponentModel;
using brinoria.interficies;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using brinoria.@global;

namespace brinoria.contabilidad
{
    public partial class RemesaBancariaCobro : RemesaBancaria
    {
        #region Propiedades

        /// <summary>
        /// Both detail collections are created in Inicializar and live for the whole object; only
        /// one is active at a time, as chosen by apuntarARemesaTipoDocumento.
        /// </summary>
        private RemesaBancariaCobro.RemesaBancariaDetallePreviCl remesaBancariaDetallePreviCl;
        private RemesaBancariaCobro.RemesaBancariaDetallePagares remesaBancariaDetallePagares;

        /// <summary>
        /// Exposes the promissory-note collection, which is always created in Inicializar, so
        /// callers can fill or read it even while the forecast detail is active.
        /// </summary>
        public RemesaBancariaCobro.RemesaBancariaDetallePagares _RemesaBancariaDetallePagares
        {
            get
            {
                return this.remesaBancariaDetallePagares;
            }
        }

        [FieldName("Tiporemesa")]
        [DisplayName("Tipo de esquema SEPA:")]
        [ReportProperty("EsquemaSepa", "", "Tipo de esquema SEPA::")]
        [DefaultValue(TipoEsquemaRemesaSepa.Ninguno)]
        public TipoEsquemaRemesaSepa _EsquemaSepa
        {
            get
            {
                // A stored value that is not a defined enum member is overwritten with Ninguno
                // through the _nEsquemaSepa setter, so merely reading this property can also
                // rewrite the TIPO column.
                if (!Enum.IsDefined(typeof(TipoEsquemaRemesaSepa), _nEsquemaSepa)) _nEsquemaSepa = (int)TipoEsquemaRemesaSepa.Ninguno;
                return (TipoEsquemaRemesaSepa)_nEsquemaSepa;
            }
            set { _nEsquemaSepa = (int)value; }
        }

        [FieldName("Tiporemesa")]
        [DisplayName("Tipo de esquema SEPA:")]
        [ReportProperty("EsquemaSepa", "", "Tipo de esquema SEPA::")]
        [DefaultValue(0)]
        public int _nEsquemaSepa
        {
            // Reads the raw column through the name given by FieldName, so this property and
            // _EsquemaSepa share one stored value.
            get { return Convert.ToInt32(this._Campo(this.GetFieldName("_nEsquemaSepa"))); }
            set
            {
                int nNuevoValor = value;
                // Out-of-range integers are replaced by Ninguno before storing, so the column only
                // ever receives a defined scheme value through this setter.
                if (!Enum.IsDefined(typeof(TipoEsquemaRemesaSepa), nNuevoValor))nNuevoValor = (int)TipoEsquemaRemesaSepa.Ninguno; 
                this._Campo(this.GetFieldName("_nEsquemaSepa"), nNuevoValor);
                // TIPO follows the stored number: any value above zero writes "D" and zero or
                // below writes "I". For example, storing 2 writes "D".
                this._Campo("TIPO", (nNuevoValor > 0 ? "D" : "I"));     // Se mantiene el campo "TIPO" por compatibilidad
            }
        }

        [DefaultValue(false)]
        public bool _Sepa
        {
            get
            {
                // Casts the stored scheme column to int, so any value of 1 or more counts as SEPA
                // and 0 does not.
                return ((int)this._Campo(this.GetFieldName("_EsquemaSepa"))) >= 1;
            }
        }

        [FieldName("Efecdto")]
        [DisplayName("Efectos descontados:")]
        [ReportProperty("Efecdto", "", "Efectos descontados:")]
        [DefaultValue(false)]
        public bool _EfecDto
        {
            get { return Convert.ToBoolean(this._Campo(this.GetFieldName("_EfecDto"))); }
            set { this._Campo(this.GetFieldName("_EfecDto"), value); }
        }

        [FieldName("Abono")]
        [DisplayName("Remesa de abono:")]
        [ReportProperty("Abono", "", "Remesa de abono::")]
        [DefaultValue(false)]
        public bool _Abono
        {
            get { return Convert.ToBoolean(this._Campo(this.GetFieldName("_Abono"))); }
            set { this._Campo(this.GetFieldName("_Abono"), value); }
        }

        public override IDocPrint _DocPrint
        {
            get
            {
                // Built lazily on first read, passing this remittance as the only constructor
                // argument, and then cached in xok.
                if (this.xok == null)
                {
                    this.xok = (DocPrintRemesaBancariaCobro)Activator.CreateInstance(
                        typeof(DocPrintRemesaBancariaCobro), new object[] { this });
                }
                return (DocPrintRemesaBancariaCobro)this.xok;
            }
            // The getter casts xok to DocPrintRemesaBancariaCobro, so anything assigned here must
            // be of that type or the next read throws InvalidCastException.
            set { this.xok = value; }
        }

        #endregion Propiedades

        /// <summary>
        /// Constructor.
        /// </summary>
        public RemesaBancariaCobro() : base() { }

        /// <summary>
        /// Constructor con número.
        /// </summary>
        /// <param name="numero"></param>
        public RemesaBancariaCobro(int numero) : base(numero) { }

        /// <summary>
        /// Inicializar.
        /// </summary>
        protected override void Inicializar()
        {
            // Sets the table, key, titles, form type and counter location for the collection
            // variant; the forecast detail is the default until apuntarARemesaTipoDocumento
            // selects another.
            _TipoRemesaBancaria = TipoRemesaBancaria.Cobro;
            _Clave = "EMPRESA,NUMERO";
            _DataBase = "GESTION";
            _Tabla = "REMESA";
            _TituloMantenimiento = "Remesa bancaria de cobro";
            _TituloCabecera = "Remesa bancaria de cobro";
            _TituloMenu = "Remesa bancaria de cobro";
            _Pantalla = "REM_BANC"; // Ayuda pantalla
            _FormManteBaseType = typeof(brinoria.contabilidad.Form.frmRemesaBancariaCobro);
            _DetalleDocumentoType = typeof(RemesaBancariaCobro.RemesaBancariaDetallePreviCl);
            _TypeLinea = typeof(RemesaBancariaCobro.RemesaBancariaDetallePreviCl.Linea);
            _cBdTablaContadorRemesa = "GESTION";
            _cTablaContadorRemesa = "EMPRESA";
            _cCampoEmpresaTablaContadorRemesa = "CODIGO";
            _cCampoContadorRemesa = "REMESA";

            // Both detail collections are registered with _AddManteTRel so they are maintained
            // together with the header, whichever one is active.
            this.remesaBancariaDetallePreviCl = new RemesaBancariaCobro.RemesaBancariaDetallePreviCl();
            _AddManteTRel(this.remesaBancariaDetallePreviCl);

            this.remesaBancariaDetallePagares = new RemesaBancariaCobro.RemesaBancariaDetallePagares();
            _AddManteTRel(this.remesaBancariaDetallePagares);

            _ReportTitlePreview = _TituloMantenimiento;
            _ReportBase = "DocumentoRemBancCobro";
        }

        protected override void apuntarARemesaTipoDocumento(TipoDocumentoRemesa teTipoDocumentoRemesa)
        {
            // Changes the active detail and both type fields in one step, so the detail and its
            // line type always match; any other enum value leaves the current selection untouched.
            switch (teTipoDocumentoRemesa)
            {
                case TipoDocumentoRemesa.Previsiones:
                    this.detalleDocumento = remesaBancariaDetallePreviCl;
                    this._DetalleDocumentoType = typeof(RemesaBancariaCobro.RemesaBancariaDetallePreviCl);
                    this._TypeLinea = typeof(RemesaBancariaCobro.RemesaBancariaDetallePreviCl.Linea);
                    break;
                case TipoDocumentoRemesa.Pagares:
                    this.detalleDocumento = remesaBancariaDetallePagares;
                    this._DetalleDocumentoType = typeof(RemesaBancariaCobro.RemesaBancariaDetallePagares);
                    this._TypeLinea = typeof(RemesaBancariaCobro.RemesaBancariaDetallePagares.Linea);
                    break;
                default:
                    break;
            }
        }

        protected override List<string> obtenerListaAsis()
        {
            // Starts with an empty list, so a document type other than forecasts or notes returns
            // no entries instead of null.
            List<string> reslt = new List<string>();
            switch (_TipoDocumentoRemesa)
            {
                case TipoDocumentoRemesa.Previsiones:
                    reslt = obtenerListaAsisPreviCls();
                    break;
                case TipoDocumentoRemesa.Pagares:
                    reslt = obtenerListaAsisPagares();
                    break;
                default:
                    break;
            }
            return reslt;
        }

        protected override bool generarAsientosPorConcepto(AsiRemAgruparPor teAsiRemAgruparPor, AsiRemCtaEfecDesc teAsiRemCtaEfecDesc, string tcCuentaContableBanco, string tcCuentaContablaEfecDescBanco, Dictionary<string, List<string>> toDicAsiEfecRemCta, ref string tcAsiRemesa, 
            DateTime? tdFechaAsiento = null)
        {
            //eAsiRemCtaEfecDesc.NoUtilizarEfecD => Vencimiento
            //eAsiRemCtaEfecDesc.UtilizarEfecD => Vencimiento + Efec. Desc.

            bool isOk = false;
            // Per-due-date posting over the forecast detail only. Each due-date group produces a
            // debit to the bank account (or to the discounted-bills account when UtilizarEfecD is
            // chosen) for the group total, plus one credit per forecast. The loop stops at the
            // first entry that fails to save or the first forecast update that fails. With no
            // complete lines there are no groups, and the method returns false.
            DateTime dFechaVcmo = DateTime.Now;
            DateTime? dFechaDescto = null;
            int nPeriodo = 0;
            int nOrden = 0;
            int nImpag = 0;
            int nFaipenidente = 0;
            string cFactura = "";
            string cCtaEfecto = "";
            string cAsiRemesa = "";
            decimal nImporte = 0;

            List<Tuple<int, string, int, int, int, string>> lstPreviEfectoRelacionado = new List<Tuple<int, string, int, int, int, string>>();
            // Linked bill accounts are used only when _lEfecRemc is set and _cEfecRemC is not
            // blank; in that case each credit account is mapped through cuentaEfecto, and linked
            // records are written after each save.
            bool tlEfectoRelacionado = (this._lEfecRemc && !(string.IsNullOrWhiteSpace(this._cEfecRemC)));

            // Groups complete lines by due date in ascending order. For example, lines of 100 and
            // 50 due 10 March and 30 due 20 March yield two groups: 10 March with total 150 and
            // two forecasts, and 20 March with total 30 and one forecast.
            var nietos = this.remesaBancariaDetallePreviCl._Items
                                         .Where(p => p.Fila_Plena())
                                         .OrderBy(p => p._Vencim).GroupBy(p => p._Vencim)
                                         .Select(g => new { vencim = g.Key, importe = g.Sum(x => x._Importe), previsiones = g.ToList() }).ToList();
            

            // Records whether the caller passed a blank entry reference, so that only the first
            // saved entry's reference is returned through tcAsiRemesa.
            bool blAsiRemesaVacioInicial = string.IsNullOrWhiteSpace(tcAsiRemesa);
            foreach (var nieto in nietos)
            {
                dFechaVcmo = Convert.ToDateTime(nieto.vencim);
                Asientos asiento = this.asientoNuevo(dFechaVcmo);
                // One debit line per due date for the group total, dated on that due date by
                // asientoNuevo; with the example above this debits 150, then 30 in a second entry.
                this.asientoNuevaLinea(asiento, (teAsiRemCtaEfecDesc == AsiRemCtaEfecDesc.NoUtilizarEfecD ? tcCuentaContableBanco : tcCuentaContablaEfecDescBanco), "REMESA DE RECIBOS Nº " + this._Numero.Trim(), 1, "D", nieto.importe);
                lstPreviEfectoRelacionado.Clear();
                foreach (var previ in nieto.previsiones)
                {
                    nPeriodo = previ._Periodo;
                    cFactura = previ._Factura;
                    nOrden = previ._Orden;
                    nImpag = previ._Impagado;
                    nFaipenidente = Convert.ToInt32(previ._Pendiente);  // Siempre se toma el pendiente de la remesa para que descuenta los descuentos comerciales (TASI / Indices)
                    nImporte = previ._Importe;
                    // Without linked bill accounts, the credit goes straight to the account on the
                    // forecast line.
                    if (!tlEfectoRelacionado)
                        cCtaEfecto = previ._Cuenta;
                    else
                        cCtaEfecto = cuentaEfecto(previ._Cuenta);

                    // Each forecast gets its own credit line for its amount, and its description
                    // carries the remittance number, the invoice and order, and the due date, so
                    // the debit equals the sum of the credits in the entry.
                    this.asientoNuevaLinea(asiento, cCtaEfecto,
                        "REMESA Nº " + this._Numero.Trim()
                            + " FRA Nº " + cFactura.ToUpper().Trim() + "/" + nOrden.ToString().Trim()
                            + " " + dFechaVcmo.ToString(EW_GLOBAL._CustomFormatDate), 
                        1, "H", nImporte);

                    // Collects the key of each forecast in this group; the list is cleared per
                    // group, so only this entry's forecasts are stamped afterwards. The last tuple
                    // item is left empty.
                    lstPreviEfectoRelacionado.Add(new Tuple<int, string, int, int, int, string>(nPeriodo, cFactura, nOrden, nImpag, nFaipenidente, ""));
                } // foreach (var previ in nieto.previsiones)

                // On a failed save the entry's own error message is copied and the method returns
                // at once, so no forecast of this group is stamped.
                isOk = asiento._Save();
                if (!isOk)
                {
                    this._Error_Message = asiento._Mensaje_Error;
                    return false;
                }
                // The reference of the just-saved entry's first line is what gets stamped on this
                // group's forecasts.
                cAsiRemesa = asiento._Asi_Primera_Linea();                
                if (tlEfectoRelacionado)
                {
                    insertarRegistroAsiRela(asiento, toDicAsiEfecRemCta);
                } // if (tlEfectoRelacionado)

                // A reference the caller already supplied is kept; otherwise the first group's
                // reference is stored and later groups leave it unchanged.
                if (blAsiRemesaVacioInicial) 
                {
                    tcAsiRemesa = cAsiRemesa;
                    blAsiRemesaVacioInicial = false;
                }

                // The remittance date is used as the discount date only when the discounted-bills
                // account is not used; otherwise dFechaDescto stays null.
                if (teAsiRemCtaEfecDesc == AsiRemCtaEfecDesc.NoUtilizarEfecD)
                    dFechaDescto = new DateTime?(this._Fecha);

                // The group's due date is passed as the entry date, and the tuple list restricts
                // the update to this group's forecasts.
                isOk = this.actualizarCamposCobroPagoEnPrevisiones(cAsiRemesa, dFechaVcmo, tcCuentaContableBanco, dFechaDescto, lstPreviEfectoRelacionado);
                if (!isOk)
                {
                    break;
                }
            } // foreach (var nieto in nietos)
            return isOk;
        }

        /// <summary>
        /// Se actualizan las previsiones / vencimientos con los datos del cobro / pago en las remesas.
        /// </summary>
        /// <param name="tcAsi">Apunte de contabilidad de la remesa.</param>
        /// <param name="tdFechaAsiento">Fecha del apunte de contabilidad de la remesa.</param>
        /// <param name="tcCuentaContableBanco">Cuenta contable de la cuentra bancaria seleccionada.</param>
        /// <param name="tdFechaDescuento">Fecha del descuento comercial o efecto a la cifra de negocio, cuando se utilizan en la remesa de cobro.</param>
        /// <returns></returns>
        protected override bool actualizarCamposCobroPagoEnPrevisiones(string tcAsi, DateTime tdFechaAsiento, string tcCuentaContableBanco, DateTime? tdFechaDescuento = null, List<Tuple<int, string, int, int, int, string>> tlstPrevisiones = null)
        {
            bool isOk = true;
            string cEmpresa = "";
            string cFactura = "";
            int nPeriodo = 0;
            int nOrden = 0;
            int nImpag = 0;
            int nFaipenidente = 0;
            try
            {
                // A null list means every complete forecast line is stamped; a list stamps only
                // the lines it identifies.
                if (tlstPrevisiones == null)
                {
                    foreach (RemesaBancariaDetallePreviCl.Linea linePrev in this.remesaBancariaDetallePreviCl)
                    {
                        if (linePrev.Fila_Plena())
                        {
                            cEmpresa = linePrev._Empresa;
                            nPeriodo = linePrev._Periodo;
                            cFactura = linePrev._Factura;
                            nOrden = linePrev._Orden;
                            nImpag = linePrev._Impagado;
                            nFaipenidente = Convert.ToInt32(linePrev._Pendiente);  // Siempre se toma el pendiente de la remesa para que descuenta los descuentos comerciales (TASI / Indices)
                            isOk = actualizarCamposCobroEnPreviCl(cEmpresa, nPeriodo, cFactura, nOrden, nImpag, nFaipenidente, tcAsi, tdFechaAsiento, tcCuentaContableBanco, tdFechaDescuento);
                            if (!isOk) break;

                        } // if (linePrev.Fila_Plena())
                    } // foreach (RemesaBancariaDetallePreviCl.Linea linePrev in this.remesaBancariaDetallePreviCl)
                }
                else
                {
                    // One filter dictionary, keyed by the line property names, is reused for every
                    // tuple, and its values are overwritten on each pass.
                    Dictionary<string, object> dFiltro = new Dictionary<string, object>();
                    dFiltro.Add("_Periodo", 0);
                    dFiltro.Add("_Factura", "");
                    dFiltro.Add("_Orden", 0);
                    dFiltro.Add("_Impagado", 0);
                    dFiltro.Add("_Pendiente", 0);
                    for (int i = 0; i <= tlstPrevisiones.Count - 1; i++)
                    {
                        nPeriodo = tlstPrevisiones[i].Item1;
                        cFactura = tlstPrevisiones[i].Item2;
                        nOrden = tlstPrevisiones[i].Item3;
                        nImpag = tlstPrevisiones[i].Item4;
                        nFaipenidente = tlstPrevisiones[i].Item5;

                        dFiltro["_Periodo"] = nPeriodo;
                        dFiltro["_Factura"] = cFactura;
                        dFiltro["_Orden"] = nOrden;
                        dFiltro["_Impagado"] = nImpag;
                        // The pending amount travels through the tuple as an int and is converted
                        // back to decimal so it can be matched against the line's decimal
                        // _Pendiente.
                        dFiltro["_Pendiente"] = Convert.ToDecimal(nFaipenidente);

                        // A tuple that matches no line is skipped without changing isOk, so
                        // unmatched tuples do not make the method fail.
                        RemesaBancariaDetallePreviCl.Linea linePrev = this.remesaBancariaDetallePreviCl._GetItem(dFiltro, false);
                        if (linePrev != null)
                        {
                            // The values stamped are taken from the matched line, including its
                            // empresa, which the tuple does not carry.
                            isOk = actualizarCamposCobroEnPreviCl(linePrev._Empresa, linePrev._Periodo, linePrev._Factura, linePrev._Orden, linePrev._Impagado, Convert.ToInt32(linePrev._Pendiente), tcAsi, tdFechaAsiento, tcCuentaContableBanco, tdFechaDescuento);
                            if (!isOk) break;                            
                        } // if (linePrev != null)
                    } // for (int i = 0; i <= tlstPrevisiones.Count - 1; i++)
                }
            }
            catch (Exception error)
            {
                // Any exception is logged, its message is kept in _Error_Message and false is
                // returned; lines stamped before the exception stay stamped by this method.
                DB.Registrar_Error(error);
                this._Error_Message = error.Message;
                isOk = false;
            }
            return isOk;
        }

        /// <summary>
        /// Mostrar formulario.
        /// </summary>
        public override void _Show()
        {
            // The form is created and shown first; a document is loaded into it only when a code
            // is already set, so a new remittance opens empty.
            this._FormMante = new Form.frmRemesaBancariaCobro(this);
            this._FormMante._Show();
            if (!string.IsNullOrWhiteSpace(this._Codigo))
                if (this._FormMante != null)
                    this._FormMante._Cargar_Documento();
        }

        /// <summary>
        /// Contabilización de las remesas.
        /// </summary>
        /// <param name="toDicParametros">Lista de parámetros entrada.</param>
        /// <returns>TRUE si no ha habido errores.</returns>
        public override bool _Contabilizar(Dictionary<string, object> toDicParametros)
        {
            // Defaults when a key is missing: today's date, a single entry, and a blank bank
            // account. These reads happen before the try block, so a value that cannot be
            // converted or parsed throws to the caller instead of being stored in _Error_Message.
            bool isOk = true;

            this._Error_Message = "";

            DateTime dFechaAsiento = DateTime.Today;
            FormaContabilRemesaCobro teFormaContabil = FormaContabilRemesaCobro.AsientoUnico;
            string cCtaBanco = "";

            object lotParametro;
            if (toDicParametros.TryGetValue("fechaasiento", out lotParametro)) dFechaAsiento = Convert.ToDateTime(lotParametro);
            if (toDicParametros.TryGetValue("formacontabil", out lotParametro))
            {
                // Enum.Parse accepts either the member name or its numeric value as text.
                teFormaContabil = (FormaContabilRemesaCobro)Enum.Parse(typeof(FormaContabilRemesaCobro), lotParametro.ToString());
            }
            if (toDicParametros.TryGetValue("ctabanco", out lotParametro)) cCtaBanco = Convert.ToString(lotParametro);

            try
            {
                // Forecasts and notes use separate posting routines; the bank account parameter is
                // passed only on the notes path. A type or mode that no case matches leaves isOk
                // true, so the method still reports success and recalculates risk.
                switch (this._TipoDocumentoRemesa)
                {
                    case TipoDocumentoRemesa.Previsiones:
                        switch (teFormaContabil)
                        {
                            case FormaContabilRemesaCobro.AsientoUnico:
                                isOk = this.contabRemPreviAsientoUnico(dFechaAsiento);
                                break;
                            case FormaContabilRemesaCobro.AsientoPorVencimNoEfecDto:
                                // Both per-due-date modes group by Vencimiento and differ only in
                                // whether the discounted-bills account takes the debit.
                                isOk = this.contabRemPreviAsientoPorConcepto(dFechaAsiento, AsiRemAgruparPor.Vencimiento, AsiRemCtaEfecDesc.NoUtilizarEfecD, teFormaContabil, null);
                                break;
                            case FormaContabilRemesaCobro.AsientoPorVencimEfecDto:
                                isOk = this.contabRemPreviAsientoPorConcepto(dFechaAsiento, AsiRemAgruparPor.Vencimiento, AsiRemCtaEfecDesc.UtilizarEfecD, teFormaContabil, null);
                                break;
                        }
                        break;
                    case TipoDocumentoRemesa.Pagares:
                        switch (teFormaContabil)
                        {
                            case FormaContabilRemesaCobro.AsientoUnico:
                                isOk = this.contabRemPagaresAsientoUnico(dFechaAsiento, cCtaBanco);
                                break;
                            case FormaContabilRemesaCobro.AsientoPorVencimNoEfecDto:
                                isOk = this.contabRemPagaresVencim(AsiRemCtaEfecDesc.NoUtilizarEfecD, dFechaAsiento, cCtaBanco);
                                break;
                            case FormaContabilRemesaCobro.AsientoPorVencimEfecDto:
                                isOk = this.contabRemPagaresVencim(AsiRemCtaEfecDesc.UtilizarEfecD, dFechaAsiento, cCtaBanco);
                                break;
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception error)
            {
                DB.Registrar_Error(error);
                this._Error_Message = error.Message;
                isOk = false;
            }

            // A generic message is set only when no routine left a more specific one; risk is
            // recalculated only after a successful posting.
            if (!isOk)
            {
                if (string.IsNullOrWhiteSpace(this._Error_Message))
                    this._Error_Message = "No se ha podido contabilizar la remesa.";
            }
            else
            {
                this.recalcularRiesgo();
            }

            return isOk;
        }

        /// <summary>
        /// Descontabilizar remesa.
        /// </summary>
        /// <returns></returns>
        public override bool _DesContabilizar()
        {
            // Unposting clears the collection data on the active detail, deletes the remittance's
            // entry if it has one, resets the posted flags and saves. It returns true only when
            // both the clearing and the save succeed, although the entry is deleted and the header
            // saved even when the clearing failed.
            bool isok = false;
            bool isAuxOK = false;
            bool contabilidadSaved = false;

            this._Error_Message = "";
            try
            {
                switch (this._TipoDocumentoRemesa)
                {
                    case TipoDocumentoRemesa.Previsiones:
                        isAuxOK = this.vaciarCamposCobroEnPreviCls();   // Se vacían los campos a nivel de previsión
                        break;
                    case TipoDocumentoRemesa.Pagares:
                        isAuxOK = this.vaciarCamposCobroEnPagares();   // Se vacían los campos a nivel de pagaré
                        break;
                    default:
                        // Any other document type counts as a failed clearing, so the method
                        // returns false even if the save succeeds.
                        isAuxOK = false;
                        break;
                }
                // The entry is deleted only when a reference exists, and the reference is blanked
                // afterwards either way.
                if (!string.IsNullOrWhiteSpace(this._Asi))
                {
                    Asientos asientoRemesa = new Asientos(this._Asi, eTipoOrigenAsiento.Defecto);
                    asientoRemesa._Delete();
                }
                this._Asi = "";
                this._Asentada = false;

                // _lDescontabilizando is true only for the duration of this save, so the save can
                // tell an unposting apart from an ordinary edit.
                this._lDescontabilizando = true;
                contabilidadSaved = this._Save();
                this._lDescontabilizando = false;
                if (!contabilidadSaved)
                {
                    if (string.IsNullOrWhiteSpace(this._Error_Message))
                        this._Error_Message = "No se pudieron actualizar los cambios en la remesa.";
                }
                isok = (isAuxOK && contabilidadSaved);
            }
            catch (Exception error)
            {
                DB.Registrar_Error(error);
                this._Error_Message = error.Message;
                isok = false;
            }

            // Risk is recalculated on every outcome, including after an exception, unlike
            // _Contabilizar, which does so only after a successful posting.
            this.recalcularRiesgo();
            return isok;
        }
    }
}
