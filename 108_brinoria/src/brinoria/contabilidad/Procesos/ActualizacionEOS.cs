/*
 * Lists the journal entry lines of entries that have a line on an EOS expense or income account
 * but no row yet in the EOS table, and lets the user re-save the selected entries. _DataTable
 * builds the rows and puts the entry number in numasi only on the first line of each entry. The
 * Shown handler and the grid handlers keep the selection check usable on those head lines only, in
 * both the grid and _ResultadoOriginal. The "Actualizar" action walks _ResultadoOriginal and
 * re-saves each checked entry through Asientos, or reports it if an EOS account has no concept. It
 * writes a notice into aviso of both the grid row and the original row, and AnalisisResultados
 * colours rows from that notice text.
 */
using brinoria.db;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static brinoria.db.DB;
using static brinoria.formul.FormBase;
using static brinoria.listados.Clases.Listados;
using static brinoria.objetos.ewgrid;

namespace brinoria.contabilidad.Procesos
{
    public class ActualizacionEOS : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Progress form shared by the progress helpers. progressBarInicializar must run before
        /// notificarEstadoProceso, which uses it without a null check. progressBarCerrar and
        /// progressBarCambiarCaption do nothing while it is null.
        /// </summary>
        frmProgreso _oFrmProgreso;

        string lcEmpresa = string.Empty;
        public ActualizacionEOS()
        {
            // Screen key for this listing; it is set before the base class uses the instance.
            _Pantalla = "ACTEOSASI";
            // The company is read once, when the object is built, from the global variable
            // wc_empresa.
            lcEmpresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));
        }

        private bool _lMarcarDesmarcarDetalle = true;
        public override FormListadoResultados _FormListadoResultados
        {
            get
            {
                return base._FormListadoResultados;
            }

            // Each time a non-null results form is assigned, its Shown event is hooked, so grid
            // setup runs once the form is displayed.
            set
            {
                base._FormListadoResultados = value;

                if (_FormListadoResultados != null)
                {
                    _FormListadoResultados.Shown += new System.EventHandler(_FormListadoResultados_Shown);

                }

            }

        }

        public override Dictionary<string, string> _NavigateButtons
        {
            // Keys returned here are the tcKeyNavigate values that _Navigate compares against. The
            // getter builds a new dictionary on each read.
            get
            {
                return new Dictionary<string, string>()
                {
                    { "Asiento", "Ver asiento" },
                    { "Cuenta", "Ver cuenta" }
                };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }


        public override Dictionary<string, string> _NavigateButtonsCheck
        {
            // The "Actualizar" key is what _NavigateChecks tests to start the EOS update on the
            // checked rows.
            get
            {
                return new Dictionary<string, string>()
                {
                    { "Actualizar", "Actualizar EOS en asientos" }
                };
            }
            set
            {
                base._NavigateButtons = value;

            }

        }


        /// <summary>
        /// A null row is ignored. "Cuenta" opens the account in the cuenta column. "Asiento" needs
        /// both empresa and numero to be non-blank after TrimEnd, because the entry screen is keyed
        /// by company plus number.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            string lcAsiento;
            if (trRow == null)
            {
                return;
            }
            if (tcKeyNavigate == "Cuenta")
            {
                lcAsiento = Convert.ToString(trRow["cuenta"]);
                if (!string.IsNullOrWhiteSpace(lcAsiento))
                    _Navegar(Pantalla.Cuentas, new List<string>() { lcAsiento }, null);
            }

            else if (tcKeyNavigate == "Asiento")
            {
                string numero = Convert.ToString(trRow["numero"]).TrimEnd();
                string empresa = Convert.ToString(trRow["empresa"]).TrimEnd();

                if (!string.IsNullOrWhiteSpace(empresa) && !string.IsNullOrWhiteSpace(numero))
                    _Navegar(Pantalla.Asientos, new List<string>() { empresa, numero }, null);
            }


        }

        public override void _NavigateChecks(string tcKeyNavigate, DataRow[] trRowList)
        {
            
            // trRowList only gates the action. The loop below selects from the CheckSelec flags in
            // _ResultadoOriginal, not from trRowList. base._NavigateChecks still runs for every
            // key and for an empty selection.
            if (tcKeyNavigate == "Actualizar" && trRowList.Length > 0)
            {
                if (brinoria.functions.FUNCTIONS._MessageBox("Dependiendo del número de registros seleccionados este proceso puede tardar." + Environment.NewLine + Environment.NewLine +  "¿Desea actualizar los registros EOS de los asientos seleccionados?", "Atención", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {

                    int lnTop = 0;
                    gridViewList grid = (gridViewList)_FormListadoResultados._FindControl("gridViewList1");

                    Cursor.Current = Cursors.WaitCursor;
                    progressBarInicializar("Actualizando EOS en asientos", 100);
                    int tnColaTemp = 0;
                    // The grid's bound table and _ResultadoOriginal are separate tables, so every
                    // notice must be written to both (see SetMessageToRow).
                    DataTable dt = (DataTable)grid.DataSource;
                    DataTable result = _ResultadoOriginal;
                    // Every original row counts toward progress, checked or not, and gets one step
                    // on the progress bar.
                    int tnColaFinal = result.Rows.Count;

                    foreach (DataRow drAsi in _ResultadoOriginal.Rows)
                    {
                        if (drAsi["CheckSelec"] != DBNull.Value && Convert.ToBoolean(drAsi["CheckSelec"]))
                        {
                            // Only head lines carry numasi, so this finds the grid row of the same
                            // entry by its number.
                            DataRow[] aDr = dt.Select("numasi = " + SQLString(drAsi.Field<string>("numasi")));

                            // Checked before the aDr length test; when no grid row matched the
                            // notice goes to the original row only. An entry with an EOS account
                            // without concept is reported and never saved.
                            if(ExisteCuentaEOSsinConceptoEnAsiento(Convert.ToInt32(drAsi["numero"])))
                            {
                                // If no grid row matched, drAsi is passed as both arguments, so
                                // the notice lands in the original row only.
                                SetMessageToRow(aDr.Count() > 0 ? aDr[0] : drAsi, drAsi, "No se ha podido actualizar registros EOS. Existe alguna cuenta EOS sin concepto.");
                            }

                            else if (aDr.Count() > 0)
                            {
                                // Entry number and date come from the original row. The entry is
                                // loaded by company and number, and re-saving it is the whole
                                // update step.
                                int lnNumAsi = Convert.ToInt32(drAsi["numasi"].ToString());
                                DateTime ldFecha =Convert.ToDateTime(drAsi["fecha"].ToString());

                                progressBarCambiarCaption("Actualizando EOS en asiento " + lnNumAsi.ToString());
                                Asientos asiento = new Asientos();
                                asiento._Load(Convert.ToString(drAsi["empresa"]), lnNumAsi);
                                // A failed save appends asiento._Mensaje_Error to the notice. Any
                                // text other than the exact success text is coloured red by
                                // AnalisisResultados.
                                if (!asiento._Save())
                                    SetMessageToRow(aDr[0], drAsi, "No se ha podido actualizar registros EOS. Ha sucedido el siguiente error guardando el asiento:" + asiento._Mensaje_Error);
                                else
                                    SetMessageToRow(aDr[0], drAsi, "Ok. Registros EOS actualizados correctamente.");
                            }
                        }

                        tnColaTemp++;
                        // The count cancels out, so lnTop equals tnColaTemp. With 40 rows, the
                        // third row gives (40*3)/40 = 3.
                        lnTop = (tnColaFinal * tnColaTemp) / tnColaFinal;
                        // Each call advances the progress form by one step.
                        notificarEstadoProceso(ref lnTop);


                    }

                    // Once the loop ends, the bar is filled and closed, the grid is repainted, and
                    // _SetAnalisisNegocio is applied again so the new notices get their colours.
                    progressBarCerrar();
                    Cursor.Current = Cursors.Default;

                    grid.Refresh();
                    grid.RefreshEdit();
                    _FormListadoResultados._SetAnalisisNegocio();
                }
            }
            base._NavigateChecks(tcKeyNavigate, trRowList);

        }

        /// <summary>
        /// Returns true when any line of the entry, in the loaded results, is on an EOS expense or
        /// income account and has an empty congasing. It matches only the first character of cuenta
        /// against each configured prefix.
        /// </summary>
        private bool ExisteCuentaEOSsinConceptoEnAsiento(int tnNumeroAsiento)
        {
            //Buscamos si existe cuenta EOS sin concepto (CongAsing vacio)

            //montamos filtro de cuentas eos diferenciando si son cuentas de ingresos o de gastos
            string tcFiltro = "";
            foreach (string subcuenta in brinoria.@global.EW_GLOBAL._CtasGastosEOS)
            {
                // The prefixes are joined with OR. For example, prefixes "6" and "7" give
                // SUBSTRING(cuenta, 1, 1) = '6' OR SUBSTRING(cuenta, 1, 1) = '7'.
                tcFiltro += (!string.IsNullOrWhiteSpace(tcFiltro) ? " OR " : "") + "SUBSTRING(cuenta, 1, 1) = " + SQLString(subcuenta);
            }
            foreach (string subcuenta in brinoria.@global.EW_GLOBAL._CtasIngresosEOS)
            {
                tcFiltro += (!string.IsNullOrWhiteSpace(tcFiltro) ? " OR " : "") + "SUBSTRING(cuenta, 1, 1) = " + SQLString(subcuenta);
            }


            // This is a DataTable.Select on rows already loaded, not a database query. It relies
            // on congasing coming from the LEFT JOIN in _DataTable.
            DataRow[] dataRowsArray = _ResultadoOriginal.Select("numero = "+ SQLString(tnNumeroAsiento) + " AND congasing = '' AND (" + tcFiltro + ") ");

            return dataRowsArray != null && dataRowsArray.Count() > 0;
        }

        /// <summary>
        /// Report layout used when printing this listing; its columns are given by _ReportColumns.
        /// </summary>
        public override string _ReportFile
        {
            get
            {
                return "ActuEOSAsientos.report";
            }
        }



        public override bool _PrintPersonalize(DataTable tdtDataTableListado)
        {
            return base._PrintPersonalize(tdtDataTableListado);
        }

        public override Dictionary<string, Dictionary<string, object>> AnalisisResultados
        {
            get
            {
                // Each key is a row filter expression on aviso. Rows whose aviso is exactly the
                // success text from _NavigateChecks get green text. Any other non-null notice gets
                // red text. Rows still at DBNull, which is every row after loading, are not
                // coloured.
                return new Dictionary<string, Dictionary<string, object>>()
                {
                    {
                        "[aviso] is not null AND [aviso] = 'Ok. Registros EOS actualizados correctamente.'", new Dictionary<string, object>()
                        {
                            { "backcolor", Color.White },
                            { "forecolor", Color.Green }
                        }
                    },
                    {
                        "[aviso] is not null AND [aviso] <> 'Ok. Registros EOS actualizados correctamente.'" , new Dictionary<string, object>()
                        {
                            { "backcolor", Color.White },
                            { "forecolor", Color.Red }
                        }
                    }

                 
                };
            }
            set
            {
                base.AnalisisResultados = value;
            }
        }



        /// <summary>
        /// The caller's dictionary is not passed on. This fixed width map for the six shown columns
        /// is sent to the base instead.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            Dictionary<string, int> ldTranslate = new Dictionary<string, int>();
            ldTranslate.Add("aviso", 100);
            ldTranslate.Add("numasi", 100);
            ldTranslate.Add("fecha", 100);
            ldTranslate.Add("cuenta", 100);
            ldTranslate.Add("definicion", 400);
            ldTranslate.Add("nombre", 400);

            base._SetColumnWidth(ldTranslate);
        }

        /// <summary>
        /// Like _SetColumnWidth, this passes only its own fixed captions to the base.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> ldTranslate = new Dictionary<string, string>();
            ldTranslate = new Dictionary<string, string>()
            {
                { "aviso", "Aviso" },
                { "numasi", "Asiento" },
                { "fecha", "Fecha" },
                { "cuenta", "Cuenta" },
                { "definicion", "Definición cuenta" },
                { "nombre", "Concepto" }

            };
            base._SetColumnCaptions(ldTranslate);
        }

        /// <summary>
        /// Same six columns, in the same order, as the width and caption maps.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                return new List<string>()
                {
                    "aviso",
                    "numasi",
                    "fecha",
                    "cuenta",
                    "definicion",
                    "nombre"


                };
            }

        }
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
        }

        public override void _RefreshScreen(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._RefreshScreen(toControlsFiltros, toControlsOpciones);
        }

        /// <summary>
        /// Runs one SQL query over the entry lines, joined to CUENTAS for the account name and
        /// congasing. It then blanks aviso and sets numasi only on the first line of each entry.
        /// </summary>
        public override DataTable _DataTable()
        {
            DataTable _dtTemp = new DataTable();
            string _lcFiltro_1 = string.Empty;
            string _lcFiltro_2 = string.Empty;
            string _lcOrden = "order by ";
            // Option value 1 sorts by date before number and line. Any other value sorts by number
            // and line only.
            int lcStatus = _Opcion_Entero("nNasientoFechacomb", 0);
            if (lcStatus != 0)
            {
                if (lcStatus == 1)
                {
                    _lcOrden += "a.fecha, ";
                }

               
            }

            _lcOrden += "a.numero, a.linea";

            // The date and entry-number filters are reused in both subqueries below, so all three
            // queries look at the same range of entries.
            _lcFiltro_1 += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "a", "fecha", _Operador_Condicional.And);
            _lcFiltro_2 += _Filtro_String(_Filtros, _Tipo_Filtro_String.Asiento, "a", "numero", _Operador_Condicional.And, false);

            // Drops every entry that already has a matching row in the EOS table, joined on asi.
            string tnFiltroNotIn = " AND a.numero NOT IN (SELECT a.numero " +
                                   " FROM " + SQLDatabase("GESTION", "asientos") + " a " +
                                   " INNER JOIN " + SQLDatabase("GESTION", "EOS") + " b ON a.asi=b.asi " +
                                   " WHERE " + brinoria.@global.EW_GLOBAL._Consolida("a.empresa", false, false, "") + _lcFiltro_1 + _lcFiltro_2 + ") ";

            string tcFiltro = "";
            foreach (string subcuenta in brinoria.@global.EW_GLOBAL._CtasGastosEOS)
            {
                // The same prefix list as ExisteCuentaEOSsinConceptoEnAsiento, here tested on the
                // account code of CUENTAS.
                tcFiltro += (!string.IsNullOrWhiteSpace(tcFiltro) ? " OR " : "") + "SUBSTRING(b.codigo, 1, 1) = " + SQLString(subcuenta);
            }
            foreach (string subcuenta in brinoria.@global.EW_GLOBAL._CtasIngresosEOS)
            {
                tcFiltro += (!string.IsNullOrWhiteSpace(tcFiltro) ? " OR " : "") + "SUBSTRING(b.codigo, 1, 1) = " + SQLString(subcuenta);
            }



            // Keeps only entries that have at least one line whose account starts with an EOS
            // expense or income prefix.
            string tnFiltroIn = " AND a.numero IN (SELECT a.numero " +
                                " FROM " + SQLDatabase("GESTION", "asientos") + " a " +
                                " INNER JOIN " + SQLDatabase("GESTION", "CUENTAS") + " b ON a.cuenta=b.codigo " +
                                " WHERE (" + tcFiltro + ") " + _lcFiltro_1 + _lcFiltro_2 + ") ";



            // aviso and numasi are selected as empty placeholders. The loop below fills or blanks
            // them, and notices are written later.
            DB.SQLExec(" SELECT '' as aviso, a.numero, '' as numasi, a.factura as factura, a.fecha, a.cuenta, b.congasing,  a.empresa, RTRIM(b.nombre) as definicion, RTRIM(a.definicion) as nombre, a.linea " +
            " FROM " + SQLDatabase("GESTION", "asientos") + " a " +
            " LEFT OUTER JOIN " + SQLDatabase("GESTION", "CUENTAS") + " b ON a.cuenta=b.codigo " +
            " WHERE " + brinoria.@global.EW_GLOBAL._Consolida("a.empresa", false, false, "") + _lcFiltro_1 + _lcFiltro_2 + tnFiltroNotIn + tnFiltroIn + _lcOrden, 
            ref _dtTemp, 0, false);

            //Dejamos el num asiento en blanco a todas las lineas menos a la primera
            int num_asiento = 0;
            foreach (DataRow lrRow in _dtTemp.Rows) {
                lrRow["aviso"] = System.DBNull.Value; 

                // Rows come sorted so that the lines of one entry are adjacent, and only the first
                // line of each entry gets numasi. For example, lines with numero 5, 5, 7 get
                // numasi "5", "", "7".
                if (Convert.ToInt32(lrRow["numero"].ToString()) != num_asiento) {
                    num_asiento = Convert.ToInt32(lrRow["numero"].ToString());
                    lrRow["numasi"] = num_asiento.ToString();
                }
            } 

            return _dtTemp;
     }



        /// <summary>
        /// Runs when the results form is shown, after the grid is bound.
        /// </summary>
        private void _FormListadoResultados_Shown(object sender, System.EventArgs e)
        {

            gridViewList grid = (gridViewList)_FormListadoResultados._FindControl("gridViewList1");

            if (grid != null)
            {
                int lnPos = 0;

                // lnPos indexes the grid rows in step with the bound table's rows, which assumes
                // both are in the same order. Continuation lines, with an empty numasi, get a
                // read-only check cell.
                foreach (object oasi in ((System.Data.DataTable)grid.DataSource).Rows)
                {
                    if (string.IsNullOrEmpty(((DataRow)oasi)["numasi"].ToString()))
                        grid.Rows[lnPos].Cells["CheckSelec"].ReadOnly = true;
                    lnPos++;
                }

                // These handlers undo any check that reaches a continuation line through editing,
                // header clicks, toggle-all or a mouse click.
                grid.CellValueChanged += new DataGridViewCellEventHandler(logrid_CellValueChanged);
                grid.CurrentCellDirtyStateChanged += new EventHandler(logrid_CurrentCellDirtyStateChanged);
                grid.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(logrid_ColumnHeaderMouseClick);
                grid._Event_ToggleSeleccionCheck += new _ToggleSeleccionCheck(logrid__Event_ToggleSeleccionCheck);
                grid.CellMouseClick += new DataGridViewCellMouseEventHandler(logrid__Evento_CheckSel_CellMouseClick);
                grid.DataError+= new DataGridViewDataErrorEventHandler(logrid_DataError);




            }
            grid.AutoSizeColumnsMode =  DataGridViewAutoSizeColumnsMode.Fill;
            grid.ReadOnly = true;


        }


        /// <summary>
        /// Any column header click runs the same cleanup as toggle-all, so a select-all never
        /// leaves continuation lines checked.
        /// </summary>
        private void logrid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

            gridViewList grid = (gridViewList)_FormListadoResultados._FindControl("gridViewList1");
            int _OldIndex = grid.Columns["CheckSelec"].Index;
            logrid__Event_ToggleSeleccionCheck(false);
        }

        /// <summary>
        /// Header clicks and toggle-all call this after the grid has set every check; it unchecks
        /// all continuation lines in both grid and original table, each table walked on its own.
        /// </summary>
        private void logrid__Event_ToggleSeleccionCheck(bool tlEstado)
        {
            gridViewList grid = (gridViewList)_FormListadoResultados._FindControl("gridViewList1");
            int idCheckSelec = grid.Columns["CheckSelec"].Index;
            string xNumasi = string.Empty;

            for (int itera = 0; itera < grid.Rows.Count; itera++)
            {
                if (String.IsNullOrWhiteSpace(Convert.ToString(grid.Rows[itera].Cells["numasi"].Value)))
                {
                    grid.Rows[itera].Cells["CheckSelec"].Value = false;
                }

            }
            DesmarcarLineasSinAsiento();



            _lMarcarDesmarcarDetalle = !_lMarcarDesmarcarDetalle;
        }

        /// <summary>
        /// Undoes a click on the check of a continuation line, reading the line from the grid row
        /// and unchecking continuation lines in the original table.
        /// </summary>
        private void logrid__Evento_CheckSel_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {


            // Clicks on the header row have a negative row index and are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }

            gridViewList gridList = (gridViewList)sender;

            // es una columna CheckSelec
            if (gridList.Columns[e.ColumnIndex] == gridList.Columns["CheckSelec"] && ((DataRowView)gridList.Rows[e.RowIndex].DataBoundItem) != null)
            {
                string _xNumasi = Convert.ToString(gridList.Rows[e.RowIndex].Cells["numasi"].Value);

                //Es una celda valida?
                if (gridList.CurrentCell != null && String.IsNullOrWhiteSpace(_xNumasi) && _ResultadoOriginal.Columns.Contains("CheckSelec"))
                {
                    DesmarcarLineasSinAsiento();
                    gridList.Rows[e.RowIndex].Cells["CheckSelec"].Value = false;
                }

            }


        }



        private void Grid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            gridViewList grid = (gridViewList)sender;

            if (grid.IsCurrentCellDirty)
            {
                grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Same check as the mouse-click handler, but it runs whenever a check value is committed.
        /// That covers changes made from the keyboard as well as by clicking.
        /// </summary>
        private void logrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            gridViewList gridList = (gridViewList)sender;

            // es una columna CheckSelec
            if (gridList.Columns[e.ColumnIndex] == gridList.Columns["CheckSelec"] && ((DataRowView)gridList.Rows[e.RowIndex].DataBoundItem) != null)
            {
                string _xNumasi = Convert.ToString(gridList.Rows[e.RowIndex].Cells["numasi"].Value);

                //Es una celda valida?
                if (gridList.CurrentCell != null && String.IsNullOrWhiteSpace(_xNumasi) && _ResultadoOriginal.Columns.Contains("CheckSelec"))
                {
                    DesmarcarLineasSinAsiento();
                    gridList.Rows[e.RowIndex].Cells["CheckSelec"].Value = false;
                }

            }


        }

        /// <summary>
        /// Commits the check box edit at once, so CellValueChanged fires on the click instead of
        /// when the cell loses focus.
        /// </summary>
        private void logrid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            gridViewList grid = (gridViewList)sender;

            if (grid.IsCurrentCellDirty)
            {
                grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Having this handler attached keeps the grid from showing its default data error dialog.
        /// Cancelling stops that error event from going further.
        /// </summary>
        private void logrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
        }


        #region --------------------------------------- Métodos privados ---------------------------------------




        /// <summary>
        /// Writes the same notice into the grid row and the original row. Both tables must agree so
        /// that colouring and printing show it.
        /// </summary>
        private void SetMessageToRow(DataRow rowGrid, DataRow rowDt, string tcMensaje = "")
        {
            rowGrid["aviso"] = tcMensaje;
            rowDt["aviso"] = tcMensaje;
        }

        /// <summary>
        /// Unchecks every row of _ResultadoOriginal that has a blank numasi. It expects the
        /// CheckSelec column to exist.
        /// </summary>
        private void DesmarcarLineasSinAsiento()
        {
            foreach (DataRow lrRow in _ResultadoOriginal.Rows)
            {
                if (String.IsNullOrWhiteSpace(Convert.ToString(lrRow["numasi"])))
                    lrRow["CheckSelec"] = false;
            }
        }



        private void ActualizarRegistros(DataRow rowGrid, DataRow rowDt, string codOperacion)
        {
            rowGrid["aviso"] = System.DBNull.Value;
            rowDt["aviso"] = System.DBNull.Value;
        }


        /// <summary>
        /// Forces the bar to its maximum and repaints it. It then waits half a second so the full
        /// bar is visible before the form closes.
        /// </summary>
        private void progressBarCerrar()
        {
            if (_oFrmProgreso != null)
            {
                ewprogressbar lProgressBar = _oFrmProgreso._ewprogressbar;

                if (lProgressBar.Value != lProgressBar.Maximum)
                {
                    lProgressBar.Value = lProgressBar.Maximum;
                }

                lProgressBar.Refresh();
                System.Threading.Thread.Sleep(500);

                _oFrmProgreso.Close();
            }
        }
        /// <summary>
        /// Creates a new progress form on each call and replaces the shared field. The caption and
        /// maximum are set before the form is shown.
        /// </summary>
        private void progressBarInicializar(string tcCaption = "Progreso", int tnValorMaximo = 100)
        {
            _oFrmProgreso = new frmProgreso();
            _oFrmProgreso._ValorMaximo = tnValorMaximo;
            _oFrmProgreso._CaptionProgreso = tcCaption;

            _oFrmProgreso._Show();
            _oFrmProgreso.BringToFront();
        }

        private void progressBarCambiarCaption(string tcCaption)
        {
            if (_oFrmProgreso != null)
            {
                _oFrmProgreso._CaptionProgreso = tcCaption;
            }
        }

        /// <summary>
        /// Advances the form's bar by one step through _PerformStep. Calls made before
        /// progressBarInicializar would hit a null form.
        /// </summary>
        private void notificarEstadoProceso(ref int tnTantoPorCiento)
        {

            //notificamos el estado actual del proceso al usuario.
            _oFrmProgreso._PerformStep();

        }

        private void AddColummsDt(ref DataTable dt)
        {
             dt.Columns.Add("aviso");
             dt.Columns.Add("num_asi");
             dt.Columns.Add("fecha");
             dt.Columns.Add("cuenta");
             dt.Columns.Add("definicón");
             dt.Columns.Add("nombre");
        }







        #endregion
    }
}
