/*
 * Builds the column set of the line grid on this form, bound to `_oAsiento._Lineas`, and steers
 * how the cursor moves between its cells. `_Configurar_Documento_Columnas_Grid` adds fixed
 * columns, plus optional groups for divisa amounts, analytic plans, suplidos and EOS, and gives
 * each one a `DisplayIndex` from 1 to 16. Columns that are not added leave gaps in that numbering.
 * The `PlanContable1`/`PlanContable2` names created here are the same names that
 * `_MantegridLinies__BeforeColChange` tests when it decides whether to open a plan or block the
 * move. A group of date helpers saves, clears and reloads the last entry date through the global
 * variable `wd_fechaultimoasiento`. Other helpers size the window and, when secundarias are off,
 * hide the side grid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using CallaBex.S50.WebView;
using brinoria.reports;
using brinoria.botones;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.interficies;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.contabilidad.UserControls;
using CallaBex.S50.Update;

namespace brinoria.contabilidad
{
    public partial class frmAsientos : brinoria.formul.FormBaseDocumento
    {
        #region Change defaults

        /// <summary>
        /// Overrides the base form's column setup. The grid is bound to the lines first, so every
        /// column added below with a `DataPropertyName` reads and writes the matching property of
        /// each line.
        /// </summary>
        override protected void _Configurar_Documento_Columnas_Grid()
        {
            int nWidthCaracter = 0;
            nWidthCaracter = (System.Windows.Forms.TextRenderer.MeasureText("A", this.mantegridLinies._Grid.Font)).Width;
            this.mantegridLinies._Grid.DataSource = _oAsiento._Lineas;
            // Automatic generation is switched off only after `DataSource` is set. The loop below
            // then hides any column already in the grid, so only the columns added here are shown.
            this.mantegridLinies._Grid.AutoGenerateColumns = false;

            // Ocultar todas las columnas
            foreach (DataGridViewColumn dgvColumn in this.mantegridLinies._Grid.Columns)
            {
                dgvColumn.Visible = false;
            }

            using (var Cuenta = new ewDataGridViewTextBoxColumn())
            {
                // Account length comes from the global field-length dictionary. It sets both the
                // width and the input limit. For example, 10 digits at an 8.25 pt font gives 82.5,
                // and `Convert.ToInt32` rounds that half-to-even to 82 pixels.
                int nMaxLengthCuenta = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos));
                Cuenta.Name = "Cuenta";
                Cuenta.DataPropertyName = "_Cuenta";
                Cuenta.HeaderText = "Cuenta";
                Cuenta.ValueType = typeof(string);
                Cuenta.Width = Convert.ToInt32(nMaxLengthCuenta * this.mantegridLinies._Grid.Font.Size);
                Cuenta.DisplayIndex = 1;
                Cuenta.ToolTipText = "Cuenta contable del asiento contable";
                Cuenta.Resizable = DataGridViewTriState.True;
                Cuenta.SortMode = DataGridViewColumnSortMode.NotSortable;
                Cuenta.MaxInputLength = nMaxLengthCuenta;
                this.mantegridLinies._Grid.Columns.Add(Cuenta);
                // Binds F4 and F5 on this column to the two account buttons. The
                // `ContrapartidaAsiento` column below reuses the same pair.
                this.mantegridLinies._TeclaF4("Cuenta", this._btBrowCuenta);
                this.mantegridLinies._TeclaF5("Cuenta", this._btManteCuentas);
            }
            using (var Definicion = new ewDataGridViewTextBoxColumn())
            {
                Definicion.Name = "Definicion";
                Definicion.DataPropertyName = "_Definicion";
                Definicion.HeaderText = "Concepto";
                Definicion.ValueType = typeof(string);
                // `Fill` lets this column take the spare width, and `MinimumWidth` keeps it from
                // shrinking to nothing when the optional columns are present.
                Definicion.MinimumWidth = 160; // columnas calculadas el ancho de columna definición tiene que ser variable, pero a la vez no puede desaparecer.
                Definicion.MaxInputLength = 100;
                Definicion.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                Definicion.Resizable = DataGridViewTriState.True;
                Definicion.SortMode = DataGridViewColumnSortMode.NotSortable;
                Definicion.Visible = true;
                Definicion.DisplayIndex = 2;
                this.mantegridLinies._Grid.Columns.Add(Definicion);
                this.mantegridLinies._TeclaF4("Definicion", this._btBrowDes_Asi);
                this.mantegridLinies._TeclaF5("Definicion", this._btManteDes_Asi);
            }
            using (var Debe = new DataGridViewNumericUpDownColumn())
            {
                Debe.Name = "Debe";
                Debe.DataPropertyName = "_Debe";
                Debe.HeaderText = "Debe";
                Debe.Width = 90;
                Debe.MinimumWidth = 60; // columnas calculadas el mínimo debe de ser suficiente para que quepa el debe más ancho y el header.
                Debe.Resizable = DataGridViewTriState.True;
                Debe.ValueType = typeof(decimal);
                Debe.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                // All four amount columns share the same format, decimal places and range from
                // `_oMascaraImport`, so a change to that mask changes them together.
                Debe.DefaultCellStyle.Format = this._oMascaraImport._Mascara_Net;
                Debe.DecimalPlaces = this._oMascaraImport._Num_Decimales;
                Debe.Maximum = _oMascaraImport._Rango_Max;
                Debe.Minimum = _oMascaraImport._Rango_Min;
                Debe.Increment = decimal.One;
                Debe.ThousandsSeparator = false;
                Debe.DisplayIndex = 3;
                this.mantegridLinies._Grid.Columns.Add(Debe);
            }
            using (var Haber = new DataGridViewNumericUpDownColumn())
            {
                Haber.Name = "Haber";
                Haber.DataPropertyName = "_Haber";
                Haber.HeaderText = "Haber ";
                Haber.Width = 90;
                Haber.MinimumWidth = 60; // columnas calculadas el mínimo debe de ser suficiente para que quepa el haber más ancho y el header.
                Haber.Resizable = DataGridViewTriState.True;
                Haber.ValueType = typeof(decimal);
                Haber.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                Haber.DefaultCellStyle.Format = this._oMascaraImport._Mascara_Net;
                Haber.DecimalPlaces = this._oMascaraImport._Num_Decimales;
                Haber.Maximum = _oMascaraImport._Rango_Max;
                Haber.Minimum = _oMascaraImport._Rango_Min;
                Haber.Increment = decimal.One;
                Haber.ThousandsSeparator = false;
                Haber.DisplayIndex = 4;
                this.mantegridLinies._Grid.Columns.Add(Haber);
            }

            // The divisa amount columns exist only when `_lDivisaConta` is set. Even then they are
            // added hidden at display indexes 5 and 6.
            if (_lDivisaConta)
            {
                using (var DebeDiv = new DataGridViewNumericUpDownColumn())
                {
                    DebeDiv.Name = "DebeDiv";
                    DebeDiv.DataPropertyName = "_DebeDiv";
                    DebeDiv.HeaderText = "Debe ";
                    DebeDiv.Width = 90;
                    DebeDiv.Resizable = DataGridViewTriState.True;
                    DebeDiv.ValueType = typeof(decimal);
                    DebeDiv.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    DebeDiv.DefaultCellStyle.Format = this._oMascaraImport._Mascara_Net;
                    DebeDiv.DecimalPlaces = this._oMascaraImport._Num_Decimales;
                    DebeDiv.Maximum = _oMascaraImport._Rango_Max;
                    DebeDiv.Minimum = _oMascaraImport._Rango_Min;
                    DebeDiv.Increment = decimal.One;
                    DebeDiv.ThousandsSeparator = false;
                    DebeDiv.Visible = false;
                    DebeDiv.DisplayIndex = 5;
                    this.mantegridLinies._Grid.Columns.Add(DebeDiv);
                }
                using (var HaberDiv = new DataGridViewNumericUpDownColumn())
                {
                    HaberDiv.Name = "HaberDiv";
                    HaberDiv.DataPropertyName = "_HaberDiv";
                    HaberDiv.HeaderText = "Haber ";
                    HaberDiv.Width = 90;
                    HaberDiv.Resizable = DataGridViewTriState.True;
                    HaberDiv.ValueType = typeof(decimal);
                    HaberDiv.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    HaberDiv.DefaultCellStyle.Format = this._oMascaraImport._Mascara_Net;
                    HaberDiv.DecimalPlaces = this._oMascaraImport._Num_Decimales;
                    HaberDiv.Maximum = _oMascaraImport._Rango_Max;
                    HaberDiv.Minimum = _oMascaraImport._Rango_Min;
                    HaberDiv.Increment = decimal.One;
                    HaberDiv.ThousandsSeparator = false;
                    HaberDiv.Visible = false;
                    HaberDiv.DisplayIndex = 6;
                    this.mantegridLinies._Grid.Columns.Add(HaberDiv);
                }
            }

            using (var Punteo = new ewDataGridViewCheckBoxColumn())
            {
                Punteo.Name = "Punteo";
                Punteo.DataPropertyName = "_Punteo";
                Punteo.HeaderText = "P";
                Punteo.ToolTipText = "Punteo";
                Punteo.Width = 25;
                Punteo.Resizable = DataGridViewTriState.False;
                Punteo.ValueType = typeof(bool);
                // Punteo is marked `_NoParar` from the start. Referencia, further down, gets its
                // `_NoParar` from a global variable and is then reset row by row.
                Punteo._NoParar = true;
                Punteo.ReadOnly = false;
                Punteo.DisplayIndex = 7;
                this.mantegridLinies._Grid.Columns.Add(Punteo);
            }

            // Inserts the analytic columns at display indexes 8 to 10, between Punteo and
            // Contrapartida. The call adds nothing when secundarias are off.
            Configurar_Documento_Columnas_Analitica_Grid();

            using (var ContraPartida = new ewDataGridViewTextBoxColumn())
            {
                int nMaxLengthCuenta = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos));
                ContraPartida.Name = "ContrapartidaAsiento";
                ContraPartida.DataPropertyName = "_ContrapartidaAsiento";
                ContraPartida.HeaderText = "Contrapartida";
                ContraPartida.ValueType = typeof(string);
                // Same length rule as Cuenta, but never narrower than 95 pixels. The 82-pixel
                // example above would become 95.
                ContraPartida.Width = Math.Max(Convert.ToInt32(nMaxLengthCuenta * this.mantegridLinies._Grid.Font.Size), 95);
                ContraPartida.DisplayIndex = 11;
                ContraPartida.ToolTipText = "Contrapartida del asiento contable";
                ContraPartida.Resizable = DataGridViewTriState.True;
                ContraPartida.SortMode = DataGridViewColumnSortMode.NotSortable;
                ContraPartida.MaxInputLength = nMaxLengthCuenta;
                this.mantegridLinies._Grid.Columns.Add(ContraPartida);
                this.mantegridLinies._TeclaF4("ContrapartidaAsiento", this._btBrowCuenta);
                this.mantegridLinies._TeclaF5("ContrapartidaAsiento", this._btManteCuentas);
            }
            // This column has no `DataPropertyName`, so its cells are not filled from the bound
            // lines. Its value comes from elsewhere, and it is read-only for the user. The same
            // holds for the `DocRelacionado` column and the analytic `Secundaria` column.
            using (var Observaciones = new DataGridViewImageColumn())
            {
                Observaciones.Name = "Observaciones";
                Observaciones.HeaderText = "Obs.";
                Observaciones.ToolTipText = "Observaciones de la línea del asiento";
                Observaciones.Width = 30;
                Observaciones.Resizable = DataGridViewTriState.False;
                Observaciones.DefaultCellStyle.NullValue = null;
                Observaciones.ValueType = typeof(ewbutton);
                Observaciones.Visible = true;
                Observaciones.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                Observaciones.SortMode = DataGridViewColumnSortMode.NotSortable;
                Observaciones.DisplayIndex = 12;
                Observaciones.ReadOnly = true;
                this.mantegridLinies._Grid.Columns.Add(Observaciones);
            }
            using (var DocRelacionado = new DataGridViewImageColumn())
            {
                DocRelacionado.Name = "DocRelacionado";
                // The header and tooltip use `_cIva`, so the label follows whatever text that
                // field holds.
                DocRelacionado.HeaderText = _cIva;
                DocRelacionado.ToolTipText = "Desglose del " + _cIva + " repercutido/soportado o retenciones repercutidas/soportadas)";
                DocRelacionado.Width = 40;
                DocRelacionado.DefaultCellStyle.NullValue = null;
                DocRelacionado.ValueType = typeof(ewbutton);
                DocRelacionado.Visible = true;
                DocRelacionado.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                DocRelacionado.SortMode = DataGridViewColumnSortMode.NotSortable;
                DocRelacionado.DisplayIndex = 13;
                DocRelacionado.ReadOnly = true;
                this.mantegridLinies._Grid.Columns.Add(DocRelacionado);
            }

            // Company settings decide whether the Suplido and EOS columns are added at all, at
            // display indexes 14 and 15.
            if (EW_GLOBAL._Empresa._TrabajaSuplidos)
            {
                using (var Suplido = new ewDataGridViewCheckBoxColumn())
                {
                    Suplido.Name = "Suplido";
                    Suplido.DataPropertyName = "_Suplido";
                    Suplido.HeaderText = "Sup.";
                    Suplido.ToolTipText = "Suplido (Ventas)";
                    Suplido.Width = 40;
                    Suplido.Resizable = DataGridViewTriState.False;
                    Suplido.ValueType = typeof(bool);
                    Suplido.DisplayIndex = 14;
                    this.mantegridLinies._Grid.Columns.Add(Suplido);
                }
            }
            if (EW_GLOBAL._Empresa._TrabajaEOS)
            {
                using (var EOS = new DataGridViewImageColumn())
                {
                    EOS.Name = "EOS";
                    EOS.DataPropertyName = "_EOS";
                    EOS.HeaderText = "EOS";
                    EOS.ToolTipText = "Información relativa al libro de ingresos o gastos";
                    EOS.Width = 40;
                    EOS.DefaultCellStyle.NullValue = null;
                    EOS.ValueType = typeof(ewbutton);
                    EOS.Visible = true;
                    EOS.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                    EOS.SortMode = DataGridViewColumnSortMode.NotSortable;
                    EOS.ReadOnly = true;
                    EOS.DisplayIndex = 15;
                    this.mantegridLinies._Grid.Columns.Add(EOS);
                }
            }
            using (var Referencia = new ewDataGridViewTextBoxColumn())
            {
                Referencia.Name = "Referencia";
                Referencia.DataPropertyName = "_Referencia";
                Referencia.HeaderText = "Referencia";
                Referencia.ValueType = typeof(string);
                Referencia.MinimumWidth = 100;
                Referencia.MaxInputLength = 25;
                Referencia.Width = 170;
                Referencia.Resizable = DataGridViewTriState.True;
                Referencia.SortMode = DataGridViewColumnSortMode.NotSortable;
                Referencia.Visible = true;
                Referencia.DisplayIndex = 16;
                // Starting value taken from the global variable `wl_numasiref`.
                // `NoPararReferencia` overwrites it on each column change, based on the current
                // line.
                Referencia._NoParar = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_numasiref"));
                this.mantegridLinies._Grid.Columns.Add(Referencia);
            }
        }

        /// <summary>
        /// Adds the PA image column, the plan 1 code column and, when there are two analytic plans,
        /// the plan 2 code column. It returns early, adding no column, when `_lSecundar` is false.
        /// </summary>
        private void Configurar_Documento_Columnas_Analitica_Grid()
        {
            if (!_lSecundar)
                return;
            using (var Secundaria = new DataGridViewImageColumn())
            {
                Secundaria.Name = "Secundaria";
                Secundaria.HeaderText = "PA";
                Secundaria.ToolTipText = "Cuenta contable con planes analíticos";
                Secundaria.Width = 35;
                Secundaria.DefaultCellStyle.NullValue = null;
                Secundaria.ValueType = typeof(ewbutton);
                Secundaria.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                Secundaria.SortMode = DataGridViewColumnSortMode.NotSortable;
                Secundaria.DisplayIndex = 8;
                Secundaria.ReadOnly = true;
                this.mantegridLinies._Grid.Columns.Add(Secundaria);
            }
            Documento_Add_Columna_Analitica_Grid(1, 9);
            if (this.DosPlanesAnaliticos())
                Documento_Add_Columna_Analitica_Grid(2, 10);
        }

        /// <summary>
        /// Adds one text column for analytic plan `tnNivel`. The width starts at 50 and is replaced
        /// only in the branch of `ConfigurarPropiedadesColumnaAnalitica` that measures the full
        /// code. F4 and F5 on the column go to the plan buttons.
        /// </summary>
        private void Documento_Add_Columna_Analitica_Grid(int tnNivel, int tnDisplayIndex)
        {
            string lcName = string.Empty;
            string lcDataPropertyName = string.Empty;
            string lcHeaderText = string.Empty;
            string lcToolTipText = string.Empty;
            int lnWidth = 50;

            ConfigurarPropiedadesColumnaAnalitica(tnNivel, ref lcName, ref lcDataPropertyName, ref lcHeaderText, ref lcToolTipText, ref lnWidth);

            using (var dgvColumn = new ewDataGridViewTextBoxColumn())
            {
                dgvColumn.Name = lcName;
                dgvColumn.DataPropertyName = lcDataPropertyName;
                dgvColumn.HeaderText = lcHeaderText;
                dgvColumn.Width = lnWidth;
                dgvColumn.ValueType = typeof(string);
                // The input limit depends only on `_lPlanAnaliticoCompleto`: the full code length
                // when set, otherwise 2 characters. It does not depend on the `_ImputarPor` branch
                // that chose the bound property.
                dgvColumn.MaxInputLength = this._lPlanAnaliticoCompleto ? _nAnchoCodigoAnaliticoCompleto : 2;
                dgvColumn.Resizable = DataGridViewTriState.True;
                dgvColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvColumn.Visible = true;
                dgvColumn.ToolTipText = lcToolTipText;
                dgvColumn.DisplayIndex = tnDisplayIndex;
                this.mantegridLinies._Grid.Columns.Add(dgvColumn);
                mantegridLinies._TeclaF4(lcName, this._btBrowPlan);
                mantegridLinies._TeclaF5(lcName, _btMantePlan);
            }
        }

        /// <summary>
        /// Fills the column settings through ref parameters. The name is `PlanContable{n}` in both
        /// branches, so the checks in `_MantegridLinies__BeforeColChange` find the column either
        /// way.
        /// </summary>
        private void ConfigurarPropiedadesColumnaAnalitica(int tnNivel, ref string tcName, 
            ref string tcDataPropertyName, ref string tcHeaderText, ref string tcToolTipText,
            ref int tnWidth)
        {
            tcName = $"PlanContable{tnNivel}";

            // When `_ImputarPor` is 0, the column binds to the `...Completo` property and takes
            // its header from the plan description.
            if (EW_GLOBAL._Empresa._ImputarPor == 0)
            {
                tcDataPropertyName = $"_PlanContable{tnNivel}Completo";
                string lcDescripcionPlan = this.DescripcionPlanAnalitico(tnNivel);
                tcHeaderText = lcDescripcionPlan;
                tcToolTipText = lcDescripcionPlan;
                // The width is the rendered width of a string of zeros as long as the full code.
                // With a length of 6, the column fits "000000" in the grid font.
                tnWidth = TextRenderer.MeasureText(new string('0', _nAnchoCodigoAnaliticoCompleto), this.mantegridLinies._Grid.Font).Width;
            }
            else
            {
                // Otherwise the column binds to the short plan property with a fixed numbered
                // header, and the width stays at the 50 set by the caller.
                tcDataPropertyName = $"_PlanContable{tnNivel}";
                tcHeaderText = $"Plan {tnNivel}";
                tcToolTipText = $"Código plan analítico {tnNivel}";
            }
        }

        /// <summary>
        /// Returns the company's name for plan 1 or plan 2, trimmed. It falls back to "Plan
        /// analítico n" when the plan is not complete or the stored name is blank.
        /// </summary>
        private string DescripcionPlanAnalitico(int tnNivelPlan)
        {
            string lcDescripcionPlan = string.Empty;
            if (this._lPlanAnaliticoCompleto)
            {
                // Any level other than 1 reads the plan 2 name. `_oAsiento` has to be an
                // `Asientos` for this cast to work.
                lcDescripcionPlan = tnNivelPlan == 1 ? ((Asientos)_oAsiento)._EmpresaNombrePlanAnalitico1.Trim() : ((Asientos)_oAsiento)._EmpresaNombrePlanAnalitico2.Trim();
            }
            if (!this._lPlanAnaliticoCompleto || string.IsNullOrWhiteSpace(lcDescripcionPlan))
            {
                lcDescripcionPlan = $"Plan analítico {tnNivelPlan}";
            }
            return lcDescripcionPlan;
        }
        /// <summary>
        /// Sizes the window from the primary screen's resolution, not from the screen the form
        /// opens on.
        /// </summary>
        private void AjustarDimensiones()
        {
            int Ancho = Screen.PrimaryScreen.Bounds.Width;
            int Alto = Screen.PrimaryScreen.Bounds.Height;
            // En un monitor 4:3 a 1024*768 no utiliza estos ajustes, variaremos la resolución sólo en monitores wide
            if (Ancho >= 1280 && Alto >= 768)
            {
                // At 1920×1080 the form becomes 1280×800 and is centred. At 1366×768 it becomes
                // 1280×768. At 1024×768 it falls through to maximized.
                if (Alto > 800)
                    this.Size = new Size(1280, 800);
                else
                    this.Size = new Size(1280, 768);
                this.CenterToScreen();
            }
            else
            {
                this.WindowState = FormWindowState.Maximized;
            }
        }
        #endregion

        /// <summary>
        /// Stores the date captured by `FechaUltimoAsiento` into the global variable and then
        /// always clears it. Nothing happens when the feature is off or no date was captured.
        /// </summary>
        private void AsignarFechaUltimoAsiento()
        {
            if (!_lFechaAsiento || !this._dFechaUltimoAsiento.HasValue)
                return;
            // The date is saved only when the entry has more than one line. With one line, the
            // captured date is dropped without being saved.
            if (this._oAsiento._Lineas.Count > 1)
            {
                EW_GLOBAL._SetVariable("wd_fechaultimoasiento", this._dFechaUltimoAsiento);
            }
            this._dFechaUltimoAsiento = null;
        }

        /// <summary>
        /// Captures the current value of `txtFecha` so that `AsignarFechaUltimoAsiento` can save it
        /// later.
        /// </summary>
        private void FechaUltimoAsiento()
        {
            if (!_lFechaAsiento)
                return;
            this._dFechaUltimoAsiento = txtFecha.Value;
        }

        private void CargarFechaUltimoAsiento()
        {
            if (!_lFechaAsiento) 
                return;
            // Sets the value and `_OldValue` together, so the loaded date starts out equal to its
            // old value.
            this.txtFecha._OldValue = this.txtFecha.Value = this.ObtenerFechaUltimoAsiento() ;
        }

        private DateTime ObtenerFechaUltimoAsiento()
        {
            // Falls back to today when the global variable has no value.
            return (Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_fechaultimoasiento", DateTime.Today)));
        }

        /// <summary>
        /// With secundarias on, this only subscribes the side grid's events. With them off, the
        /// side grid's width goes to the line grid instead.
        /// </summary>
        private void ConfigurarSecundarias()
        {
            //Modificamos el diseño del panel
            if (this._lSecundar)
            {
                this.SubscripcionEventosGridSecundarias();
            }
            else
            {
                int nWidth = this.gridSecundariasAsiento.Size.Width;
                this.mantegridLinies.Size = new Size(this.mantegridLinies.Size.Width + nWidth, this.mantegridLinies.Size.Height);
                // The totals panel moves right by the hidden grid's width plus 40. For a side grid
                // 200 pixels wide, it moves 240 pixels.
                this.ewpanelTotales.Location = new Point(this.ewpanelTotales.Location.X + nWidth + 40, this.ewpanelTotales.Location.Y);
                this.gridSecundariasAsiento.Visible = false;
            }
        }
        #region Processat

        /// <summary>
        /// Decides whether the grid may leave `tdgvCurrentCol`. The flags `_lPatronesAsientos`,
        /// `_lProximaColumna` and `_lSecFocus` are shared with other handlers and are changed here.
        /// Every path ends in the base handler with the resulting `tlOk`.
        /// </summary>
        override protected void _MantegridLinies__BeforeColChange(DataGridViewColumn tdgvCurrentCol, ref bool tlOk)
        {
            // Runs the pending account refresh before any of the checks below read the current
            // line.
            if (_lRefrescarCuenta)
            {
                ActualizacionCellEndEndit();
            }

            // After a pattern was applied, only this early path runs. It blocks the move, arms
            // `_lProximaColumna` for the next call and clears the pattern flag, so the path runs
            // once per pattern.
            if (_lPatronesAsientos)
            {
                //Deshabilitamos el cambio de columna porque solo nos interesa tratar la fila
                tlOk = false;
                //Activaremos _lProximaColumna para despues de las validaciones de debe/haber ir a la columna de cuenta
                _lProximaColumna = true;
                _lPatronesAsientos = false;
                base._MantegridLinies__BeforeColChange(tdgvCurrentCol, ref tlOk);
                return;
            }

            // While `_lProximaColumna` is set, leaving the Cuenta column is allowed only when the
            // line has a non-blank account. If no line is found, `tlOk` stays unchanged.
            if (_lProximaColumna)
                if (tdgvCurrentCol.Name == "Cuenta")
                {
                    IAsientosLinea oLinea = ObtenerIAsientosLinea(false);
                    if (oLinea != null)
                    {
                        tlOk = !string.IsNullOrWhiteSpace(oLinea._Cuenta);
                    }
                }

            // On the first call after the flag is cleared, focus goes to a plan column or to the
            // concept cell instead, and the move is blocked. Setting `_lProximaColumna` makes the
            // next call take the else branch.
            if (!_lProximaColumna)
            {
                if (!_lSecFocus && mantegridLinies._Grid.CurrentRow != null && mantegridLinies._Grid.CurrentRow.Index > -1)
                {
                    if ((tdgvCurrentCol.Name == "PlanContable1") || (tdgvCurrentCol.Name == "PlanContable2"))
                    {
                        SeleccionarPlan(tdgvCurrentCol.Name);
                    }
                    else
                    {
                        // Marks the concept cell of the current row as selected.
                        // `SeleccionarConcepto` then finishes the selection on a timer tick, after
                        // this handler returns.
                        mantegridLinies._Grid.Rows[mantegridLinies._Grid.CurrentRow.Index].Cells["Definicion"].Selected = true;
                        SeleccionarConcepto();
                    }
                }

                if (_lSecFocus)
                {
                    _lSecFocus = false;
                }

                // `tlOk` can still be set to false again by the plan check below. It reaches the
                // base handler only at the end.
                tlOk = false;
                _lProximaColumna = true;
            }
            else
            {
                // Outside `ContrapartidaAsiento`, moving on copies the concept onto the line.
                if (tdgvCurrentCol.Name != "ContrapartidaAsiento") // no proponer en contrapartida.
                {
                    CopiarDefinicion();
                }
            }

            // oLinea is checked for null in this branch, like the checks above.
            if (tdgvCurrentCol.Name == "PlanContable1" || tdgvCurrentCol.Name == "PlanContable2")
            {
                // For a line with `_Secundaria` while secundarias are on, a filled plan code opens
                // that plan through `DocumentoRelacionado` and blocks the move.
                IAsientosLinea oLinea = ObtenerIAsientosLinea(false);
                if (_lSecundar && oLinea != null && oLinea._Secundaria)
                {
                    if ((tdgvCurrentCol.Name == "PlanContable1" && !string.IsNullOrWhiteSpace(oLinea._PlanContable1)) ||
                        (tdgvCurrentCol.Name == "PlanContable2" && !string.IsNullOrWhiteSpace(oLinea._PlanContable2)))
                    {
                        DocumentoRelacionado(tdgvCurrentCol.Name, true); // Abrimos el plan analitico correspondiente.
                        tlOk = false;
                    }
                    else
                    {
                        if ((tdgvCurrentCol.Name == "PlanContable1" && string.IsNullOrWhiteSpace(oLinea._PlanContable1)) ||
                        (tdgvCurrentCol.Name == "PlanContable2" && string.IsNullOrWhiteSpace(oLinea._PlanContable2)))
                        {
                            // An empty plan code does not open anything. It only clears the last
                            // key recorded for the grid.
                            this._oLastKey = Keys.None;
                        }
                    }
                }
            }

            // Que la referencia no pare cuando entramos en la columna
            this.NoPararReferencia();

            base._MantegridLinies__BeforeColChange(tdgvCurrentCol, ref tlOk);
        }

        /// <summary>
        /// Sets `_NoParar` on the Referencia column for each line. It is true when the current line
        /// already has a reference and false when the line is missing or its reference is blank.
        /// </summary>
        private void NoPararReferencia()
        {
            if (mantegridLinies._Grid.CurrentRow != null && mantegridLinies._Grid.CurrentRow.Index > -1 && mantegridLinies._Grid.CurrentCell != null)
            {
                bool lNoParar = false;
                IAsientosLinea oLinea = this.ObtenerIAsientosLinea(false);
                if (oLinea != null)
                {
                    lNoParar = !string.IsNullOrWhiteSpace(oLinea._Referencia);
                }
                ((ewDataGridViewTextBoxColumn)this.mantegridLinies._Grid.Columns["referencia"])._NoParar = lNoParar;

            }
            
        }

        /// <summary>
        /// Defers the concept selection with a 10 ms Windows Forms timer. The tick runs on the UI
        /// thread after the current column-change handling has finished. A new timer is created on
        /// every call.
        /// </summary>
        private void SeleccionarConcepto()
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer()
            {
                Interval = 10,
            };
            timer.Tick += new EventHandler(this.TimerSeleccionarConcepto_Tick);
            timer.Start();
        }
        #endregion
    }
}
