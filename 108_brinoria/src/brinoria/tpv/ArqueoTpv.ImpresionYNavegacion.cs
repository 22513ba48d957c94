/*
 * Gathers the figures for a cash count (arqueo) and sends them to external print functions run
 * through NETVFP, opens the arqueo form, and opens detail views for each kind of movement through
 * _detalle_arqueo. The two protected loaders query ticket ranges and sales totals. They build the
 * same SQL filter: either caja and date bounds from wpx, wpy, wpv and wpw, or, when none are set,
 * the current arqueo number. They fill shared state such as _dtVentas_Tiquets, _dicMoneda and
 * _nImporteTotalVentas. The print methods run addon hooks before and after the external call, and
 * stop without the "after" hook if the user cancels the device choice.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.db;
using brinoria.docventatpv;
using brinoria.functions;
using brinoria.interficies;
using brinoria.netvfp;
using brinoria.tpv.Forms;
using brinoria.ewbase;

namespace brinoria.tpv
{
    public partial class ArqueoTpv : IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IAddons, IArqueoTpv
    {
        /// <summary>
        /// Prints one or more arqueos. Each selected number and its closing date are packed into
        /// parallel pipe-separated strings for the external print function.
        /// </summary>
        public void _Print(TiposDeArqueos teTipoDeArqueo, string tcFileXMLDatos, string tcCaption = "")
        {
            string lcArqueos = "";
            string lcFechas = "";
            int lnDispositivo;
            DateTime ldFecha;
            // Separate instance, used only to look up the stored general data of each closed
            // arqueo in the loop below.
            ArqueoTpv arqueo = new ArqueoTpv();

            ldFecha = new DateTime();

            // The "before" addon hook runs ahead of any lookup or dialog, so it still fires when
            // the user later cancels the device choice.
            _Addons_Print(TipoExecute.Before, teTipoDeArqueo, tcFileXMLDatos, tcCaption);

            // Uses the dictionary values as arqueo numbers. For values "5" and "7" this gives
            // lcArqueos "5|7|" and lcFechas holding the two short dates, each followed by "|".
            foreach (KeyValuePair<string, string> ldr in _Numeros)
            {
                ldFecha = Convert.ToDateTime(arqueo._Obtener_DatosGen_Arqueo_Cerrado(_lcEjercicioActivo, _lcEmpresaActiva, Convert.ToInt32(ldr.Value))["fecha"]);
                lcArqueos = lcArqueos + ldr.Value + "|";
                lcFechas = lcFechas + ldFecha.ToString("d") + "|";
            }

            // With no multi-selection, falls back to the single current arqueo. When _Numero is 0
            // as well, both strings stay empty.
            if (_Numeros.Count == 0 && _Numero > 0)
            {
                lcArqueos = lcArqueos + _Numero.ToString()+"|";
                lcFechas = lcFechas + _Fecha.ToString("d") + "|";
            }

            // The order of these elements is the positional parameter list of Imprimir_Arqueo_Net
            // and must not be rearranged.
            object[] lxParams =
            {
                _Numero,
                _Caja,
                Convert.ToInt16(teTipoDeArqueo),
                "000",
                1,
                _dFecha_Final.ToString("dd/MM/yyyy"),
                _ImporteRepEnCaja,
                _ImporteRetirado,
                _ImporteTecleado,
                tcFileXMLDatos,
                lcArqueos,
                lcFechas,
                tcCaption,
                _Obtener_XML_desglose_iva(),
                (lnDispositivo = _Seleccionar_Dispositivo("¿ Desea imprimir por impresora o por ticket ?", tcCaption))
            };

            // A negative choice means the user cancelled. Nothing is printed and the "after" hook
            // is skipped.
            if (lnDispositivo < 0)
            {
                return;
            }

            NETVFP._Ejecutar_Funcion_VFP("Imprimir_Arqueo_Net", lxParams, false);

            _Addons_Print(TipoExecute.After, teTipoDeArqueo, tcFileXMLDatos, tcCaption);
        }

        /// <summary>
        /// Prints a consolidated report over a range of cajas and dates. Dates are passed as
        /// dd/MM/yyyy text, together with the VAT breakdown XML and the chosen device.
        /// </summary>
        public void _Print_Consolida(string tcFileXMLDatos, string tcCaption, string tcCajaIni, string tcCajaFin, DateTime dFechaIni, DateTime dFechaFin, bool tlTodasCajas = false)
        {
            string lcDesgloseIva = _Obtener_XML_desglose_iva();
            string lcFechaInicio = dFechaIni.ToString("dd/MM/yyyy");
            string lcFechaFin = dFechaFin.ToString("dd/MM/yyyy");
            // The device is chosen before the "before" hook runs, unlike in _Print.
            int lnDispositivo = _Seleccionar_Dispositivo("¿ Desea imprimir por impresora o por ticket ?", tcCaption);

            _Addons_Print_Consolida(TipoExecute.Before, tcFileXMLDatos, tcCaption, tcCajaIni, tcCajaFin, dFechaIni, dFechaFin, tlTodasCajas);

            // On cancel the "before" hook has already run, but the external call and the "after"
            // hook do not.
            if (lnDispositivo < 0)
            {
                return;
            }

            // Positional parameters of Imprimir_Consolida_Net. Their order matters.
            object[] lxParams =
            {
                tcFileXMLDatos,
                tcCaption,
                tcCajaIni,
                tcCajaFin,
                lcFechaInicio,
                lcFechaFin,
                tlTodasCajas,
                lcDesgloseIva,
                lnDispositivo
            };

            NETVFP._Ejecutar_Funcion_VFP("Imprimir_Consolida_Net", lxParams, false);

            _Addons_Print_Consolida(TipoExecute.After, tcFileXMLDatos, tcCaption, tcCajaIni, tcCajaFin, dFechaIni, dFechaFin, tlTodasCajas);
        }

        /// <summary>
        /// Reports a message and marks the object as failed. An empty or null message returns at
        /// once and leaves _Error untouched.
        /// </summary>
        public void _MessageBox(string tcMensaje, string tcTitulo = "", MessageBoxButtons toButtons = MessageBoxButtons.OK, MessageBoxIcon toIcon = MessageBoxIcon.Hand, MessageBoxDefaultButton toDefaultButton = MessageBoxDefaultButton.Button1)
        {
            if (string.IsNullOrEmpty(tcMensaje))
            {
                return;
            }

            _Error = true;

            if (string.IsNullOrWhiteSpace(tcTitulo))
            {
                tcTitulo = _TituloMantenimiento;
            }

            // Without a linked form, such as when running without a UI, the text is only kept in
            // _Mensaje_Error for the caller to read.
            if (_oLinkForm == null)
            {
                _Mensaje_Error = tcMensaje;
                return;
            }

            // When messages are suppressed, the message is dropped, but _Error has already been
            // set to true.
            if (_lMostrarMensajes)
            {
                _oLinkForm._MessageBox(tcMensaje, toButtons, toIcon, toDefaultButton);
            }
        }

        /// <summary>
        /// Writes the table to XML without a schema and returns the name the caller should use to
        /// refer to the file.
        /// </summary>
        public string _CreateFileTemporalXML(string tcFileName, DataTable ldTable)
        {
            string lcFile = tcFileName;
            string lcPath = EW_GLOBAL._GetVariable("wc_PathInicio").ToString();

            // With no start path configured, the file goes to the system temp folder and the full
            // path is returned.
            if (string.IsNullOrEmpty(lcPath))
            {
                lcPath = System.IO.Path.GetTempPath();
                lcFile = lcPath + lcFile;
            }
            else   
            {
                // With a start path configured, the file is written under its "temp" subfolder,
                // but only tcFileName, not the full path, is returned.
                lcPath = System.IO.Path.Combine(lcPath + @"\temp\");
            }

            ldTable.WriteXml( lcPath + tcFileName, XmlWriteMode.IgnoreSchema);


            return lcFile;
        }

        /// <summary>
        /// Returns the VAT breakdown of a sales document, cached per company, number and letter in
        /// _nDocsIva. For example, "01", "123" and "A" give the key "01_123_A".
        /// </summary>
        public ewDocIva getDocIva(string lcEmpresa, string lcNumero, string lcLetra)
        {
            string lcKey;
            ewDocIva lcDocIva;

            using (var ldc_DocVenta = new obveVanTPV())
            {
                // The document is loaded on every call, even when its VAT figures are cached,
                // because its currency is still checked below.
                ldc_DocVenta._Load(lcEmpresa, lcNumero, lcLetra, "GESTION");

                lcKey = string.Format("{0}_{1}_{2}", lcEmpresa, lcNumero, lcLetra);
                if (_nDocsIva.ContainsKey(lcKey))
                {
                    lcDocIva = _nDocsIva[lcKey];
                }
                else
                {
                    lcDocIva = new ewDocIva();
                    // _Calcular_Iva returns the VAT table and fills the totals and retention
                    // fields of the new ewDocIva through its ref arguments.
                    lcDocIva.ldt_TablaIva = ldc_DocVenta._Calcular_Iva(
                        ref lcDocIva.lnTotalSinIva,
                        ref lcDocIva.lnTotalConIva,
                        ref lcDocIva.lnTotalPronto,
                        ref lcDocIva.lnTotalRecFinan,
                        ref lcDocIva.lnRetencionDoc,
                        ref lcDocIva.lnTotalPuntoVerde,
                        ref lcDocIva.leTipoRetFiscNoFisc,
                        ref lcDocIva.lnRetencionDocPorcen
                    );
                    _nDocsIva.Add(lcKey, lcDocIva);
                }
                // Sets a one-way flag the first time a document's currency differs from the
                // company currency. Later calls never clear it.
                if (!_lAvisoIva && ldc_DocVenta._Cabecera._Divisa != EW_GLOBAL._Empresa._Moneda)
                {
                    _lAvisoIva = true;
                }
            }

            return lcDocIva;
        }

        /// <summary>
        /// Opens the arqueo form modally on this instance, with loading on open and listing mode
        /// turned off.
        /// </summary>
        public virtual void _Show()
        {
            var loCarga = new frmArqueo();
            loCarga._LoadArqueoOnLoad = false;
            loCarga._Listados = false;
            loCarga._Arqueo = this;
            // The form works in query mode only when at least one arqueo number and at least one
            // caja are selected.
            _Estado_Consulta = _Numeros.Count > 0 && _Cajas.Count > 0;
            loCarga._ShowDialog();
        }

  
        /// <summary>
        /// Each navigation method opens a detail view through _detalle_arqueo. It passes a title,
        /// an optional description, a source name and a numeric operation type, plus an optional
        /// currency filter.
        /// </summary>
        public virtual void _Navegar_Tickets(string tcDivisa = "")
        {
            _detalle_arqueo("Tickets", string.Empty, "L_CAJAS", 0, tcDivisa);
        }

        public virtual void _Navegar_Albaranes(string tcDivisa = "")
        {
            _detalle_arqueo("Albaranes", string.Empty, "L_CAJAS", 0, tcDivisa);
        }

        public virtual void _Navegar_Facturas(string tcDivisa = "")
        {
            _detalle_arqueo("Facturas", string.Empty, "L_CAJAS", 0, tcDivisa);
        }

        public virtual void _Navegar_Reposiciones(string tcDivisa = "")
        {
            _detalle_arqueo("Reposiciones", string.Empty, "L_REPOSI", 0, tcDivisa);
        }

        public virtual void _Navegar_Cobros_Tickets(string tcDivisa = "")
        {
            _detalle_arqueo("Cobros Tickets", string.Empty, "L_OPCAJA", 1, tcDivisa);
        }

        /// <summary>
        /// Called with no currency argument, like the other navigation methods that take no
        /// tcDivisa.
        /// </summary>
        public virtual void _Navegar_Vales_Efectuados()
        {
            _detalle_arqueo("Vales efectuad.", string.Empty, "L_OPCAJA", 9);
        }

        public virtual void _Navegar_Entregas_Cuenta_Albaranes(string tcDivisa = "")
        {
            _detalle_arqueo("Entregas a cta.", string.Empty, "L_OPCAJA", 2, tcDivisa);
        }

        public virtual void _Navegar_Entregas_Cuenta_Pedidos(string tcDivisa = "")
        {
            _detalle_arqueo("Entregas a cta. Pedidos", string.Empty, "L_OPCAJA", 10, tcDivisa);
        }

        public virtual void _Navegar_Cobros_Facturas(string tcDivisa = "")
        {
            _detalle_arqueo("Cobros Facturas", string.Empty, "L_OPCAJA", 4, tcDivisa);
        }

        public virtual void _Navegar_Cobros_Varios()
        {
            _detalle_arqueo("Cobros Varios", string.Empty, "L_OPCAJA", 3);
        }

        public virtual void _Navegar_Pagos_Facturas(string tcDivisa = "")
        {
            _detalle_arqueo("Pagos Facturas", string.Empty, "L_OPCAJA", 6, tcDivisa);
        }

        public virtual void _Navegar_Pagos_Varios()
        {
            _detalle_arqueo("Pagos Varios", string.Empty, "L_OPCAJA", 5);
        }

        public virtual void _Navegar_Retiros(string tcDivisa = "")
        {
            _detalle_arqueo("Retiros", string.Empty, "L_RETIROS", 0, tcDivisa);
        }

        /// <summary>
        /// Takes its description from the caller, for example the family being inspected, instead
        /// of an empty string.
        /// </summary>
        public virtual void _Navegar_Ventas_Familias(string tcDescripcion, string tcDivisa = "")
        {
            _detalle_arqueo("Ventas Familia", tcDescripcion, "VEN_CA", 0, tcDivisa);
        }

        public virtual void _Navegar_Operaciones_Caja(string tcDescripcion, string tcDivisa = "")
        {
            _detalle_arqueo("Caja", tcDescripcion, "L_OPCAJA", 0, tcDivisa);
        }

        public virtual void _Navegar_Creditos()
        {
            _detalle_arqueo("Credit", string.Empty, "CREDIT_TPV", 0);
        }

        public virtual void _Navegar_Abonos()
        {
            _detalle_arqueo("Abonos", string.Empty, "L_ABONOS", 0);
        }

        /// <summary>
        /// Reads one column from the caj_fcob table of the tpv database for a company. It returns
        /// the value from the first row, or an empty string when the field name is rejected, the
        /// query fails or no row matches.
        /// </summary>
        public string _ObtenerCaja(string tcCampo = "", string tcEmpresa = "")
        {
            DataTable ldtCaja = new DataTable();
            string lcDatos = "";

            // Defaults: the "caja" column and the active company.
            tcCampo = string.IsNullOrEmpty(tcCampo) ? "caja" : tcCampo;
            tcEmpresa = string.IsNullOrEmpty(tcEmpresa) ? _lcEmpresaActiva : tcEmpresa;

            // The field name is concatenated into the SQL text, so only plain identifiers are
            // accepted. "caja" passes, while "caja, empresa" or "caja;" return an empty string.
            if (!System.Text.RegularExpressions.Regex.IsMatch(tcCampo, @"^[A-Za-z_][A-Za-z0-9_]*$"))
            {
                return lcDatos;
            }

            if (DB.SQLExec("select " + tcCampo + " as codigo from " + DB.SQLDatabase("tpv", "caj_fcob") +
                    " where empresa=" + DB.SQLString(tcEmpresa), ref ldtCaja) && ldtCaja.Rows.Count > 0)
            {
                lcDatos = Convert.ToString(ldtCaja.Rows[0]["codigo"]);
            }

            return lcDatos;
        }

        /// <summary>
        /// Counts the tickets (tipo_doc 1) in the arqueo or in the selected range, and returns the
        /// first and last number and letter through the ref parameters. tcMsgError is set only when
        /// the query fails.
        /// </summary>
        protected virtual int _Obtener_Numero_Tiquets(ref string tnNumTicIni, ref string tnNumTicFin, ref string tcMsgError, ref string tnLetraTicIni, ref string tnLetraTicFin)
        {
            var lnNumeros = 0;
            var ldtTickets = new DataTable();
            var filtro = string.Empty;

            // Range mode: each of wpx, wpy, wpv and wpw that is set adds one bound, on caja for
            // wpx and wpy and on the document date for wpv and wpw.
            if (!string.IsNullOrWhiteSpace(wpx))
            {
                filtro += " and t.caja >= " + DB.SQLString(wpx);
            }

            if (!string.IsNullOrWhiteSpace(wpy))
            {
                filtro += " and t.caja <= " + DB.SQLString(wpy);
            }

            if (wpv.HasValue)
            {
                filtro += " and g.fecha >= " + DB.SQLString(wpv);
            }

            if (wpw.HasValue)
            {
                filtro += " and g.fecha <= " + DB.SQLString(wpw);
            }

            // With no range bound, the tickets are those of the arqueo number built by _makeId.
            // For number 0, meaning still open, only unparked tickets of the active caja dated up
            // to _dFecha are counted.
            if (string.IsNullOrWhiteSpace(filtro))
            {
                filtro = "and " + _makeId("t", "t.arqueo = " + DB.SQLString(_nNumero) + " " +
                        (_nNumero == 0 ? "and t.aparcado=0 and g.fecha<=" + DB.SQLString(_dFecha) + " and t.caja=" + DB.SQLString(_lcCajaActiva) : ""), "arqueo") + " ";
            }

            var filtro2 = string.Empty;
            // Unless the fiscal year is automatic, restricts to the active year. The year is
            // padded to 15 characters for the comparison, and the condition is used both in the
            // join and in the WHERE clause.
            if (!_llejercicioautomatico) filtro2 = " and t.ejercicio=" + DB.SQLString(_lcEjercicioActivo.PadRight(15)) + " ";

            // Without caja bounds, tickets with no caja are left out.
            if (string.IsNullOrWhiteSpace(wpx) && string.IsNullOrWhiteSpace(wpy))
            {
                filtro += " and t.caja !='' ";
            }

            // The inner join with d_albven keeps only documents that have lines. GROUP BY reduces
            // those lines back to one row per document, and ORDER BY lets the first and last rows
            // give the range.
            if (DB.SQLExec("select t.empresa,t.letra, t.numero from ((" + DB.SQLDatabase("gestion", "c_albven") + " g " +
                "inner join " +
                DB.SQLDatabase("tpv", "c_albven") + " t " +
                "on g.empresa=t.empresa and g.numero=t.numero and g.letra=t.letra " + filtro2 + ") " +
                " inner join " + DB.SQLDatabase("gestion", "d_albven") + " d " +
                "on g.empresa=d.empresa and g.numero=d.numero and g.letra=d.letra) " +
                "where t.empresa=" + DB.SQLString(_lcEmpresaActiva) + " " + filtro2 + filtro + "and t.tipo_doc=1 " +
                "group by t.empresa, t.letra, t.numero order by t.empresa, t.letra, t.numero " , ref ldtTickets))
            {
                lnNumeros = ldtTickets.Rows.Count;
                if (ldtTickets.Rows.Count > 0)
                {
                    tnNumTicIni = Convert.ToString(ldtTickets.Rows[0]["numero"]);
                    tnNumTicFin = Convert.ToString(ldtTickets.Rows[ldtTickets.Rows.Count - 1]["numero"]);
                    tnLetraTicIni = Convert.ToString(ldtTickets.Rows[0]["letra"]);
                    tnLetraTicFin = Convert.ToString(ldtTickets.Rows[ldtTickets.Rows.Count - 1]["letra"]);
                }
                else
                {
                    // No tickets: the outputs become blank strings 12 and 2 characters long, while
                    // the count is 0 and no error is set.
                    tnNumTicIni = new string(' ', 12);
                    tnNumTicFin = new string(' ', 12);
                    tnLetraTicIni = new string(' ', 2);
                    tnLetraTicFin = new string(' ', 2);
                }
            }
            else
            {
                // Query failure gives the same blank outputs as an empty result, plus the error
                // text.
                lnNumeros = 0;
                tnNumTicIni = new string(' ', 12);
                tnNumTicFin = new string(' ', 12);
                tnLetraTicIni = new string(' ', 2);
                tnLetraTicFin = new string(' ', 2);
                tcMsgError = "(_Load) Error en consulta de _Obtener_Numero_Tiquets().";
            }

            return lnNumeros;
        }

        /// <summary>
        /// Rebuilds the tickets, delivery notes and invoices sales tables, one row per currency
        /// with an amount other than zero, and the grand total. tdFechaIni and tdFechaFin are set
        /// to the earliest and latest document date found.
        /// </summary>
        protected virtual void _Obtener_DataTables_Importe_Tiquets_Albaranes_Facturas(ref DateTime tdFechaIni, ref DateTime tdFechaFin, ref string tcMsgError)
        {
            var ldtTablaDatos = new DataTable();
            Dictionary<string, object> ldcMoneda = new Dictionary<string, object>();
            // Today's date is kept when the query fails. When it succeeds with no rows, both dates
            // become _dFecha.
            tdFechaIni = DateTime.Today;
            tdFechaFin = DateTime.Today;
            int lnDecimales;
            // Shared column layout of the three sales tables: name, type, length and a flag, one
            // row per column.
            object[,] laEstructura =
            {
                {"descripcion", "string", 50, "Y"},
                {"moneda", "string", 3, "Y"},
                {"importe", "decimal", 0, "y"},
                {"importediv", "decimal", 0, "Y"}
            };
            DataRow ldrVenta;
            string lcMoneda;
            string lcGrupoMoneda;

            // Totals, tables and the currency map are reset on every call, so the results never
            // build up across loads.
            _nImporteTotalVentas = 0;

            _dtVentas_Tiquets = DBfunctions._Crear_DtTable(laEstructura);
            _dtVentas_Albaranes = DBfunctions._Crear_DtTable(laEstructura);
            _dtVentas_Facturas = DBfunctions._Crear_DtTable(laEstructura);
            _dicMoneda = new Dictionary<string, string>();

            var filtro = string.Empty;

            if (!string.IsNullOrWhiteSpace(wpx))
            {
                filtro += " and t.caja >= " + DB.SQLString(wpx);
            }

            if (!string.IsNullOrWhiteSpace(wpy))
            {
                filtro += " and t.caja <= " + DB.SQLString(wpy);
            }

            if (wpv.HasValue)
            {
                filtro += " and g.fecha >= " + DB.SQLString(wpv);
            }

            if (wpw.HasValue)
            {
                filtro += " and g.fecha <= " + DB.SQLString(wpw);
            }

            // Same arqueo or range filter as in _Obtener_Numero_Tiquets, kept in step with it so
            // counts and totals cover the same documents.
            if (string.IsNullOrWhiteSpace(filtro))
            {
                filtro = "and " + _makeId("t", "t.arqueo = " + DB.SQLString(_nNumero) + " " +
                        (_nNumero == 0 ? "and t.aparcado=0 and g.fecha<=" + DB.SQLString(_dFecha) +
                        " and t.caja=" + DB.SQLString(_lcCajaActiva) : ""), "arqueo") + " ";
            }

            var filtro2 = string.Empty;
            if (!_llejercicioautomatico)
                filtro2 = " and t.ejercicio=" + DB.SQLString(_lcEjercicioActivo.PadRight(15)) + " ";

            if (string.IsNullOrWhiteSpace(wpx) && string.IsNullOrWhiteSpace(wpy))
            {
                filtro += " and t.caja !='' ";
            }

            // Unlike the ticket count, this query does not join lines. The inner join with
            // clientes leaves out documents whose customer code has no match.
            if (DB.SQLExec("select t.Tipo_Doc, g.Empresa, g.Numero, g.Letra, g.Divisa, g.Totaldoc as importe, g.Totaldiv as importediv, g.Fecha from " +
                DB.SQLDatabase("gestion", "c_albven") + " g " +
                "inner join " + DB.SQLDatabase("tpv", "c_albven") + " t " +
                "on g.Empresa=t.empresa and g.Numero=t.numero and g.Letra=t.Letra " + filtro2 +
                "inner join " + DB.SQLDatabase("gestion", "clientes") + " cli on g.cliente=cli.codigo " +
                "where t.empresa=" + DB.SQLString(_lcEmpresaActiva) + " " + filtro + filtro2, ref ldtTablaDatos))
            {
                try
                {
                    tdFechaIni = ldtTablaDatos.Rows.Count > 0 ? ldtTablaDatos.AsEnumerable().Min(lin => Convert.ToDateTime(lin["fecha"])) : _dFecha;
                    tdFechaFin = ldtTablaDatos.Rows.Count > 0 ? ldtTablaDatos.AsEnumerable().Max(lin => Convert.ToDateTime(lin["fecha"])) : _dFecha;

                    // Two-stage grouping. First the rows are combined per document and currency,
                    // then those per-document sums are added up per document type and currency.
                    if (ldtTablaDatos.Rows.Count > 0)
                    {
                        DataTable tableAux = ldtTablaDatos.Clone();
                        foreach (var result in (from venta in ldtTablaDatos.AsEnumerable()
                                                group venta by new { tipo_doc = venta["tipo_doc"], empresa = venta["empresa"], numero = venta["numero"], letra = venta["letra"], divisa = venta["divisa"] }
                                                    into g
                                                select new
                                                {
                                                    tipo_doc = g.Key.tipo_doc,
                                                    empresa = g.Key.empresa,
                                                    numero = g.Key.numero,
                                                    letra = g.Key.letra,
                                                    divisa = g.Key.divisa,
                                                    importediv = g.Sum(venta => venta.Field<decimal>("importediv")),
                                                    importe = g.Sum(venta => venta.Field<decimal>("importe"))
                                                }).ToArray())
                        {
                            ldrVenta = tableAux.NewRow();
                            ldrVenta["tipo_doc"] = result.tipo_doc;
                            ldrVenta["empresa"] = result.empresa;
                            ldrVenta["numero"] = result.numero;
                            ldrVenta["letra"] = result.letra;
                            ldrVenta["divisa"] = result.divisa;
                            ldrVenta["importediv"] = result.importediv;
                            ldrVenta["importe"] = result.importe;
                            tableAux.Rows.Add(ldrVenta);
                        }

                        // Example: ticket 100/A in EUR with rows of 10 and 5 gives 15, and another
                        // EUR ticket of 20 brings the EUR tickets group to 35.
                        foreach (var result in (from venta in tableAux.AsEnumerable()
                                                group venta by new { tipo_doc = venta["tipo_doc"], divisa = venta["divisa"] }
                                                    into g
                                                select new
                                                {
                                                    tipo_doc = g.Key.tipo_doc,
                                                    divisa = g.Key.divisa,
                                                    importediv = g.Sum(venta => venta.Field<decimal>("importediv")),
                                                    importe = g.Sum(venta => venta.Field<decimal>("importe"))
                                                }).ToArray())
                        {
                            // Groups whose company-currency amount adds up to zero produce no row
                            // and no currency map entry.
                            if (Convert.ToDecimal(result.importe) != 0)
                            {
                                lcMoneda = Convert.ToString(result.divisa);
                                // A document with no currency takes the company currency for
                                // lookup of symbol and decimals. The grouping key lcGrupoMoneda
                                // still keeps the original, possibly blank, value.
                                if (string.IsNullOrWhiteSpace(lcMoneda))
                                {
                                    lcMoneda = _lcMoneda_Empresa;
                                }

                                ldcMoneda = _Moneda(lcMoneda);
                                // The decimal places are read from the currency's "grantotal" mask
                                // and used to round only the currency amount. importe is stored
                                // unrounded.
                                lnDecimales = Divisa._Decimals_Mascara(Convert.ToString(ldcMoneda["grantotal"]));
                                lcGrupoMoneda = Convert.ToString(result.divisa);
                                lcMoneda = getSimboloMoneda(ldcMoneda);

                                // Maps each currency code to its symbol, keeping the first symbol
                                // seen for a code.
                                if (!_dicMoneda.ContainsKey(lcGrupoMoneda))
                                {
                                    _dicMoneda.Add(lcGrupoMoneda, lcMoneda);
                                }

                                // Only document types 1, 2 and 3 fill a table and add to the
                                // total. Any other type is skipped without notice.
                                switch (Convert.ToInt32(result.tipo_doc))
                                {
                                    case 1:
                                        ldrVenta = _dtVentas_Tiquets.NewRow();
                                        ldrVenta["descripcion"] = string.Format("Importe factura simplificada ({0})", lcMoneda);
                                        ldrVenta["importediv"] = functions.FUNCTIONS._Round(result.importediv, lnDecimales);
                                        ldrVenta["moneda"] = lcGrupoMoneda;
                                        ldrVenta["importe"] = result.importe;
                                        _dtVentas_Tiquets.Rows.Add(ldrVenta);
                                        // The grand total adds the company-currency amounts of all
                                        // three document types across every currency.
                                        _nImporteTotalVentas += Convert.ToDecimal(ldrVenta["importe"]);
                                        break;
                                    case 2:
                                        ldrVenta = _dtVentas_Albaranes.NewRow();
                                        ldrVenta["descripcion"] = string.Format("Importe albaranes ({0})", lcMoneda);
                                        ldrVenta["importediv"] = functions.FUNCTIONS._Round(result.importediv, lnDecimales);
                                        ldrVenta["moneda"] = lcGrupoMoneda;
                                        ldrVenta["importe"] = result.importe;
                                        _dtVentas_Albaranes.Rows.Add(ldrVenta);
                                        _nImporteTotalVentas += Convert.ToDecimal(ldrVenta["importe"]);
                                        break;
                                    case 3:
                                        ldrVenta = _dtVentas_Facturas.NewRow();
                                        ldrVenta["descripcion"] = string.Format("Importe facturas ({0})", lcMoneda);
                                        ldrVenta["importediv"] = functions.FUNCTIONS._Round(result.importediv, lnDecimales);
                                        ldrVenta["moneda"] = lcGrupoMoneda;
                                        ldrVenta["importe"] = result.importe;
                                        _dtVentas_Facturas.Rows.Add(ldrVenta);
                                        _nImporteTotalVentas += Convert.ToDecimal(ldrVenta["importe"]);
                                        break;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure partway through keeps the rows and total added so far, and the
                    // message includes the exception text.
                    tcMsgError = "(_Load) Error en procesos internos en _Obtener_DataTables_Importe_Tiquets_Albaranes_Facturas().\n\n" + ex.Message;
                }
            }
            else
            {
                tcMsgError = "(_Load) Error en consulta de _Obtener_DataTables_Importe_Tiquets_Albaranes_Facturas().";
            }
        }
    }
}
