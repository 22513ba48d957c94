/*
 * Provides a DataGridView with a fixed look and helpers for building columns. ewgridBase sets
 * colors and fonts in its constructor, re-applies the background and default cell style on every
 * paint, and paints column and row headers itself with a gradient, two outlines and a chosen text
 * color. ewgrid adds a CellPainting handler that, before each cell is drawn, picks an image for
 * text-and-image cells from the column's dictionary using the cell's text. It also adds methods
 * that create and add text, check box, date and text-and-image columns. Header color changes made
 * through the _Color properties show on the next paint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Instalador.Clases
{
    public class ewgridBase : DataGridView {

        // default styles
        public DataGridViewCellStyle _oDefaultCellStyle;
        /// <summary>
        /// Background color that OnPaint applies to the grid on every paint.
        /// </summary>
        protected Color _oDefaultBackgroundColor;
        protected Color _oDefaultSelectionColor;
        /// <summary>
        /// The constructor replaces these initial system colors with its own palette.
        /// </summary>
        private Color _oColorFuente = System.Drawing.SystemColors.ControlText;
        private Color _oDefaultColorFuente = System.Drawing.SystemColors.ControlText;
        private Color _oColorDisabled = System.Drawing.SystemColors.ControlLight;
        private Color _oDefaultColorDisabled = System.Drawing.SystemColors.ControlLight;
        private Color _oColorFondoClaro = System.Drawing.SystemColors.ButtonFace;
        private Color _oDefaultColorFondoClaro = System.Drawing.SystemColors.ButtonFace;
        private Color _oColorFondoOscuro = System.Drawing.SystemColors.ButtonShadow;
        private Color _oDefaultColorFondoOscuro = System.Drawing.SystemColors.ButtonShadow;
        private Color _oColorBorde = System.Drawing.SystemColors.ActiveBorder;
        private Color _oDefaultColorBorde = System.Drawing.SystemColors.ActiveBorder;
        private Color _oColorResalte = System.Drawing.Color.White;
        private Color _oDefaultColorResalte = System.Drawing.Color.White;
        /// <summary>
        /// Row template height, captured in the constructor before the font is changed.
        /// </summary>
        private int _nDefaultAlturaFila;

        /// <summary>
        /// These attributes only control how the designer's property grid shows and serializes the
        /// property. PaintHeaders reads the value as the header text color.
        /// </summary>
        [Bindable(false)]
        [CategoryAttribute("Varios_Apariencia")]
        [DefaultValueAttribute(typeof(Color), "ControlText")]
        [DescriptionAttribute("Obtiene o establece el color de primer plano de los encabezados de columna (headers).")]
        [LocalizableAttribute(false)]
        [DisplayNameAttribute("Color de la fuente de headers")]
        public Color _ColorFuente {
            get { return this._oColorFuente; }
            set {
                this._oColorFuente = value;
            }
        }

        [Bindable(false)]
        [CategoryAttribute("Varios_Apariencia")]
        [DefaultValueAttribute(typeof(Color), "ControlLight")]
        [DescriptionAttribute("Obtiene o establece el color de fondo deshabilitado de los headers.")]
        [LocalizableAttribute(false)]
        [BrowsableAttribute(true)]
        [DisplayNameAttribute("Color fondo deshabilitado")]
        public Color _ColorDisabled {
            get { return this._oColorDisabled; }
            set {
                this._oColorDisabled = value;
            }
        }

        /// <summary>
        /// Light end of the header gradient. PaintHeaders replaces it with _ColorDisabled when the
        /// grid is disabled.
        /// </summary>
        public Color _ColorFondoClaro {
            get { return this._oColorFondoClaro; }
            set {
                this._oColorFondoClaro = value;
            }
        }

        [CategoryAttribute("Varios_Apariencia")]
        [DefaultValueAttribute(typeof(Color), "ButtonShadow")]
        [DescriptionAttribute("Color oscuro de fondo para estilos degradados.")]
        [DisplayNameAttribute("Color oscuro")]
        public Color _ColorFondoOscuro {
            get { return this._oColorFondoOscuro; }
            set {
                this._oColorFondoOscuro = value;
            }
        }

        [CategoryAttribute("Varios_Apariencia")]
        [DefaultValueAttribute(typeof(Color), "ActiveBorder")]
        [DescriptionAttribute("Color del borde de los headers.")]
        [DisplayNameAttribute("Color del borde")]
        public Color _ColorBorde {
            get { return this._oColorBorde; }
            set {
                this._oColorBorde = value;
            }
        }

        [CategoryAttribute("Varios_Apariencia")]
        [DefaultValueAttribute(typeof(Color), "White")]
        [DescriptionAttribute("Color de resalte de los headers.")]
        [DisplayNameAttribute("Color de resalte")]
        public Color _ColorResalte {
            // Drawn as the inner outline of each header and as the bottom line of row headers.
            get { return this._oColorResalte; }
            set {
                this._oColorResalte = value;
            }
        }

        /// <summary>
        /// Setup runs only when DesignMode reports false. The light and dark gradient ends get the
        /// same color, so headers look flat until those properties are changed. The cell font is
        /// kept in a cloned style that OnPaint copies back, while the grid's own Font is larger.
        /// </summary>
        public ewgridBase() {
            if (DesignMode == false) {
                // The clone separates the saved style from DefaultCellStyle, so later edits to one
                // do not reach the other.
                _oDefaultCellStyle = this.DefaultCellStyle.Clone();
                _oDefaultCellStyle.Font = new Font("Segoe UI", 8.25F);

                _oDefaultBackgroundColor = Color.FromArgb(255, 255, 255);
                _oDefaultSelectionColor = Color.FromArgb(106, 174, 144);
                _nDefaultAlturaFila = RowTemplate.Height;
                this.Font = new Font("Segoe UI", 9.5F);

                this.BorderStyle = BorderStyle.FixedSingle;
                this._ColorFondoClaro = Color.FromArgb(81, 83, 74);
                this._ColorFondoOscuro = Color.FromArgb(81, 83, 74);
                this._ColorResalte = Color.FromArgb(81, 83, 74);
                this._ColorDisabled = Color.FromArgb(227, 227, 227);
                this._ColorBorde = Color.FromArgb(81, 83, 74);
                this._ColorFuente = Color.FromArgb(255, 255, 255);
                // Headers use the grid's own styles instead of the system theme. OnPaint sets this
                // again on every paint.
                this.EnableHeadersVisualStyles = false;
                // AllPaintingInWmPaint together with DoubleBuffer draws through an off-screen
                // buffer, which reduces flicker.
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            }
        }

        /// <summary>
        /// Lets the base paint, then writes the saved colors, font and border settings back to the
        /// grid. Any changes made directly to DefaultCellStyle colors, BackgroundColor or
        /// RowHeadersVisible are therefore undone on the next paint, so change _oDefaultCellStyle
        /// instead.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            try {
                this.EnableHeadersVisualStyles = false;
                base.OnPaint(e);

                base.BackgroundColor = _oDefaultBackgroundColor;
                base.DefaultCellStyle.BackColor = _oDefaultCellStyle.BackColor;
                base.DefaultCellStyle.SelectionForeColor = _oDefaultCellStyle.SelectionForeColor;
                base.DefaultCellStyle.SelectionBackColor = _oDefaultCellStyle.SelectionBackColor;
                base.DefaultCellStyle.ForeColor = _oDefaultCellStyle.ForeColor;
                base.DefaultCellStyle.Font = _oDefaultCellStyle.Font;
                base.RowHeadersVisible = false;
                base.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
                base.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
                base.CellBorderStyle = DataGridViewCellBorderStyle.Single;

            } catch (Exception ex) {
                // Errors are swallowed so that a failed paint does not stop the program. A message
                // box appears only while a debugger is attached.
                if (Debugger.IsAttached) {
                    MessageBox.Show("Error método OnPaint() objecto ewgridbase " + ex.Message);
                }
            }
        }

        /// <summary>
        /// The base call raises CellPainting first, so ewgrid's handler sets cell images before the
        /// headers are drawn. Column headers (row -1) get a vertical gradient at 90 degrees, and
        /// row headers (column -1) get a horizontal one. The top-left cell matches both checks and
        /// is painted twice, and the second pass wins.
        /// </summary>
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e) {
            base.OnCellPainting(e);
            if (e.RowIndex == -1) {
                PaintHeaders(e, 90);
            }
            if (e.ColumnIndex == -1) {
                PaintHeaders(e, 0);
            }
        }

        /// <summary>
        /// Draws a header cell completely and marks the event handled, so the grid skips its
        /// default drawing. tnAngle is 90 for column headers and 0 for row headers, and it also
        /// chooses which outline offsets are used.
        /// </summary>
        private void PaintHeaders(DataGridViewCellPaintingEventArgs e, float tnAngle) {
            Color oColorFondoClaro = _ColorFondoClaro;
            Color oColorFondoOscuro = _ColorFondoOscuro;
            // A disabled grid uses _ColorDisabled for both ends, which gives a flat header.
            if (this.Enabled == false) {
                oColorFondoClaro = _ColorDisabled;
                oColorFondoOscuro = _ColorDisabled;
            }
            System.Drawing.Drawing2D.LinearGradientBrush oPincelGraduado = new System.Drawing.Drawing2D.LinearGradientBrush(e.CellBounds, oColorFondoClaro, oColorFondoOscuro, tnAngle, true);
            // With just two stops, at 0 and 1, the blend runs straight from the light color to the
            // dark one.
            System.Drawing.Drawing2D.ColorBlend oIntercambio = new System.Drawing.Drawing2D.ColorBlend();
            oIntercambio.Positions = new float[] { 0f, 1f };
            oIntercambio.Colors = new Color[] { oColorFondoClaro, oColorFondoOscuro };
            oPincelGraduado.InterpolationColors = oIntercambio;
            e.Graphics.FillRectangle(oPincelGraduado, e.CellBounds.X, e.CellBounds.Y - 1, e.CellBounds.Width, e.CellBounds.Height);
            //Pintar el borde de la cabecera antes que cualquier otra cosa.
            if (tnAngle == 90) {
                // Column headers get an ActiveBorder outline shifted one pixel left, then a
                // highlight outline one pixel shorter drawn inside it.
                System.Drawing.Pen oLineaDefinicionBoton = new Pen(SystemColors.ActiveBorder);
                e.Graphics.DrawRectangle(oLineaDefinicionBoton, e.CellBounds.X - 1, e.CellBounds.Y, e.CellBounds.Width, e.CellBounds.Height - 1);
                //Pintar el borde de resalte
                System.Drawing.Pen oLineaColor = new Pen(this._ColorResalte);
                e.Graphics.DrawRectangle(oLineaColor, e.CellBounds.X - 1, e.CellBounds.Y, e.CellBounds.Width, e.CellBounds.Height - 2);
            } else {
                {
                    // Row headers get the same two outlines: the border shifted one pixel up, and
                    // the highlight one pixel narrower and shorter.
                    System.Drawing.Pen oLineaDefinicionBoton = new Pen(SystemColors.ActiveBorder);
                    e.Graphics.DrawRectangle(oLineaDefinicionBoton, e.CellBounds.X, e.CellBounds.Y - 1, e.CellBounds.Width - 1, e.CellBounds.Height - 1);
                    //Pintar el borde de resalte
                    System.Drawing.Pen oLineaColor = new Pen(this._ColorResalte);
                    e.Graphics.DrawRectangle(oLineaColor, e.CellBounds.X, e.CellBounds.Y, e.CellBounds.Width - 2, e.CellBounds.Height - 2);
                }
            }
            // For row headers, the outlines just drawn are painted over with the base background,
            // then a fresh gradient and a highlight line along the bottom edge.
            if (e.ColumnIndex == -1) {
                e.PaintBackground(e.CellBounds, true);
                e.Handled = true;
                using (System.Drawing.Drawing2D.LinearGradientBrush oPincel = new System.Drawing.Drawing2D.LinearGradientBrush(e.CellBounds, oColorFondoClaro, oColorFondoOscuro, tnAngle, true)) {
                    using (Pen oLinea = new Pen(this._ColorResalte)) {
                        e.Graphics.FillRectangle(oPincel, e.CellBounds);
                        e.Graphics.DrawLine(oLinea, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right, e.CellBounds.Bottom - 1);
                        e.Handled = true;
                    }
                }
            }
            // Sets the text color before PaintContent draws the header text over the clip bounds.
            e.CellStyle.ForeColor = this._ColorFuente;
            e.PaintContent(e.ClipBounds);
            e.Handled = true;
        }
    }

    /// <summary>
    /// Adds image selection for text-and-image columns and column-building helpers on top of
    /// ewgridBase.
    /// </summary>
    public class ewgrid : ewgridBase {

        public ewgrid() {
            base.RowHeadersVisible = false;
            this.suscripcionEventos();
        }

        ~ewgrid() {
            this.cancelarsuscripcionEventos();
        }

        /// <summary>
        /// Removing the handler first means repeated calls never attach it twice, because a
        /// delegate built from the same method and target matches and is removed.
        /// </summary>
        private void suscripcionEventos() {
            this.cancelarsuscripcionEventos();
            base.CellPainting += new DataGridViewCellPaintingEventHandler(Ewgrid_CellPainting);
        }

        private void cancelarsuscripcionEventos() {
            base.CellPainting -= new DataGridViewCellPaintingEventHandler(Ewgrid_CellPainting);
        }

        /// <summary>
        /// Handles data cells in an ewDataGridViewTextAndImageColumn whose image dictionary is not
        /// empty. The cell value's text, trimmed, is the lookup key: a value " OK " looks up "OK".
        /// A found, non-null image is assigned to the cell, and no match leaves whatever image the
        /// cell already had. Header cells (row -1), null values and other column types are skipped.
        /// </summary>
        private void Ewgrid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e) {
            if (e.ColumnIndex > -1) {
                if (base.Columns[e.ColumnIndex] is ewDataGridViewTextAndImageColumn) {
                    Dictionary<String, Image> oListImages = ((ewDataGridViewTextAndImageColumn)(base.Columns[e.ColumnIndex]))._ListImages;
                    if (oListImages != null && oListImages.Count > 0 && e.RowIndex > -1 && base.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null) {
                        String lcValor = base.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Trim();
                        if (oListImages.ContainsKey(lcValor)) {
                            Image loImage = oListImages[lcValor];
                            // The cast requires the cell to be an ewDataGridViewTextAndImageCell;
                            // otherwise it throws InvalidCastException. Assigning the same image
                            // again does nothing in the cell's setter.
                            if (loImage != null) {
                                ((ewDataGridViewTextAndImageCell)(base.Rows[e.RowIndex].Cells[e.ColumnIndex])).Image = loImage;
                            }
                        }
                    }
                }
            }
        }

        // LENGUAJES. Este método crea una columna para DataGrdiView de tipo bool (CheckBox) 
        protected internal void _NewDataGridBoolColumn(string tcName, string tcHeaderText, string tcDataPropertyName, int tnWidth, bool tlVisible = true, bool tlReadOnly = true) {
            // Column properties come straight from the arguments, and the values shown in the
            // check boxes are bound through tcDataPropertyName.
            using (DataGridViewCheckBoxColumn oColumn = new DataGridViewCheckBoxColumn()) {
                oColumn.Name = tcName;
                oColumn.HeaderText = tcHeaderText;
                oColumn.ValueType = typeof(string);
                oColumn.Width = tnWidth;
                oColumn.Visible = tlVisible;
                oColumn.ReadOnly = tlReadOnly;
                oColumn.DataPropertyName = tcDataPropertyName;
                base.Columns.Add(oColumn);
            }
        }

        // LENGUAJES. Este método crea una columna para DataGrdiView de tipo textbox 
        protected internal void _NewTextBoxColumn(string tcName, string tcHeaderText, string tcDataPropertyName, int tnWidth, bool tlFill = false, bool tlVisible = true, bool tlReadOnly = true, string tcDefaultFormat = "") {
            // A format is applied only when tcDefaultFormat has non-whitespace text, for example
            // "N2". With tlFill, the column takes its width from the grid's fill layout and is
            // never narrower than 100 pixels.
            using (DataGridViewTextBoxColumn oColumn = new DataGridViewTextBoxColumn()) {

                oColumn.Name = tcName;
                oColumn.HeaderText = tcHeaderText;
                // the default type is "System.String"
                oColumn.ValueType = typeof(string);
                oColumn.Width = tnWidth;
                oColumn.Visible = tlVisible;
                oColumn.ReadOnly = tlReadOnly;
                oColumn.DataPropertyName = tcDataPropertyName;
                if (!string.IsNullOrWhiteSpace(tcDefaultFormat)) {
                    oColumn.DefaultCellStyle.Format = tcDefaultFormat;
                }
                if (tlFill == true) {
                    oColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    oColumn.MinimumWidth = 100;
                }
                base.Columns.Add(oColumn);
            }
        }

        // LENGUAJES. Este método crea una columna para DataGrdiView de tipo datetime 
        protected internal void _NewDateTimeColumn(string tcName, string tcHeaderText, string tcDataPropertyName, int tnWidth, bool tlVisible = true, bool tlReadOnly = true) {
            // Date columns use a DateTime value type, a fixed width the user cannot resize, and
            // centered text.
            using (DataGridViewTextBoxColumn oColumn = new DataGridViewTextBoxColumn()) {
                oColumn.Name = tcName;
                oColumn.HeaderText = tcHeaderText;
                oColumn.ValueType = typeof(DateTime);
                oColumn.Width = tnWidth;
                oColumn.Visible = tlVisible;
                oColumn.DataPropertyName = tcDataPropertyName;
                oColumn.Resizable = DataGridViewTriState.False;
                oColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                oColumn.ReadOnly = tlReadOnly;
                base.Columns.Add(oColumn);
            }
        }

        // LENGUAJES. Este método crea una columna para DataGrdiView de tipo textandimage 
        protected internal void _NewTextAndImageColumn(string tcName, string tcHeaderText, string tcDataPropertyName, int tnWidth, Dictionary<String, Image> tnListImages, bool tlFill = false, bool tlVisible = true, bool tlReadOnly = true) {
            // Builds the column whose dictionary Ewgrid_CellPainting reads: keys are trimmed cell
            // texts, and values are the images to show. Sorting is disabled, and both the cells
            // and the header align middle-left.
            using (ewDataGridViewTextAndImageColumn oColumn = new ewDataGridViewTextAndImageColumn()) {
                // This is set before the arguments are applied, so the column fills the remaining
                // width whatever tlFill says; tlFill only adds the 100-pixel minimum.
                oColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                // Name, header text and bound property come from the caller.
                oColumn.Name = tcName;
                oColumn.HeaderText = tcHeaderText;
                oColumn._ListImages = tnListImages;
                oColumn.Width = tnWidth;
                oColumn.Visible = tlVisible;
                oColumn.ReadOnly = tlReadOnly;
                oColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                oColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                oColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                oColumn.DataPropertyName = tcDataPropertyName;
                if (tlFill == true) {
                    oColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    oColumn.MinimumWidth = 100;
                }
                base.Columns.Add(oColumn);
            }
        }
    }
}
