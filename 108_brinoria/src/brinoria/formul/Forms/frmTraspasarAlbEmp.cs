/*
 * Moves all or part of one sales delivery note from the current company to another company chosen
 * in txtEmpresa. The note is loaded from a 12-character key into _Albaran, and its lines are bound
 * to a grid. The Load event then rejects notes that can't be moved and closes the form. The user
 * ticks rows and types units, boxes or weight to move, and CellValueChanged keeps those three
 * figures in proportion, within the line's own quantity, and spread over component lines. Series
 * and lot pickers store their choices in _Series and _Lotes. Every part of the form assumes that
 * grid row n is _Albaran._Lineas[n]. Aceptar checks the selection, quotas and password, then hands
 * per-row dictionaries to _Albaran_to_albaran.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.empresa;
using brinoria.usuario;
using brinoria.ewbase;
using brinoria.serie;
using brinoria.lote;
using brinoria.lote.Clases;
using brinoria.serie.Forms;
using brinoria.lote.Forms;
using brinoria.txtbox.UserControls;
using brinoria.docventatpv;
using NomColsLinea = brinoria.formul.Forms.frmTraspaso.NomColsLinea;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.formul.Forms
{
    public partial class frmTraspasarAlbEmp : FormDialog
    {
        #region Variables de permisos de acceso, Variables_Otros, etc...

        #region Propiedades con nombres variables
        /// <summary>
        /// Number part of the delivery note key: the ten characters after the two-character letter
        /// in _LoadDocVenta.
        /// </summary>
        public string _Numero
        {
            get
            {
                return _oNumAlbaran;
            }
            set
            {
                // Changing the number makes any loaded document stale, so the setter drops
                // _Albaran and a mismatched document can't be used.
                this._oNumAlbaran = value;
                _Albaran = null;
            }
        }

        /// <summary>
        /// Letter part of the delivery note key, the first two characters of the value given to
        /// _LoadDocVenta.
        /// </summary>
        public string _Letra
        {
            get
            {
                return _oLetraAlbaran;
            }
            set
            {
                this._oLetraAlbaran = value;
                _Albaran = null;
            }
        }

        /// <summary>
        /// Full key as letter plus number. Setting it does not just store text: it reloads the
        /// whole document through _LoadDocVenta.
        /// </summary>
        public string _NumAlbaran
        {
            get
            {
                // Yields an empty string when _LoadDocVenta rejected the key, and the Load event
                // tests exactly that to report a missing or badly formed number.
                return _Letra + _Numero;
            }
            set
            {
                _LoadDocVenta(value);
            }
        }
        #endregion

        /// <summary>
        /// Module switches are read from the global settings when the form is built. Weight and
        /// boxes stay fixed, and they decide which grid columns show and which transfer cells are
        /// filled or cleared.
        /// </summary>
        private readonly bool _trabajamosConPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Peso"));
        private readonly bool _trabajamosConCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Cajas"));
        /// <summary>
        /// Not readonly because the Load event narrows this flag, and the lots flag below, to notes
        /// that actually carry series or lots.
        /// </summary>
        private bool _trabajamosConSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Series"));
        private bool _trabajamosConLotes = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;
        /// <summary>
        /// Display masks for amounts, weights and units. Their _Mascara_Net format is used for grid
        /// columns and for the two total boxes.
        /// </summary>
        private ewMascara loMascaraImport = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total));
        private ewMascara loMascaraPeso = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_mascarapeso));
        private ewMascara loMascaraUds = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades));
        #endregion

        /// <summary>
        /// Backing fields for _Numero and _Letra. _LoadDocVenta reads these directly when it calls
        /// _Albaran._Load.
        /// </summary>
        private string _oNumAlbaran = string.Empty;
        private string _oLetraAlbaran = string.Empty;
        /// <summary>
        /// The delivery note being moved. It is null when the key was rejected or the load failed.
        /// Every exit path shown calls _DescargarDatos on it before closing.
        /// </summary>
        protected brinoria.docventatpv.obveVanTPV _Albaran;

        /// <summary>
        /// Set by CellClick when the user clicks the selection column, and cleared at the end of
        /// that column's CellValueChanged. While it is set, the nested value changes raised by
        /// filling or clearing transfer cells do not re-tick rows.
        /// </summary>
        private bool _lClickEnColSeleccion;
        /// <summary>
        /// Read as the index of the Sel. checkbox column, which _LoadGrid adds first, so index 0 is
        /// that column.
        /// </summary>
        private int _IndexColumnaSel;
        /// <summary>
        /// Series chosen per line, keyed by grid row index, which is also the position in
        /// _Albaran._Lineas. Passed as-is to _Albaran_to_albaran.
        /// </summary>
        public Dictionary<int, List<string>> _Series = new Dictionary<int, List<string>>();
        /// <summary>
        /// Lots chosen per line, keyed like _Series by row index, each Lote carrying its own units
        /// and weight.
        /// </summary>
        public Dictionary<int, List<Lote>> _Lotes = new Dictionary<int, List<Lote>>();

        /// <summary>
        /// Leaves no document loaded, so the Load event reports a missing delivery note number and
        /// closes the form.
        /// </summary>
        public frmTraspasarAlbEmp()
        {
            InitializeComponent();
            _Pantalla = "TRASALB";
        }
        /// <summary>
        /// A call with no argument binds to the parameterless constructor above, because C# prefers
        /// the overload that needs no defaulted parameters. This one is reached only with an
        /// explicit key.
        /// </summary>
        public frmTraspasarAlbEmp(string tcAlbaran = "")
        {
            InitializeComponent();
            // Loads the document and builds the grid before the form is shown, so the Load event
            // can already inspect _Albaran.
            _LoadDocVenta(tcAlbaran);
            _Pantalla = "TRASALB";
        }

        /// <summary>
        /// Runs the click rules on cell entry as well, so moving into a cell with the keyboard
        /// unlocks or locks the row just as a mouse click does.
        /// </summary>
        private void EwgridResultados_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            EwgridResultados_CellClick(sender, e);
        }

        /// <summary>
        /// Checks run one after another, and each is skipped once llContinuar is false, so only the
        /// first problem found is reported. The order is: key present, document loaded, not a
        /// ticket, zero _Arqueo, no invoice, no payments on account, and at least one target
        /// company listed.
        /// </summary>
        private void frmTraspasarAlbEmp_Load(object sender, EventArgs e)
        {
            bool llContinuar = true;

            // These filters are set before the company list is read below, so _DataTable reflects
            // them when it is counted.
            txtEmpresa._IncluirEmpresasConPassword = true;
            txtEmpresa._IncluirEmpresasConsolidadas = false;

            // An empty key means _LoadDocVenta rejected the value (not exactly 12 characters) or
            // the parameterless constructor was used.
            if (string.IsNullOrWhiteSpace(_NumAlbaran))
            {
                this._MessageBox("Se ha declarado el objeto sin número de albarán o este tiene un formato incorrecto.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                llContinuar = false;
            }

            // A well-formed key whose _Load failed leaves _Albaran null.
            if (llContinuar && _Albaran == null)
            {
                this._MessageBox("No se ha podido cargar el albarán " + _NumAlbaran + Environment.NewLine + "¿Puede ser que no exista?", MessageBoxButtons.OK, MessageBoxIcon.Error);
                llContinuar = false;
            }

            if (llContinuar)
            {
                // A _Tipo_Doc of 1 is treated as a ticket, and tickets can't go through this
                // transfer.
                if (Convert.ToDecimal(_Albaran._Cabecera._Tipo_Doc) == 1)
                {
                    _MessageBox("Este documento es un ticket." + Environment.NewLine + "No se puede utilizar este sistema para realizar traspasos entre empresas para documentos que son tickets.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    llContinuar = false;
                }

                // Any positive _Arqueo blocks the transfer.
                if (llContinuar && Convert.ToDecimal(_Albaran._Cabecera._Arqueo) > 0)
                {
                    _MessageBox("El albarán está arqueado." + Environment.NewLine + "No se puede realizar un traspaso entre empresas", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    llContinuar = false;
                }

                // A non-blank _Factura means the note is already invoiced.
                if (llContinuar && !string.IsNullOrWhiteSpace(_Albaran._Cabecera._Factura))
                {
                    string lcTexto = "El albarán " + _Numero.Trim();
                    // The letter is named in the message only when wl_Factser is on. Otherwise
                    // only the number is shown.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Factser")))
                    {
                        lcTexto += " de la serie " + _Letra.Trim();
                    }
                    lcTexto += " está facturado." + Environment.NewLine + "Este albarán no se puede traspasar a otra empresa.";
                    _MessageBox(lcTexto, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    llContinuar = false;
                }

                // Any non-zero total of entregas, positive or negative, blocks the transfer.
                if (llContinuar && _Albaran._TotalEntregas() != 0)
                {
                    string lcTexto = "El albarán tiene entregas a cuenta y no se puede traspasar a otra empresa.";
                    _MessageBox(lcTexto, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    llContinuar = false;
                }

                // No listed target company leaves nothing to transfer to.
                if (llContinuar && txtEmpresa._DataTable.Rows.Count <= 0)
                {
                    string lcTexto = "No existe ninguna empresa destino, con la misma configuración que la empresa actual, a la que podamos realizar el traspaso.";
                    _MessageBox(lcTexto, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    llContinuar = false;
                }
            }

            // Every failure releases the loaded document before closing. When _Albaran is null
            // there is nothing to release.
            if (!llContinuar)
            {
                if (_Albaran != null)
                {
                    _Albaran._DescargarDatos();
                }
                this.Close();
                return;
            }

            // From here on, the series and lots flags mean "module on and this note uses it".
            // Every later check of these flags relies on that narrower meaning.
            _trabajamosConSeries = _trabajamosConSeries && _Albaran._Contiene_Series();
            _trabajamosConLotes = _trabajamosConLotes && _Albaran._Contiene_Lotes();

            //Ponemos visibilidad de tsmVerSeries y tsmVerLotes
            if (!_trabajamosConSeries)
            {
                tsmVerSeries.Visible = false;
            }

            // The lots menu item is hidden when lots are off. Otherwise it is labelled partidas or
            // lotes according to wl_torbetro, the same switch the lot messages use.
            if (!_trabajamosConLotes)
            {
                tsmVerLotes.Visible = false;
            }
            else if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
            {
                tsmVerLotes.Text = "Ver partidas";
            }
            else
            {
                tsmVerLotes.Text = "Ver lotes";
            }

            // With both items hidden, the separator above the selection items would be left
            // stranded, so it is hidden too.
            if (!_trabajamosConSeries && !_trabajamosConLotes)
            {
                toolStripSeparator2.Visible = false;
            }

            this.ewgridResultados.BorderStyle = BorderStyle.FixedSingle;
        }

        /// <summary>
        /// Shrinks the grid and the form to fit when there are fewer rows than tnNumRegs (25 by
        /// default). The row heights plus the header height, plus 2 pixels, become the grid's
        /// client height, and the form loses the height the grid gave up.
        /// </summary>
        private void _ResizeForm(int tnNumRegs = 25)
        {
            if (this.ewgridResultados.Rows.Count < tnNumRegs)
            {
                int lnGridHeight = ewgridResultados.Height;
                int lnAlto = 0;
                // Example: 3 rows of 22 pixels and a 25-pixel header give 91, so the grid client
                // height becomes 93.
                foreach (DataGridViewRow row in this.ewgridResultados.Rows)
                {
                    lnAlto += row.Height;
                }
                lnAlto += this.ewgridResultados.ColumnHeadersHeight;
                int lnAncho = this.ewgridResultados.Width;
                this.ewgridResultados.ClientSize = new System.Drawing.Size(lnAncho, lnAlto + 2);
                // With the grid's outer height at 483 and its new client height at 93, the form
                // becomes 390 pixels shorter.
                int lnNewHeight = this.Height - (lnGridHeight - this.ewgridResultados.ClientSize.Height);
                this.MinimumSize = new System.Drawing.Size(this.MinimumSize.Width, lnNewHeight);
                // Making MaximumSize equal to MinimumSize locks the form at the new height and at
                // the minimum width.
                this.MaximumSize = this.MinimumSize;
                this.Height = lnNewHeight;
                this.CenterToScreen();
            }
        }

        #region EVENTOS DE SELECCION VISUAL DE LA PANTALLA
        /// <summary>
        /// Checks only the three transfer columns. A blank entry is accepted and later read as
        /// zero. A non-numeric entry is rejected: CancelEdit restores the old value and e.Cancel
        /// keeps focus in the cell.
        /// </summary>
        private void EwgridResultados_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            decimal value;
            int lnColInd_Ud = this.ewgridResultados.Columns[NomColsLinea._Traspasar_Unidades.ToString()].Index;
            int lnColInd_Peso = this.ewgridResultados.Columns[NomColsLinea._Traspasar_Peso.ToString()].Index;
            int lnColInd_Cajas = this.ewgridResultados.Columns[NomColsLinea._Traspasar_Cajas.ToString()].Index;
            if (e.ColumnIndex == lnColInd_Ud || e.ColumnIndex == lnColInd_Peso || e.ColumnIndex == lnColInd_Cajas)
            {
                // decimal.TryParse uses the current culture, so the decimal separator typed must
                // match it.
                if (!string.IsNullOrWhiteSpace(e.FormattedValue.ToString()) && !decimal.TryParse(e.FormattedValue.ToString(), out value))
                {
                    FUNCTIONS._MessageBox("Por favor, introduzca un valor numérico válido.", this);
                    this.ewgridResultados.CancelEdit();
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// A right click selects the row under the cursor and makes its first cell current. The
        /// context menu, the series and lot pickers and the menu actions all work on
        /// SelectedRows[0], so they act on the row that was clicked.
        /// </summary>
        private void EwgridResultados_MouseDown(object sender, MouseEventArgs e)
        {
            //Coordenadas de la tabla en pixeles
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo hit = this.ewgridResultados.HitTest(e.X, e.Y);

                // RowIndex is -1 on the header or on empty space, and then the selection stays as
                // it was.
                if (hit.RowIndex >= 0)
                {
                    this.ewgridResultados.ClearSelection();
                    this.ewgridResultados.Rows[hit.RowIndex].Selected = true;
                    this.ewgridResultados.CurrentCell = this.ewgridResultados.Rows[hit.RowIndex].Cells[0];
                }
            }
        }

        /// <summary>
        /// DataBindingComplete fires on every rebinding, so the name check stops a second OPCIONES
        /// button column from being added.
        /// </summary>
        private void EwgridResultados_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            if (this.ewgridResultados.Columns["OPCIONES"] == null)
            {
                // The button shows "..." in every row through UseColumnTextForButtonValue.
                // Inserting at Columns.Count places it after the bound columns.
                DataGridViewButtonColumn dgvBtnOpciones = new DataGridViewButtonColumn
                {
                    Name = "OPCIONES",
                    HeaderText = "Opciones",
                    Text = "...",
                    ToolTipText = "Opciones",
                    DefaultCellStyle = { Padding = new Padding(20, 1, 20, 1) },
                    DisplayIndex = this.ewgridResultados.Columns.Count + 1,
                    Visible = true,
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells,
                    UseColumnTextForButtonValue = true,
                    ContextMenuStrip = this.ctMenuStrip
                };
                this.ewgridResultados.Columns.Insert(this.ewgridResultados.Columns.Count, dgvBtnOpciones);
            }
        }

        /// <summary>
        /// Locks the clicked row first, then reopens it only where editing makes sense. Any row can
        /// be edited from the selection column. On article lines (non-blank _TipoIva), a row also
        /// opens from a transfer column whose matching line quantity is non-zero. Comment lines
        /// open only through the selection column.
        /// </summary>
        private void EwgridResultados_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            string lcColName;
            bool llTraspasarLinea = false;

            if (e.RowIndex >= 0)
            {
                DataGridViewRow loRow = this.ewgridResultados.Rows[e.RowIndex];
                // Row-level ReadOnly overrides the column settings from _LoadGrid, so a row starts
                // every click locked.
                loRow.ReadOnly = true;

                // Negative lines that carry series or lots can't be moved. The handler returns
                // before unlocking anything, so the row stays locked.
                if (_trabajamosConSeries || _trabajamosConLotes)
                {
                    if (LineaNegativaConSeriesoLotes(this.ewgridResultados.Rows[e.RowIndex], e.RowIndex))
                    {
                        _MessageBox("Esta linea es un abono y tiene series o lotes asignados, no se puede traspasar una línea de estas características.",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return;
                    }
                }

                if (e.ColumnIndex == this._IndexColumnaSel)
                {
                    _lClickEnColSeleccion = true;
                    loRow.ReadOnly = false;
                }
                else
                {
                    _lClickEnColSeleccion = false;
                }


                if (!String.IsNullOrWhiteSpace(((obveVanLinTPV)this.ewgridResultados.Rows[e.RowIndex].DataBoundItem)._TipoIva))
                {
                    lcColName = this.ewgridResultados.Columns[e.ColumnIndex].Name;

                    decimal lnPesoLin = 0;
                    // TieneValor guards GetPeso, which, unlike GetUnidades, has no fallback to
                    // zero for a blank cell.
                    if (this.TieneValor(loRow, NomColsLinea._Peso.ToString()))
                    {
                        lnPesoLin = Convert.ToDecimal(this.GetPeso(loRow));
                    }

                    if (this.TieneValor(loRow, NomColsLinea._Unidades.ToString()))
                    {
                        Convert.ToDecimal(this.GetUnidades(loRow));
                    }

                    if (this.TieneValor(loRow, NomColsLinea._Traspasar_Unidades.ToString()))
                    {
                        Convert.ToDecimal(this.GetUnidadesTraspaso(loRow));
                    }

                    // Example: a line with 5 units and no weight unlocks from Tras. units, but a
                    // click on Tras.Peso leaves it locked.
                    if (this.EsLaColumnaDeTraspasarUnidades(lcColName)
                        && Convert.ToDecimal(GetUnidades(loRow)) != 0)
                    {
                        llTraspasarLinea = true;
                    }

                    if (this.EsLaColumnaDeTraspasarCajas(lcColName)
                        && Convert.ToDecimal(GetCajas(loRow)) != 0)
                    {
                        llTraspasarLinea = true;
                    }

                    if (this.EsLaColumnaDeTraspasarPeso(lcColName)
                        && lnPesoLin != 0)
                    {
                        llTraspasarLinea = true;
                    }

                    if (llTraspasarLinea)
                    {
                        loRow.ReadOnly = false;
                    }
                }

                // The OPCIONES button opens the same context menu at the cursor, converted to grid
                // coordinates.
                if (this.ewgridResultados.Columns[e.ColumnIndex].Name == "OPCIONES")
                {
                    Point loPoint1 = this.ewgridResultados.PointToClient(Cursor.Position);
                    this.ctMenuStrip.Show(this.ewgridResultados, loPoint1);
                }
            }
        }

        /// <summary>
        /// Central rule engine for the grid. It runs for every committed change, including the ones
        /// it makes itself, because it stays subscribed while it writes cells. The selection column
        /// fills or clears transfer cells. Transfer columns are checked against the line and
        /// converted into each other. Weight and unit edits also spread to component lines. Every
        /// path that doesn't return early ends by refreshing totals and menu texts.
        /// </summary>
        private void EwgridResultados_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                DataGridViewRow loRow = this.ewgridResultados.Rows[e.RowIndex];
                DataGridViewColumn loColumn = this.ewgridResultados.Columns[e.ColumnIndex];

                // A null value skips everything, totals included. A blank string does not, and
                // below it is read as zero on article lines.
                if (loRow.Cells[e.ColumnIndex].Value != null)
                {
                    string lcValueNew = loRow.Cells[e.ColumnIndex].Value.ToString();

                    // Selection column: unticking clears the transfer cells, and ticking fills any
                    // that are still empty with the line's full quantity.
                    if (loColumn.Index == _IndexColumnaSel)
                    {
                        if (_trabajamosConSeries || _trabajamosConLotes)
                        {
                            if (LineaNegativaConSeriesoLotes(loRow, e.RowIndex))
                            {
                                return;
                            }
                        }

                        // Transfer units are always cleared. Weight and boxes are cleared only
                        // when their module is on.
                        if (!Convert.ToBoolean(lcValueNew))
                        {
                            if (_trabajamosConPeso)
                            {
                                this.SetPesoTraspaso(loRow, "");
                            }

                            if (_trabajamosConCajas)
                            {
                                this.SetCajasTraspaso(loRow, "");
                            }

                            this.SetUnidadesTraspaso(loRow, "");
                        }
                        else
                        {
                            // Existing transfer values are kept, so ticking a row after typing a
                            // partial quantity does not overwrite it.
                            if (!this.TieneValor(loRow, NomColsLinea._Traspasar_Unidades.ToString()))
                            {
                                this.SetUnidadesTraspaso(loRow, this.GetUnidades(loRow));
                            }

                            // Weight is copied only when the line has weight. The same holds for
                            // boxes below.
                            if (_trabajamosConPeso
                                && Convert.ToDecimal(loRow.Cells[NomColsLinea._Peso.ToString()].Value) != 0
                                && !this.TieneValor(loRow, NomColsLinea._Traspasar_Peso.ToString()))
                            {
                                loRow.Cells[NomColsLinea._Traspasar_Peso.ToString()].Value = loRow.Cells[NomColsLinea._Peso.ToString()].Value;
                            }

                            if (_trabajamosConCajas
                                && Convert.ToDecimal(loRow.Cells[NomColsLinea._Cajas.ToString()].Value) != 0
                                && !this.TieneValor(loRow, NomColsLinea._Traspasar_Cajas.ToString()))
                            {
                                loRow.Cells[NomColsLinea._Traspasar_Cajas.ToString()].Value = loRow.Cells[NomColsLinea._Cajas.ToString()].Value;
                            }
                        }
                    }


                    // The quantity rules below apply only to article lines. Comment lines, which
                    // have a blank _TipoIva, go straight to the totals.
                    obveVanLinTPV loLin = (obveVanLinTPV)loRow.DataBoundItem;

                    if (!string.IsNullOrWhiteSpace(loLin._TipoIva))
                    {
                        // A cleared cell counts as zero, so every later parse gets a number.
                        if (string.IsNullOrWhiteSpace(lcValueNew))
                        {
                            lcValueNew = "0";
                        }

                        if (!string.IsNullOrWhiteSpace(lcValueNew))
                        {
                            // A line with an origin document (_Doc above zero or a non-blank
                            // _Doc_Num) moves either all or nothing. Any non-zero value other than
                            // the line's full quantity is reset to the full figure and a warning
                            // is shown. Example: on a 10-unit line, typing 4 becomes 10 again,
                            // while 0 and 10 are kept.
                            if (loLin._Doc > 0 || !string.IsNullOrWhiteSpace(loLin._Doc_Num))
                            {
                                bool llMostrarMensaje = false;
                                if (this.EsLaColumnaDeTraspasarUnidades(loColumn))
                                {
                                    decimal lnUds = Convert.ToDecimal(lcValueNew);
                                    if (lnUds != 0 && lnUds.CompareTo(Convert.ToDecimal(this.GetUnidades(loRow))) != 0)
                                    {
                                        llMostrarMensaje = true;
                                        this.SetUnidadesTraspaso(loRow, this.GetUnidades(loRow));
                                    }
                                }

                                if (this.EsLaColumnaDeTraspasarCajas(loColumn))
                                {
                                    decimal lnCajas = Convert.ToDecimal(lcValueNew);
                                    if (lnCajas != 0 && lnCajas.CompareTo(Convert.ToDecimal(this.GetCajas(loRow))) != 0)
                                    {
                                        llMostrarMensaje = true;
                                        this.SetCajasTraspaso(loRow, this.GetCajas(loRow));
                                    }
                                }

                                if (this.EsLaColumnaDeTraspasarPeso(loColumn))
                                {
                                    decimal lnPeso = Convert.ToDecimal(lcValueNew);
                                    if (lnPeso != 0 && lnPeso.CompareTo(Convert.ToDecimal(this.GetPeso(loRow))) != 0)
                                    {
                                        llMostrarMensaje = true;
                                        this.SetPesoTraspaso(loRow, this.GetPeso(loRow));
                                    }
                                }

                                // The reset above raises this handler again with the full value,
                                // and that call does the conversions. This call stops after the
                                // warning.
                                if (llMostrarMensaje)
                                {
                                    _MessageBox("Las líneas que tienen documento orígen no admiten traspaso parcial.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }

                            // Absolute values are compared so negative (return) lines work.
                            // Example: on a line of -6 units, -4 is accepted and -8 is reset to
                            // -6.
                            if (this.EsLaColumnaDeTraspasarUnidades(loColumn))
                            {
                                if (Math.Abs(Convert.ToDecimal(lcValueNew))
                                    > Math.Abs(Convert.ToDecimal(loRow.Cells[NomColsLinea._Unidades.ToString()].Value)))
                                {
                                    _MessageBox("Las unidades de traspaso no pueden ser mayores que las de la propia linea.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    this.SetUnidadesTraspaso(loRow, this.GetUnidades(loRow));

                                    return;
                                }
                                else if (Convert.ToDecimal(lcValueNew) < 0 && this.LineaNegativaConSeriesoLotes(loRow, e.RowIndex))
                                {
                                    // A negative quantity on a negative line with series or lots
                                    // unticks the row and clears the cell, because such lines
                                    // can't be moved.
                                    loRow.Cells[_IndexColumnaSel].Value = false;
                                    this.SetUnidadesTraspaso(loRow, "");
                                    return;
                                }
                                else
                                {
                                    if (Convert.ToDecimal(loRow.Cells[NomColsLinea._Peso.ToString()].Value) != 0
                                        && Convert.ToDecimal(loRow.Cells[NomColsLinea._Unidades.ToString()].Value) != 0)
                                    {
                                        // The weight follows the units proportionally. Example:
                                        // moving 4 of 10 units on a line weighing 25 sets 10 as
                                        // the weight to move. The non-zero checks guard the
                                        // multiplier and the divisor, the line's unit
                                        // count.
                                        loRow.Cells[NomColsLinea._Traspasar_Peso.ToString()].Value = Convert.ToDecimal(lcValueNew)
                                                                                                     * Convert.ToDecimal(loRow.Cells[NomColsLinea._Peso.ToString()].Value)
                                                                                                     / Convert.ToDecimal(loRow.Cells[NomColsLinea._Unidades.ToString()].Value);
                                    }

                                    // The pickers below read the selected row, not e.RowIndex. MouseDown
                                    // and CellEnter keep the two the same while the user edits.
                                    if (this._trabajamosConSeries && _Albaran._Lineas[e.RowIndex].__Contiene_Series())
                                    {
                                        // A partial quantity (line units above the entered value)
                                        // empties this line's series and opens the picker for the
                                        // transfer units. Example: entering 3 on a 10-unit line
                                        // opens the picker for 3 units. Entering the full 10
                                        // records every series of the line instead.
                                        if (Convert.ToDecimal(loRow.Cells[NomColsLinea._Unidades.ToString()].Value) > Convert.ToDecimal(lcValueNew))
                                        {
                                            // An empty list, not null, so the picker starts with
                                            // no series chosen rather than with all of them.
                                            this._AsignarSeries(e.RowIndex, new List<string>());
                                            string lcUnidades = Convert.ToString(this.ewgridResultados.SelectedRows[0].Cells[NomColsLinea._Traspasar_Unidades.ToString()].Value);
                                            if (string.IsNullOrWhiteSpace(lcUnidades))
                                            {
                                                lcUnidades = "0";
                                            }

                                            decimal lnUnidades = Convert.ToDecimal(lcUnidades);
                                            this._ShowFrmTraspasoSeries(lnUnidades);
                                        }
                                        else
                                        {
                                            this._AsignarSeries(e.RowIndex, null);
                                        }
                                    }

                                    if (this._trabajamosConLotes && _Albaran._Lineas[e.RowIndex].__Contiene_Lotes())
                                    {
                                        if (Convert.ToDecimal(loRow.Cells[NomColsLinea._Unidades.ToString()].Value) > Convert.ToDecimal(lcValueNew))
                                        {
                                            // Records every lot of the line, each with the entered
                                            // units and zero weight, before opening the picker. If
                                            // the picker returns a choice, that choice replaces
                                            // this entry.
                                            this._AsignarLotes(e.RowIndex, null, Convert.ToDecimal(lcValueNew), 0);

                                            string lcUnidades = Convert.ToString(this.ewgridResultados.SelectedRows[0].Cells[NomColsLinea._Traspasar_Unidades.ToString()].Value);
                                            if (string.IsNullOrWhiteSpace(lcUnidades))
                                            {
                                                lcUnidades = "0";
                                            }

                                            decimal lnUnidades = Convert.ToDecimal(lcUnidades);
                                            this._ShowFrmTraspasoLotes(lnUnidades);
                                        }
                                        else
                                        {
                                            // A full quantity records every lot of the line, each
                                            // with zero units and zero weight.
                                            this._AsignarLotes(e.RowIndex, null, 0, 0);
                                        }
                                    }
                                }
                            }

                            // Boxes follow the same limit and negative-line checks as units.
                            if (this.EsLaColumnaDeTraspasarCajas(loColumn))
                            {
                                if (Math.Abs(Convert.ToDecimal(lcValueNew))
                                    > Math.Abs(Convert.ToDecimal(loRow.Cells[NomColsLinea._Cajas.ToString()].Value)))
                                {
                                    _MessageBox("El número de cajas a traspasar no puede ser superior al número de cajas de la propia linea.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    this.SetCajasTraspaso(loRow, this.GetCajas(loRow));

                                    return;
                                }
                                else if (Convert.ToDecimal(lcValueNew) < 0 && this.LineaNegativaConSeriesoLotes(loRow, e.RowIndex))
                                {
                                    loRow.Cells[_IndexColumnaSel].Value = false;
                                    this.SetCajasTraspaso(loRow, "");
                                    return;
                                }
                                else
                                {
                                    // Boxes are converted to units in proportion to the line.
                                    // Example: 1 of 4 boxes on a 48-unit line gives 12 units.
                                    // Writing the units raises this handler again for the units
                                    // column, so weight and series or lots follow from the new
                                    // units. Lines without boxes convert nothing.
                                    if (Convert.ToDecimal(this.GetCajas(loRow)) != 0)
                                    {
                                        this.SetUnidadesTraspaso(loRow, Convert.ToDecimal(lcValueNew)
                                                                        * Convert.ToDecimal(this.GetUnidades(loRow))
                                                                        / Convert.ToDecimal(this.GetCajas(loRow)));
                                    }
                                }
                            }

                            // Weight uses the same limit and negative-line checks, through
                            // GetPeso.
                            if (this.EsLaColumnaDeTraspasarPeso(loColumn))
                            {
                                if (Math.Abs(Convert.ToDecimal(lcValueNew))
                                    > Math.Abs(Convert.ToDecimal(this.GetPeso(loRow))))
                                {
                                    _MessageBox("El peso a traspasar no pueden ser mayor que el peso de la propia linea.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    this.SetPesoTraspaso(loRow, this.GetPeso(loRow));

                                    return;
                                }
                                else if (Convert.ToDecimal(lcValueNew) < 0 && this.LineaNegativaConSeriesoLotes(loRow, e.RowIndex))
                                {
                                    loRow.Cells[_IndexColumnaSel].Value = false;
                                    this.SetPesoTraspaso(loRow, "");
                                    return;
                                }
                                else
                                {
                                    // Moving the full weight moves the full units exactly, with no
                                    // rounding from division.
                                    if (Convert.ToDecimal(lcValueNew) == Convert.ToDecimal(loRow.Cells[NomColsLinea._Peso.ToString()].Value))
                                    {
                                        this.SetUnidadesTraspaso(loRow, this.GetUnidades(loRow));
                                    }
                                    else if (Convert.ToDecimal(loRow.Cells[NomColsLinea._Peso.ToString()].Value) != 0)
                                    {
                                        // Otherwise units follow weight in proportion. Example: 10
                                        // of 25 kg on a 10-unit line gives 4 units. A line with
                                        // zero weight leaves units unchanged.
                                        loRow.Cells[NomColsLinea._Traspasar_Unidades.ToString()].Value = Convert.ToDecimal(lcValueNew) * Convert.ToDecimal(loRow.Cells[NomColsLinea._Unidades.ToString()].Value) / Convert.ToDecimal(loRow.Cells[NomColsLinea._Peso.ToString()].Value);
                                    }
                                }
                            }

                            // Units or weight on a line without series or lots spread to that
                            // line's components. The line needs a non-blank _Escandal, and "LIN"
                            // must be absent from it or found only at its first position.
                            // Component lines themselves carry the key followed by LIN.
                            if (this.EsLaColumnaDeTraspasarPeso(loColumn)
                                || this.EsLaColumnaDeTraspasarUnidades(loColumn))
                            {
                                if (!this._trabajamosConSeries || !loLin.__Contiene_Series())
                                {
                                    if (!this._trabajamosConLotes || !loLin.__Contiene_Lotes())
                                    {
                                        if (!string.IsNullOrWhiteSpace(loLin._Escandal) && loLin._Escandal.IndexOf("LIN") <= 0)
                                        {
                                            this.ActualizarLineasComponentes(loLin, loColumn, loRow);
                                        }
                                    }
                                }
                            }

                            // Edits typed into transfer cells tick their rows. During a
                            // selection-column change this is skipped, so clearing a row does not
                            // re-tick it through the nested events.
                            if (!this._lClickEnColSeleccion)
                            {
                                this.ActualizarChecksSeleccion();
                            }
                        }
                    }

                    // Totals and menu texts are refreshed after every accepted change. The early
                    // returns above skip this, and the nested change they raise does the refresh.
                    this.ActualizaTotalTraspaso();
                    this._SetTodasLineas();

                    // The flag lives only for the selection-column change that CellClick
                    // announced, including the nested changes it set off.
                    if (loColumn.Index == _IndexColumnaSel)
                    {
                        _lClickEnColSeleccion = false;
                    }
                }
            }
        }

        /// <summary>
        /// Column tests compare by name against NomColsLinea, so they keep working when columns are
        /// reordered or hidden.
        /// </summary>
        private bool EsLaColumnaDeTraspasarUnidades(DataGridViewColumn currentCol)
        {
            return this.EsLaColumnaDeTraspasarUnidades(currentCol.Name);
        }

        private bool EsLaColumnaDeTraspasarUnidades(string columnName)
        {
            return columnName == NomColsLinea._Traspasar_Unidades.ToString();
        }

        private bool EsLaColumnaDeTraspasarPeso(DataGridViewColumn currentCol)
        {
            return this.EsLaColumnaDeTraspasarPeso(currentCol.Name);
        }

        private bool EsLaColumnaDeTraspasarPeso(string columnName)
        {
            return columnName == NomColsLinea._Traspasar_Peso.ToString();
        }

        private bool EsLaColumnaDeTraspasarCajas(DataGridViewColumn currentCol)
        {
            return this.EsLaColumnaDeTraspasarCajas(currentCol.Name);
        }

        private bool EsLaColumnaDeTraspasarCajas(string columnName)
        {
            return columnName == NomColsLinea._Traspasar_Cajas.ToString();
        }

        /// <summary>
        /// A cell has a value when it is not null and not blank. A zero counts as a value.
        /// </summary>
        private bool TieneValor(DataGridViewRow row, string columnName)
        {
            return (row.Cells[columnName].Value != null
                    && !string.IsNullOrWhiteSpace(row.Cells[columnName].Value.ToString()));
        }

        /// <summary>
        /// Returns the line units boxed as a decimal, with a blank cell read as 0.
        /// </summary>
        private object GetUnidades(DataGridViewRow row)
        {
            string loValue = row.Cells[NomColsLinea._Unidades.ToString()].Value.ToString();
            return string.IsNullOrWhiteSpace(loValue) ? 0M : Convert.ToDecimal(loValue);
        }

        private object GetCajas(DataGridViewRow row)
        {
            string loValue = row.Cells[NomColsLinea._Cajas.ToString()].Value.ToString();
            return string.IsNullOrWhiteSpace(loValue) ? 0M : Convert.ToDecimal(loValue);
        }

        /// <summary>
        /// No blank fallback here: the weight cell must hold a number or a decimal value, so
        /// callers check it first or read it from the bound line.
        /// </summary>
        private object GetPeso(DataGridViewRow row)
        {
            return Convert.ToDecimal(row.Cells[NomColsLinea._Peso.ToString()].Value.ToString());
        }

        private object GetUnidadesTraspaso(DataGridViewRow row)
        {
            string loValue = row.Cells[NomColsLinea._Traspasar_Unidades.ToString()].Value.ToString();
            return string.IsNullOrWhiteSpace(loValue) ? 0M : Convert.ToDecimal(loValue);
        }

        private void SetUnidadesTraspaso(DataGridViewRow row, object value)
        {
            row.Cells[NomColsLinea._Traspasar_Unidades.ToString()].Value = value;
        }

        /// <summary>
        /// Blank reads as 0, so a cleared Tras.Peso gives a zero ratio in
        /// ActualizarLineasComponentes.
        /// </summary>
        private object GetPesoTraspaso(DataGridViewRow row)
        {
            string loValue = row.Cells[NomColsLinea._Traspasar_Peso.ToString()].Value.ToString();
            return string.IsNullOrWhiteSpace(loValue) ? 0M : Convert.ToDecimal(loValue);
        }

        private void SetPesoTraspaso(DataGridViewRow row, object value)
        {
            row.Cells[NomColsLinea._Traspasar_Peso.ToString()].Value = value;
        }

        /// <summary>
        /// Like GetPeso, this has no fallback for a blank cell.
        /// </summary>
        private object GetCajasTraspaso(DataGridViewRow row)
        {
            return Convert.ToDecimal(row.Cells[NomColsLinea._Traspasar_Cajas.ToString()].Value.ToString());
        }

        private void SetCajasTraspaso(DataGridViewRow row, object value)
        {
            row.Cells[NomColsLinea._Traspasar_Cajas.ToString()].Value = value;
        }

        /// <summary>
        /// Spreads the parent line's moved share to its component lines. The ratio is moved weight
        /// over line weight when weight was edited, otherwise moved units over line units. Each
        /// component then gets its own weight, or its units when it has no weight, multiplied by
        /// that ratio.
        /// </summary>
        private void ActualizarLineasComponentes(obveVanLinTPV toLineaPrin, DataGridViewColumn toCol, DataGridViewRow toRow)
        {
            // The parent's key is trimmed here, and component keys are matched below as this key
            // plus LIN, padded with spaces to 30 characters.
            string lcClaveLinPrin = toLineaPrin._Escandal.Trim();
            decimal lnRatio = 0;

            if (this.EsLaColumnaDeTraspasarPeso(toCol))
            {
                decimal lnPeso = toLineaPrin._Peso;
                if (lnPeso == 0)
                {
                    return;
                }

                // A zero-weight line has no ratio to share, so the method returns before dividing.
                // Units are handled the same way below.
                lnRatio = Convert.ToDecimal(this.GetPesoTraspaso(toRow)) / lnPeso;
            }
            else
            {
                decimal lnUnidades = toLineaPrin._Unidades;
                if (lnUnidades == 0)
                {
                    return;
                }

                // Example: moving 1 of 2 units gives 0.5, so a component of 6 units gets 3 to
                // move.
                lnRatio = Convert.ToDecimal(this.GetUnidadesTraspaso(toRow)) / lnUnidades;
            }

            // The line position doubles as the grid row index, which holds because the grid is
            // bound to this same list.
            int lnIndxLinea = 0;
            foreach (obveVanLinTPV loLinea in _Albaran._Lineas)
            {
                if (loLinea._Escandal == (lcClaveLinPrin + "LIN").PadRight(30))
                {
                    DataGridViewRow loRow = this.ewgridResultados.Rows[lnIndxLinea];
                    if (loLinea._Peso != 0)
                    {
                        //Al atributo loLinea._Peso le desencadena el evento CellValueChange, para que no se produzca
                        //esto lo desactivamos mientras dura la siguiente instruccion.
                        this.ewgridResultados.CellValueChanged -= EwgridResultados_CellValueChanged;
                        loRow.Cells[NomColsLinea._Traspasar_Peso.ToString()].Value = (object)(loLinea._Peso * lnRatio);
                        this.ewgridResultados.CellValueChanged += EwgridResultados_CellValueChanged;
                    }
                    else
                    {
                        //Al atributo loLinea._Unidades le desencadena el evento CellValueChange, para que no se produzca
                        //esto lo desactivamos mientras dura la siguiente instruccion.
                        this.ewgridResultados.CellValueChanged -= EwgridResultados_CellValueChanged;
                        loRow.Cells[NomColsLinea._Traspasar_Unidades.ToString()].Value = loLinea._Unidades * lnRatio;
                        this.ewgridResultados.CellValueChanged += EwgridResultados_CellValueChanged;
                    }
                }
                lnIndxLinea++;
            }
        }

        /// <summary>
        /// A line counts as negative when its units, or its weight or boxes while those modules are
        /// on, are below zero. Such a line is reported only if it also carries series or lots, and
        /// series are checked before lots. A null row gives false.
        /// </summary>
        private bool LineaNegativaConSeriesoLotes(DataGridViewRow toRow, int tnRowIndex)
        {
            if (toRow == null)
            {
                return false;
            }

            bool llLineaNegativaConSeriesoLotes = false;

            if ((this._trabajamosConPeso && Convert.ToDecimal(toRow.Cells[NomColsLinea._Peso.ToString()].Value) < 0)
                || (this._trabajamosConCajas && Convert.ToDecimal(toRow.Cells[NomColsLinea._Cajas.ToString()].Value) < 0)
                || Convert.ToDecimal(toRow.Cells[NomColsLinea._Unidades.ToString()].Value) < 0)
            {
                // Comprobamos si la línea tiene series o lotes
                if (this._trabajamosConSeries)
                {
                    // tnRowIndex must be the grid row index, which equals the position in
                    // _Albaran._Lineas.
                    llLineaNegativaConSeriesoLotes = _Albaran._Lineas[tnRowIndex].__Contiene_Series();
                }

                if (!llLineaNegativaConSeriesoLotes && this._trabajamosConLotes)
                {
                    llLineaNegativaConSeriesoLotes = _Albaran._Lineas[tnRowIndex].__Contiene_Lotes();
                }
            }

            return llLineaNegativaConSeriesoLotes;
        }

        /// <summary>
        /// Only ticks and never unticks. A row with any of the three transfer cells filled is
        /// ticked. Ticking raises the selection-column change, which then fills any transfer cell
        /// still empty from the line.
        /// </summary>
        private void ActualizarChecksSeleccion()
        {
            bool llTieneValorEnUds = false;
            bool llTieneValorEnPeso = false;
            bool llTieneValorEnCajas = false;

            foreach (DataGridViewRow loRow in ewgridResultados.Rows)
            {
                llTieneValorEnUds = this.TieneValor(loRow, NomColsLinea._Traspasar_Unidades.ToString());
                llTieneValorEnPeso = this.TieneValor(loRow, NomColsLinea._Traspasar_Peso.ToString());
                llTieneValorEnCajas = this.TieneValor(loRow, NomColsLinea._Traspasar_Cajas.ToString());

                if (llTieneValorEnUds || llTieneValorEnPeso || llTieneValorEnCajas)
                {
                    if (loRow.Cells[_IndexColumnaSel].Value == null || !Convert.ToBoolean(loRow.Cells[_IndexColumnaSel].Value))
                    {
                        loRow.Cells[_IndexColumnaSel].Value = true;
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes both totals from the grid. The note total adds every row's amount. The
        /// transfer total adds, for ticked rows with parseable non-zero transfer units and a
        /// non-zero amount, the amount times transfer units over line units. Example: an amount of
        /// 50 on 10 units with 4 to move adds 20.
        /// </summary>
        private void ActualizaTotalTraspaso()
        {
            decimal lnImporteLinTraspaso = 0;
            decimal lnImporte = 0;
            decimal lnImporteTraspaso = 0;
            decimal lnUds;

            foreach (DataGridViewRow loRow in ewgridResultados.Rows)
            {
                // Reset for every row, so unticked rows and rows that don't qualify add nothing to
                // the transfer total.
                lnImporteLinTraspaso = 0;

                if (loRow.Cells[_IndexColumnaSel].Value != null && Convert.ToBoolean(loRow.Cells[_IndexColumnaSel].Value))
                {
                    if (!string.IsNullOrWhiteSpace(loRow.Cells[NomColsLinea._Traspasar_Unidades.ToString()].Value.ToString()))
                    {
                        if (loRow.Cells[NomColsLinea._Importe.ToString()].Value != null)
                        {
                            if (Convert.ToDecimal(loRow.Cells[NomColsLinea._Importe.ToString()].Value) != 0)
                            {
                                if (decimal.TryParse(loRow.Cells[NomColsLinea._Traspasar_Unidades.ToString()].Value.ToString(), out lnUds))
                                {
                                    if (Convert.ToDecimal(loRow.Cells[NomColsLinea._Traspasar_Unidades.ToString()].Value) != 0)
                                    {
                                        lnImporteLinTraspaso = (Convert.ToDecimal(loRow.Cells[NomColsLinea._Importe.ToString()].Value)
                                                                / Convert.ToDecimal(loRow.Cells[NomColsLinea._Unidades.ToString()].Value))
                                                                * Convert.ToDecimal(this.GetUnidadesTraspaso(loRow));
                                    }
                                }
                            }
                        }
                    }
                }

                // Every row counts toward the note total, comment lines included. A null amount
                // converts to zero.
                lnImporte += Convert.ToDecimal(loRow.Cells[NomColsLinea._Importe.ToString()].Value);
                lnImporteTraspaso += lnImporteLinTraspaso;
            }

            // Both totals use the amount mask, the same format the grid's amount column uses.
            ewtbTotalAlbaran.Text = lnImporte.ToString(this.loMascaraImport._Mascara_Net);
            ewtbTotalTraspaso.Text = lnImporteTraspaso.ToString(this.loMascaraImport._Mascara_Net);
        }

        /// <summary>
        /// Dispatches on the clicked item's Name. The select items read their own current Text to
        /// decide whether to tick or untick, so their texts must match those written by
        /// _SetTodasLineas.
        /// </summary>
        private void ContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            decimal lnUnidades = 0;
            // The menu is closed before any message box or picker appears.
            this.ctMenuStrip.Close();
            string lcIndex = e.ClickedItem.Name;

            switch (lcIndex)
            {
                // If the row isn't ticked, it is ticked with zero transfer units so the picker
                // starts from nothing. When series are off or the line has none, the tick is taken
                // back after the warning.
                case "tsmVerSeries":
                    //Seleccionamos la línea si no estuviera
                    if (!Convert.ToBoolean(this.ewgridResultados.SelectedRows[0].Cells[_IndexColumnaSel].Value))
                    {
                        this.ewgridResultados.SelectedRows[0].Cells[_IndexColumnaSel].Value = true;
                        this.ewgridResultados.SelectedRows[0].Cells[NomColsLinea._Traspasar_Unidades.ToString()].Value = 0;
                    }

                    if (!this._trabajamosConSeries)
                    {
                        _MessageBox("Actualmente no trabaja con series. Active la opción desde la configuración de empresa.",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.ewgridResultados.SelectedRows[0].Cells[_IndexColumnaSel].Value = false;
                        return;
                    }

                    //Solo debe ejecutarse si la línea tiene series
                    if (!_Albaran._Lineas[this.ewgridResultados.SelectedRows[0].Index].__Contiene_Series())
                    {
                        _MessageBox("La línea seleccionada no tiene series asignadas.",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.ewgridResultados.SelectedRows[0].Cells[_IndexColumnaSel].Value = false;
                        return;
                    }

                    // Commits any pending cell edit, so the transfer units read next are the
                    // committed value.
                    this.ewgridResultados.EndEdit();

                    //Comprobamos si se han seleccionado unidades a traspasar
                    if (!string.IsNullOrWhiteSpace(this.ewgridResultados.SelectedRows[0].Cells[NomColsLinea._Traspasar_Unidades.ToString()].Value.ToString()))
                    {
                        lnUnidades = Convert.ToDecimal(this.ewgridResultados.SelectedRows[0].Cells[NomColsLinea._Traspasar_Unidades.ToString()].Value);
                    }

                    // The picker is opened for the committed transfer units, with a blank cell
                    // read as 0.
                    this._ShowFrmTraspasoSeries(lnUnidades);

                    break;
                // Same flow for lots, with wl_torbetro choosing the word partidas or lotes in the
                // messages.
                case "tsmVerLotes":
                    //Seleccionamos la línea si no estuviera
                    if (!Convert.ToBoolean(this.ewgridResultados.SelectedRows[0].Cells[_IndexColumnaSel].Value))
                    {
                        this.ewgridResultados.SelectedRows[0].Cells[_IndexColumnaSel].Value = true;
                        this.ewgridResultados.SelectedRows[0].Cells[NomColsLinea._Traspasar_Unidades.ToString()].Value = 0;
                    }

                    if (!this._trabajamosConLotes)
                    {
                        _MessageBox("Actualmente no trabaja con " + (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) ? "partidas" : "lotes") + ". Active"
                                    + " la opción desde la configuración de empresa.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.ewgridResultados.SelectedRows[0].Cells[_IndexColumnaSel].Value = false;
                        return;
                    }

                    //Solo debe ejecutarse si la línea tiene lotes
                    if (!_Albaran._Lineas[this.ewgridResultados.SelectedRows[0].Index].__Contiene_Lotes())
                    {
                        _MessageBox("La línea seleccionada no tiene " + (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) ? "partidas asignadas"
                        : "lotes asignados") + ".", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.ewgridResultados.SelectedRows[0].Cells[_IndexColumnaSel].Value = false;
                        return;
                    }

                    this.ewgridResultados.EndEdit();

                    //Comprobamos si se han seleccionado unidades a traspasar
                    if (!string.IsNullOrWhiteSpace(this.ewgridResultados.SelectedRows[0].Cells[NomColsLinea._Traspasar_Unidades.ToString()].Value.ToString()))
                    {
                        lnUnidades = Convert.ToDecimal(this.ewgridResultados.SelectedRows[0].Cells[NomColsLinea._Traspasar_Unidades.ToString()].Value);
                    }

                    this._ShowFrmTraspasoLotes(lnUnidades);

                    break;
                // The text check depends on _SetTodasLineas having set "Deseleccionar..." when
                // every row of this kind is ticked.
                case "tsmSelectArticulos":
                    if (e.ClickedItem.Text == "Deseleccionar líneas de artículos")
                    {
                        this._ActiveAllArticulos(false);
                    }
                    else
                    {
                        this._ActiveAllArticulos(true);
                    }
                    break;
                case "tsmSelectComentarios":
                    if (e.ClickedItem.Text == "Deseleccionar líneas de comentario")
                    {
                        this._ActiveAllComentarios(false);
                    }
                    else
                    {
                        this._ActiveAllComentarios(true);
                    }
                    break;
                // Select all ticks or unticks both article and comment lines.
                case "tsmSelectAll":
                    if (e.ClickedItem.Text == "Deseleccionar todas las líneas")
                    {
                        this._ActiveAllArticulos(false);
                        this._ActiveAllComentarios(false);
                    }
                    else
                    {
                        this._ActiveAllArticulos(true);
                        this._ActiveAllComentarios(true);
                    }
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Comment lines (blank _TipoIva) are only ticked or unticked. They get no transfer
        /// quantities.
        /// </summary>
        private void _ActiveAllComentarios(bool llSel)
        {
            foreach (DataGridViewRow loRow in this.ewgridResultados.Rows)
            {
                //Líneas que NO tienen IVA (es decir, los comentarios de descripción de líneas)
                if (String.IsNullOrWhiteSpace(((obveVanLinTPV)loRow.DataBoundItem)._TipoIva))
                {
                    if (llSel)
                    {
                        loRow.Cells[this._IndexColumnaSel].Value = true;
                    }
                    else
                    {
                        loRow.Cells[this._IndexColumnaSel].Value = false;
                    }
                }
            }

            // Menu texts are refreshed first, then the pending edit is committed.
            this._SetTodasLineas();
            this.ewgridResultados.EndEdit();
        }

        /// <summary>
        /// Ticking fills each article line's transfer units with the full units, plus weight and
        /// boxes when their module is on and the line has them. The row is ticked after that, so
        /// the tick's own change finds the cells filled and leaves them alone. Unticking clears
        /// them and then removes the tick.
        /// </summary>
        private void _ActiveAllArticulos(bool lSel)
        {
            // Tracks the row index separately because LineaNegativaConSeriesoLotes needs it. It is
            // increased on the skip path too, so it stays in step with the loop.
            int lnIndOfRow = 0;
            foreach (DataGridViewRow loRow in this.ewgridResultados.Rows)
            {
                if (!String.IsNullOrWhiteSpace(((obveVanLinTPV)loRow.DataBoundItem)._TipoIva))
                {
                    if (lSel)
                    {
                        // Negative lines with series or lots are left as they are and are never
                        // ticked by select all.
                        if ((this._trabajamosConSeries || this._trabajamosConLotes)
                            && this.LineaNegativaConSeriesoLotes(loRow, lnIndOfRow))
                        {
                            lnIndOfRow++;
                            continue; // No marcamos la línea
                        }

                        // Writing the full units raises the units change. For lines with series or
                        // lots, that records all of them through the path for a full quantity.
                        this.SetUnidadesTraspaso(loRow, this.GetUnidades(loRow));

                        if (this._trabajamosConPeso
                            && Convert.ToDecimal(loRow.Cells[NomColsLinea._Peso.ToString()].Value) != 0)
                        {
                            this.SetPesoTraspaso(loRow, this.GetPeso(loRow));
                        }

                        if (this._trabajamosConCajas
                            && Convert.ToDecimal(loRow.Cells[NomColsLinea._Cajas.ToString()].Value) != 0)
                        {
                            this.SetCajasTraspaso(loRow, this.GetCajas(loRow));
                        }

                        loRow.Cells[this._IndexColumnaSel].Value = true;
                    }
                    else
                    {
                        // Units are always cleared. Weight and boxes are cleared only for enabled
                        // modules, which matches how the selection column clears a row.
                        this.SetUnidadesTraspaso(loRow, "");

                        if (this._trabajamosConPeso)
                        {
                            this.SetPesoTraspaso(loRow, "");
                        }

                        if (this._trabajamosConCajas)
                        {
                            this.SetCajasTraspaso(loRow, "");
                        }

                        loRow.Cells[this._IndexColumnaSel].Value = false;
                    }
                }
                lnIndOfRow++;
            }

            this.ewgridResultados.EndEdit();
            this._SetTodasLineas();
        }

        /// <summary>
        /// Sets each select item to its "Deseleccionar" text when every row of that kind is ticked,
        /// and to its "Seleccionar" text otherwise. The all-unticked case gives the same
        /// "Seleccionar" text as a mixed selection.
        /// </summary>
        private void _SetTodasLineas()
        {
            // The flags start true and are folded with AND. A kind with no rows stays true, so
            // with no comment lines the comment item reads Deseleccionar.
            bool llComentarios = true;
            bool llArticulos = true;
            bool llComentariosDisabled = true;
            bool llArticulosDisabled = true;

            foreach (DataGridViewRow loRow in this.ewgridResultados.Rows)
            {
                if (string.IsNullOrWhiteSpace(((obveVanLinTPV)loRow.DataBoundItem)._TipoIva))
                {
                    //Líneas que NO tienen IVA (es decir, los comentarios de descripción de líneas)
                    llComentarios &= Convert.ToBoolean(loRow.Cells[this._IndexColumnaSel].Value);
                    // A null tick converts to false, so a row never touched counts as unticked.
                    llComentariosDisabled &= !Convert.ToBoolean(loRow.Cells[this._IndexColumnaSel].Value);
                }
                else
                {
                    llArticulos &= Convert.ToBoolean(loRow.Cells[this._IndexColumnaSel].Value);
                    llArticulosDisabled &= !Convert.ToBoolean(loRow.Cells[this._IndexColumnaSel].Value);
                }
            }

            if (llComentarios)
            {
                this.tsmSelectComentarios.Text = "Deseleccionar líneas de comentario";
            }
            else if (llComentariosDisabled)
            {
                this.tsmSelectComentarios.Text = "Seleccionar líneas de comentario";
            }
            else
            {
                this.tsmSelectComentarios.Text = "Seleccionar líneas de comentario";
            }

            if (llArticulos)
            {
                this.tsmSelectArticulos.Text = "Deseleccionar líneas de artículos";
            }
            else if (llArticulosDisabled)
            {
                this.tsmSelectArticulos.Text = "Seleccionar líneas de artículos";
            }
            else
            {
                this.tsmSelectArticulos.Text = "Seleccionar líneas de artículos";
            }

            // Select all switches to Deseleccionar only when both kinds are fully ticked.
            if (llArticulos & llComentarios)
            {
                this.tsmSelectAll.Text = "Deseleccionar todas las líneas";
            }
            else
            {
                this.tsmSelectAll.Text = "Seleccionar todas las líneas";
            }
        }
        #endregion

        /// <summary>
        /// Accepts only a key of exactly 12 characters: a two-character letter followed by a
        /// ten-character number. Example: "XY0000000042" gives letter "XY" and number "0000000042".
        /// Any other value clears both and leaves no document. The grid setup and event wiring run
        /// in every case, but the columns and data are built only for a loaded document.
        /// </summary>
        public void _LoadDocVenta(string lcValue, dynamic loForm = null)
        {
            if (!string.IsNullOrWhiteSpace(lcValue) && lcValue.Length == 12)
            {
                // The letter and number are set before the document is created, because these
                // setters null _Albaran and would otherwise discard the new one.
                this._Letra = lcValue.Substring(0, 2);
                this._Numero = lcValue.Substring(2, 10);

                // loForm is passed straight to the document constructor, and null is the default.
                this._Albaran = new brinoria.docventatpv.obveVanTPV(loForm);

                // Loads for the current company from the backing fields. A failed load leaves
                // _Albaran null, which the Load event reports.
                if (!this._Albaran._Load(EW_GLOBAL._Empresa._Codigo, this._oNumAlbaran, this._oLetraAlbaran))
                {
                    this._Albaran = null;
                }
            }
            else
            {
                this._Letra = string.Empty;
                this._Numero = string.Empty;
                this._Albaran = null;
            }

            // Handlers are attached here rather than in InitializeComponent, so the grid reacts
            // only after this method has run.
            this.ewgridResultados.ShowCellToolTips = false;
            this.ewgridResultados.__ReadOnly();
            this.ewgridResultados.AutoGenerateColumns = false;
            this.ewgridResultados.CellClick += EwgridResultados_CellClick;
            this.ewgridResultados.DataBindingComplete += EwgridResultados_DataBindingComplete;
            this.ewgridResultados.MouseDown += EwgridResultados_MouseDown;
            this.ewgridResultados.CellContentClick += this._CellContentClick;
            this.ewgridResultados.CellValueChanged += EwgridResultados_CellValueChanged;
            this.ewgridResultados.CellEnter += EwgridResultados_CellEnter;
            this.ewgridResultados.CellValidating += EwgridResultados_CellValidating;
            // The grid's own ReadOnly is set back to false after __ReadOnly(), so editing is
            // decided by the column settings in _LoadGrid and the row locks in CellClick.
            this.ewgridResultados.ReadOnly = false;

            // With no document there are no columns, no totals and no context menu, and the Load
            // event will close the form.
            if (_Albaran != null)
            {
                this._LoadGrid();
                // The note total starts from the header amount. ActualizaTotalTraspaso later
                // replaces it with the sum of the line amounts.
                this.ewtbTotalAlbaran.Text = this._Albaran._Cabecera._Importe.ToString(this.loMascaraImport._Mascara_Net);
                this.ewtbTotalTraspaso.Text = 0.ToString(this.loMascaraImport._Mascara_Net);
                this.ewtbTotalAlbaran.ReadOnly = true;
                this.ewtbTotalTraspaso.ReadOnly = true;

                this.ewgridResultados.ContextMenuStrip = ctMenuStrip;
                // Both opening the menu and clicking on it bring this form to the front.
                this.ewgridResultados.ContextMenuStrip.Opened += ContextMenuStrip_Click;
                this.ewgridResultados.ContextMenuStrip.Click += ContextMenuStrip_Click;
                this.ewgridResultados.ContextMenuStrip.ItemClicked += ContextMenuStrip_ItemClicked;
            }
        }

        private void ContextMenuStrip_Click(object sender, EventArgs e)
        {
            this.BringToFront();
        }

        /// <summary>
        /// Builds the columns in a fixed order: Sel., article, definition, size and colour (only
        /// with wl_color), boxes, units, weight, amount, then the three transfer columns. It then
        /// binds the grid to _Albaran._Lineas. Boxes and weight columns, and their transfer
        /// columns, are visible only when their module is on.
        /// </summary>
        private void _LoadGrid()
        {
            // The configured names for boxes and units are used in headers and tooltips, and the
            // transfer headers prefix them with "Tras.".
            string cDesCajas = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_descajas")).Trim();
            string cDesUds = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_desunidades")).Trim();

            // define los elementos de la grid
            // Columna 1
            using (ewDataGridViewCheckBoxColumn columnaTraspasarLinea = new ewDataGridViewCheckBoxColumn())
            {
                columnaTraspasarLinea.Name = NomColsLinea._TraspasarLinea.ToString();
                columnaTraspasarLinea.HeaderText = "Sel.";
                columnaTraspasarLinea.ValueType = typeof(Boolean);
                columnaTraspasarLinea.Visible = true;
                columnaTraspasarLinea._NoParar = true;
                columnaTraspasarLinea.Width = 50;
                columnaTraspasarLinea.ToolTipText = "Sirve para seleccionar los elementos con los que operar";
                columnaTraspasarLinea.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;

                this.ewgridResultados.Columns.Add(columnaTraspasarLinea);
            }

            // Columna 2
            using (ewDataGridViewTextBoxColumn columnaArticulo = new ewDataGridViewTextBoxColumn())
            {
                columnaArticulo.Name = NomColsLinea._Articulo.ToString();
                columnaArticulo.HeaderText = "Artículo";
                columnaArticulo.ValueType = typeof(String);
                columnaArticulo.Width = 100;
                columnaArticulo.Visible = true;
                columnaArticulo._NoParar = true;
                columnaArticulo.ReadOnly = true;
                columnaArticulo.ToolTipText = "Código del artículo";
                columnaArticulo.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;

                this.ewgridResultados.Columns.Add(columnaArticulo);
            }

            // Columna 3
            using (ewDataGridViewTextBoxColumn columnaDefinicion = new ewDataGridViewTextBoxColumn())
            {
                columnaDefinicion.Name = NomColsLinea._Definicion.ToString();
                columnaDefinicion.HeaderText = "Definición";
                columnaDefinicion.ValueType = typeof(String);
                columnaDefinicion.Width = 200;
                columnaDefinicion.Visible = true;
                columnaDefinicion._NoParar = true;
                columnaDefinicion.ReadOnly = true;
                columnaDefinicion.ToolTipText = "Definición del artículo";
                columnaDefinicion.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                this.ewgridResultados.Columns.Add(columnaDefinicion);
            }

            //Columna 4
            //Columna 5
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")))
            {
                using (ewDataGridViewTextBoxColumn columnaTalla = new ewDataGridViewTextBoxColumn())
                {
                    columnaTalla.Name = NomColsLinea._Talla.ToString();
                    columnaTalla.HeaderText = "Talla";
                    columnaTalla.ValueType = typeof(String);
                    columnaTalla.Width = 50;
                    columnaTalla.Visible = true;
                    columnaTalla._NoParar = true;
                    columnaTalla.ReadOnly = true;
                    columnaTalla.ToolTipText = "Talla";
                    columnaTalla.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    columnaTalla.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;

                    this.ewgridResultados.Columns.Add(columnaTalla);
                }

                using (ewDataGridViewTextBoxColumn columnaColor = new ewDataGridViewTextBoxColumn())
                {
                    columnaColor.Name = NomColsLinea._Color.ToString();
                    columnaColor.HeaderText = "Color";
                    columnaColor.ValueType = typeof(String);
                    columnaColor.Width = 50;
                    columnaColor.Visible = true;
                    columnaColor._NoParar = true;
                    columnaColor.ReadOnly = true;
                    columnaColor.ToolTipText = "Color";
                    columnaColor.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    columnaColor.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;

                    this.ewgridResultados.Columns.Add(columnaColor);
                }
            }

            // Columna 6
            using (ewDataGridViewTextBoxColumn columnaCajas = new ewDataGridViewTextBoxColumn())
            {
                columnaCajas.Name = NomColsLinea._Cajas.ToString();
                columnaCajas.HeaderText = cDesCajas;
                columnaCajas.ValueType = typeof(decimal);
                columnaCajas.Width = 50;
                columnaCajas.Visible = this._trabajamosConCajas;
                columnaCajas._NoParar = true;
                columnaCajas.ReadOnly = true;
                columnaCajas.ToolTipText = cDesCajas + " del pedido";
                columnaCajas.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                columnaCajas.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;

                this.ewgridResultados.Columns.Add(columnaCajas);
            }

            // Columna 7
            using (ewDataGridViewTextBoxColumn columnaUnidades = new ewDataGridViewTextBoxColumn())
            {
                columnaUnidades.Name = NomColsLinea._Unidades.ToString();
                columnaUnidades.HeaderText = cDesUds;
                columnaUnidades.Width = 50;
                columnaUnidades.Visible = true;
                columnaUnidades._NoParar = true;
                columnaUnidades.ReadOnly = true;
                columnaUnidades.ToolTipText = cDesUds + " del artículo en el pedido";
                columnaUnidades.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                columnaUnidades.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                columnaUnidades.DefaultCellStyle.Format = this.loMascaraUds._Mascara_Net;

                this.ewgridResultados.Columns.Add(columnaUnidades);
            }

            // Columna 8
            using (ewDataGridViewTextBoxColumn columnaPeso = new ewDataGridViewTextBoxColumn())
            {
                columnaPeso.Name = NomColsLinea._Peso.ToString();
                columnaPeso.HeaderText = "Peso";
                columnaPeso.ValueType = typeof(decimal);
                columnaPeso.Width = 50;
                columnaPeso.Visible = this._trabajamosConPeso;
                columnaPeso._NoParar = true;
                columnaPeso.ReadOnly = true;
                columnaPeso.ToolTipText = "Peso del pedido";
                columnaPeso.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                columnaPeso.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                columnaPeso.DefaultCellStyle.Format = this.loMascaraPeso._Mascara_Net;

                this.ewgridResultados.Columns.Add(columnaPeso);
            }

            // Columna 9
            using (ewDataGridViewTextBoxColumn columnaImporte = new ewDataGridViewTextBoxColumn())
            {
                columnaImporte.Name = NomColsLinea._Importe.ToString();
                columnaImporte.HeaderText = "Importe";
                columnaImporte.Width = 82;
                columnaImporte.Visible = true;
                columnaImporte._NoParar = false;
                columnaImporte.ReadOnly = true;
                columnaImporte.ToolTipText = "Importe del traspaso";
                columnaImporte.ValueType = typeof(decimal);
                columnaImporte.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                columnaImporte.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                columnaImporte.DefaultCellStyle.Format = this.loMascaraImport._Mascara_Net;

                this.ewgridResultados.Columns.Add(columnaImporte);
            }

            // Columna 10
            using (DataGridViewNumericUpDownColumn columnaTrasCajas = new DataGridViewNumericUpDownColumn())
            {
                columnaTrasCajas.Name = NomColsLinea._Traspasar_Cajas.ToString();
                columnaTrasCajas.HeaderText = "Tras." + cDesCajas;
                columnaTrasCajas.ValueType = typeof(String);
                columnaTrasCajas.Width = 100;
                columnaTrasCajas.Visible = this._trabajamosConCajas;
                columnaTrasCajas._NoParar = !this._trabajamosConCajas;
                // With the boxes module off, the transfer boxes column is hidden and read-only,
                // and CellValueChanged never clears or fills it. Transfer weight below works the
                // same way.
                columnaTrasCajas.ReadOnly = !this._trabajamosConCajas;
                columnaTrasCajas.ToolTipText = cDesCajas + " a traspasar";
                columnaTrasCajas.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                // Boxes are moved in whole numbers, with a step of 1.
                columnaTrasCajas.DecimalPlaces = 0;
                columnaTrasCajas.Increment = 1;
                columnaTrasCajas.ThousandsSeparator = false;
                columnaTrasCajas.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;

                this.ewgridResultados.Columns.Add(columnaTrasCajas);
            }

            // Columna 11
            using (ewDataGridViewTextBoxColumn columnaTrasUds = new ewDataGridViewTextBoxColumn())
            {
                columnaTrasUds.Name = NomColsLinea._Traspasar_Unidades.ToString();
                columnaTrasUds.HeaderText = "Tras." + cDesUds;
                columnaTrasUds.Width = 100;
                columnaTrasUds.Visible = true;
                columnaTrasUds._NoParar = true;
                // Transfer units are editable at column level. Whether a row can actually be
                // edited is decided per click in CellClick.
                columnaTrasUds.ReadOnly = false;
                columnaTrasUds.ToolTipText = cDesUds + " a traspasar";
                columnaTrasUds.ValueType = typeof(decimal);
                columnaTrasUds.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                columnaTrasUds.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                columnaTrasUds.DefaultCellStyle.Format = this.loMascaraUds._Mascara_Net;

                this.ewgridResultados.Columns.Add(columnaTrasUds);
            }

            // Columna 12
            using (ewDataGridViewTextBoxColumn columnaTrasPeso = new ewDataGridViewTextBoxColumn())
            {
                columnaTrasPeso.Name = NomColsLinea._Traspasar_Peso.ToString();
                columnaTrasPeso.HeaderText = "Tras.Peso";
                columnaTrasPeso.ValueType = typeof(String);
                columnaTrasPeso.Width = 100;
                columnaTrasPeso.Visible = this._trabajamosConPeso;
                columnaTrasPeso._NoParar = !this._trabajamosConPeso;
                columnaTrasPeso.ReadOnly = !this._trabajamosConPeso;
                columnaTrasPeso.ToolTipText = "Peso a traspasar";
                columnaTrasPeso.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                columnaTrasPeso.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                columnaTrasPeso.DefaultCellStyle.Format = this.loMascaraPeso._Mascara_Net;

                this.ewgridResultados.Columns.Add(columnaTrasPeso);
            }

            //Hacemos el Binding de los datos
            this.ewgridResultados.DataSource = this._Albaran._Lineas;

            //Le damos el mismo nombre en DataPropertyName dependiendo de la columna, se puede hacer indicando los datos por posicion
            //Metodo recomendado por utilizar los nombres para acceder, en vez del índice de columna. (Revisado tambien por revisión SonarQube
            foreach (DataGridViewColumn column in this.ewgridResultados.Columns)
            {
                // Each column is bound to the line property with its own name, so NomColsLinea
                // names must match the property names of obveVanLinTPV.
                column.DataPropertyName = column.Name;
            }

            //Tipo de cajas
            this.ewgridResultados._TipoColumna(NomColsLinea._Cajas.ToString(), ewgrid.ewGridTipoColumna.Cajas);
            //Tipo de unidades
            this.ewgridResultados._TipoColumna(NomColsLinea._Unidades.ToString(), ewgrid.ewGridTipoColumna.Unidades);
            //Tipo de peso
            this.ewgridResultados._TipoColumna(NomColsLinea._Peso.ToString(), ewgrid.ewGridTipoColumna.Peso);
            //Tipo Importe
            this.ewgridResultados._TipoColumna(NomColsLinea._Importe.ToString(), ewgrid.ewGridTipoColumna.Importe);
            //Tipo de cajas
            this.ewgridResultados._TipoColumna(NomColsLinea._Traspasar_Cajas.ToString(), ewgrid.ewGridTipoColumna.Cajas);
            //Tipo de unidades
            this.ewgridResultados._TipoColumna(NomColsLinea._Traspasar_Unidades.ToString(), ewgrid.ewGridTipoColumna.Unidades);
            //Tipo de peso
            this.ewgridResultados._TipoColumna(NomColsLinea._Traspasar_Peso.ToString(), ewgrid.ewGridTipoColumna.Peso);
        }


        /// <summary>
        /// True when at least one row is ticked.
        /// </summary>
        protected bool CheckSelectedRows()
        {
            int tnNumRegs = 0;
            return CheckSelectedRows(ref tnNumRegs);
        }


        /// <summary>
        /// Adds the number of ticked rows to tnNumRegs rather than overwriting it, so callers pass
        /// in 0. The tick value is cast to bool, so non-null ticks must hold booleans.
        /// </summary>
        protected bool CheckSelectedRows(ref int tnNumRegs)
        {
            // Recorre la lista y cogemos los valores individualmente
            foreach (DataGridViewRow row in this.ewgridResultados.Rows)
            {
                if (row.Cells[this._IndexColumnaSel].Value != null
                    && (bool)row.Cells[this._IndexColumnaSel].Value)
                {
                    tnNumRegs += 1;
                }
            }

            if (tnNumRegs > 0)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Quota notes (rows in GESTION.CUO_ALB for this company, client, number and letter) must
        /// be moved with all their lines. The check fails when fewer rows are ticked than there are
        /// quota rows. Example: 3 quota rows with 2 ticked rows fails. A note with no quota rows
        /// always passes.
        /// </summary>
        private bool _ComprobarCuotas()
        {
            string lcCliente = this._Albaran._Cabecera._Cliente;
            string lcSQL = string.Empty;
            var respuesta = false;
            DataTable loTabla = new DataTable();
            int lnRegs = 0;
            // All four filter values go through DB.SQLString before being joined into the query.
            lcSQL = "SELECT * FROM " + DB.SQLDatabase("GESTION", "CUO_ALB") +
                    " WHERE EMPRESA = " + DB.SQLString(brinoria.@global.EW_GLOBAL._Empresa._Codigo) +
                    " AND CLIENTE = " + DB.SQLString(lcCliente, 0) +
                    " AND ALBARAN = " + DB.SQLString(this._Numero, 0) +
                    " AND LETRA = " + DB.SQLString(this._Letra, 0);


            // DB.SQLExec fills loTabla by reference, and the null and row-count test below covers
            // an empty result.
            DB.SQLExec(lcSQL, ref loTabla);

            if (loTabla != null && loTabla.Rows.Count > 0)
            {
                this.CheckSelectedRows(ref lnRegs);

                // Only the count of ticked rows is compared, not which lines they are.
                if (lnRegs < loTabla.Rows.Count)
                {
                    return respuesta;
                }
            }

            return true;
        }

        private void _TraspasarPortes_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the series picker for the selected row, which is also the line index. On OK with
        /// at least one series, it ticks the row, stores the choice, and sets transfer units to the
        /// number of series. Example: 3 series chosen sets 3 units.
        /// </summary>
        private void _ShowFrmTraspasoSeries(decimal tnUnidades)
        {
            // Relies on a selected row. MouseDown and CellEnter keep one selected while the user
            // works in the grid.
            int tnLinea = ewgridResultados.SelectedRows[0].Index;

            using (var frmTraspasoSeries = new frmTraspasoSeries(_Albaran._Lineas[tnLinea], tnUnidades))
            {
                if (tnUnidades > 0 && this._Series.ContainsKey(tnLinea))
                {
                    // With units above zero, an earlier assignment in _Series for this line is
                    // shown as the previous choice.
                    frmTraspasoSeries._SeriesSeleccionadas = this._Series[tnLinea];
                }

                frmTraspasoSeries._ShowDialog();

                // Cancelling keeps the previous assignment. An OK with nothing chosen changes
                // nothing except the totals.
                if (frmTraspasoSeries.DialogResult == DialogResult.OK)
                {
                    if (frmTraspasoSeries._SeriesSeleccionadas.Count > 0)
                    {
                        this.ewgridResultados.Rows[tnLinea].Cells[_IndexColumnaSel].Value = true;

                        this._AsignarSeries(tnLinea, frmTraspasoSeries._SeriesSeleccionadas);

                        //Al atributo loLinea._Unidades le desencadena el evento CellValueChange, para que no se produzca
                        //esto lo desactivamos mientras dura la siguiente instruccion.
                        this.ewgridResultados.CellValueChanged -= EwgridResultados_CellValueChanged;
                        // Written with the handler detached, so the unit rules don't run again and
                        // reopen the picker or reset the stored series.
                        this.ewgridResultados.Rows[tnLinea].Cells[NomColsLinea._Traspasar_Unidades.ToString()].Value = frmTraspasoSeries._SeriesSeleccionadas.Count;
                        this.ewgridResultados.CellValueChanged += EwgridResultados_CellValueChanged;
                    }
                    this.ActualizaTotalTraspaso();
                }
            }
        }

        /// <summary>
        /// Stores the series for a line, replacing any earlier entry. With null it stores every
        /// series the line carries, read from the "serie" column. An empty list records that none
        /// are chosen yet.
        /// </summary>
        protected void _AsignarSeries(int tnLinea, List<string> tlSeries = null)
        {
            if (tlSeries == null)
            {
                DataTable loTabla = new DataTable();
                tlSeries = new List<string>();

                if (_Albaran._Lineas[tnLinea].__Contiene_Series(ref loTabla))
                {
                    foreach (DataRow loRow in loTabla.Rows)
                    {
                        tlSeries.Add(loRow["serie"].ToString());
                    }
                }
            }

            // Only one entry per row index, so repeated assignments replace the earlier one rather
            // than adding to it.
            if (this._Series.ContainsKey(tnLinea))
            {
                this._Series[tnLinea] = tlSeries;
            }
            else
            {
                this._Series.Add(tnLinea, tlSeries);
            }
        }

        /// <summary>
        /// Same flow as the series picker, but the transfer units and transfer weight become the
        /// sums over the chosen lots. Example: lots of 2 units and 1.5 kg and of 3 units and 2 kg
        /// give 5 units and 3.5 kg.
        /// </summary>
        private void _ShowFrmTraspasoLotes(decimal tnUnidades)
        {
            int tnLinea = ewgridResultados.SelectedRows[0].Index;

            using (frmTraspasoLotes frmTraspasoLotes = new frmTraspasoLotes(_Albaran._Lineas[tnLinea], tnUnidades))
            {
                if (tnUnidades > 0 && this._Lotes.ContainsKey(tnLinea))
                {
                    // With units above zero, an earlier assignment in _Lotes for this line is
                    // shown as the previous choice.
                    frmTraspasoLotes._LotesSeleccionadas = this._Lotes[tnLinea];
                }

                frmTraspasoLotes._ShowDialog();

                if (frmTraspasoLotes.DialogResult == DialogResult.OK)
                {
                    if (frmTraspasoLotes._LotesSeleccionadas.Count > 0)
                    {
                        this.ewgridResultados.Rows[tnLinea].Cells[_IndexColumnaSel].Value = true;

                        this._AsignarLotes(tnLinea, frmTraspasoLotes._LotesSeleccionadas);

                        this.ewgridResultados.CellValueChanged -= EwgridResultados_CellValueChanged;
                        this.ewgridResultados.Rows[tnLinea].Cells[NomColsLinea._Traspasar_Unidades.ToString()].Value = frmTraspasoLotes._LotesSeleccionadas.Sum(x => x._Unidades);
                        // Both cells are written while the handler is still detached, so weight
                        // doesn't recompute units or trigger the lot rules again.
                        this.ewgridResultados.Rows[tnLinea].Cells[NomColsLinea._Traspasar_Peso.ToString()].Value = frmTraspasoLotes._LotesSeleccionadas.Sum(x => x._Peso);
                        this.ewgridResultados.CellValueChanged += EwgridResultados_CellValueChanged;
                    }
                    this.ActualizaTotalTraspaso();
                }
            }
        }

        /// <summary>
        /// Stores the lots for a line, replacing any earlier entry. With null it builds one Lote
        /// per row of the line's lot table, from the "lote" column, each with the given units and
        /// weight.
        /// </summary>
        protected void _AsignarLotes(int tnLinea, List<Lote> tlLotes = null, decimal tnUnidades = 0M, decimal tnPeso = 0M)
        {
            if (tlLotes == null)
            {
                DataTable loTabla = new DataTable();
                tlLotes = new List<Lote>();

                if (_Albaran._Lineas[tnLinea].__Contiene_Lotes(ref loTabla))
                {
                    foreach (DataRow loRow in loTabla.Rows)
                    {
                        // Every lot gets the same tnUnidades and tnPeso, not a share of them.
                        Lote loLote = new Lote
                        {
                            _Codigo = loRow["lote"].ToString(),
                            _Unidades = tnUnidades,
                            _Peso = tnPeso
                        };
                        tlLotes.Add(loLote);
                    }
                }
            }

            if (this._Lotes.ContainsKey(tnLinea))
            {
                this._Lotes[tnLinea] = tlLotes;
            }
            else
            {
                this._Lotes.Add(tnLinea, tlLotes);
            }
        }

        /// <summary>
        /// Runs in this order: validate, confirm, collect, transfer. Any failure or a "No" answer
        /// sets DialogResult to None, which keeps the dialog open. Only a successful
        /// _Albaran_to_albaran closes it with OK.
        /// </summary>
        private void BtDocAceptar1_Click(object sender, EventArgs e)
        {
            // Guarda temporalmente
            Dictionary<int, decimal> laListaUnidadesSel = new Dictionary<int, decimal>();
            Dictionary<int, decimal> laListaPesosSel = new Dictionary<int, decimal>();
            Dictionary<int, decimal> laListaCajasSel = new Dictionary<int, decimal>();

            int lnItem = 0;
            bool llContinuar = true;
            string cError = string.Empty;

            // The target company is required first. After that come a ticked row, the quota rule
            // and the password, each checked only if the previous one passed.
            if (!string.IsNullOrWhiteSpace(txtEmpresa._Codigo))
            {
                if (!this.CheckSelectedRows())
                {
                    llContinuar = false;
                    cError = "No ha seleccionado ningún registro para su traspaso.";
                }
                // Runs only after a tick is confirmed, and counts the same ticks again.
                if (llContinuar && !this._ComprobarCuotas())
                {
                    llContinuar = false;
                    cError = "El albarán de venta a traspasar es un albarán de cuotas y se deben traspasar todas las líneas.";
                }
                if (llContinuar)
                {
                    //Verificamos el password
                    if (!string.IsNullOrWhiteSpace(txtEmpresa._Password) && txtEmpresa._Password.Trim() != Usuario._This.TrataPassword(txtPassword.Text.Trim()))
                    {
                        llContinuar = false;
                        cError = "No ha indicado el password correcto.";
                    }
                }
            }
            else
            {
                llContinuar = false;
                cError = "No ha seleccionado la empresa destino.";
            }

            // Only the first failing check's message is shown.
            if (!llContinuar)
            {
                this._MessageBox(cError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.DialogResult = DialogResult.None;
                return;
            }

            //Preguntamos si queremos completar el traspaso
            if (_MessageBox("¿Está seguro de traspasar el albarán de venta a la empresa " + Empresa._GetNombreEmpresa(txtEmpresa._Codigo).TrimEnd() + "?"
                            , MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                this.DialogResult = DialogResult.None;
                return;
            }

            // Collects the quantities of ticked rows into dictionaries keyed by grid row index,
            // which is the position in _Albaran._Lineas. Example: with rows 0 and 2 ticked, the
            // keys are 0 and 2.
            foreach (DataGridViewRow row in this.ewgridResultados.Rows)
            {
                if (row.Cells[this._IndexColumnaSel].Value != null && (bool)row.Cells[this._IndexColumnaSel].Value)
                {
                    // lleno los datos de listas
                    laListaUnidadesSel.Add(lnItem, Convert.ToDecimal(row.Cells[NomColsLinea._Traspasar_Unidades.ToString()].Value));
                    
                    // Weight and boxes are added only when they parse to a non-zero number, so
                    // those dictionaries can have fewer keys than the units dictionary.
                    if (row.Cells[NomColsLinea._Traspasar_Peso.ToString()].Value != null)
                    {
                        if (!string.IsNullOrEmpty(Convert.ToString(row.Cells[NomColsLinea._Traspasar_Peso.ToString()].Value)))
                        {
                            decimal lnPeso = 0;
                            if (decimal.TryParse(Convert.ToString(row.Cells[NomColsLinea._Traspasar_Peso.ToString()].Value), out lnPeso)
                                && lnPeso != 0)
                            {
                                laListaPesosSel.Add(lnItem, lnPeso);
                            }
                        }
                    }

                    if (row.Cells[NomColsLinea._Traspasar_Cajas.ToString()].Value != null)
                    {
                        if (!string.IsNullOrEmpty(Convert.ToString(row.Cells[NomColsLinea._Traspasar_Cajas.ToString()].Value)))
                        {
                            decimal lnCajas = 0;
                            if (decimal.TryParse(Convert.ToString(row.Cells[NomColsLinea._Traspasar_Cajas.ToString()].Value), out lnCajas)
                                && lnCajas != 0)
                            {
                                laListaCajasSel.Add(lnItem, lnCajas);
                            }
                        }
                    }
                }
                // Counts every row, ticked or not, so the keys stay equal to line positions.
                lnItem += 1;
            }

            // _EnUso is cleared before the transfer call.
            if (this._Albaran._EnUso)
            {
                this._Albaran._EnUso = false;
            }

            // The target company, the portes checkbox, the three quantity dictionaries and the
            // series and lot choices all go in one call. Its boolean result decides whether the
            // form closes.
            if (this._Albaran._Albaran_to_albaran(this.txtEmpresa._Codigo
                                                 , this._TraspasarPortes.Checked
                                                 , laListaUnidadesSel
                                                 , laListaPesosSel
                                                 , laListaCajasSel
                                                 , this._Series
                                                 , this._Lotes))
            {
                // On success the document is released before the form closes.
                this.DialogResult = DialogResult.OK;
                this._Albaran._DescargarDatos();
                this.Close();
                return;
            }

            // Even if it's not necessary to set the property
            // we do it to emphasize the result of the action.
            this.DialogResult = DialogResult.None;
        }

        /// <summary>
        /// The loaded document is released before closing. Cancel does not run any of the transfer
        /// steps.
        /// </summary>
        private void BtDocCancelar1_Click(object sender, EventArgs e)
        {
            // Even if it's not necessary to set the property
            // we do it to emphasize the result of the action.
            this.DialogResult = DialogResult.None;
            this._Albaran._DescargarDatos();
            this.Close();
        }

        /// <summary>
        /// The password box appears only when the chosen target company has a password. Aceptar
        /// then compares the entered text against it through TrataPassword.
        /// </summary>
        private void TxtEmpresa__Codigo_Cambiado()
        {
            this.txtPassword.Visible = !string.IsNullOrWhiteSpace(txtEmpresa._Password);
        }

    }
}
