/*
 * Validates the options of a sales-document generation run, shows a progress window, reads and
 * deletes generation history for planned templates, and chooses the series letter for new
 * documents. validacionesFiltros checks option combinations in a fixed order and stops at the
 * first conflict, leaving its text in _Error_Message; date checks that ask the user come after
 * that. The progress helpers share the _oFrmProgreso field: progressBarInicializar creates it and
 * the other helpers work on whatever it holds. PltPlanifCliGenerar and PltLineasDocGenerar carry
 * per-template header, client, result and line data. The static query helpers read PLANTHDOC and
 * D_PLANTPLA, and the delete helpers return the database call's result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Threading;
using brinoria.@global;
using brinoria.db;
using brinoria.empresa;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.objetos;
using brinoria.docsven;
using brinoria.articulo;
using brinoria.cliente;
using brinoria.contabilidad;

namespace brinoria.listados.Procesos
{
    public partial class GenerarDocumentosVenta : brinoria.listados.Clases.Procesos
    {
        /// <summary>
        /// Returns true only when no rule fills _Error_Message and the user accepts any out-of-year
        /// date. The rules form an else-if chain, so only the first conflict found is reported and
        /// later rules are not evaluated.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private bool validacionesFiltros()
        {
            // Cleared first because the final result is computed from this field being blank.
            _Error_Message = "";
            // True for every document type except a sales invoice, and for a sales invoice only
            // when TrabajaSeriesFacturas is set. When it is false, the two series rules below are
            // skipped; an invoice without series gets its fixed two-space series from
            // _SerieCreacionDocumento instead.
            bool pbNoTrabajaSeriesFactOPedido = _TipoDocumento != eTipoDocumento.FacturaVenta || (_TipoDocumento == eTipoDocumento.FacturaVenta && TrabajaSeriesFacturas);

            // Checked before any other rule, so a consolidated company is rejected whatever
            // options are chosen.
            if (EW_GLOBAL._Empresa._Tipo == Convert.ToString(Empresa.TipoEmpresa.Consolidada))
            {
                _Error_Message = ("Empresa consolidada." + Environment.NewLine + Environment.NewLine + "Imposible generar documentos");
            }
            else if (pbNoTrabajaSeriesFactOPedido && !string.IsNullOrWhiteSpace(_Opcion_String("ctxtSerie", "")) && _Opcion_Logico("lUtilizarseriedelcl", false))
            {
                // Both an explicit series and the use-client-or-company-series flag are set. The
                // wording shown depends on EsAsesorContable.
                _Error_Message = ("La opción 'Utilizar serie " + (EsAsesorContable ? "de la empresa" : "del cliente o empresa") + "' es incompatible con 'Serie para documentos'.");
            }
            else if (pbNoTrabajaSeriesFactOPedido && string.IsNullOrWhiteSpace(_Opcion_String("ctxtSerie", "")) && !_Opcion_Logico("lUtilizarseriedelcl", false))
            {
                // The opposite case: no series typed and the flag unset, which leaves no source
                // for the series.
                _Error_Message = ("Ha de seleccionar una serie para documentos o marcar 'Utilizar serie " + (EsAsesorContable ? "de la empresa" : "del cliente o empresa") + "'.");
            }
            else if (_TipoPlantillasGenDoc != TipoPlantillasGenDoc.Todas && _Opcion_Logico("lFechadocigualafech", false) && _Opcion_Logico("lFechadocumento", false))
            {
                // Applies to any template mode except Todas when both date options are ticked,
                // since the document date would come from two places at once.
                _Error_Message = ("Tiene seleccionado el campo 'Crear documentos de plantillas " +
                                    _TipoPlantillasGenDoc.__GetDescription().ToLower() + "'." + Environment.NewLine + Environment.NewLine +
                                    "'Fecha documento' es incompatible con 'Fecha documento igual a fecha planificación'.");
            }
            // Solo sin planificaciones
            else if (_TipoPlantillasGenDoc == TipoPlantillasGenDoc.SinPlanificaciones &&
                _Opcion_Logico("lFechadocigualafech", false))
            {
                // Templates without a planning have no planning date to copy, so that option is
                // rejected here.
                _Error_Message = ("Crear documentos de plantillas sin planificaciones es incompatible con la selección de 'Fecha de documento igual a fecha planificación'.");
            }
            //Solo todas las plantillas
            else if (_TipoPlantillasGenDoc == TipoPlantillasGenDoc.Todas && !_Opcion_Logico("lFechadocumento", false))
            {
                // With Todas, a fixed document date is required, because some templates may lack a
                // planning date.
                _Error_Message = ("Tiene seleccionado el campo 'Crear documentos de plantillas todas'." + Environment.NewLine + Environment.NewLine +
                                    "Tiene que seleccionar la opción 'Fecha documento'.");
            }
            // Solo con planificaciones
            else if (_TipoPlantillasGenDoc == 0 && !_Opcion_Logico("lFechadocumento",false) && !_Opcion_Logico("lFechadocigualafech",false))
            {
                // Compares the mode with 0 directly; in this branch at least one of the two date
                // options must be ticked.
                _Error_Message = ("Tiene seleccionado el campo 'Crear documentos de plantillas con planificaciones'." + Environment.NewLine + Environment.NewLine +
                                    "Tiene que seleccionar la opción 'Fecha documento' o la opción 'Fecha documento igual a fecha de planificación'.");
            }
            //Se comprueba que no se pueda generar pedidos si el add-on de Gestión Avanzada de Pedidos está instalado
            else if (_TipoDocumento == eTipoDocumento.PedidoVenta && TrabajaAddonGaped)
            {
                // Reached only if no earlier rule matched, so an earlier conflict masks this one.
                _Error_Message = "Tiene instalado el add-on de Gestión avanzada de Pedidos. Imposible generar pedidos de venta.";
            }

            // Only runs when no error was recorded and an invoice will be posted with a specific
            // date. If the date falls outside the fiscal year the method returns false at once,
            // with _Error_Message still blank, so callers cannot rely on that field to learn the
            // cause.
            if (string.IsNullOrWhiteSpace(this._Error_Message) && _TipoDocumento == eTipoDocumento.FacturaVenta && _ContabilizarFactura==true && _UtilizarFechaDocumentoEspecifica==true && FUNCTIONS._Fecha_FueraEjercicio(Convert.ToDateTime(_FechaDocumento), true, true, 1, out var errorFechaFueraEjercicio))
            {  
                return (false);   
            }

            // The range check only applies when one date is used for all documents; planning dates
            // are not checked here.
            if (string.IsNullOrWhiteSpace(this._Error_Message) && this._UtilizarFechaDocumentoEspecifica==true)
            {
                // Compared with full time of day against the year start and end, while the message
                // shows only the dates.
                var dataFecha = Convert.ToDateTime(this._FechaDocumento);
                string Mensaje = "";
                if (dataFecha < this._dDataIniEjer)
                {
                    Mensaje = "La fecha de documento seleccionada (" + Convert.ToDateTime(_FechaDocumento).Date.ToShortDateString() + ") es anterior a la fecha de" +
                          " inicio de ejercicio (" + Convert.ToDateTime(this._dDataIniEjer).Date.ToShortDateString() + ")." +
                          Environment.NewLine + Environment.NewLine + "¿Desea utilizar esta fecha de todas formas?";
                    // The default button is No, so pressing Enter cancels. Answering Yes keeps the
                    // date and falls through to the final return.
                    if (FUNCTIONS._MessageBox(Mensaje, "Generador de documentos", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        // cancela el proceso
                            return (false);
                    }
                }
                else if (dataFecha > this._dDataFinEjer)
                {
                    Mensaje = "La fecha de documento seleccionada (" + Convert.ToDateTime(_FechaDocumento).Date.ToShortDateString() + ") es posterior a la fecha de" +
                           " final de ejercicio (" + Convert.ToDateTime(this._dDataFinEjer).Date.ToShortDateString() + ")." +
                           Environment.NewLine + Environment.NewLine + "¿Desea utilizar esta fecha de todas formas?";
                    // Same prompt for a date after the fiscal year end; a date inside the range
                    // asks nothing.
                    var piDialogResult = FUNCTIONS._MessageBox(Mensaje, "Generador de documentos", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                    if (piDialogResult == DialogResult.No && piDialogResult == DialogResult.No)
                    {
                        // cancela el proceso
                        return (false);
                    }
                }
            }

            // True only when every rule left _Error_Message blank.
            return string.IsNullOrWhiteSpace(_Error_Message);
        }

        #region PROGRESSBAR

        /// <summary>
        /// Each call creates a new frmProgreso and stores it in _oFrmProgreso, so call it once per
        /// run before progressBarActualizar. The bar and form are each widened by 200 pixels to
        /// leave room for longer captions.
        /// </summary>
        void progressBarInicializar(string tcCaption = "Progreso", int tnValorMaximo = 100)
        {
            _oFrmProgreso = new frmProgreso();
            _oFrmProgreso._ValorMaximo = tnValorMaximo;
            _oFrmProgreso._CaptionProgreso = tcCaption;
            this._oFrmProgreso._ewprogressbar.Width = this._oFrmProgreso._ewprogressbar.Width + 200;
            this._oFrmProgreso.Width = this._oFrmProgreso.Width + 200;

            // A just-created form is normally hidden, so it is restored to normal size, shown and
            // brought to the front.
            if (!_oFrmProgreso.Visible)
            {
                _oFrmProgreso.WindowState = FormWindowState.Normal;
                _oFrmProgreso._Show();
                _oFrmProgreso.BringToFront();
            }

            // Lets the message loop paint the window, since the generation runs on the UI thread.
            Application.DoEvents();
        }

        /// <summary>
        /// Advances the bar one step. It reads _oFrmProgreso without a null check, so
        /// progressBarInicializar must have run first. If the user has hidden the window it is
        /// shown again.
        /// </summary>
        void progressBarActualizar()
        {
            if (!_oFrmProgreso.Visible)
            {
                _oFrmProgreso.WindowState = FormWindowState.Normal;
                _oFrmProgreso._Show();
                _oFrmProgreso.BringToFront();
            }

            // Each step waits 20 ms; a run of 100 steps therefore adds at least two seconds.
            Thread.Sleep(20);
            _oFrmProgreso._PerformStep();
            Application.DoEvents();
        }

        /// <summary>
        /// Null-guarded, so it can be called before the form exists and then does nothing.
        /// </summary>
        void progressBarCambiarCaption(string tcCaption)
        {
            if (this._oFrmProgreso != null)
            {
                _oFrmProgreso._CaptionProgreso = tcCaption;
            }
        }

        /// <summary>
        /// Fills the bar to its maximum, repaints it and waits half a second so the full bar is
        /// visible before the form closes. _oFrmProgreso is not cleared afterwards.
        /// </summary>
        void progressBarCerrar()
        {
            if (_oFrmProgreso != null)
            {
                // Works on the inner bar directly because Value and Maximum are read from it.
                ewprogressbar pbProgress = _oFrmProgreso._ewprogressbar;

                //terminamos de avanzar el progress bar
                if (pbProgress.Value != pbProgress.Maximum)
                    pbProgress.Value = pbProgress.Maximum;

                //actualizamos visual del progress bar y delay final 
                pbProgress.Refresh();
                // Pause after the final Refresh so the finished bar is seen before Close.
                Thread.Sleep(500);
                _oFrmProgreso.Close();
            }

            // Runs even when no form exists, to process pending messages.
            Application.DoEvents();
        }
        #endregion

        /// <summary>
        /// Carries one template-and-client pair through generation: header fields copied from the
        /// template, client data, and the results written later to history. The string fields start
        /// empty so they can be concatenated without null checks.
        /// </summary>
        public class PltPlanifCliGenerar
        {
            #region CAMPOS INFORMATIVOS
            //CABECERA DE PLANTILLA
            public string _Codigo { get; set; } = string.Empty;
            public string _Nombre { get; set; } = string.Empty;
            public string _Divisa { get; set; } = string.Empty;
            public string _Banco { get; set; } = string.Empty;
            public string _Almacen { get; set; } = string.Empty;
            public string _Vendedor { get; set; } = string.Empty;
            public string _Fpago { get; set; } = string.Empty;
            public string _Tarifa { get; set; } = string.Empty;
            public string _Operario { get; set; } = string.Empty;
            public DateTime? _FechaPlanif { get; set; }
            public string _Observacio { get; set; } = string.Empty;
            public string _GuidPlanif { get; set; } = string.Empty;

            //FICHA CLIENTE
            public string _Cliente { get; set; } = string.Empty;
            public string _NombreCli { get; set; } = string.Empty;
            public Cliente _oCliente { get; set; }
            public bool _FacturaElectronica { get; set; }
            public bool _BloqVentas { get; set; }
            public bool _Remesa { get; set; }
            public int _Env_Cli { get; set; }
            public Obra _oObra { get; set; }
            public string _Obra { get; set; } = string.Empty;
            #endregion
            #region CAMPOS HISTORICO
            /// <summary>
            /// Starts true, so a document counts as correct unless a step marks it as failed.
            /// </summary>
            public bool _DocumentoOk { get; set; } = true;
            public string _SerieCreacionDocumento { get; set; } = ("");
            public string _NumeroDocumentoCreado { get; set; } = ("");
            public string _Incidencias { get; set; } = ("");
            public bool _Iva_inc { get; set; }
            /// <summary>
            /// A public field, not a property, with no initializer, so it is null until someone
            /// assigns a list.
            /// </summary>
            public List<PrevisionCobro> _PrevisionesRemesar;
            public DateTime? _FechaCreacionDocumento { get; set; }
            public DateTime? _FechaOperacionDocumento { get; set; }
            public bool _ContabilizadoOk { get; set; }
            public TipoEsquemaRemesaSepa _TipoEsquemaRemesa { get; set; }
            #endregion

            /// <summary>
            /// An integer position held alongside the history fields; defaults to 0.
            /// </summary>
            public int _LineaEnHisto { get; set; }
        }

        /// <summary>
        /// One line to generate from a template: quantities, prices with and without tax in local
        /// and foreign currency, discounts, cost and description fields. _CalcularPrecio and
        /// _CalcularDescuentos are flags stored next to the price and discount values.
        /// </summary>
        public class PltLineasDocGenerar
        {
            public decimal _Cajas { get; set; }
            public decimal _Unidades { get; set; }
            public decimal _Peso { get; set; }

            public string _Articulo { get; set; }= string.Empty;
            public bool _CalcularPrecio { get; set; }
            public decimal _Precio { get; set; }
            public decimal _PrecioIva { get; set; }
            public decimal _PrecioDivisa { get; set; }
            public decimal _PrecioDivisaIva { get; set; }
            public bool _CalcularDescuentos { get; set; }
            public decimal _Dto1 { get; set; }
            public decimal _Dto2 { get; set; }
            public decimal _Coste { get; set; }
            public string _Definicion { get; set; }= string.Empty;
            public string _Talla { get; set; }= string.Empty;
            public string _Color { get; set; }= string.Empty;
            public string _TipoIva { get; set; }= string.Empty;
            public string _Cuenta { get; set; }= string.Empty;
            public string _Escandal { get; set; }= string.Empty;
            public bool _Desglose { get; set; }
            /// <summary>
            /// No initializer, so it stays null until set, unlike the string fields, which start
            /// empty.
            /// </summary>
            public Dictionary<string, decimal> _EscandalloFicha { get; set; }
            public string _Amplidef { get; set; } = "";
        }

        /// <summary>
        /// Returns one summary row per planning GUID found, with the raw type and state codes plus
        /// their Spanish labels. An empty list returns a new DataTable with no columns or rows.
        /// </summary>
        public static DataTable CargarPlanificaciones(List<string> ltGuid_pla)
        {
            DataTable dtPlanificaciones = new DataTable ();

            // One query per GUID, each given the same table by reference; duplicate GUIDs in the
            // list run the query again.
            foreach (var Guid_pla in ltGuid_pla)
            {
                // GROUP BY Guid_pla with MAX over every column collapses the join to a single row
                // per planning. The nested CASE maps Tipo_doc 0 to an empty label and 1 to 5 to a
                // document-type name, and Estado 0 to 3 to a state name; any other code gives
                // NULL. The ORDER BY inside only sorts the result of one GUID.
                DB.SQLExec(" SELECT Guid_pla, Max(Plani.Empresa), Max(Plani.Plantilla) as Plantilla, Max(Cliente) as Cliente, Max(D_PtPi.Fecha) as Fecha, "
                                                       + " Max(Plani.Tipo_doc) as Tipo_doc, Max( D_PtPi.Estado) as Estado, "
                                                       + " Max( case when Plani.Tipo_doc = 0  then '' else "
                                                               + " case when Plani.Tipo_doc = 1  then 'Presupuesto' else "
                                                               + " case when Plani.Tipo_doc = 2  then 'Pedido' else "
                                                               + " case when Plani.Tipo_doc = 3  then 'Depósito de venta' else "
                                                               + " case when Plani.Tipo_doc = 4  then 'Albarán de venta' else "
                                                               + " case when Plani.Tipo_doc = 5  then 'Factura de venta' end end end end end end ) as Lit_Tipo_doc, "
                                                       + " Max( D_PtPi.Fecha_doc), "
                                                       + " Max( case when D_PtPi.Estado = 0 then 'Planificada' else "
                                                               + " case when D_PtPi.Estado = 1 then 'Realizada' else  "
                                                               + " case when D_PtPi.Estado = 2 then 'Realizada con avisos' else "
                                                               + " case when D_PtPi.Estado = 3 then 'Realizada con incidencias' end end end end) as Lit_Estado "

                                                    + " FROM " + DB.SQLDatabase("GESTION", "PLANTHDOC") + " AS Plani"
                                                    + " LEFT JOIN " + DB.SQLDatabase("GESTION", "D_PLANTPLA") + " D_PtPi ON Plani.Guid_pla = D_PtPi.Guid_id"
                                                    + " WHERE Guid_pla = " + DB.SQLString(Guid_pla)
                                                    + " GROUP BY Guid_pla "
                                                    + " ORDER BY Plantilla ", ref dtPlanificaciones, 0, true);
                
            }
            // Rows from several queries are ordered by Plantilla in memory. The count check is
            // needed because CopyToDataTable throws on an empty sequence.
            if (dtPlanificaciones.Rows.Count > 0)
                return dtPlanificaciones.AsEnumerable().OrderBy(r => r.Field<string>("Plantilla")).CopyToDataTable();
            // Reached when nothing matched; the table may still have columns from the queries.
            return dtPlanificaciones;
        }

        /// <summary>
        /// Lists the documents already generated for one planning, with number, date, currency
        /// label and amounts.
        /// </summary>
        public static DataTable CargarDetalle(string Guid_pla)
        {             
            // The query joins PLANTHDOC to the header table for each Tipo_doc, 1 to 5, and
            // combines the five parts with UNION. Column names come from the first part, so the
            // order total Totalped and the invoice's Factura and Fecha_fac appear under Importe,
            // Numero and Fecha. For invoices, letter, date and currency come from the delivery
            // note whose Factura and Empresa match the invoice, and NumeroGrid is the invoice
            // number without a letter. DivisaAbrev is the currency name followed by its symbol in
            // brackets, or by its abbreviation if there is no symbol, for example "Euro (€)". Rows
            // with Tipo_doc 0 are not returned. The outer join adds Aviso from the same PLANTHDOC
            // row. Sorting by the type digit joined to NumeroGrid, descending, puts invoices (5)
            // first, then delivery notes, deposits, orders and quotes, each by number as text.
            DataTable ldDatos = new DataTable();
            //obtenemos los documentos relacionados de una planificacion concreta
            DB.SQLExec(" SELECT *, Plani2.Aviso as Aviso "
                        + " FROM ( "
                        + " SELECT Guid_pla, Plani.Guid_id, Plani.Empresa, Plani.Plantilla, Plani.Cliente, Guid_des, Plani.Tipo_doc, D_PtPi.Estado, "
                        + " 'Presupuesto' as Lit_Tipo_doc, "
                        + " D_PtPi.Fecha_doc, "
                        + " case when D_PtPi.Estado = 0 then 'Planificada' else "
                                + " case when D_PtPi.Estado = 1 then 'Realizada' else "
                                + " case when D_PtPi.Estado = 2 then 'Realizada con avisos' else "
                                + " case when D_PtPi.Estado = 3 then 'Realizada con incidencias' end end end end as Lit_Estado, "
                        + " C_Documento.Letra as Letra, "
                        + " C_Documento.Letra + C_Documento.Numero as NumeroGrid, "
                        + " C_Documento.Numero as Numero, "
                        + " C_Documento.Fecha, "
                        + " RTRIM(LTRIM(Divisa.nombre)) + (case when Divisa.SIMBOLO <> '' then ' (' + RTRIM(LTRIM(Divisa.SIMBOLO)) + ')' else (case when Divisa.ABREV <> '' then ' (' + RTRIM(LTRIM(Divisa.ABREV)) + ')' else '' end) end) as DivisaAbrev, "
                        + " C_Documento.Impdivisa, C_Documento.Importe "
                        + " FROM " + DB.SQLDatabase("GESTION", "PLANTHDOC") + " AS Plani"
                        + " LEFT JOIN " + DB.SQLDatabase("GESTION", "D_PLANTPLA") + " D_PtPi ON Plani.Guid_pla = D_PtPi.Guid_id"
                        + " LEFT JOIN " + DB.SQLDatabase("GESTION", "C_PRESUV") + " C_Documento ON Plani.Guid_des = C_Documento.Guid_id"
                        + " LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " Divisa ON Divisa.Codigo = C_Documento.Divisa"
                        + " WHERE Guid_pla = " + DB.SQLString(Guid_pla)
                        + " AND Plani.Tipo_doc = 1 "
                        + " UNION "
                        /* PEDIDO */
                        + " SELECT Guid_pla, Plani.Guid_id, Plani.Empresa, Plani.Plantilla, Plani.Cliente, Guid_des, Plani.Tipo_doc, D_PtPi.Estado, "
                        + " 'Pedido' as Lit_Tipo_doc, "
                        + " D_PtPi.Fecha_doc, "
                        + " case when D_PtPi.Estado = 0 then 'Planificada' else "
                                + " case when D_PtPi.Estado = 1 then 'Realizada' else "
                                + " case when D_PtPi.Estado = 2 then 'Realizada con avisos' else "
                                + " case when D_PtPi.Estado = 3 then 'Realizada con incidencias' end end end end as Lit_Estado, "
                        + " C_Documento.Letra as Letra, "
                        + " C_Documento.Letra + C_Documento.Numero as NumeroGrid, "
                        + " C_Documento.Numero, "
                        + " C_Documento.Fecha, "
                        + " RTRIM(LTRIM(Divisa.nombre)) + (case when Divisa.SIMBOLO <> '' then ' (' + RTRIM(LTRIM(Divisa.SIMBOLO)) + ')' else (case when Divisa.ABREV <> '' then ' (' + RTRIM(LTRIM(Divisa.ABREV)) + ')' else '' end) end) as DivisaAbrev, "
                        + " C_Documento.Impdivisa, C_Documento.Totalped "
                        + " FROM " + DB.SQLDatabase("GESTION", "PLANTHDOC") + " AS Plani"
                        + " LEFT JOIN " + DB.SQLDatabase("GESTION", "D_PLANTPLA") + " D_PtPi ON Plani.Guid_pla = D_PtPi.Guid_id"
                        + " LEFT JOIN " + DB.SQLDatabase("GESTION", "C_PEDIVE") + " C_Documento ON Plani.Guid_des = C_Documento.Guid_id"
                        + " LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " Divisa ON Divisa.Codigo = C_Documento.Divisa"
                        + " WHERE Guid_pla = " + DB.SQLString(Guid_pla)
                        + " AND Plani.Tipo_doc = 2 "
                        + " UNION "
                        /* DEPOSITO */
                        + " SELECT Guid_pla, Plani.Guid_id, Plani.Empresa, Plani.Plantilla, Plani.Cliente, Guid_des, Plani.Tipo_doc, D_PtPi.Estado, "
                        + " 'Depósito de venta' as Lit_Tipo_doc, "
                        + " D_PtPi.Fecha_doc, "
                        + " case when D_PtPi.Estado = 0 then 'Planificada' else "
                                + " case when D_PtPi.Estado = 1 then 'Realizada' else "
                                + " case when D_PtPi.Estado = 2 then 'Realizada con avisos' else "
                                + " case when D_PtPi.Estado = 3 then 'Realizada con incidencias' end end end end as Lit_Estado, "
                        + " C_Documento.Letra as Letra, "
                        + " C_Documento.Letra + C_Documento.Numero as NumeroGrid, "
                        + " C_Documento.Numero, "
                        + " C_Documento.Fecha, "
                        + " RTRIM(LTRIM(Divisa.nombre)) + (case when Divisa.SIMBOLO <> '' then ' (' + RTRIM(LTRIM(Divisa.SIMBOLO)) + ')' else (case when Divisa.ABREV <> '' then ' (' + RTRIM(LTRIM(Divisa.ABREV)) + ')' else '' end) end) as DivisaAbrev, "
                        + " C_Documento.Impdivisa, C_Documento.Importe "
                        + " FROM " + DB.SQLDatabase("GESTION", "PLANTHDOC") + " AS Plani"
                        + " LEFT JOIN " + DB.SQLDatabase("GESTION", "D_PLANTPLA") + " D_PtPi ON Plani.Guid_pla = D_PtPi.Guid_id"
                        + " LEFT JOIN " + DB.SQLDatabase("GESTION", "C_ALBDEP") + " C_Documento ON Plani.Guid_des = C_Documento.Guid_id"
                        + " LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " Divisa ON Divisa.Codigo = C_Documento.Divisa"
                        + " WHERE Guid_pla = " + DB.SQLString(Guid_pla)
                        + " AND Plani.Tipo_doc = 3 "
                        + " UNION "
                        /* ALBARAN */
                        + " SELECT Guid_pla, Plani.Guid_id, Plani.Empresa, Plani.Plantilla, Plani.Cliente, Guid_des, Plani.Tipo_doc, D_PtPi.Estado, "
                        + " 'Albarán de venta' as Lit_Tipo_doc, "
                        + " D_PtPi.Fecha_doc, "
                        + " case when D_PtPi.Estado = 0 then 'Planificada' else "
                                + " case when D_PtPi.Estado = 1 then 'Realizada' else "
                                + " case when D_PtPi.Estado = 2 then 'Realizada con avisos' else "
                                + " case when D_PtPi.Estado = 3 then 'Realizada con incidencias' end end end end as Lit_Estado, "
                        + " C_Documento.Letra as Letra, "
                        + " C_Documento.Letra + C_Documento.Numero as NumeroGrid, "
                        + " C_Documento.Numero, "
                        + " C_Documento.Fecha, "
                        + " RTRIM(LTRIM(Divisa.nombre)) + (case when Divisa.SIMBOLO <> '' then ' (' + RTRIM(LTRIM(Divisa.SIMBOLO)) + ')' else (case when Divisa.ABREV <> '' then ' (' + RTRIM(LTRIM(Divisa.ABREV)) + ')' else '' end) end) as DivisaAbrev, "
                        + " C_Documento.Impdivisa, C_Documento.Importe "
                        + " FROM " + DB.SQLDatabase("GESTION", "PLANTHDOC") + " AS Plani"
                        + " LEFT JOIN " + DB.SQLDatabase("GESTION", "D_PLANTPLA") + " D_PtPi ON Plani.Guid_pla = D_PtPi.Guid_id"
                        + " LEFT JOIN " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " C_Documento ON Plani.Guid_des = C_Documento.Guid_id"
                        + " LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " Divisa ON Divisa.Codigo = C_Documento.Divisa"
                        + " WHERE Guid_pla = " + DB.SQLString(Guid_pla)
                        + " AND Plani.Tipo_doc = 4 "
                        + " UNION "
                        /* FACTURA */
                        + " SELECT Guid_pla, Plani.Guid_id, Plani.Empresa, Plani.Plantilla, Plani.Cliente, Guid_des, Plani.Tipo_doc, D_PtPi.Estado, "
                        + " 'Factura de venta' as Lit_Tipo_doc, "
                        + " D_PtPi.Fecha_doc, "
                        + " case when D_PtPi.Estado = 0 then 'Planificada' else "
                                + " case when D_PtPi.Estado = 1 then 'Realizada' else "
                                + " case when D_PtPi.Estado = 2 then 'Realizada con avisos' else "
                                + " case when D_PtPi.Estado = 3 then 'Realizada con incidencias' end end end end as Lit_Estado, "
                        + " C_Documento_Alb.Letra as Letra, "
                        + " C_Documento.Numero as NumeroGrid, "
                        + " C_Documento_Alb.Factura, "
                        + " C_Documento_Alb.Fecha_fac, "
                        + " RTRIM(LTRIM(Divisa.nombre)) + (case when Divisa.SIMBOLO <> '' then ' (' + RTRIM(LTRIM(Divisa.SIMBOLO)) + ')' else (case when Divisa.ABREV <> '' then ' (' + RTRIM(LTRIM(Divisa.ABREV)) + ')' else '' end) end) as DivisaAbrev, "
                        + " C_Documento.Totaldiv as Impdivisa, C_Documento.Totaldoc as Importe "
                        + " FROM " + DB.SQLDatabase("GESTION", "PLANTHDOC") + " AS Plani"
                        + " LEFT JOIN " + DB.SQLDatabase("GESTION", "D_PLANTPLA") + " D_PtPi ON Plani.Guid_pla = D_PtPi.Guid_id"
                        + " LEFT JOIN " + DB.SQLDatabase("GESTION", "C_FACTUVEN") + " C_Documento ON Plani.Guid_des = C_Documento.Guid_id"
                        + " LEFT JOIN " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " C_Documento_Alb ON C_Documento_Alb.Factura = C_Documento.Numero AND C_Documento_Alb.Empresa = C_Documento.Empresa"
                        + " LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " Divisa ON Divisa.Codigo =  C_Documento_Alb.Divisa"
                        + " WHERE Guid_pla = " + DB.SQLString(Guid_pla)
                        + " AND Plani.Tipo_doc = 5 "
                        + " ) AS T "
                        + " LEFT JOIN " + DB.SQLDatabase("GESTION", "PLANTHDOC") + " Plani2 ON T.Guid_id = Plani2.Guid_id"
                        + " ORDER BY cast(T.Tipo_doc as char(1)) + T.NumeroGrid DESC ", ref ldDatos);
                    
            // Whatever rows DB.SQLExec loaded into ldDatos, or an empty table.
            return ldDatos;
        }

        /// <summary>
        /// Deletes every history row of a planning, matched by Guid_pla; the result is DB.SQLExec's
        /// success flag.
        /// </summary>
        public static bool EliminarRegHistoGenDoc(string tcGuid)
        {               
            return (DB.SQLExec("Delete from " + DB.SQLDatabase("gestion", "planthdoc") + " where Guid_pla = " + DB.SQLString(tcGuid) +" "));                                   
        }

        /// <summary>
        /// Deletes a single history row by its own Guid_id, leaving the planning's other rows.
        /// </summary>
        public static bool EliminarRegHistoGenDoc_Guid_id(string tcGuid)
        {
            return (DB.SQLExec("Delete from " + DB.SQLDatabase("gestion", "planthdoc") + " where Guid_id = " + DB.SQLString(tcGuid) + " "));
        }

        /// <summary>
        /// Resets a planning entry and then removes it if it has no planned date; the returned
        /// value reflects only the delete.
        /// </summary>
        public static bool ActualizarEliminarPlanificacion(string tcGuid)
        {
            // Sets state 0, clears the document date and sets the type to 0, so a row that is not
            // deleted goes back to planned with no document. The update's own result is not
            // checked.
            DB.SQLExec("update " + DB.SQLDatabase("gestion", "d_plantpla") + " set estado= 0, fecha_doc = NULL,tipo_doc= 0 where guid_id=" + DB.SQLString(tcGuid));
            // Only rows whose fecha is null are removed; dated plannings stay, already reset by
            // the update above.
            return (DB.SQLExec("Delete from " + DB.SQLDatabase("gestion", "d_plantpla") + " where Guid_id = " + DB.SQLString(tcGuid) + " and fecha is null "));
        }

        /// <summary>
        /// Returns the series letter for a new document, always at least two characters long.
        /// Sources are tried in order: the run's _Serie, then the client's default series if
        /// _UtilizarSerieClienteEmpresa is set, then the global variable wc_letra.
        /// </summary>
        public virtual string _SerieCreacionDocumento(Cliente toCliente, string tcCliente)
        {
            // Sales invoices without series return two spaces and ignore all other sources.
            if (_TipoDocumento == eTipoDocumento.FacturaVenta && !TrabajaSeriesFacturas) //Efectos en factura de venta nos indican que se deben dejar 2 espacios en blanco. La factura de venta no trabaja con series
                return (new string(' ',2));
            // A series typed for the run wins over the client's and the company's.
            var lcSerieFact = this._Serie;
            if (string.IsNullOrWhiteSpace(lcSerieFact))
            {

                // Compared with true explicitly; any other value skips the client lookup.
                if (this._UtilizarSerieClienteEmpresa==true )
                {
                    // A Cliente is built from tcCliente when none is passed.
                    if (toCliente == null)
                    {
                        toCliente = new Cliente(tcCliente);
                    }
                    else if (toCliente._Codigo != tcCliente)
                    {
                        // When a different client is passed, its code is overwritten; the caller
                        // holds the same object, so it sees the new code too.
                        toCliente._Codigo = tcCliente;
                    }

                    lcSerieFact = toCliente._SerieDefecto;
                }

                // Also covers a client with no default series, falling back to the company-wide
                // letter.
                if (string.IsNullOrWhiteSpace(lcSerieFact))
                    lcSerieFact = Convert.ToString(EW_GLOBAL._GetVariable("wc_letra"));
            }
            // Short values are trimmed and padded to two characters, so "A" becomes "A " and a
            // single space becomes two spaces. Values of two or more characters are returned
            // untouched, with no trimming.
            if (lcSerieFact.Length < 2)
                lcSerieFact = lcSerieFact.Trim().PadRight(2, ' ');
            // A non-empty result of at least two characters on every path.
            return lcSerieFact;
        }
    }
}
