/*
 * Lets the user pair bank statement lines (movements, upper grid) with pending previsions (lower
 * grid) and mark each movement either to be conciliated or to generate an entry. The dialog works
 * on copies of the two DataTables passed in and exposes them through _Concilia and _Previsiones,
 * so the caller reads the result from those copies. Selecting a movement runs
 * FiltrarDatosPrevisiones, which writes that movement's line number into linia_aux on every
 * matching previsión and filters the lower grid to those rows. Checking boxes in either grid
 * writes the movement line into the previsión's linia and sel columns, and the event handlers keep
 * the Conciliado and GenerarAsi flags consistent with those links. The accept button only asks for
 * confirmation before closing.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using brinoria.botones.Clases;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.global;
using brinoria.global.Diccionarios;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Callers pass the data through the three-argument constructor; the parameterless one only
    /// builds the controls and leaves both tables empty and _oConcilia null.
    /// </summary>
    public class frmConciliacionPrevisiones : FormDialog
    {
        /// <summary>
        /// Working copy of the movements; its Conciliado and GenerarAsi columns hold the flags as
        /// the user left them.
        /// </summary>
        public DataTable _Concilia => _ldtMovimientos;
        /// <summary>
        /// Working copy of the previsions; linia holds the movement line each previsión is linked
        /// to (0 when free) and sel marks the chosen ones.
        /// </summary>
        public DataTable _Previsiones => _ldtPrevisiones;

        /// <summary>
        /// Display format shared by the Debe and Haber columns above and the importe column below.
        /// </summary>
        private readonly ewMascara _oMascaraImport = new ewMascara(KeyDiccionarioMascara.wc_total);
        private DataTable _ldtMovimientos = new DataTable();
        private DataTable _ldtPrevisiones = new DataTable();

        /// <summary>
        /// Line number of the movement whose candidates were last matched; while it equals the
        /// selected row's line, FiltrarDatosPrevisiones skips the matching. It starts at 0.
        /// </summary>
        private int _nUltimoOrdenSeleccionado = 0;
        /// <summary>
        /// Source of the rule definition text that is checked before a movement may be marked for
        /// entry generation; may be null.
        /// </summary>
        private Conciliacion _oConcilia;

        private System.ComponentModel.IContainer components;

        public frmConciliacionPrevisiones()
        {
            InitializeComponent();
            _Pantalla = "ConciliaPrevisiones";

        }

        /// <summary>
        /// Both tables are copied, so flag edits leave the caller's tables untouched.
        /// Configurar_Grid binds both grids here, before OnShown attaches the grid event handlers.
        /// </summary>
        public frmConciliacionPrevisiones(DataTable tdtMovimientos, DataTable tdtPrevisiones, Conciliacion toConcilia) : this()
        {
            _Pantalla = "ConciliaPrevisiones";
            _ldtMovimientos = tdtMovimientos.Copy();
            _ldtPrevisiones = tdtPrevisiones.Copy();

            _oConcilia = toConcilia;

            Configurar_Grid();
            ewsplitfactura.Paint += ewsplitfactura_Paint;
        }
        /// <summary>
        /// Draws a 30-pixel dim gray vertical line at the horizontal centre, from y=5 to Height-10;
        /// for the designer size 1124×543 that is x=562, from y=5 to y=533.
        /// </summary>
        private void ewsplitfactura_Paint(object sender, PaintEventArgs e)
        {
            SplitContainer splitContainer = sender as SplitContainer;
            if (splitContainer != null)
            {
                Pen pen = new Pen(Color.DimGray, 30);
                // puntos de inicio y fin de la línea
                int y1 = 5;
                int y2 = splitContainer.Height - 10;

                // calcula la posición horizontal de la línea divisoria
                int x = splitContainer.Width / 2;
                // dibuja la línea divisoria con el grosor deseado
                e.Graphics.DrawLine(pen, x, y1, x, y2);
            }
        }
        /// <summary>
        /// base.OnShown raises Shown, so frmFactAlbaranesPendientes_Shown runs and filters the
        /// previsions before the handlers below are attached.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The handlers are attached only at this point, so binding and initial layout in the
            // constructor do not fire them.
            ewgridmovimientos.SelectionChanged += ewgridmovimientos_SelectionChanged;
            ewgridmovimientos.CellContentClick += ewgridmovimientos_CellContentClick; // controlar condiciones
            ewgridmovimientos.CellDoubleClick += ewgridmovimientos_CellDoubleClick;// controlar condiciones
            ewgridmovimientos.CurrentCellDirtyStateChanged += ewgridmovimientos_CurrentCellDirtyStateChanged; // controlar condiciones
            ewgridmovimientos.RowLeave += ewgridmovimientos_RowLeave;
            ewgridmovimientos.CellClick += ewgridmovimientos_CellClick;

            ewgridprevisiones.CurrentCellDirtyStateChanged += ewgridprevisiones_CurrentCellDirtyStateChanged;
            ewgridprevisiones.RowEnter += ewgridprevisiones_RowEnter;
            ewgridprevisiones.CellContentClick += ewgridprevisiones_CellContentClick; // controlar condiciones
            ewgridprevisiones.CellDoubleClick += ewgridprevisiones_CellDoubleClick;// controlar condiciones

            btDocAceptar1.Click += btDocAceptar1_Click;

            // Selecting the first row raises SelectionChanged, which is now wired. The filter
            // still follows CurrentCell, not the selected row.
            if (ewgridmovimientos.Rows.Count > 0)
            {
                ewgridmovimientos.Rows[0].Selected = true;
            }
        }

        /// <summary>
        /// Wired in the designer. It sizes the movement columns to the displayed cells, fixes both
        /// row-header widths at 24 and runs the first previsión match for the current movement row.
        /// </summary>
        private void frmFactAlbaranesPendientes_Shown(object sender, EventArgs e)
        {
            ewgridmovimientos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            ewgridmovimientos.RowHeadersWidth = 24;
            ewgridmovimientos.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;

            ewgridprevisiones.RowHeadersWidth = 24;
            ewgridprevisiones.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            FiltrarDatosPrevisiones();
        }
        /// <summary>
        /// tlAgrupado rebuilds the movements grid and tlDetalle the previsions grid; both default
        /// to true. ActualizarDatosDetalle passes its own flag as tlAgrupado.
        /// </summary>
        private void Configurar_Grid(bool tlAgrupado = true, bool tlDetalle = true)
        {
            if (tlAgrupado)
            {
                Configurar_Grid_Movimientos();
            }

            if (tlDetalle)
            {
                Configurar_Grid_PrevisionesPendientes();
            }
        }

        /// <summary>
        /// Automatic column generation is turned off, so only the eleven columns declared here
        /// appear. Of these, only Conciliado and GenerarAsi are editable.
        /// </summary>
        private void Configurar_Grid_Movimientos()
        {
            // Account length used for the width and the maximum input of the Contrapartida column.
            int lnDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos));
            ewgridmovimientos.AutoGenerateColumns = false;

            var orden = new ewDataGridViewTextBoxColumn()
            {
                Name = "Linia",
                HeaderText = "Nº Orden",
                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleRight },
                ValueType = typeof(int),
                Visible = true,
                _NoParar = true,
                ReadOnly = true,
                Width = 90,
                ToolTipText = "Nº Orden"
            };
            ewgridmovimientos.Columns.Add(orden);


            var fecha = new CalendarColumn()
            {
                Name = "Fecha",
                HeaderText = "Fecha",
                ValueType = typeof(DateTime),
                Visible = true,
                _NoParar = true,
                ReadOnly = true,
                Width = 80,
                ToolTipText = "Nº Orden"
            };
            ewgridmovimientos.Columns.Add(fecha);

            var referencia = new ewDataGridViewTextBoxColumn()
            {
                Name = "Referencia",
                HeaderText = "Referencia",
                ValueType = typeof(string),
                Visible = true,
                _NoParar = false,
                ReadOnly = true,
                Width = 100,
                ToolTipText = "Referencia"
            };
            ewgridmovimientos.Columns.Add(referencia);

            var concepto = new ewDataGridViewTextBoxColumn()
            {
                Name = "Concepto",
                HeaderText = "Definición",
                ValueType = typeof(string),
                Visible = true,
                _NoParar = false,
                ReadOnly = true,
                ToolTipText = "Concepto",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };
            ewgridmovimientos.Columns.Add(concepto);

            // This DataPropertyName, like the one on the next column and on Contrapartida, is
            // replaced by the loop after binding.
            var concepto_comun = new ewDataGridViewTextBoxColumn()
            {
                Name = "ConceptoComun",
                DataPropertyName = "_ConceptoComun",
                HeaderText = "Concepto",
                ValueType = typeof(string),
                Visible = true,
                _NoParar = true,
                ReadOnly = true,
                Width = 70,
                ToolTipText = "Concepto común",
                MaxInputLength = 2
            };
            ewgridmovimientos.Columns.Add(concepto_comun);

            var nombre_concepto_comun = new ewDataGridViewTextBoxColumn()
            {
                Name = "NombreConceptoComun",
                DataPropertyName = "_NombreConceptoComun",
                HeaderText = "Nombre",
                ValueType = typeof(string),
                Visible = true,
                _NoParar = true,
                ReadOnly = true,
                Width = 120,
                ToolTipText = "Nombre del concepto común"
            };
            ewgridmovimientos.Columns.Add(nombre_concepto_comun);


            // The width is the digit count times the font size; with 8 digits and the 9.5-point
            // grid font it is 76 pixels.
            var contrapartida = new ewDataGridViewTextBoxColumn()
            {
                DataPropertyName = "Contrapartida",
                Name = "Contrapartida",
                HeaderText = "Contrapartida",
                ValueType = typeof(string),
                Visible = true,
                _NoParar = false,
                ReadOnly = true,
                Width = Convert.ToInt32(lnDigitos * ewgridmovimientos.Font.Size),
                ToolTipText = "Contrapartida",
                MaxInputLength = lnDigitos,
                Resizable = DataGridViewTriState.True,
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            ewgridmovimientos.Columns.Add(contrapartida);

            var debe = new DataGridViewNumericUpDownColumn()
            {
                Name = "Debe",
                HeaderText = "Debe",
                ValueType = typeof(decimal),
                Visible = true,
                _NoParar = false,
                ReadOnly = true,
                Width = 120,
                DefaultCellStyle =
                {
                    Alignment = DataGridViewContentAlignment.MiddleRight,
                    Format = _oMascaraImport._Mascara_Net
                },
                Increment = 1.00M,
                ThousandsSeparator = false,
                ToolTipText = "Debe"
            };
            ewgridmovimientos.Columns.Add(debe);

            var haber = new DataGridViewNumericUpDownColumn()
            {
                Name = "Haber",
                HeaderText = "Haber",
                ValueType = typeof(decimal),
                Visible = true,
                _NoParar = false,
                ReadOnly = true,
                Width = 120,
                DefaultCellStyle =
                {
                    Alignment = DataGridViewContentAlignment.MiddleRight,
                    Format = _oMascaraImport._Mascara_Net
                },
                Increment = 1.00M,
                ThousandsSeparator = false,
                ToolTipText = "Haber"
            };
            ewgridmovimientos.Columns.Add(haber);

            // CellBeginEdit keeps this column and GenerarAsi mutually exclusive on each row.
            var conc = new ewDataGridViewCheckBoxColumn()
            {
                Name = "Conciliado",
                HeaderText = "Conciliar",
                ValueType = typeof(bool),
                Visible = true,
                _NoParar = false,
                ReadOnly = false,
                Width = 70,
                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter },
                ToolTipText = "Seleccionar"
            };
            ewgridmovimientos.Columns.Add(conc);

            var generarAsiento = new ewDataGridViewCheckBoxColumn()
            {
                Name = "GenerarAsi",
                HeaderText = "Gen. asiento",
                ValueType = typeof(bool),
                Visible = true,
                _NoParar = false,
                ReadOnly = false,
                Width = 90,
                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter },
                ToolTipText = "Generar asiento"
            };
            ewgridmovimientos.Columns.Add(generarAsiento);

            // Binding happens after the columns are added, so they map onto the table instead of
            // new ones being generated.
            ewgridmovimientos.DataSource = _ldtMovimientos;

            // Each column's DataPropertyName becomes its Name. The movements table must therefore
            // have columns named Linia, Fecha, Referencia, Concepto, ConceptoComun,
            // NombreConceptoComun, Contrapartida, Debe, Haber, Conciliado and GenerarAsi.
            foreach (DataGridViewColumn lcColumn in ewgridmovimientos.Columns)
            {
                lcColumn.DataPropertyName = lcColumn.Name;
            }

            // Unlike the other grid handlers, this one is attached during construction, so it is
            // active from the moment of binding.
            ewgridmovimientos.CellBeginEdit += Ewgridmovimientos_CellBeginEdit;
        }

        /// <summary>
        /// Vetoes a check-box edit by setting e.Cancel. The rules are checked in order: the two
        /// flags exclude each other, conciliating needs candidate previsions, and generating an
        /// entry needs a definition and a contrapartida. The first rule that fails shows its
        /// message and ends the method.
        /// </summary>
        private void Ewgridmovimientos_CellBeginEdit(Object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridViewCell loCell = ewgridmovimientos.CurrentCell;

            if (loCell is null)
            {
                return;
            }

            DataRowView ldrMov = (DataRowView)loCell.OwningRow.DataBoundItem;

            // The user is told to clear GenerarAsi before ticking Conciliado; the reverse case
            // follows.
            if (loCell.OwningColumn.Name == "Conciliado" && Convert.ToBoolean(ldrMov["GenerarAsi"]))
            {
                _MessageBox("Para poder marcar una línea de tipo 'Conciliación' deberá desmarcar la casilla de generar asiento." + Environment.NewLine + Environment.NewLine + "La casilla de generar asiento conciliará la línea del extracto bancario y además generará el asiento correspondiente.",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.Cancel = true;
                return;
            }

            if (loCell.OwningColumn.Name == "GenerarAsi" && Convert.ToBoolean(ldrMov["Conciliado"]))
            {
                _MessageBox("Para poder marcar una línea de tipo 'Generar asiento' deberá desmarcar la casilla de conciliar." + Environment.NewLine + Environment.NewLine + "La casilla de conciliación nos indica que se está relacionando una línea del extracto bancario con una previsión pendiente.",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.Cancel = true;
                return;
            }

            // Applies only while the box is still unchecked, that is, when it is about to be
            // ticked. At least one previsión must carry this line in linia_aux. When the
            // previsions table has no rows at all, the condition is false and the edit goes ahead;
            // unchecking is never blocked here.
            if (loCell.OwningColumn.Name == "Conciliado")
            {
                DataGridViewRow ldgrRow = ewgridmovimientos.Rows[e.RowIndex];
                DataGridViewCheckBoxCell ldgvCell = ldgrRow.Cells["conciliado"] as DataGridViewCheckBoxCell;
                int lnLinia = Convert.ToInt32(ldgrRow.Cells["linia"].Value);
                if (!Convert.ToBoolean(ldgvCell.Value) && (_ldtPrevisiones.Rows.Count > 0 && _ldtPrevisiones.AsEnumerable().Where(y => y.Field<int>("linia_aux") == lnLinia).Count() == 0))
                {
                    _MessageBox("La casilla de conciliación nos indica que se está relacionando una línea del extracto bancario con una previsión pendiente." + Environment.NewLine + Environment.NewLine + "No existen previsiones pendientes.",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    e.Cancel = true;
                    return;
                }
            }

            // When concepto is blank, the definition is taken from the statement line whose _Orden
            // equals this line number, and only if that line has a _Regla and a rule object, whose
            // _TextDef is used. With no _oConcilia, no matching line or no rule, the text stays
            // empty and the edit is cancelled. A non-blank concepto skips this check.
            if (loCell.OwningColumn.Name == "GenerarAsi" && string.IsNullOrWhiteSpace(Convert.ToString(ldrMov["concepto"])))
            {
                string lcDefinicion = string.Empty;

                if (_oConcilia is object)
                {
                    var oLineaExtracto = _oConcilia._LineasExtractoBancario.Where(l => l._Orden == Convert.ToInt32(ldrMov["linia"])).FirstOrDefault();
                    lcDefinicion = (oLineaExtracto is object) ? (!string.IsNullOrWhiteSpace(oLineaExtracto._Regla) && oLineaExtracto._oReglasMovimientos is object ? oLineaExtracto._oReglasMovimientos._TextDef : "") : "";
                }

                if (string.IsNullOrWhiteSpace(lcDefinicion))
                {
                    _MessageBox("Para poder marcar una línea de tipo 'Generar asiento' la línea del extracto bancario debe tener indicada la definición.",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    e.Cancel = true;
                    return;
                }
            }

            // The contrapartida is required independently of the definition check above.
            if (loCell.OwningColumn.Name == "GenerarAsi" && string.IsNullOrWhiteSpace(Convert.ToString(ldrMov["contrapartida"])))
            {
                _MessageBox("Para poder marcar una línea de tipo 'Generar asiento' la línea del extracto bancario debe tener indicada la contrapartida.",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// The previsión columns come from binding. All of them are hidden and title-cased, and
        /// then the known ones are shown again in a fixed order. lnVisibleIndex advances only for
        /// columns that exist, so display indexes have no gaps; without "nombre", for example,
        /// factura takes index 1 and orden takes 2.
        /// </summary>
        private void Configurar_Grid_PrevisionesPendientes()
        {
            ewgridprevisiones.DataSource = _ldtPrevisiones;

            foreach (DataGridViewColumn column in ewgridprevisiones.Columns)
            {
                column.HeaderText = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(column.HeaderText).Trim();
                column.Visible = false;
            }

            int lnVisibleIndex = 0;

            if (ewgridprevisiones.Columns.Contains("cuenta"))
            {
                ewgridprevisiones.Columns["cuenta"].HeaderText = "Cuenta";
                ewgridprevisiones.Columns["cuenta"].ReadOnly = true;
                ewgridprevisiones.Columns["cuenta"].Width = 100;
                ewgridprevisiones.Columns["cuenta"].DisplayIndex = lnVisibleIndex;
                ewgridprevisiones.Columns["cuenta"].Visible = true;
                lnVisibleIndex++;
            }

            if (ewgridprevisiones.Columns.Contains("nombre"))
            {
                ewgridprevisiones.Columns["nombre"].HeaderText = "Nombre";
                ewgridprevisiones.Columns["nombre"].ReadOnly = true;
                ewgridprevisiones.Columns["nombre"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                ewgridprevisiones.Columns["nombre"].DisplayIndex = lnVisibleIndex;
                ewgridprevisiones.Columns["nombre"].Visible = true;
                lnVisibleIndex++;
            }

            // previsiones
            if (ewgridprevisiones.Columns.Contains("factura"))
            {
                ewgridprevisiones.Columns["factura"].HeaderText = "Factura";
                ewgridprevisiones.Columns["factura"].ReadOnly = true;
                ewgridprevisiones.Columns["factura"].DisplayIndex = lnVisibleIndex;
                ewgridprevisiones.Columns["factura"].Width = 120;
                ewgridprevisiones.Columns["factura"].Visible = true;
                lnVisibleIndex++;
            }

            if (ewgridprevisiones.Columns.Contains("orden"))
            {
                ewgridprevisiones.Columns["orden"].HeaderText = "Orden";
                ewgridprevisiones.Columns["orden"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                ewgridprevisiones.Columns["orden"].ReadOnly = true;
                ewgridprevisiones.Columns["orden"].Width = 50;
                ewgridprevisiones.Columns["orden"].DisplayIndex = lnVisibleIndex;
                ewgridprevisiones.Columns["orden"].Visible = true;
                lnVisibleIndex++;
            }

            if (ewgridprevisiones.Columns.Contains("periodo"))
            {
                ewgridprevisiones.Columns["periodo"].HeaderText = "Periodo";
                ewgridprevisiones.Columns["periodo"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                ewgridprevisiones.Columns["periodo"].ReadOnly = true;
                ewgridprevisiones.Columns["periodo"].Width = 60;
                ewgridprevisiones.Columns["periodo"].DisplayIndex = lnVisibleIndex;
                ewgridprevisiones.Columns["periodo"].Visible = true;
                lnVisibleIndex++;
            }

            if (ewgridprevisiones.Columns.Contains("vencim"))
            {
                ewgridprevisiones.Columns["vencim"].HeaderText = "Vencimiento";
                ewgridprevisiones.Columns["vencim"].ReadOnly = true;
                ewgridprevisiones.Columns["vencim"].DisplayIndex = lnVisibleIndex;
                ewgridprevisiones.Columns["vencim"].Width = 80;
                ewgridprevisiones.Columns["vencim"].Visible = true;
                lnVisibleIndex++;
            }

            if (ewgridprevisiones.Columns.Contains("importe"))
            {
                // Amounts are shown as decimals with the same mask as Debe and Haber.
                ewgridprevisiones.Columns["importe"].ValueType = typeof(decimal);
                ewgridprevisiones.Columns["importe"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                ewgridprevisiones.Columns["importe"].DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;
                ewgridprevisiones.Columns["importe"].ReadOnly = true;
                ewgridprevisiones.Columns["importe"].Width = 120;
                ewgridprevisiones.Columns["importe"].DisplayIndex = lnVisibleIndex;
                ewgridprevisiones.Columns["importe"].Visible = true;
                lnVisibleIndex++;
            }

            // The only editable column in this grid; its clicks are handled by
            // ewgridprevisiones_CellContentClick.
            if (ewgridprevisiones.Columns.Contains("sel"))
            {
                ewgridprevisiones.Columns["sel"].Width = 50;
                ewgridprevisiones.Columns["sel"].HeaderText = "Sel.";
                ewgridprevisiones.Columns["sel"].ReadOnly = false;
                ewgridprevisiones.Columns["sel"].DisplayIndex = lnVisibleIndex;
                ewgridprevisiones.Columns["sel"].Visible = true;
                lnVisibleIndex++;
            }
        }


        /// <summary>
        /// Selection changes that leave no current cell are ignored.
        /// </summary>
        private void ewgridmovimientos_SelectionChanged(object sender, EventArgs e)
        {
            if (ewgridmovimientos.CurrentCell is null)
            {
                return;
            }

            FiltrarDatosPrevisiones();
        }

        /// <summary>
        /// Marks the previsions that could match the current movement by writing its line number
        /// into their linia_aux, then filters the previsions table's default view to those rows.
        /// linia_aux is a per-selection marker recomputed here, while linia keeps the persistent
        /// link.
        /// </summary>
        private void FiltrarDatosPrevisiones()
        {
            // Control para que no sea necesario cambiar al grid
            DataGridViewCell loCell = ewgridmovimientos.CurrentCell;
            if (loCell is object)
            {
                DataRowView ldtRowSel = (DataRowView)loCell.OwningRow.DataBoundItem;

                // Staying on the same movement skips the matching, so the earlier linia_aux marks
                // stay as they are.
                if (_nUltimoOrdenSeleccionado != Convert.ToInt32(ldtRowSel["linia"]))
                {
                    var ldtViewPrey = _ldtPrevisiones.DefaultView;
                    ldtViewPrey.RowFilter = "";

                    decimal lnImporte = (decimal)0.0;
                    int lnLiniaMov = Convert.ToInt32(ldtRowSel["linia"]);
                    string lcContrapartida = Convert.ToString(ldtRowSel["contrapartida"]);


                    // Every previsión's marker is reset first, so only the current movement's
                    // candidates end up with a non-zero value.
                    _ldtPrevisiones.AsEnumerable().ToList().ForEach(lin =>
                    {
                        lin["linia_aux"] = 0;
                    });

                    // Debe takes priority and Haber is used only when Debe is 0. When both are 0,
                    // nothing is marked and the lower grid shows no rows.
                    if (Convert.ToDecimal(ldtRowSel["debe"]) != 0)
                    {
                        lnImporte = Convert.ToDecimal(ldtRowSel["debe"]);

                        _ldtPrevisiones.AsEnumerable().Where(y => ((y.Field<decimal>("importe") == lnImporte && y.Field<string>("tipo") == "D") ||
                                                                  (y.Field<decimal>("importe") == lnImporte * -1 && y.Field<string>("tipo") == "H")) &&
                                                                  (!string.IsNullOrWhiteSpace(lcContrapartida) ? y.Field<string>("cuenta") == lcContrapartida : true) && (y.Field<int>("linia") == 0 || y.Field<int>("linia") == lnLiniaMov)).ToList()
                                                     .ForEach(lin =>
                                                     {
                                                         lin["linia_aux"] = lnLiniaMov;
                                                     });
                    }
                    else if (Convert.ToDecimal(ldtRowSel["haber"]) != 0)
                    {
                        // Mirrors the Debe branch with the types swapped: Haber 80 matches tipo H
                        // 80 or tipo D -80.
                        lnImporte = Convert.ToDecimal(ldtRowSel["haber"]);

                        _ldtPrevisiones.AsEnumerable().Where(y => ((y.Field<decimal>("importe") == lnImporte && y.Field<string>("tipo") == "H") ||
                                                                  (y.Field<decimal>("importe") == lnImporte * -1 && y.Field<string>("tipo") == "D")) &&
                                                                  (!string.IsNullOrWhiteSpace(lcContrapartida) ? y.Field<string>("cuenta") == lcContrapartida : true) && (y.Field<int>("linia") == 0 || y.Field<int>("linia") == lnLiniaMov)).ToList()
                                                     .ForEach(lin =>
                                                     {
                                                         lin["linia_aux"] = lnLiniaMov;
                                                     });
                    }


                    // The grid is bound to the table, so it displays through this default view and
                    // shows only the rows marked for this movement.
                    ldtViewPrey.RowFilter = "linia_aux = " + DB.SQLString(lnLiniaMov);
                    _ldtPrevisiones = ldtViewPrey.Table;
                }

                // Remembered for the skip check at the top of the next call.
                _nUltimoOrdenSeleccionado = Convert.ToInt32(ldtRowSel["linia"]);

            }
        }

        /// <summary>
        /// CommitEdit writes the toggled check-box value into the bound row, which is where the
        /// click handlers read it.
        /// </summary>
        private void ewgridmovimientos_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Necesario para que el check se actualice al momento
            if (ewgridmovimientos.IsCurrentCellDirty)
            {
                ewgridmovimientos.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// A double-click runs the same linking logic as a content click. The header row (-1) is
        /// ignored.
        /// </summary>
        private void ewgridmovimientos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                return;
            }
            ewgridmovimientos_CellContentClick(sender, e);
        }

        /// <summary>
        /// Only the Conciliado column is handled here; its value decides whether previsions get
        /// linked to or freed from this movement line.
        /// </summary>
        private void ewgridmovimientos_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                return;
            }

            if (ewgridmovimientos.Columns[e.ColumnIndex].Name.ToLower() == "conciliado")
            {
                DataGridViewRow ldgrRow = ewgridmovimientos.Rows[e.RowIndex];

                DataGridViewCheckBoxCell ldgvCell = ldgrRow.Cells["conciliado"] as DataGridViewCheckBoxCell;

                int lnLinia = Convert.ToInt32(ldgrRow.Cells["linia"].Value);
                string lcContrapartida = Convert.ToString(ldgrRow.Cells["contrapartida"].Value);

                // On unchecking, previsions linked to this line, limited to the contrapartida
                // account when one is set, get sel false and linia 0, which makes them free
                // candidates again.
                if (!Convert.ToBoolean(ldgvCell.Value))
                {
                    _ldtPrevisiones.AsEnumerable().Where(y => y.Field<int>("linia") == lnLinia && (!string.IsNullOrWhiteSpace(lcContrapartida) ? y.Field<string>("cuenta") == lcContrapartida : true)).ToList()
                                         .ForEach(lin =>
                                         {
                                             lin["sel"] = false;
                                         });

                    _ldtPrevisiones.AsEnumerable().Where(y => y.Field<int>("linia") == lnLinia && (!string.IsNullOrWhiteSpace(lcContrapartida) ? y.Field<string>("cuenta") == lcContrapartida : true)).ToList()
                                                    .ForEach(lin =>
                                                    {
                                                        lin["linia"] = 0;
                                                    });
                }
                else
                {
                    // On checking, a previsión is linked automatically only when exactly one
                    // candidate carries this line in linia_aux. With none or several, nothing is
                    // linked and the user picks one in the lower grid.
                    if (_ldtPrevisiones.Rows.Count > 0 && _ldtPrevisiones.AsEnumerable().Where(y => y.Field<int>("linia_aux") == lnLinia).Count() == 1)
                    {
                        _ldtPrevisiones.AsEnumerable().Where(y => y.Field<int>("linia_aux") == lnLinia && (!string.IsNullOrWhiteSpace(lcContrapartida) ? y.Field<string>("cuenta") == lcContrapartida : true)).ToList()
                                            .ForEach(lin =>
                                            {
                                                lin["linia"] = lnLinia;
                                            });

                        _ldtPrevisiones.AsEnumerable().Where(y => y.Field<int>("linia_aux") == lnLinia && (!string.IsNullOrWhiteSpace(lcContrapartida) ? y.Field<string>("cuenta") == lcContrapartida : true)).ToList()
                                            .ForEach(lin =>
                                            {
                                                lin["sel"] = true;
                                            });
                    }
                }

                // Leaves edit mode after the bound values have changed underneath the grid.
                if (ewgridmovimientos.CurrentCell is object && ewgridmovimientos.CurrentCell.IsInEditMode)
                {
                    ewgridmovimientos.EndEdit();
                }
            }
        }

        /// <summary>
        /// Same immediate commit as in the movements grid, so the sel value is already in the row
        /// when the click handler reads it.
        /// </summary>
        private void ewgridprevisiones_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Necesario para que el check se actualice al momento
            if (ewgridprevisiones.IsCurrentCellDirty)
            {
                ewgridprevisiones.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void ewgridprevisiones_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                return;
            }
            ewgridprevisiones_CellContentClick(sender, e);
        }

        /// <summary>
        /// Handles the sel column: it allows one linked previsión per movement line, writes or
        /// clears linia, and then brings the movement's Conciliado flag into step.
        /// </summary>
        private void ewgridprevisiones_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                return;
            }

            if (ewgridprevisiones.Columns[e.ColumnIndex].Name.ToLower() == "sel")
            {
                // Control para que no sea necesario cambiar al grid
                DataGridViewCell loCell = ewgridprevisiones.CurrentCell;
                if (loCell is object)
                {
                    DataRowView ldtRowSel = (DataRowView)loCell.OwningRow.DataBoundItem;
                    // The clicked row's linia_aux is the line of the movement shown above, because
                    // the filter shows only rows marked for that movement.
                    int lnLiniaPrev = Convert.ToInt32(ldtRowSel["linia_aux"]);

                    if (Convert.ToBoolean(ldtRowSel["sel"]))
                    {
                        // Ticking is refused if any candidate already has a non-zero linia,
                        // including one linked earlier to this same line. The tick is then
                        // reverted, so one movement links to at most one previsión.
                        if (_ldtPrevisiones.AsEnumerable().Where(y => y.Field<int>("linia") != 0 && y.Field<int>("linia_aux") == lnLiniaPrev).Count() > 0)
                        {
                            brinoria.functions.FUNCTIONS._MessageBox("Solo se puede marcar un registro.", "Previsiones a conciliar", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            ldtRowSel["sel"] = false;
                        }
                        else
                        {
                            // Otherwise every selected candidate receives the movement line as its
                            // link.
                            _ldtPrevisiones.AsEnumerable().Where(y => y.Field<int>("linia_aux") == lnLiniaPrev && y.Field<bool>("sel") == true).ToList()
                                                    .ForEach(lin =>
                                                    {
                                                        lin["linia"] = lnLiniaPrev;
                                                    });
                        }
                    }
                    else
                    {
                        // Unticking clears the link on every unselected candidate of this
                        // movement.
                        _ldtPrevisiones.AsEnumerable().Where(y => y.Field<int>("linia_aux") == lnLiniaPrev && y.Field<bool>("sel") == false).ToList()
                                                          .ForEach(lin =>
                                                          {
                                                              lin["linia"] = 0;
                                                          });
                    }

                    if (ewgridprevisiones.CurrentCell is object && ewgridprevisiones.CurrentCell.IsInEditMode)
                    {
                        ewgridprevisiones.EndEdit();
                    }

                    // lbSelMov is true when the movement is conciliated, and lbSelPrev when at
                    // least one of its candidates is selected. When both agree, nothing changes.
                    bool lbSelMov = _ldtMovimientos.AsEnumerable().Where(y => y.Field<int>("linia") == lnLiniaPrev && y.Field<bool>("conciliado")).Count() > 0;
                    bool lbSelPrev = _ldtPrevisiones.AsEnumerable().Where(y => y.Field<int>("linia_aux") == lnLiniaPrev && y.Field<bool>("sel")).Count() > 0;

                    // A previsión is selected but the movement is not conciliated, so Conciliado
                    // is turned on. If GenerarAsi is set, the user is asked first; otherwise lcRes
                    // stays Yes and no question is shown.
                    if (!lbSelMov && lbSelPrev)
                    {
                        DialogResult lcRes = DialogResult.Yes;
                        if (_ldtMovimientos.AsEnumerable().Where(y => y.Field<int>("linia") == lnLiniaPrev && y.Field<bool>("GenerarAsi") == true).Count() > 0)
                        {
                            lcRes = brinoria.functions.FUNCTIONS._MessageBox("Al seleccionar una previsión pendiente para conciliar con la línea del extracto bancario, se desmarcará la opción de generar asiento automático. " + Environment.NewLine + "El asiento que se generará quedará vinculado a la previsión seleccionada." + Environment.NewLine + Environment.NewLine + "¿Desea continuar?", "Previsiones a conciliar", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        }


                        if (lcRes == DialogResult.Yes)
                        {
                            _ldtMovimientos.AsEnumerable().Where(y => y.Field<int>("linia") == lnLiniaPrev)
                                              .ToList()
                                              .ForEach(lin =>
                                              {
                                                  lin["GenerarAsi"] = false;
                                              });

                            _ldtMovimientos.AsEnumerable().Where(y => y.Field<int>("linia") == lnLiniaPrev)
                                              .ToList()
                                              .ForEach(lin =>
                                              {
                                                  lin["conciliado"] = true;
                                              });

                            // Moves the upper grid's current cell to the Conciliado cell of its
                            // current row.
                            DataGridViewCell loCell2 = ewgridmovimientos.CurrentCell;
                            if (loCell2 is object && loCell2.RowIndex > -1)
                            {
                                ewgridmovimientos.CurrentCell = ewgridmovimientos.Rows[loCell2.RowIndex].Cells["conciliado"];
                            }
                        }
                        else
                        {
                            // When the user answers No, the tick and the link are undone so the
                            // previsión and the movement stay consistent.
                            ldtRowSel["sel"] = false;

                            _ldtPrevisiones.AsEnumerable().Where(y => y.Field<int>("linia_aux") == lnLiniaPrev && y.Field<bool>("sel") == false).ToList()
                                                   .ForEach(lin =>
                                                   {
                                                       lin["linia"] = 0;
                                                   });

                            if (ewgridprevisiones.CurrentCell is object && ewgridprevisiones.CurrentCell.IsInEditMode)
                            {
                                ewgridprevisiones.EndEdit();
                            }
                        }
                    }
                    else if (lbSelMov && !lbSelPrev)
                    {
                        // The movement is conciliated but has no selected previsión, so Conciliado
                        // is cleared.
                        _ldtMovimientos.AsEnumerable().Where(y => y.Field<int>("linia") == lnLiniaPrev).ToList()
                                            .ForEach(lin =>
                                            {
                                                lin["conciliado"] = false;
                                            });
                    }
                }
            }
        }

        private void ewgridprevisiones_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                return;
            }

            DataGridViewRow ldgrRow = ewgridprevisiones.Rows[e.RowIndex];
        }


        /// <summary>
        /// Restores the normal colours that CellClick replaced, then unchecks a movement that is
        /// conciliated, not marked for entry generation and has no selected previsión. It reads
        /// that row through CurrentCell.
        /// </summary>
        private void ewgridmovimientos_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                return;
            }

            DataGridViewRow ldgrRow = ewgridmovimientos.Rows[e.RowIndex];
            ldgrRow.DefaultCellStyle.ForeColor = ewgridmovimientos._ColorFuenteCelda;
            ldgrRow.DefaultCellStyle.BackColor = ewgridmovimientos._ColorFondoCelda;

            // Control para que no sea necesario cambiar al grid
            DataGridViewCell ldgColRow = ewgridmovimientos.CurrentCell;
            if (ldgColRow is object)
            {
                DataRowView ldtRowSel = (DataRowView)ldgColRow.OwningRow.DataBoundItem;

                if (Convert.ToBoolean(ldtRowSel["conciliado"]) && !Convert.ToBoolean(ldtRowSel["GenerarAsi"]) && _ldtPrevisiones.AsEnumerable().Where(y => y.Field<int>("linia_aux") == Convert.ToInt32(ldtRowSel["linia"]) && y.Field<bool>("sel") == true).Count() == 0)
                {
                    ldtRowSel["conciliado"] = false;

                    if (ewgridmovimientos.CurrentCell is object && ewgridmovimientos.CurrentCell.IsInEditMode)
                    {
                        ewgridmovimientos.EndEdit();
                    }
                }
            }
        }

        /// <summary>
        /// Paints the clicked row with the grid's selection colours; RowLeave puts the normal ones
        /// back.
        /// </summary>
        private void ewgridmovimientos_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                return;
            }

            DataGridViewRow ldgrRow = ewgridmovimientos.Rows[e.RowIndex];
            ldgrRow.DefaultCellStyle.ForeColor = ewgridmovimientos._ColorFuenteSelCelda;
            ldgrRow.DefaultCellStyle.BackColor = ewgridmovimientos._ColorFondoSelCelda;
        }

        private void btRefrescar_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Filters the previsions view to the account lcCliente, then rebuilds the grids. The
        /// previsions grid is always rebuilt, through the default tlDetalle, and the movements grid
        /// only when tlActualizarClientes is true.
        /// </summary>
        private void ActualizarDatosDetalle(string lcCliente, bool tlActualizarClientes = false)
        {
            var ldtView = _ldtPrevisiones.DefaultView;
            ldtView.RowFilter = "";

            ldtView.RowFilter = "cuenta = '" + lcCliente + "' ";

            _ldtPrevisiones = ldtView.Table;

            Configurar_Grid(tlActualizarClientes);
        }
     
        /// <summary>
        /// Opens the maintenance form for the current previsión: PREV_COB when tipo is D, otherwise
        /// PREV_PAG. Without a current cell nothing happens.
        /// </summary>
        private void btPrevision_Click(object sender, EventArgs e)
        {
            DataGridViewCell lodr = ewgridprevisiones.CurrentCell;

            if (lodr is object)
            {
                DataRowView drv = (DataRowView)lodr.OwningRow.DataBoundItem;

                if (drv["tipo"].ToString() == "D")
                {
                    // lanzar el mantenimiento
                    using (btMantes lodrMantPrev_Cob = new btMantes())
                    {
                        lodrMantPrev_Cob._NombreMante = "PREV_COB";
                        // The key is the company, periodo, factura trimmed and left-padded to 10,
                        // orden, 0 and 0, joined with "|"; for periodo 2, factura "123" and orden
                        // 1 that gives company|2|       123|1|0|0. periodo passes through Int32
                        // and then Int16, so values above 32767 throw OverflowException.
                        lodrMantPrev_Cob._Codigo = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa").ToString()) + "|" +
                            (Convert.ToInt16(Convert.ToInt32(drv["periodo"]))).ToString() + "|" +
                            Convert.ToString(drv["factura"].ToString()).Trim().PadLeft(10) + "|" +
                            (Convert.ToInt16(drv["orden"].ToString())).ToString() + "|" +
                            (0).ToString() + "|" +
                            (0).ToString();
                        
                        lodrMantPrev_Cob.PerformClick();
                    }
                }
                else
                {
                    // lanzar el mantenimiento
                    using (btMantes lodrMantPrev_Pag = new btMantes())
                    {
                        // The factura is padded to the configured purchase-invoice field length
                        // instead of 10.
                        int lnLongitud = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_factcompra));

                        lodrMantPrev_Pag._NombreMante = "PREV_PAG";
                        // Unlike the PREV_COB key, this one has cuenta after periodo and only one
                        // trailing 0.
                        lodrMantPrev_Pag._Codigo = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa").ToString()) + "|" +
                            (Convert.ToInt16(Convert.ToInt32(drv["periodo"]))).ToString() + "|" +
                            Convert.ToString(drv["cuenta"]) + "|" +
                            Convert.ToString(drv["factura"].ToString()).Trim().PadLeft(lnLongitud) + "|" +
                            (Convert.ToInt16(drv["orden"].ToString())).ToString() + "|" +
                            (0).ToString();
                        
                        lodrMantPrev_Pag.PerformClick();
                    }
                }
            }

        }

        /// <summary>
        /// Counts the movements that have either flag set, using a DataTable.Select expression.
        /// Both branches set a message, so the confirmation question is always asked.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            string lcMensage = string.Empty;

            int lnMovCont = _ldtMovimientos.Select("conciliado or GenerarAsi").Count();

            if (lnMovCont == 0)
            {
                lcMensage = "No ha seleccionado ningun movimiento para contabilizar y conciliar.";

            }
            else if (lnMovCont > 0)
            {
                lcMensage = "A continuación se va a contabilizar y conciliar los movimientos seleccionados.";
            }

            if (!string.IsNullOrWhiteSpace(lcMensage))
            {
                if (brinoria.functions.FUNCTIONS._MessageBox(lcMensage + Environment.NewLine + "¿Desea continuar?", "Conciliación bancaria", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    // If the button closes the dialog through its DialogResult, resetting the
                    // form's result to None keeps the dialog open.
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }
        }

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container, then lets the base form dispose its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConciliacionPrevisiones));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.ewsplitfactura = new ewsplitcontainer();
            this.ewgridmovimientos = new ewgrid();
            this.ewPanelTituloExtracto = new ewPanelTitulo();
            this.ewgridprevisiones = new ewgrid();
            this.ewPanelTituloDetalle = new ewPanelTitulo();
            this.btPrevision = new ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewsplitfactura)).BeginInit();
            this.ewsplitfactura.Panel1.SuspendLayout();
            this.ewsplitfactura.Panel2.SuspendLayout();
            this.ewsplitfactura.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridmovimientos)).BeginInit();
            this.ewPanelTituloExtracto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridprevisiones)).BeginInit();
            this.ewPanelTituloDetalle.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(1000, 560);
            this.btDocCancelar1.TabIndex = 2;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(582, 199);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(875, 560);
            this.btDocAceptar1.TabIndex = 3;
            // 
            // ewsplitfactura
            // 
            this.ewsplitfactura.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewsplitfactura.Location = new System.Drawing.Point(4, 6);
            this.ewsplitfactura.Name = "ewsplitfactura";
            this.ewsplitfactura.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // ewsplitfactura.Panel1
            // 
            this.ewsplitfactura.Panel1.Controls.Add(this.ewgridmovimientos);
            this.ewsplitfactura.Panel1.Controls.Add(this.ewPanelTituloExtracto);
            // 
            // ewsplitfactura.Panel2
            // 
            this.ewsplitfactura.Panel2.Controls.Add(this.ewgridprevisiones);
            this.ewsplitfactura.Panel2.Controls.Add(this.ewPanelTituloDetalle);
            this.ewsplitfactura.Size = new System.Drawing.Size(1124, 543);
            this.ewsplitfactura.SplitterDistance = 258;
            this.ewsplitfactura.TabIndex = 1;
            // 
            // ewgridmovimientos
            // 
            this.ewgridmovimientos._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridmovimientos._FiltrarPorColumna = false;
            this.ewgridmovimientos.AllowUserToAddRows = false;
            this.ewgridmovimientos.AllowUserToDeleteRows = false;
            this.ewgridmovimientos.AllowUserToResizeColumns = false;
            this.ewgridmovimientos.AllowUserToResizeRows = false;
            this.ewgridmovimientos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridmovimientos.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.ewgridmovimientos.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridmovimientos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridmovimientos.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridmovimientos.EnableHeadersVisualStyles = false;
            this.ewgridmovimientos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridmovimientos.Location = new System.Drawing.Point(8, 36);
            this.ewgridmovimientos.MultiSelect = false;
            this.ewgridmovimientos.Name = "ewgridmovimientos";
            this.ewgridmovimientos.RowHeadersVisible = false;
            this.ewgridmovimientos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ewgridmovimientos.Size = new System.Drawing.Size(1106, 210);
            this.ewgridmovimientos.TabIndex = 1;
            // 
            // ewPanelTituloExtracto
            // 
            this.ewPanelTituloExtracto._Panel.AllowDrop = true;
            this.ewPanelTituloExtracto._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloExtracto._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloExtracto._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloExtracto._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloExtracto._Panel.Name = "_Panel";
            this.ewPanelTituloExtracto._Panel.Size = new System.Drawing.Size(1123, 21);
            this.ewPanelTituloExtracto._Panel.TabIndex = 1;
            this.ewPanelTituloExtracto._Titulo = "Extracto bancario";
            this.ewPanelTituloExtracto.AllowDrop = true;
            this.ewPanelTituloExtracto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloExtracto.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloExtracto.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloExtracto.Location = new System.Drawing.Point(1, 3);
            this.ewPanelTituloExtracto.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloExtracto.Name = "ewPanelTituloExtracto";
            this.ewPanelTituloExtracto.Size = new System.Drawing.Size(1123, 21);
            this.ewPanelTituloExtracto.TabIndex = 10;
            // 
            // ewgridprevisiones
            // 
            this.ewgridprevisiones._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridprevisiones._FiltrarPorColumna = false;
            this.ewgridprevisiones.AllowUserToAddRows = false;
            this.ewgridprevisiones.AllowUserToDeleteRows = false;
            this.ewgridprevisiones.AllowUserToResizeColumns = false;
            this.ewgridprevisiones.AllowUserToResizeRows = false;
            this.ewgridprevisiones.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridprevisiones.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridprevisiones.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridprevisiones.DefaultCellStyle = dataGridViewCellStyle2;
            this.ewgridprevisiones.EnableHeadersVisualStyles = false;
            this.ewgridprevisiones.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridprevisiones.Location = new System.Drawing.Point(8, 34);
            this.ewgridprevisiones.Name = "ewgridprevisiones";
            this.ewgridprevisiones.RowHeadersVisible = false;
            this.ewgridprevisiones.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ewgridprevisiones.Size = new System.Drawing.Size(1106, 240);
            this.ewgridprevisiones.TabIndex = 2;
            // 
            // ewPanelTituloDetalle
            // 
            this.ewPanelTituloDetalle._Panel.AllowDrop = true;
            this.ewPanelTituloDetalle._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloDetalle._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloDetalle._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDetalle._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloDetalle._Panel.Name = "_Panel";
            this.ewPanelTituloDetalle._Panel.Size = new System.Drawing.Size(1123, 21);
            this.ewPanelTituloDetalle._Panel.TabIndex = 1;
            this.ewPanelTituloDetalle._Titulo = "Previsiones pendientes";
            this.ewPanelTituloDetalle.AllowDrop = true;
            this.ewPanelTituloDetalle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloDetalle.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDetalle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDetalle.Location = new System.Drawing.Point(1, 2);
            this.ewPanelTituloDetalle.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDetalle.Name = "ewPanelTituloDetalle";
            this.ewPanelTituloDetalle.Size = new System.Drawing.Size(1123, 21);
            this.ewPanelTituloDetalle.TabIndex = 7;
            // 
            // btPrevision
            // 
            this.btPrevision._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btPrevision._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btPrevision._Tooltip = "";
            this.btPrevision.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btPrevision.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btPrevision.Location = new System.Drawing.Point(12, 560);
            this.btPrevision.Name = "btPrevision";
            this.btPrevision.Size = new System.Drawing.Size(133, 44);
            this.btPrevision.TabIndex = 76;
            this.btPrevision.Text = "&Ver previsión";
            this.btPrevision.UseVisualStyleBackColor = true;
            this.btPrevision.Click += new System.EventHandler(this.btPrevision_Click);
            // 
            // frmConciliacionPrevisiones
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1134, 611);
            this.Controls.Add(this.btPrevision);
            this.Controls.Add(this.ewsplitfactura);
            this.MaximizeBox = true;
            this.MinimumSize = new System.Drawing.Size(783, 508);
            this.Name = "frmConciliacionPrevisiones";
            this.ShowInTaskbar = false;
            this.Text = "Contabilización de movimientos";
            this.Shown += new System.EventHandler(this.frmFactAlbaranesPendientes_Shown);
            this.Controls.SetChildIndex(this.ewsplitfactura, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btPrevision, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewsplitfactura.Panel1.ResumeLayout(false);
            this.ewsplitfactura.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewsplitfactura)).EndInit();
            this.ewsplitfactura.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridmovimientos)).EndInit();
            this.ewPanelTituloExtracto.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridprevisiones)).EndInit();
            this.ewPanelTituloDetalle.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Panel1 holds the movements grid and Panel2 the previsions grid; ewsplitfactura_Paint
        /// draws its line on this container.
        /// </summary>
        private ewsplitcontainer ewsplitfactura;
        private ewgrid ewgridprevisiones;
        private ewgrid ewgridmovimientos;
        private ewPanelTitulo ewPanelTituloExtracto;
        private ewPanelTitulo ewPanelTituloDetalle;
        private ewbutton btPrevision;
    }
}
