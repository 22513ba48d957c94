/*
 * Shows a dialog that lists stock rows from a table the caller supplies, with stock, minimum,
 * maximum and planned units, and optionally boxes, and lets the user tick rows and print them. The
 * caller assigns _DataTable before the form loads. The Load handler binds that table to the grid,
 * builds the columns in code according to global settings, and seeds box counts from units and the
 * per-box quantity. It then hands the same table to the print button. When boxes are handled, a
 * cell-change handler keeps units and boxes in step in the bound rows.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.botones.Clases;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.formul.Forms;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docsven.Forms
{
    /// <summary>
    /// btDocAceptar1, btDocCancelar1 and btSalir1 are used here but not declared in this class, so
    /// they come from FormDialog.
    /// </summary>
    public class frmSolicitudStockMinMax : FormDialog
    {
        /// <summary>
        /// The grid is bound straight to this table, so grid edits and the computed box and unit
        /// values land in its rows, and the print button later reads the same rows.
        /// </summary>
        private DataTable _oDataTable;
        private System.ComponentModel.IContainer components;
        private ewgridBase ewGrid;
        private ewcheckbox ewchkSel;
        private ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.botones.Clases.btImprimir btImprimir1;
        private ewDataGridViewCheckBoxColumn ckSel;
        public virtual System.Collections.Generic.Dictionary<string, object> _FiltrosReport
        {
            get { return _oFiltrosReport; }
            set { _oFiltrosReport = value; }
        }
        /// <summary>
        /// Must be set before Load runs, because Load reads Rows.Count with no null check. The
        /// table needs the columns stock, minimo, maximo and unidades_previstas, plus sel for the
        /// check-box column. When boxes are handled it also needs cajas and unicaja.
        /// </summary>
        public DataTable _DataTable { get { return _oDataTable; } set { _oDataTable = value; } }

        /// <summary>
        /// Boxes are handled only when wl_cajas is on and wl_torbetro is off. With this rule the
        /// wl_torbetro check on the boxes header below always picks the first text.
        /// </summary>
        private bool _llCajas =  Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas")) && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
        System.Collections.Generic.Dictionary<string, object> _oFiltrosReport = new System.Collections.Generic.Dictionary<string, object>();

        public frmSolicitudStockMinMax()
        {
            InitializeComponent();
            _MostrarAccesoFavoritos = false;
            _MostrarCrearAccesoDirecto = false;
            _MostrarCrearTareaProgramada = false;
        }
        /// <summary>
        /// Grid columns are created here rather than in the designer. AutoGenerateColumns is turned
        /// off, so only the columns added below show, after the design-time ckSel column.
        /// </summary>
        private void frmSolicitudStockMinMax_Load(object sender, EventArgs e)
        {
            if (_DataTable.Rows.Count > 0)
            {
                ewGrid.AutoGenerateColumns = false;
                ewGrid.DataSource = _DataTable;

                // Boxes get their own mask; every other numeric column uses the units mask for
                // format, decimals and range.
                ewMascara oMascaraCajas = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_mascaracajas);
                ewMascara oMascaraUnidad = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades);

                // Contains and Remove go by column Name, so this drops any grid column already
                // called unidades_previstas before the units column is added.
                if (ewGrid.Columns.Contains("unidades_previstas"))
                    ewGrid.Columns.Remove("unidades_previstas");

                // The mask is stored on the table columns themselves. ExtendedProperties.Add
                // throws when the key already exists, so these columns must not carry a Mascara
                // entry yet.
                _DataTable.Columns["stock"].ExtendedProperties.Add("Mascara", (oMascaraUnidad._Mascara_Net));
                _DataTable.Columns["maximo"].ExtendedProperties.Add("Mascara", (oMascaraUnidad._Mascara_Net));
                _DataTable.Columns["minimo"].ExtendedProperties.Add("Mascara", (oMascaraUnidad._Mascara_Net));
                _DataTable.Columns["unidades_previstas"].ExtendedProperties.Add("Mascara", (oMascaraUnidad._Mascara_Net));

                // Columns show in the order they are added: article, definition, optional size and
                // colour, stock, minimum, maximum, optional boxes, then units.
                using (ewDataGridViewTextBoxColumn ColArticulo = new ewDataGridViewTextBoxColumn())
                {
                    ColArticulo.Name = NomColumnes.Articulo.ToString();
                    ColArticulo.HeaderText = "Artículo";
                    ColArticulo.ValueType = typeof(string);
                    ColArticulo.ReadOnly = true;
                    ColArticulo.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    ColArticulo.DataPropertyName = "codigo";
                    ewGrid.Columns.Add(ColArticulo);
                }

                using (ewDataGridViewTextBoxColumn ColDefinicion = new ewDataGridViewTextBoxColumn())
                {
                    ColDefinicion.Name = NomColumnes.Definicion.ToString();
                    ColDefinicion.ValueType = typeof(string);
                    ColDefinicion.HeaderText = "Definición";
                    ColDefinicion.ReadOnly = true;
                    ColDefinicion.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    ColDefinicion.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    ColDefinicion.DataPropertyName = "nombre_articulo";
                    ColDefinicion._NoParar = true;
                    ewGrid.Columns.Add(ColDefinicion);
                }

                // Size and colour columns appear only when both wl_stalm and wl_color are on.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_stalm")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")))
                {
                    using (ewDataGridViewTextBoxColumn ColTalla = new ewDataGridViewTextBoxColumn())
                    {
                        ColTalla.Name = NomColumnes.Talla.ToString();
                        ColTalla.ValueType = typeof(string);
                        ColTalla.HeaderText = "Talla";
                        ColTalla.ReadOnly = true;
                        ColTalla.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        ColTalla.DataPropertyName = "talla";
                        ewGrid.Columns.Add(ColTalla);
                    }

                    using (ewDataGridViewTextBoxColumn ColColor = new ewDataGridViewTextBoxColumn())
                    {
                        ColColor.Name = NomColumnes.Color.ToString();
                        ColColor.ValueType = typeof(string);
                        ColColor.HeaderText = "Color";
                        ColColor.ReadOnly = true;
                        ColColor.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        ColColor.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        ColColor.DataPropertyName = "color";
                        ewGrid.Columns.Add(ColColor);
                    }
                }

                using (DataGridViewNumericUpDownColumn ColStock = new DataGridViewNumericUpDownColumn())
                {
                    ColStock.Name = NomColumnes.Stock.ToString();
                    ColStock.HeaderText = "Stock";
                    ColStock.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    ColStock.DataPropertyName = "stock";
                    ColStock.ReadOnly = true;
                    ColStock.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    NumeriUpDownColProperties(ColStock, oMascaraUnidad);
                    ewGrid.Columns.Add(ColStock);
                }

                using (DataGridViewNumericUpDownColumn ColMinimo = new DataGridViewNumericUpDownColumn())
                {
                    ColMinimo.Name = NomColumnes.Minimo.ToString();
                    ColMinimo.HeaderText = "Mínimo";
                    ColMinimo.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    ColMinimo.DataPropertyName = "minimo";
                    ColMinimo.ReadOnly = true;
                    ColMinimo.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    NumeriUpDownColProperties(ColMinimo, oMascaraUnidad);
                    ewGrid.Columns.Add(ColMinimo);
                }

                using (DataGridViewNumericUpDownColumn ColMaximo = new DataGridViewNumericUpDownColumn())
                {
                    ColMaximo.Name = NomColumnes.Maximo.ToString();
                    ColMaximo.HeaderText = "Máximo";
                    ColMaximo.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    ColMaximo.DataPropertyName = "maximo";
                    ColMaximo.ReadOnly = true;
                    ColMaximo.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    NumeriUpDownColProperties(ColMaximo, oMascaraUnidad);
                    ewGrid.Columns.Add(ColMaximo);
                }

                if (_llCajas)
                {
                    // The boxes column gets no ReadOnly setting, unlike stock, minimum and
                    // maximum. Its format, decimals and range come from the boxes mask.
                    using (DataGridViewNumericUpDownColumn ColCajas = new DataGridViewNumericUpDownColumn())
                    {
                        ColCajas.Name = NomColumnes.Cajas.ToString();
                        ColCajas.HeaderText = !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) ? "Cajas previstas" : "Nº Agrup. previstas";
                        ColCajas.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        ColCajas.DataPropertyName = "cajas";
                        ColCajas.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        ewGrid.Columns.Add(ColCajas);
                        NumeriUpDownColProperties(ColCajas, oMascaraCajas);
                    }
                }

                using (DataGridViewNumericUpDownColumn ColUnidades = new DataGridViewNumericUpDownColumn())
                {
                    ColUnidades.Name = NomColumnes.Unidades.ToString();
                    ColUnidades.HeaderText = "Unidades previstas";
                    ColUnidades.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    ColUnidades.DataPropertyName = "unidades_previstas";
                    ColUnidades.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    // Units are explicitly made writable only when boxes are handled and
                    // wl_modunicaja is off.
                    if (_llCajas && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_modunicaja")))
                        ColUnidades.ReadOnly = false;
                    ewGrid.Columns.Add(ColUnidades);
                    NumeriUpDownColProperties(ColUnidades, oMascaraUnidad);
                }

                //Si hay cajas, se calcula las unidades
                if (_llCajas)
                {
                    int i = 0;
                    foreach (DataRow drPedidoLinea in _DataTable.Rows)
                    {
                        // A row is converted only when unicaja is non-null, not empty text and
                        // above zero, which also keeps the division away from zero. Decimal
                        // Math.Round rounds halves to even. For example, 25 units with unicaja 10
                        // gives 2.5, which becomes 2; 35 gives 3.5, which becomes 4; 40 with
                        // unicaja 12 gives 3.
                        if (!drPedidoLinea.IsNull("unicaja") && !string.IsNullOrEmpty(drPedidoLinea["unicaja"].ToString()) && Convert.ToDecimal(drPedidoLinea["unicaja"]) > 0M)
                        {
                            drPedidoLinea["cajas"] = Math.Round(Convert.ToDecimal(drPedidoLinea["unidades_previstas"])
                                / Convert.ToDecimal(drPedidoLinea["unicaja"]), 0);

                            // Rows are walked by index in step with the table, so this assumes
                            // grid row i is bound to table row i, which holds only while the grid
                            // is unsorted at load time. Units stay editable only when wl_torbetro is
                            // off.
                            ewGrid.Rows[i].Cells[NomColumnes.Unidades.ToString()].ReadOnly = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
                        }
                        else
                        {
                            // With no usable per-box quantity there is nothing to convert. The
                            // row's boxes cell is locked and its cajas value is left as loaded.
                            ewGrid.Rows[i].Cells[NomColumnes.Cajas.ToString()].ReadOnly = true;
                        }
                        i++;
                    }

                    // The handler is attached only when boxes are handled, and only after the
                    // seeding loop, so the initial cajas writes above happen before it is
                    // listening.
                    ewGrid.CellValueChanged += new DataGridViewCellEventHandler(this._Grid_CellValueChanged);
                }
            }
            else
                ewGrid.Columns.Clear();

            // This runs whether or not the table had rows. Without boxes, cajas is removed from
            // the table itself, not just from the grid, so the printed report lacks it too. For an
            // empty table the grid columns, ckSel included, were cleared above.
            if (!_llCajas && _DataTable.Columns.Contains("cajas"))
                _DataTable.Columns.Remove("cajas");

            // Designer resources load a filter dictionary into the button, so clearing it keeps
            // those entries out of the print. The report then reads the same bound table,
            // including ticks and edited units.
            btImprimir1._Filtros.Clear();
            btImprimir1._DataTable = _DataTable;
            btImprimir1._Report = "list_minmaxstock.report";
            // Lines the print button up vertically with the accept button.
            btImprimir1.Top = btDocAceptar1.Top;
        }

        /// <summary>
        /// Recomputes the partner value whenever the units or boxes cell changes. The bound DataRow
        /// is reached through the cell's DataRowView, so the row is found correctly even if the
        /// grid is sorted.
        /// </summary>
        private void _Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            bool llExisteColCajas = ewGrid.Columns.Contains(NomColumnes.Cajas.ToString());
            if (e.ColumnIndex == ewGrid.Columns[NomColumnes.Unidades.ToString()].Index || (llExisteColCajas && e.ColumnIndex == ewGrid.Columns[NomColumnes.Cajas.ToString()].Index))
            {
                DataRow drRow = ((System.Data.DataRowView)ewGrid.Rows[e.RowIndex].DataBoundItem).Row;
                // If unicaja is zero or less, the typed value stands and nothing is derived. With
                // unicaja 12, typing 3 boxes sets units to 36, and typing 40 units sets boxes to
                // round(3.33), which is 3.
                if (Convert.ToDecimal(drRow["unicaja"]) > 0M)
                {
                    if (e.ColumnIndex == ewGrid.Columns[NomColumnes.Unidades.ToString()].Index)
                    {
                        drRow["cajas"] = Math.Round(Convert.ToDecimal(drRow["unidades_previstas"]) / Convert.ToDecimal(drRow["unicaja"]), 0);
                    }
                    else if (llExisteColCajas && e.ColumnIndex == ewGrid.Columns[NomColumnes.Cajas.ToString()].Index)
                    {
                        drRow["unidades_previstas"] = Convert.ToDecimal(drRow["cajas"]) * Convert.ToDecimal(drRow["unicaja"]);
                    }
                }
            }
        }

        private enum NomColumnes
        {
            Articulo,
            Definicion,
            Talla,
            Color,
            Cajas,
            Peso,
            Unidades,
            Recibidas,
            Albaran,
            Confirm,
            Agrupacion,
            NumAgrup,
            UnidAgrup,
            Maximo,
            Minimo,
            Stock
        }

        /// <summary>
        /// Shared setup for the numeric columns: decimal values, right aligned, formatted by the
        /// mask, with decimals and minimum and maximum taken from it. Steps are 1 and there is no
        /// thousands separator.
        /// </summary>
        private void NumeriUpDownColProperties(DataGridViewNumericUpDownColumn toCol, ewMascara toMascara)
        {
            toCol.ValueType = typeof(decimal);
            toCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            toCol.DefaultCellStyle.Format = toMascara._Mascara_Net;
            toCol.DecimalPlaces = toMascara._Num_Decimales;
            toCol.Maximum = toMascara._Rango_Max;
            toCol.Minimum = toMascara._Rango_Min;
            toCol.Increment = 1;
            toCol.ThousandsSeparator = false;
        }

        /// <summary>
        /// Cell 0 is the ckSel column, because the designer adds it before Load adds the rest. User
        /// column reordering changes only display order, not index. The value written goes to the
        /// bound sel field of each row.
        /// </summary>
        private void ewchkSel_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in ewGrid.Rows)
                row.Cells[0].Value = ewchkSel.Checked;
        }

        private void ewtablelayoutpanel1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Disposes the designer's component container when one was created, then lets FormDialog
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid forbids adding and deleting rows but lets the user reorder columns. The layout
        /// panel gives the grid all spare height and a fixed 48-pixel row to the select-all check
        /// box. The print button sits outside the panel, anchored bottom-right. Each SetChildIndex
        /// call moves a control to the front, so those set last are drawn over the panel that fills
        /// the form.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSolicitudStockMinMax));
            this.ewGrid = new ewgridBase();
            this.ckSel = new ewDataGridViewCheckBoxColumn();
            this.ewchkSel = new ewcheckbox();
            this.ewtablelayoutpanel1 = new ewtablelayoutpanel();
            this.btImprimir1 = new brinoria.botones.Clases.btImprimir();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewGrid)).BeginInit();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._EstiloDeBorde = _EstilosDeBorde.Flat;
            this.btDocCancelar1._PropiedadesDeEstilos._EstiloDeBoton = _EstilosDeBotones.Normal;
            this.btDocCancelar1._TeclaRapida = brinoria.formul.TeclasRapidas.ninguna;
            this.btDocCancelar1.Location = new Point(659, 500);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._EstiloDeBorde = _EstilosDeBorde.Flat;
            this.btSalir1._PropiedadesDeEstilos._EstiloDeBoton = _EstilosDeBotones.Normal;
            this.btSalir1._TeclaRapida = brinoria.formul.TeclasRapidas.ninguna;
            this.btSalir1.Location = new Point(182, 220);
            this.btSalir1.Size = new Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._EstiloDeBorde = _EstilosDeBorde.Flat;
            this.btDocAceptar1._PropiedadesDeEstilos._EstiloDeBoton = _EstilosDeBotones.Normal;
            this.btDocAceptar1._TeclaRapida = brinoria.formul.TeclasRapidas.ninguna;
            this.btDocAceptar1.Location = new Point(535, 500);
            // 
            // ewGrid
            // 
            this.ewGrid.AllowUserToAddRows = false;
            this.ewGrid.AllowUserToDeleteRows = false;
            this.ewGrid.AllowUserToOrderColumns = true;
            this.ewGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ewGrid.Columns.AddRange(new DataGridViewColumn[] { this.ckSel });
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.ewGrid.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewGrid.Dock = DockStyle.Fill;
            this.ewGrid.Font = new Font("Arial", 9.5F);
            this.ewGrid.Location = new Point(13, 13);
            this.ewGrid.Name = "ewGrid";
            this.ewGrid.RowHeadersVisible = false;
            this.ewGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.ewGrid.Size = new Size(764, 476);
            this.ewGrid.TabIndex = 2;
            // 
            // ckSel
            // 
            this.ckSel._NoParar = false;
            this.ckSel.DataPropertyName = "sel";
            this.ckSel.HeaderText = "Sel.";
            this.ckSel.Name = "ckSel";
            this.ckSel.ToolTipText = "Seleccionar";
            this.ckSel.Width = 50;
            // 
            // ewchkSel
            // 
            this.ewchkSel._GuardarEnSettings = false;
            this.ewchkSel._OpcionConfiguracion = "";
            this.ewchkSel.AutoSize = true;
            this.ewchkSel.Font = new Font("Arial", 9.5F);
            this.ewchkSel.ForeColor = SystemColors.ControlText;
            this.ewchkSel.Location = new Point(13, 495);
            this.ewchkSel.Name = "ewchkSel";
            this.ewchkSel.Size = new Size(131, 20);
            this.ewchkSel.TabIndex = 57;
            this.ewchkSel.Text = "Seleccionar todos";
            this.ewchkSel.UseVisualStyleBackColor = true;
            this.ewchkSel.CheckedChanged += new EventHandler(this.ewchkSel_CheckedChanged);
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewGrid, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewchkSel, 0, 1);
            this.ewtablelayoutpanel1.Dock = DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new Font("Arial", 9.5F);
            this.ewtablelayoutpanel1.Location = new Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.Padding = new Padding(10);
            this.ewtablelayoutpanel1.RowCount = 2;
            this.ewtablelayoutpanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 48F));
            this.ewtablelayoutpanel1.Size = new Size(790, 550);
            this.ewtablelayoutpanel1.TabIndex = 58;
            this.ewtablelayoutpanel1.Paint += new PaintEventHandler(this.ewtablelayoutpanel1_Paint);
            // 
            // btImprimir1
            // 
            this.btImprimir1._DataTable = null;
            this.btImprimir1._FieldNameOnAutosizeForze = "";
            this.btImprimir1._Filtros = (System.Collections.Generic.Dictionary<string, object>)resources.GetObject("btImprimir1._Filtros");
            this.btImprimir1._PathFolder = "";
            this.btImprimir1._Report = null;
            this.btImprimir1._SetFieldRandomBackColor = false;
            this.btImprimir1._TipoEtiqueta = null;
            this.btImprimir1._TipoReport = default(brinoria.reports.Report.TipoReport);
            this.btImprimir1._Tooltip = "";
            this.btImprimir1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btImprimir1.Font = new Font("Arial", 9.5F);
            this.btImprimir1.Image = (Image)resources.GetObject("btImprimir1.Image");
            this.btImprimir1.ImageAlign = ContentAlignment.MiddleLeft;
            this.btImprimir1.Location = new Point(421, 500);
            this.btImprimir1.Name = "btImprimir1";
            this.btImprimir1.Size = new Size(98, 44);
            this.btImprimir1.TabIndex = 59;
            this.btImprimir1.Text = "Imprimir";
            this.btImprimir1.TextAlign = ContentAlignment.MiddleRight;
            this.btImprimir1.UseVisualStyleBackColor = true;
            // 
            // frmSolicitudStockMinMax
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(790, 550);
            this.Controls.Add(this.btImprimir1);
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.MaximizeBox = true;
            this.MinimumSize = new Size(806, 588);
            this.Name = "frmSolicitudStockMinMax";
            this.Text = "Articulos a solicitar";
            this.Load += new EventHandler(this.frmSolicitudStockMinMax_Load);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewtablelayoutpanel1, 0);
            this.Controls.SetChildIndex(this.btImprimir1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewGrid)).EndInit();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
