/*
 * Lists supplier promissory notes so that a user can select and bulk print or export them. Rows
 * come from one of two sources: an SQL query over PAGARE_P, or, when _Pagares has been assigned,
 * the PagarePago objects it holds. In the SQL query, each note is joined to its supplier account
 * and left-joined to PREVIS to count its forecasts, then filtered and grouped. Checked rows reach
 * _NavigateChecks. It builds one print configuration, shows the print dialog, and registers
 * _ExecutePrint as the work of a ProcessBar, which then loads and prints each note in turn.
 * _oProcessBar is shared state: _NavigateChecks creates it, and _isCancel and _ExecutePrint read
 * it.
 */
using brinoria.functions;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.formul;
using System.Data.SqlClient;
using brinoria.functions.Clases;
using brinoria.formul.Classes;
using brinoria.docscompra;
using System.Threading;
using brinoria.txtbox.UserControls;
using brinoria.enumerations;
using brinoria.contabilidad;

namespace brinoria.listados.Listados
{
    public class ImpresionMasivaPagares : Clases.Listados
    {
        ProcessBar _oProcessBar = null;
        /// <summary>
        /// False while no ProcessBar exists. Otherwise it reports the bar's _CancellationPending
        /// flag, which _ExecutePrint checks before each note.
        /// </summary>
        bool _isCancel { get { return _oProcessBar != null && _oProcessBar._CancellationPending; } }

        public override string _ReportFile { get { return "list_pagares.report"; } }

        public override List<string> _ReportColumns { get { return new List<string>() { "CheckSelec", "pagare", "banco", "proveedor", "nombre_proveedor", "f_vto", "fecha_expe", "importe", "contabilizado", "num_prev" }; } }

        /// <summary>
        /// When null, _DataTable queries the database. When set, the rows are built from these
        /// objects instead.
        /// </summary>
        private List<PagarePago> _oPagares = null;
        public List<PagarePago> _Pagares { get { return _oPagares; } set { _oPagares = value; } }

        public override DataTable _DataTable()
        {
            string lcSql = string.Empty;
            DataTable loTable = new DataTable();

            if (_oPagares == null)
            {
                // CheckSelec is true, so every row starts out selected. contabilizado is true when
                // the right-trimmed asiento is not blank. The LEFT JOIN repeats a note once per
                // matching forecast, so the note's own values are taken with MAX.
                // COUNT(pre.EMPRESA) skips the NULLs of unmatched rows. For example, a note with 3
                // forecasts gives 3 joined rows that collapse to one row with num_prev 3, and a
                // note with none gives num_prev 0.
                lcSql = "SELECT " + DB.SQLTrue() + " as CheckSelec, pag.empresa, pag.banco, pag.pagare, pag.proveedor, pro.nombre as nombre_proveedor, " + DB.SQLIif("RTRIM(pag.asiento) <> '' ", DB.SQLTrue(), DB.SQLFalse()) + " as contabilizado " +
                        " , MAX(pag.f_vto) as f_vto, MAX(pag.fecha_expe) as fecha_expe, MAX(pag.importe) as importe, COUNT(pre.EMPRESA) as num_prev ";
                lcSql += " FROM " + DB.SQLDatabase("PAGARE_P") + " pag ";
                lcSql += " INNER JOIN " + CONTABILIDAD._CuentasProveedores("codigo, nombre") + " as pro ON pro.codigo = pag.proveedor ";
                // A forecast matches on supplier, note number, bank and company together.
                lcSql += " LEFT JOIN " + DB.SQLDatabase("COMUNES", "PREVIS") + " pre ON pre.PROVEEDOR = pag.proveedor AND pag.PAGARE = pre.NUM_PAG AND pag.BANCO = pre.BANCO AND pag.EMPRESA = pre.empresa ";
                // The WHERE clause starts with the company condition from EW_GLOBAL._Consolida,
                // and the filter helpers append their conditions after it.
                lcSql += " WHERE " + EW_GLOBAL._Consolida("pag.empresa");
                lcSql += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Proveedor, "pag", "proveedor");
                lcSql += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Banco, "pag", "banco");
                lcSql += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Pagare, "pag", "pagare");
                lcSql += _Filtro_Fecha(_Filtros, Clases.Listados._Tipo_Filtro_Fecha.Fecha, "pag", "fecha_expe");
                // The issue date uses the standard Fecha filter, while the due-date filter is
                // looked up by the name FVencim1.
                lcSql += _Filtro_Fecha(_Filtros, "FVencim1", "pag", "f_vto");

                // The option defaults to 2. A value of 0 keeps only posted notes, 1 keeps only
                // unposted ones, and any other value adds no condition.
                switch (_Opcion_Entero("nContabilizadosNoc", 2))
                {
                    case 0:
                        lcSql += " AND RTRIM(pag.asiento) <> '' ";
                        break;
                    case 1:
                        lcSql += " AND RTRIM(pag.asiento) = ''  ";
                        break;
                }

                // pag.asiento is grouped because the contabilizado expression uses it without an
                // aggregate.
                lcSql += " GROUP BY pag.empresa, pag.banco, pag.pagare, pag.proveedor, pag.asiento, pro.nombre ";
                //Ordenación
                lcSql += " ORDER BY ";
                // Option 1 sorts by supplier name, 2 by note number, and any other value,
                // including the default 0, by supplier code.
                switch (_Opcion_Entero("nCodigoproveedorNo", 0))
                {
                    case 1: lcSql += "pro.nombre"; break;
                    case 2: lcSql += "pag.pagare"; break;
                    default: lcSql += "pag.proveedor"; break;
                }
                DB.SQLExec(lcSql, ref loTable);
            }
            else
            {
                // Objects are ordered by company. num_prev is the row count of each note's
                // _Previsiones, and contabilizado follows the same non-blank asiento rule as the
                // SQL.
                loTable = _oPagares
                    .OrderBy(loPagare => loPagare._Empresa)
                    .Select(loPagare => new { generar = true, loPagare._Empresa, loPagare._Banco, loPagare._Pagare, loPagare._Proveedor, loPagare._oProveedor._Nombre, loPagare._Fecha_Vencim, loPagare._Fecha_Emision, loPagare._Importe, num_prev = loPagare._Previsiones.Rows.Count, contabilizado = !string.IsNullOrEmpty(loPagare._Asiento.Trim()) })
                    .__CopyToDataTable();
            }

            return loTable;
        }

        /// <summary>
        /// After the base defaults are applied, specific controls are adjusted only when the
        /// dictionaries contain them. Both dictionaries are stored in fields at the end.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            // The due-date range control is switched to the FVencim filter variable.
            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta1") && toControlsFiltros["txtFechaDesdeHasta1"] is txtFechaDesdeHasta)
            {
                (toControlsFiltros["txtFechaDesdeHasta1"] as txtFechaDesdeHasta)._VariableFiltro = "FVencim";
            }

            if (toControlsOpciones.ContainsKey("cmbContabilizadosNoc"))
            {
                ((objetos.ewcombobox)toControlsOpciones["cmbContabilizadosNoc"]).SelectedIndex = 1;
            }

            // Both ends of the supplier range are cast to txtProveed and get
            // _MostrarCuentasNivel3Proveedor set.
            if (toControlsFiltros.ContainsKey("txtProveedDesdeHasta") && toControlsFiltros["txtProveedDesdeHasta"] is brinoria.txtbox.UserControls.txtProveedDesdeHasta)
            {
                var loProveedDesdeHasta = toControlsFiltros["txtProveedDesdeHasta"] as brinoria.txtbox.UserControls.txtProveedDesdeHasta;
                ((brinoria.txtbox.UserControls.txtProveed)loProveedDesdeHasta._oFiltroDesde)._MostrarCuentasNivel3Proveedor = true;
                ((brinoria.txtbox.UserControls.txtProveed)loProveedDesdeHasta._oFiltroHasta)._MostrarCuentasNivel3Proveedor = true;
            }
            _oListadoFiltros = toControlsFiltros;
            _oListadoControles = toControlsOpciones;
        }
        private Dictionary<string, object> _oListadoFiltros = null;
        private Dictionary<string, object> _oListadoControles = null;

        private void _EstableceEnabled(objetos.ewcombobox toCombo, txtMail500 txtModelo)
        {
            // The model box is visible only when the combo's index is above 0, so the first entry
            // and no selection (-1) both hide it.
            txtModelo.Visible = (toCombo.SelectedIndex > 0);
        }
        

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Only this dictionary is passed to the base, so columns not named here keep the
            // caption the base gives them.
            base._SetColumnCaptions(new Dictionary<string, string>()
            {
                { "pagare", "Pagaré" }
                ,
                { "f_vto", "F. vencimiento" }
                ,
                { "fecha_expe", "F. emisión" }
                ,
                { "nombre_proveedor", "Nombre" }
                ,
                { "num_prev", "Previsiones" }

            });
        }

        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            // Widths for banco and CheckSelec are not set here and are left to the base.
            Dictionary<string, int> ldColumn = new Dictionary<string, int>();

            ldColumn.Add("pagare", 100);
            ldColumn.Add("proveedor", 100);
            ldColumn.Add("nombre_proveedor", 300);
            ldColumn.Add("f_vto", 100);
            ldColumn.Add("fecha_expe", 100);
            ldColumn.Add("importe", 150);
            ldColumn.Add("contabilizado", 80);
            ldColumn.Add("num_prev", 80);

            base._SetColumnWidth(ldColumn);
        }

        /// <summary>
        /// The single check action, Imprimir, is handled by _NavigateChecks.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtonsCheck { get { return new Dictionary<string, string>() { { "Imprimir", "Imprimir documentos seleccionados" } }; } }
        public override Dictionary<string, string> _NavigateButtons
        {
            // These keys match the cases in _Navigate.
            get { return new Dictionary<string, string>() { { "documento", "&Ver pagaré" }, { "proveedor", "&Ver proveedor" } }; }

            set { base._NavigateButtons = value; }
        }

        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow != null)
            {
                switch (tcKeyNavigate)
                {
                    case "documento":
                        // The entity screen opens with EM_PAGAR and a key that joins company, bank
                        // and note with pipes, e.g. 01, B1 and 123 give "01|B1|123".
                        _Navegar(Pantalla.Entidad, new List<string>() { "EM_PAGAR", $"{trRow["EMPRESA"]}|{trRow["BANCO"]}|{trRow["PAGARE"]}" });
                        return;
                    case "proveedor":
                        // Codes accepted by _Es_Proveedor open the supplier screen, and any other
                        // code opens the accounts screen.
                        if (FUNCTIONS._Es_Proveedor(Convert.ToString(trRow["PROVEEDOR"])))
                            _Navegar(Pantalla.Proveedores, new List<string>() { Convert.ToString(trRow["PROVEEDOR"]) });
                        else
                            _Navegar(Pantalla.Cuentas, new List<string>() { Convert.ToString(trRow["PROVEEDOR"]) });
                        return;
                }
            }
        }

        public override void _NavigateChecks(string tcKeyNavigate, DataRow[] trRowList)
        {
            // An empty selection does nothing.
            if (trRowList.Length > 0)
            {
                // The configuration starts from a new PagarePago's DocPrint, set to multiple
                // printing with _ShowInfoFOX off.
                DocPrintPagarePago loDocPrintConfig = new PagarePago()._DocPrint as DocPrintPagarePago;
                loDocPrintConfig._ImpresionNormalMultiple = ImpresionNormalMultiple.Multiple;
                loDocPrintConfig._ShowInfoFOX = false;

                List<string> ldControleBancos = trRowList.Select(loRow => Convert.ToString(loRow["banco"])).Distinct().ToList();

                // Only when every selected row shares one bank are the entity, bank and letter
                // codes preloaded from the first row of the bank lookup. With several banks they
                // are left unchanged.
                if (ldControleBancos.Count == 1)
                {
                    var loTable = CONTABILIDAD._ObtenerDatosEntidadCtaContableBanco(ldControleBancos.First());
                    if (loTable.Rows.Count > 0)
                    {
                        loDocPrintConfig._CodigoEntidad = Convert.ToString(loTable.Rows[0]["CODIGO"]);
                        loDocPrintConfig._CodigoBanco = Convert.ToString(loTable.Rows[0]["CODBANCO"]);
                        loDocPrintConfig._CodigoCarta = Convert.ToString(loTable.Rows[0]["CARTAPAG"]);
                    }
                }
                                
                if (loDocPrintConfig._Show_Print(1))
                {
                    DialogResult ldResultado = DialogResult.Yes;

                    // With mixed banks and any print type other than CartaPagareStandar, the user
                    // must confirm. Answering No cancels the whole run.
                    if(ldControleBancos.Count > 1 && loDocPrintConfig._TipoImpresion != DocPrintPagarePago.TipoImpresion.CartaPagareStandar)
                    {
                        ldResultado = FUNCTIONS._MessageBox("Se han detectado pagarés con diferentes bancos, se imprimirán todos con la configuración seleccionada ¿Desea continuar?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    }

                    if (ldResultado == DialogResult.Yes)
                    {
                        // Each run creates a new bar, so _isCancel reads the current run's flag.
                        _oProcessBar = new ProcessBar(true, "Imprimir pagares");
                        _oProcessBar._Delegar_Work += () =>
                        {
                            _ExecutePrint(loDocPrintConfig, trRowList);
                        };
                        _oProcessBar._Start();
                    }
                }
                else
                {
                    // When the dialog returns false, a message is shown only if the configuration
                    // carries an error text.
                    if(!string.IsNullOrEmpty(loDocPrintConfig._ErrorMessage))
                        FUNCTIONS._MessageBox(loDocPrintConfig._ErrorMessage, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }


        private void _ExecutePrint(DocPrintPagarePago toDocPrintConfig, DataRow[] trRowList)
        {
            int lnContador = 1;
            int lnTotalContador = trRowList.Length;

            // The gauge spans 0 to N and the counter starts at 1. For example, 3 rows update the
            // gauge to 1, 2 and 3.
            _oProcessBar.InitGauge(0, lnTotalContador, "Imprimiendo pagares");
            foreach (DataRow loRows in trRowList)
            {
                try
                {
                    // After cancellation the loop still visits the remaining rows but prints
                    // nothing.
                    if (!_isCancel)
                    {
                        _oProcessBar.UpdateGauge(lnContador++, $"{(toDocPrintConfig._Exportar ? "Exportando" : "Imprimiendo")} pagaré {loRows["PAGARE"]} ");

                        PagarePago loPagarePago = new PagarePago();
                        loPagarePago._Empresa = Convert.ToString(loRows["EMPRESA"]);
                        loPagarePago._Banco = Convert.ToString(loRows["BANCO"]);
                        loPagarePago._Pagare = Convert.ToString(loRows["PAGARE"]);
                        // Only the company, bank and note columns of the row are used, and the
                        // rest of the data comes from _Load.
                        loPagarePago._Load();

                        // Each note gets its own clone of the shared configuration, so per-note
                        // changes such as the export path do not carry over to the next note.
                        DocPrintPagarePago loDocPrint = (DocPrintPagarePago)toDocPrintConfig._Clonar(loPagarePago._DocPrint as ewbase.DocPrint);
                        if (loDocPrint._Exportar)
                        {
                            // The export file path is the configured folder combined with the
                            // note's trimmed _Nombre.
                            loDocPrint._Ruta_Fichero = System.IO.Path.Combine(loDocPrint._Ruta_Fichero, loPagarePago._Nombre.Trim());
                        }
                        loPagarePago._DocPrint = loDocPrint;

                        loPagarePago._DocPrint._Print();
                        // Each note is followed by a one-second pause, so N notes take at least N
                        // seconds.
                        Thread.Sleep(1000);
                    }
                }
                catch (Exception e)
                {
                    // A failure on one note is shown in a message box, and the loop then moves on
                    // to the next row.
                    MessageBox.Show(e.Message);
                }
            }
        }
    }
}
