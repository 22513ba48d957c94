/*
 * Prepares and prints the invoicing of quotas for the FacturacionCuotas process. It holds two data
 * classes: a per-quota record, and a set of default invoicing values that can copy itself from
 * another instance. The validations filter or reject the detail table of quotas before documents
 * are built. In interactive runs problems appear in message boxes; when _EjecucionTareaProgramada
 * is set, the text goes to _Error_Message instead. FechaFacturacion settles the shared date
 * fields, and the printing overrides choose between invoices, delivery notes and receipts based on
 * the print options object.
 */
namespace brinoria.listados.Procesos
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using brinoria.cliente;
    using brinoria.db;
    using brinoria.docsven;
    using brinoria.docventatpv;
    using brinoria.functions;
    using brinoria.global;
    using brinoria.interficies;
    using brinoria.listados.Clases;
    using brinoria.listados.DataAccess;
    using brinoria.enumerations;
    using brinoria.ewbase;

    public partial class FacturacionCuotas : FacturacionBase
    {
        #region "Clases auxiliares"

        /// <summary>
        /// Holds one quota line to invoice: customer, quota code, month, the _Csb19 flag, mandate,
        /// the customer's default letters for sales and corrective documents, and the _TSucesivo
        /// flag.
        /// </summary>
        private class Cuotas
        {
            #region "..."

            private string _cCliente = "";
            private string _cCuota = "";
            private int _nMes;
            private bool _lCsb19;
            private string _cMandato = "";
            private string _cLetDefVenCli = String.Empty;
            private string _cLetDefRectCli = String.Empty;
            private bool _lTSucesivo;

            #endregion

            #region "Propiedades"

            public string _Cliente
            {
                get => _cCliente;
                set => _cCliente = value;
            }

            public string _Cuota
            {
                get => _cCuota;
                set => _cCuota = value;
            }

            public int _Mes
            {
                get => _nMes;
                set => _nMes = value;
            }

            public bool _Csb19
            {
                get => _lCsb19;
                set => _lCsb19 = value;
            }

            public string _Mandato
            {
                get => _cMandato;
                set => _cMandato = value;
            }

            public string _LetDefVenCli
            {
                get => _cLetDefVenCli;
                set => _cLetDefVenCli = value;
            }

            public string _LetDefRectCli
            {
                get => _cLetDefRectCli;
                set => _cLetDefRectCli = value;
            }

            public bool _TSucesivo
            {
                get => _lTSucesivo;
                set => _lTSucesivo = value;
            }

            #endregion

            #region "Constructores"

            public Cuotas()
            {

            }

            /// <summary>
            /// Leaves _TSucesivo false; use the eight-argument overload to set it. Some values are
            /// written through properties and others straight into fields, which has the same
            /// effect because every property here is a plain pass-through.
            /// </summary>
            public Cuotas(string tcCliente, string tcCuota, int tnMes, bool tlCsb19, string tcMandato, string tcLetDefVen, string tcLetDefRect)
            {
                _cCliente = tcCliente;
                _cCuota = tcCuota;
                _nMes = tnMes;
                _lCsb19 = tlCsb19;
                _cMandato = tcMandato;
                _LetDefVenCli = tcLetDefVen;
                _LetDefRectCli = tcLetDefRect;
                _TSucesivo = false;
            }

            public Cuotas(string tcCliente, string tcCuota, int tnMes, bool tlCsb19, string tcMandato, string tcLetDefVen, string tcLetDefRect, bool tlTSucesivo)
            {
                _cCliente = tcCliente;
                _cCuota = tcCuota;
                _nMes = tnMes;
                _lCsb19 = tlCsb19;
                _cMandato = tcMandato;
                _LetDefVenCli = tcLetDefVen;
                _LetDefRectCli = tcLetDefRect;
                _TSucesivo = tlTSucesivo;
            }

            #endregion
        }

        /// <summary>
        /// Default values for a quota invoicing run: operator, salesperson and payment method (each
        /// with a flag to take it from the customer instead), series, bank, and the remittance,
        /// delivery-note and printing switches.
        /// </summary>
        public class ValoresFacturacionCuotas
        {

            #region "..."

            private string _cOperario = "";
            private bool _lVendedorCliente;
            private string _cVendedor = "";
            private bool _lFormaPagoCliente;
            private string _cFormaPago = "";
            private bool _lAlbaranConcepto;
            private bool _lContadorCuotas;
            private string _cSerie = "";
            private bool _lConvertirRemesa;
            private string _cBanco = "";
            private bool _lGenerarAlbaran;
            private bool _lImprimirRecibos;
            private bool _lImprimirFacturas;

            #endregion

            #region "Propiedades"

            public string _Operario
            {
                get => _cOperario;
                set => _cOperario = value;
            }

            public bool _VendedorCliente
            {
                get => _lVendedorCliente;
                set => _lVendedorCliente = value;
            }

            public string _Vendedor
            {
                get => _cVendedor;
                set => _cVendedor = value;
            }

            public bool _FormaPagorCliente
            {
                get => _lFormaPagoCliente;
                set => _lFormaPagoCliente = value;
            }

            public string _FormaPago
            {
                get => _cFormaPago;
                set => _cFormaPago = value;
            }

            public bool _AlbaranConcepto
            {
                get => _lAlbaranConcepto;
                set => _lAlbaranConcepto = value;
            }

            public bool _ContadorCuotas
            {
                get => _lContadorCuotas;
                set => _lContadorCuotas = value;
            }

            public string _Serie
            {
                get
                {
                    // The getter normalises the stored value and writes it back: " A " becomes "A
                    // " and "" becomes two spaces. PadRight never truncates, so "ABC" stays "ABC".
                    // A null series makes Trim throw here.
                    _cSerie = _cSerie.Trim().PadRight(2);
                    return _cSerie;
                }
                set => _cSerie = value;
            }

            public bool _ConvertirRemesa
            {
                get => _lConvertirRemesa;
                set => _lConvertirRemesa = value;
            }

            public string _Banco
            {
                get => _cBanco;
                set => _cBanco = value;
            }

            public bool _GenerarAlbaran
            {
                get => _lGenerarAlbaran;
                set => _lGenerarAlbaran = value;
            }

            public bool _ImprimirRecibos
            {
                get => _lImprimirRecibos;
                set => _lImprimirRecibos = value;
            }

            public bool _ImprimirFacturas
            {
                get => _lImprimirFacturas;
                set => _lImprimirFacturas = value;
            }

            #endregion
            public ValoresFacturacionCuotas()
            {
            }

            /// <summary>
            /// Copies all thirteen values from toValor into this instance, overwriting what it
            /// held; a null toValor throws. _Serie is read through its getter, so both instances
            /// end up with the trimmed, padded form.
            /// </summary>
            public void _Clonar(ValoresFacturacionCuotas toValor)
            {
                this._Operario = toValor._Operario;
                this._VendedorCliente = toValor._VendedorCliente;
                this._Vendedor = toValor._Vendedor;
                this._FormaPagorCliente = toValor._FormaPagorCliente;
                this._FormaPago = toValor._FormaPago;
                this._AlbaranConcepto = toValor._AlbaranConcepto;
                this._ContadorCuotas = toValor._ContadorCuotas;
                this._Serie = toValor._Serie;
                this._ConvertirRemesa = toValor._ConvertirRemesa;
                this._Banco = toValor._Banco;
                this._GenerarAlbaran = toValor._GenerarAlbaran;
                this._ImprimirFacturas = toValor._ImprimirFacturas;
                this._ImprimirRecibos = toValor._ImprimirRecibos;
            }
        }

        #endregion

        #region "Validacion"
        /// <summary>
        /// Runs only when remittance conversion is on and either the lFactura option is set or
        /// lAlbaran is not. Selected quotas whose mandates carry different types fail the check.
        /// Otherwise _TipoRemesa is left at the single type found, or at 0.
        /// </summary>
        private bool ValidacionRemesa(DataTable tdtDetalle)
        {
            #region "Validar mandatos"

            if (_ValorDefecto._ConvertirRemesa && (_Opcion_Logico("lFactura", false) || !_Opcion_Logico("lAlbaran", false)))
            {
                //Comprobar que todas las cuotas seleccionadas no tenga el mismo mandato
                var tdtListaClientesCuotas = tdtDetalle.AsEnumerable().Where(l => l.Field<bool>("sel"));
                // Only the lowest and highest selected customer codes bound the query. Mandates of
                // unselected customers between them are loaded as well, but the join below keeps
                // only mandates that selected rows actually use.
                string clienteInf = tdtListaClientesCuotas.Min(l => l.Field<string>("Cliente"));
                string clienteSup = tdtListaClientesCuotas.Max(l => l.Field<string>("Cliente"));

                DataTable ldtCuotasMandatos = new DataTable();
                DB.SQLExec("Select mandato, tipo from " + DB.SQLDatabase("comunes", "mandatos") + " Where cliente>= " + DB.SQLString(clienteInf) + " and cliente<= " + DB.SQLString(clienteSup) + " ", 
                    ref ldtCuotasMandatos);
                // Reset first, so a type left over from an earlier call can't leak into this run
                // when no mandate matches.
                _TipoRemesa = 0;
                // Joins selected quotas to mandates by mandate code and keeps one row per distinct
                // mandate type. For example, selected quotas whose mandates have types 1, 1 and 2
                // give two rows and are rejected below.
                var ejemplo = (from cuotas in tdtDetalle.AsEnumerable()
                               join mand in ldtCuotasMandatos.AsEnumerable() on cuotas["mandato"] as string equals mand["mandato"] as string
                               where cuotas.Field<bool>("sel")
                               select new { cuotas, mand }).GroupBy(a => a.mand.Field<int>("tipo"), a => a.mand).Select(g => new { Tipo = g.Key }).__CopyToDataTable();
                if (ejemplo.Rows.Count > 1)
                {
                    // Se informaran de los mensajes de error sólo si queremos procesar mensajes.        
                    string lcMensajeErrorMandato = "La opción 'Convertir en remesa' no permite generar en una misma remesa cuotas con diferentes tipos de mandato.";
                    if (!_EjecucionTareaProgramada)
                    {
                        FUNCTIONS._MessageBox(lcMensajeErrorMandato, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.None, true,
                                              "Facturación cuotas");
                    }
                    else
                        _Error_Message = lcMensajeErrorMandato;
                    return false;
                }

                // Exactly one distinct type reaches here; with no matching mandate the table is
                // empty and _TipoRemesa stays 0.
                if (ejemplo.Rows.Count > 0)
                    _TipoRemesa = Convert.ToInt32(ejemplo.Rows[0]["tipo"]);
                

                // Looks for selected quotas flagged csb19 whose mandate is null, empty or blank.
                // Interactively the user may stop with No. A scheduled run records the message but
                // keeps ldrSiguiente at Yes and carries on.
                if (tdtDetalle.AsEnumerable().Where(l => l.Field<bool>("sel") && l.Field<bool>("csb19") && string.IsNullOrWhiteSpace(l.Field<string>("mandato"))).ToList().Count > 0)
                {
                    // Se informaran de los mensajes de error sólo si queremos procesar mensajes.
                    DialogResult ldrSiguiente = DialogResult.Yes;
                    string lcMensajeErrorMandato = "Se ha marcado la opción de 'Convertir en remesa' pero existen cuotas sin mandato asignado.";
                    if (!_EjecucionTareaProgramada)
                        ldrSiguiente = FUNCTIONS._MessageBox(lcMensajeErrorMandato + Environment.NewLine + "¿Desea continuar con la facturación de cuotas?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes, true,
                                              "Facturación cuotas");
                    else
                        _Error_Message = lcMensajeErrorMandato;
                    if (ldrSiguiente == DialogResult.No)
                        return false;
                    // Continuing with quotas that have no mandate discards the type found above,
                    // falling back to 0.
                    _TipoRemesa = 0;
                }
            }
            #endregion

            return true;
        }

        
        /// <summary>
        /// Blocks invoicing when any customer has some concepts marked as successive-tract
        /// operations and others not. It returns true straight away when neither delivery notes nor
        /// invoices are generated, or when lUnsoloalbaranfactu already splits documents by concept.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private bool ValidacionClientesConcepto(DataTable tdtDetalle)
        {

            // Si marcan Albarán/Factura, a no ser que marque la opción "Generar n Albaranes/Facturas por concepto"
            // para que nos saque los clientes que tienen significación de operación por tracto sucesivo
            // en un concepto y no en otro. Esta opción no es aconsejable que la utilicen, si no que deben ordenar los Albaranes
            // dentro de las cuotas para que pertenezcan al mismo documento.
            if (!_Opcion_Logico("lAlbaran", false) && !_Opcion_Logico("lFactura", false))
            {
                return true;
            }

            if (_Opcion_Logico("lUnsoloalbaranfactu", false))
            {
                return true;
            }

            // Obtener clientes con conceptos de albarán con marca "Operación de tracto sucesivo" en algunos conceptos de venta.
            DataTable tdtClientesConcepto = this.GetClientesConcepto(tdtDetalle);

            if (tdtClientesConcepto != null && tdtClientesConcepto.Rows.Count > 0)
            {
                // Formar la lista de los clientes que tienen alguno y no todos los conceptos de tracto sucesivo
                int nNumero = 1;
                string cCliente = "";
                foreach (DataRow tdrCliCon in tdtClientesConcepto.Rows)
                {

                    // Builds a readable list: one customer gives "A", two give "A y B", three give
                    // "A, B y C"; the " y " goes only before the last row.
                    cCliente += (nNumero == 1 ? "" : (nNumero == tdtClientesConcepto.Rows.Count ? " y " : ", ")) + Convert.ToString(tdrCliCon["cliente"]).Trim();

                    nNumero += 1;
                }

                // Chooses the singular or plural wording from the row count, so the sentence
                // agrees with the list just built.
                string cMensaje = (tdtClientesConcepto.Rows.Count == 1 ? "El cliente " + cCliente + " tiene" : "Los clientes " + cCliente + " tienen");

                cMensaje += " conceptos con marca de Operación de tracto sucesivo y otros no." + Environment.NewLine + Environment.NewLine
                    + "Es necesario crear un albarán/factura por concepto. Seleccione en opciones: Un solo albarán/factura por concepto.";

                if (!_EjecucionTareaProgramada)
                {
                    FUNCTIONS._MessageBox(cMensaje, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                        DialogResult.None, true, "Facturación cuotas");
                }
                else
                {
                    _Error_Message = cMensaje;
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// A null or empty detail table returns null without querying, and the caller treats that
        /// the same as a table with no rows: no conflicting customers.
        /// </summary>
        private DataTable GetClientesConcepto(DataTable tdtDetalle)
        {
            if (tdtDetalle == null || tdtDetalle.Rows.Count == 0)
            {
                return null;
            }

            return _facturacionCuotasDA.GetClientesConceptos(tdtDetalle);
        }
        #endregion
        #region "Métodos"
        /// <summary>
        /// Resolves the invoicing range in order of priority. Explicit FechaDesde/FechaHasta
        /// filters come first. If both are missing, FechaUnico supplies the same day for both ends.
        /// Any end still missing is taken from the working period. For example, with only
        /// FechaHasta given, the start becomes wd_periodoini. _cYear and the document and operation
        /// dates are computed last, once the range is fixed.
        /// </summary>
        private void FechaFacturacion()
        {
            // En ClienteCuotas el campo fecha existe para que el contable tenga contra que listar  los periodos.
            // Mirar desde el principio del periodo hasta la actual y fin de periodo +15 de Cuotas de cada cliente que no estén
            // generadas aún. 
            _dFechaDesde = _Filtro_Fecha("FechaDesde", null);
            _dFechaHasta = _Filtro_Fecha("FechaHasta", null);

            // Both period bounds are read on every call, even when the filters end up supplying
            // both ends.
            DateTime dFecIniPerDialog = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            DateTime dFecFinPerDialog = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

            if (_dFechaDesde == null && _dFechaHasta == null)
            {
                if (this._Filtros.ContainsKey("FechaUnico"))
                {
                    // FechaUnico is looked at only when neither range filter was given; a value
                    // that doesn't parse as a date throws here.
                    _dFechaDesde = Convert.ToDateTime(this._Filtros["FechaUnico"].ToString());
                    _dFechaHasta = Convert.ToDateTime(this._Filtros["FechaUnico"].ToString());
                }
            }

            if (_dFechaDesde == null && _dFechaHasta == null)
            {
                _dFechaDesde = dFecIniPerDialog;
                _dFechaHasta = dFecFinPerDialog;
            }
            else
            {
                if (_dFechaDesde == null)
                {
                    _dFechaDesde = dFecIniPerDialog;
                }
                if (_dFechaHasta == null)
                {
                    _dFechaHasta = dFecFinPerDialog;
                }
            }
            _cYear = Convert.ToDateTime(this._dFechaDesde).Year.ToString();
            _dFechaDocumento = FechaDocumento();
            _dFechaOperacion = FechaOperacion();

        }

        /// <summary>
        /// A null prevision is skipped. A print object of any other type than
        /// DocPrintPrevisionCobro throws before anything prints. The printer chosen in
        /// _PrintOpciones is set on that object, then it is printed through _DocPrint.
        /// </summary>
        private void ImpresionRecibo(PrevisionCobro toPrevision)
        {
            if (toPrevision != null)
            {
                DocPrintPrevisionCobro lDocPrintPrev = toPrevision._DocPrint as DocPrintPrevisionCobro;
                if (lDocPrintPrev == null)
                {
                    throw new NullReferenceException("Imprimir_Facturas: No se ha podido convertir IDocPrint a DocPrintPrevisionCobro.");
                }

                lDocPrintPrev._Printer = _PrintOpciones._Printer;
                toPrevision._DocPrint._Print();
            }
        }

		/// <summary>
		/// Prints one delivery note with the template matched to the customer's language. A null
		/// note is skipped, and a print object that is not a DocPrintVenta throws.
		/// </summary>
		private void ImpresionAlbaran(obveVanTPV toAlbaran)
		{
			if (toAlbaran != null)
			{
				DocPrintVenta lDocPrintAlb = toAlbaran._DocPrint as DocPrintVenta;
				if (lDocPrintAlb == null)
				{
					throw new NullReferenceException("Imprimir_Facturas: No se ha podido convertir IDocPrint a DocPrintVenta.");
				}

                lDocPrintAlb = _ObtenerIdiomaTemplate(lDocPrintAlb, TiposReport.Albaven, toAlbaran._Cabecera._oCliente._Idioma);
                lDocPrintAlb._Numero_Copias = _PrintOpciones._Numero_Copias;
                lDocPrintAlb._Printer = _PrintOpciones._Printer;

                // Assigned after _Numero_Copias, so the copy count left on the template is
                // _NumeroCopiasActual.
                lDocPrintAlb._Numero_Copias = _PrintOpciones._NumeroCopiasActual;
                toAlbaran._DocPrint._Print();
			}
		}

        /// <summary>
        /// Overridable hook; this implementation ignores lbOk and always allows the change.
        /// </summary>
        protected virtual bool ValidarCambioAutomatico(bool lbOk)
        {
            return true;
        }

        /// <summary>
        /// When the print options are not of the quota-specific type, a default with every print
        /// switch off is used, so only the conditions not tied to those switches can reach the base
        /// invoice printing.
        /// </summary>
        protected override bool _Imprimir_Facturas()
        {
            bool lbOk = true;
            ewDocPrintFraProcesosFacturacionCuotas lDocPrintOptions;

            if (_PrintOpciones is ewDocPrintFraProcesosFacturacionCuotas)
            {
                lDocPrintOptions = (ewDocPrintFraProcesosFacturacionCuotas)_PrintOpciones;
            }
            else
            {
                lDocPrintOptions = new ewDocPrintFraProcesosFacturacionCuotas() { _ImprimirFactura = false, _ImprimirAlbaran = false, _ImprimirRecibo = false };
            }

			// Read as _ImprimirFactura || (!_ImprimirFactura && _EFactura) || (the two network
			// conditions), which amounts to any one of the three being true. For example, a
			// company with _EFactura goes to base printing even when invoice printing is off.
			if (lDocPrintOptions._ImprimirFactura || !lDocPrintOptions._ImprimirFactura && EW_GLOBAL._Empresa._EFactura ||
                (_EnviarFacturasSageNetwork < 2 && empresaConectadaSincronizadaSageNetwork()))
                lbOk = base._Imprimir_Facturas();
			else
			{
				// In this branch delivery notes take precedence: receipts print only when
				// delivery-note printing is off, and lbOk stays true unless a print call throws.
				if (lDocPrintOptions._ImprimirAlbaran)
				{
					_lisAlbaranes.ForEach(delegate (obveVanTPV f)
					{
						this.ImpresionAlbaran(f);
					});
				}
				else if (lDocPrintOptions._ImprimirRecibo)
				{
					_lisPrevisiones.ForEach(delegate (PrevisionCobro f)
					{
						this.ImpresionRecibo(f);
					});
				}
			}

            return lbOk;
        }

        /// <summary>
        /// Prints, for the given invoice, the receipts whose company and invoice number match it.
        /// This happens only when the options are the quota-specific type with _ImprimirRecibo set
        /// and some previsions exist.
        /// </summary>
        protected override void _ImpresionAdicional(obveVanFRA toImpFact)
        {
            if (_PrintOpciones is ewDocPrintFraProcesosFacturacionCuotas)
            {
                if (((ewDocPrintFraProcesosFacturacionCuotas)_PrintOpciones)._ImprimirRecibo && _lisPrevisiones.Count > 0)
                {
                    foreach (PrevisionCobro f in _lisPrevisiones.Where(prev => prev._Empresa == toImpFact._Empresa && prev._Factura == toImpFact._Cabecera._Factura))
                    {
                        this.ImpresionRecibo(f);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the checks in a fixed order. After each filter the table is tested for emptiness
        /// with its own message, so the error names the filter that removed the last quotas. An
        /// empty input fails at once.
        /// </summary>
        protected override bool _ValidacionDocumentosClientes(ref DataTable tdtDetalle)
        {
            #region "Validaciones"

            // Comprobar que la tabla solo devuelva filas seleccionadas (comprobaciones)
            if (tdtDetalle.Rows.Count == 0)
            {
                _Error_Message = "No hay cuotas para el intervalo de clientes seleccionado.";
                return false;
            }

            // 2. Comprobar que los clientes no tiene una venta bloqueada por el límite de crédito.
            HayClientesVentasBloqueadas(tdtDetalle);
            if (tdtDetalle.Rows.Count == 0)
            {
                _Error_Message = @"No hay cuotas para facturar según las acotaciones establecidas después de descartar los clientes"
                                 + " con ventas bloqueadas.";
                return false;
            }

            // 3. Comprobar que los clientes tengan divisa distinta a la divisa de empresa. No vale la pena facturar.
            HayClientesDivisaDistinta(ref tdtDetalle);
            if (tdtDetalle.Rows.Count == 0)
            {
                _Error_Message = @"No hay cuotas para facturar según las acotaciones establecidas después de descartar los clientes"
                                 + " con divisa distinta a la de empresa.";
                return false;
            }

            // 4. Comprobar que la Cuota no exista ya en un Albarán, para no facturar cuotas ya generadas.
            if (!ValidarCuotasGeneradas(ref tdtDetalle))
            {
                return false;
            }

            if (tdtDetalle.Rows.Count == 0)
            {
                _Error_Message = @"No hay cuotas para facturar según las acotaciones establecidas después de descartar las cuotas"
                                 + " que ya han sido generadas.";
                return false;
            }

            // The quota list is shown for confirmation only in interactive runs with
            // lPresentarcuotas set; scheduled runs skip it and go straight to the base validation.
            if (_Opcion_Logico("lPresentarcuotas", false) && !_EjecucionTareaProgramada && !ShowCuotas(ref tdtDetalle))
            {
                // Comprobar que tabla tiene la opción de presentar avisos y que se permita cambiar. 
                return false;
            }

            // Base validation runs last, on the table as already narrowed by the checks above.
            if (!base._ValidacionDocumentosClientes(ref tdtDetalle))
            {
                return false;
            }
            #endregion
            return true;
        }

        #endregion
    }    
}
