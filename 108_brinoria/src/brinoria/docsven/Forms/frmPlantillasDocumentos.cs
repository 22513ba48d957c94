/*
 * Shows a dialog for picking one sales-document template and copying it into the current document.
 * The constructor takes the object that lists the templates, holds the document and does the
 * capture; the form loads that list into the upper grid. Moving the selection there loads the
 * chosen template's lines into the lower grid, after replacing boxes, units and weight with any
 * client-specific values. The check column is kept to at most one ticked template. Accept then
 * passes that template's code back to the same object, and the dialog stays open if nothing is
 * ticked or the capture reports an error.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using brinoria.db;
using brinoria.formul.Forms;
using brinoria.docsven.Clases;
using static brinoria.objetos.UserControls.Mantegrid;

namespace brinoria.docsven.Forms
{
    public partial class frmPlantillasDocumentos : FormDialog
    {
        /// <summary>
        /// Supplies the template list, the document whose header client is used in the line lookup,
        /// and the capture performed on accept.
        /// </summary>
        private PlantillasDocumentos _oPlantilla;

        /// <summary>
        /// Bound directly as the upper grid's data source, so ticking a check box changes the
        /// `_sel` flag of these same items, which accept later reads.
        /// </summary>
        private List<PlantillasDocumentos._PlantillaDocDatos> _listDatos = new List<PlantillasDocumentos._PlantillaDocDatos>();
        private PlantillasVenta.LineasPlantilla _oLineas = new PlantillasVenta.LineasPlantilla();
        /// <summary>
        /// Code of the template whose lines were last loaded; an empty value forces the next
        /// `CargarLineas` call to reload.
        /// </summary>
        private string lcCodigoAnt = string.Empty;

        public frmPlantillasDocumentos(PlantillasDocumentos toPlantilla)
        {
            // Must be stored before `ConstructorPrivado`, because `CargarDatos` reads it, and
            // `InitializeComponent` must run first so the grids exist when they are configured.
            this._oPlantilla = toPlantilla;
            InitializeComponent();
            ConstructorPrivado();
        }

        #region Métodos privados

        private void ConstructorPrivado()
        {
            _Pantalla = "PLANTDOC";
            CargarDatos();
            ConfigurarGridDatos();
        }

        /// <summary>
        /// Wired to the designer's cancel button; it closes the dialog with `DialogResult.Yes`.
        /// </summary>
        private void ewbutton1_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void CargarDatos()
        {
            this._listDatos = this._oPlantilla._CargarPlantillas();
        }

        private void ConfigurarGridDatos()
        {
            // Only the check column is editable; the grid itself is left not read-only so this
            // column can still take clicks.
            ewDataGridViewCheckBoxColumn oColumnSel = new ewDataGridViewCheckBoxColumn();
            oColumnSel._ColumnHeaderImageAlign = HorizontalAlignment.Center;
            oColumnSel._SelectionColumn = false;
            oColumnSel.Name = "_Sel";
            oColumnSel.HeaderText = "Sel. ";
            oColumnSel.ValueType = typeof(bool);
            oColumnSel.Visible = true;
            oColumnSel.ReadOnly = false;
            oColumnSel.Width = 50;
            oColumnSel.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            oColumnSel.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            oColumnSel.SortMode = DataGridViewColumnSortMode.Automatic;
            oColumnSel.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            oColumnSel.DataPropertyName = "_Sel";
            this.ewgridDatos.Columns.Add(oColumnSel);

            DataGridViewTextBoxColumn oColumn2 = new DataGridViewTextBoxColumn();
            oColumn2.Name = "_codigo";
            oColumn2.HeaderText = "Plantilla";
            oColumn2.DataPropertyName = "_codigo";
            oColumn2.ReadOnly = true;
            this.ewgridDatos.Columns.Add(oColumn2);

            DataGridViewTextBoxColumn oColumn3 = new DataGridViewTextBoxColumn();
            oColumn3.Name = "_definicion";
            oColumn3.HeaderText = "Definición";
            oColumn3.DataPropertyName = "_definicion";
            oColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            oColumn3.ReadOnly = true;
            this.ewgridDatos.Columns.Add(oColumn3);

            DataGridViewTextBoxColumn oColumn4 = new DataGridViewTextBoxColumn();
            oColumn4.Name = "_divisa";
            oColumn4.HeaderText = "Divisa";
            oColumn4.DataPropertyName = "_divisa";
            oColumn4.ReadOnly = true;
            this.ewgridDatos.Columns.Add(oColumn4);

            // With automatic column generation off, only the four columns added above appear, each
            // filled from the list item property named in `DataPropertyName`.
            this.ewgridDatos.AutoGenerateColumns = false;
            this.ewgridDatos.AllowUserToAddRows = false;
            this.ewgridDatos.AllowUserToDeleteRows = false;
            this.ewgridDatos.AllowUserToResizeColumns = false;
            this.ewgridDatos.AllowUserToResizeRows = false;
            this.ewgridDatos.ReadOnly = false;
            this.ewgridDatos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            // Both handlers are attached before the data source is set, so selection changes
            // during binding already reach them.
            this.ewgridDatos.SelectionChanged += EwgridDatos_SelectionChanged;
            this.ewgridDatos.CellContentClick += EwgridDatos_CellContentClick;

            this.ewgridDatos._FiltrarPorColumna = true;
            this.ewgridDatos.DataSource = this._listDatos;
            this.mantegridLineas._Grid.RowPrePaint += _Grid_RowPrePaint;
        }

        private void EwgridDatos_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header row (index -1) are ignored.
            if (e.RowIndex == -1
             || this.ewgridDatos.Rows[e.RowIndex] == null)
                return;

            if (this.ewgridDatos.Columns[e.ColumnIndex].Name.Trim().ToLower() == "_sel"
             && this.ewgridDatos.CurrentRow != null)
            {
                string lcPlantilla = ((PlantillasDocumentos._PlantillaDocDatos)ewgridDatos.CurrentRow.DataBoundItem)._codigo;

                // Keeps the selection single: every other ticked template is unticked. For
                // example, with A ticked, clicking B's check box clears A.
                this._listDatos.AsEnumerable().Where(x => x._codigo != lcPlantilla && x._sel).ToList().ForEach(y => y._sel = false);
            }
        }

        private void ScDatos_Paint(object sender, PaintEventArgs e)
        {
            SplitContainer oSplit = sender as SplitContainer;

            if (oSplit != null)
            {
                Pen pen = new Pen(Color.DimGray, 30f); // El grosor del lápiz es de 30 píxeles
                int y1 = 5; // Coordenada Y del primer punto
                // With the container at 1112 by 634, the 30-pixel dim gray line runs down the
                // middle at x = 556, from y = 5 to y = 624.
                int y2 = oSplit.Height - 10; // Coordenada Y del segundo punto

                // Calcular la coordenada X para el punto medio en ambos extremos
                int x = oSplit.Width / 2;

                e.Graphics.DrawLine(pen, x, y1, x, y2);
            }
        }

        private void EwgridDatos_SelectionChanged(object sender, EventArgs e)
        {
            if (e == null)
                return;

            // An empty code is still passed on when no row is current, and `CargarLineas` acts on
            // it like any other code.
            string lcPlantilla = ObtenerPlantilla();
            CargarLineas(lcPlantilla);
        }

        private string ObtenerPlantilla()
        {
            if (this.ewgridDatos.CurrentRow != null)
                return ((PlantillasDocumentos._PlantillaDocDatos)ewgridDatos.CurrentRow.DataBoundItem)._codigo;

            // Empty string means no row is current.
            return "";
        }

        private void CargarLineas(string tcCodigo)
        {
            // Skips the reload when the same template is selected again, so repeated selection
            // events on one row do not query and rebind its lines each time.
            if (string.IsNullOrWhiteSpace(this.lcCodigoAnt) || tcCodigo != this.lcCodigoAnt)
            {
                PlantillasDocumentos._PlantillaDocDatos oPlant = (PlantillasDocumentos._PlantillaDocDatos)ewgridDatos.CurrentRow?.DataBoundItem;

                PlantillasVenta oPlant2 = new PlantillasVenta(tcCodigo);

                if (oPlant2 != null)
                {
                    // The template's lines are taken only after `_Load`, and they point back to it
                    // through `_ewMantePrincipal`.
                    oPlant2._Load();
                    this._oLineas = oPlant2._Lineas;

                    if (this._oLineas != null)
                    {
                        this._oLineas._ewMantePrincipal = oPlant2;

                        // Items are loaded, adjusted for the client and bound to the lower grid
                        // only when this lines object has no grid yet; either way the `_Refresh`
                        // below runs.
                        if (this._oLineas._Grid == null)
                        {
                            this._oLineas._Load();

                            // si existe el cliente en plancliart, actualizar Cajas, unidades y peso
                            foreach (var item in this._oLineas._Items)
                            {
                                BuscarPlantillaCliente(item);
                            }

                            this.mantegridLineas._Grid._FiltrarPorColumna = true;
                            this.mantegridLineas._Grid.AllowUserToResizeRows = false;
                            this._oLineas._Grid = mantegridLineas;

                            // All line columns are made read-only, so this grid is only a preview
                            // of the template.
                            foreach (DataGridViewColumn column in this.mantegridLineas._Grid.Columns)
                            {
                                column.ReadOnly = true;
                            }
                        }

                        this._oLineas._Refresh("");
                    }
                }
            }

            // Updated even when no reload happened, so the next call compares against the latest
            // code.
            this.lcCodigoAnt = tcCodigo;
        }

        private void BuscarPlantillaCliente(PlantillasVenta.LineasPlantilla.LineaPlantilla lineaPlantilla)
        {
            DataTable ldt = new DataTable();

            // The client comes from the document header through `dynamic`, so it is resolved at
            // run time and a document without `_Cabecera._Cliente` throws when this line runs.
            DB.SQLExec("SELECT CAJAS, UNIDADES, PESO " +
                       " FROM " + DB.SQLDatabase("GESTION", "PLANCLIART") +
                       " WHERE Plantilla = " + DB.SQLString(lineaPlantilla._Plantilla) +
                       " AND Cliente = " + DB.SQLString(((dynamic)_oPlantilla._Documento)._Cabecera._Cliente) +
                       " AND Articulo = " + DB.SQLString(lineaPlantilla._Articulo) +
                       " AND Talla = " + DB.SQLString(lineaPlantilla._Talla) +
                       " AND Color = " + DB.SQLString(lineaPlantilla._Color), ref ldt);

            // Values are replaced only when exactly one row matches; with zero or several matches
            // the line keeps its template values.
            if (ldt.Rows.Count == 1)
            {
                // Each value passes through Convert.ToDecimal, so fractional values are kept. A
                // null column makes the conversion throw.
                lineaPlantilla._Cajas = Convert.ToDecimal(ldt.Rows[0]["CAJAS"]);
                lineaPlantilla._Unidades = Convert.ToDecimal(ldt.Rows[0]["UNIDADES"]);
                lineaPlantilla._Peso = Convert.ToDecimal(ldt.Rows[0]["PESO"]);
            }
        }

        private void _Grid_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            var linCell = (PlantillasVenta.LineasPlantilla.LineaPlantilla)this.mantegridLineas._Grid.Rows[e.RowIndex].DataBoundItem;

            // Defaults are normal text on a window background, replaced by the grid's own cell
            // colours when it has styles enabled.
            Color colorNew = SystemColors.ControlText,
                  colorFondo = SystemColors.Window;
            if (this.mantegridLineas._Grid._AplicarEstilos)
            {
                colorNew = this.mantegridLineas._Grid._ColorFuenteCelda;
                colorFondo = this.mantegridLineas._Grid._ColorFondoCelda;
            }

            // A new Font is built for every painted row, so the comparison below compares
            // font values. The description cell's font is reassigned only when it differs.
            Font fue = new Font(this.mantegridLineas._Grid.DefaultCellStyle.Font, FontStyle.Regular);

            // A line with a description but no VAT type is drawn as italic blue text on a window
            // background. For example, `_Definicion` "X" with an empty `_TipoIVA` gets italic
            // blue.
            if (!string.IsNullOrWhiteSpace(linCell._Definicion)
             && string.IsNullOrWhiteSpace(linCell._TipoIVA))
            {
                fue = new Font(this.mantegridLineas._Grid.DefaultCellStyle.Font, FontStyle.Italic);
                colorNew = Color.Blue;
                colorFondo = SystemColors.Window;
            }

            if (!fue.Equals(this.mantegridLineas._Grid.Rows[e.RowIndex].Cells["_Definicion"].Style.Font))
                this.mantegridLineas._Grid.Rows[e.RowIndex].Cells["_Definicion"].Style.Font = fue;
            // Colours follow the same pattern as the font: they are assigned only when they differ
            // from the row's current style.
            if (colorNew != this.mantegridLineas._Grid.Rows[e.RowIndex].DefaultCellStyle.ForeColor)
                this.mantegridLineas._Grid.Rows[e.RowIndex].DefaultCellStyle.ForeColor = colorNew;
            if (colorFondo != this.mantegridLineas._Grid.Rows[e.RowIndex].DefaultCellStyle.BackColor)
                this.mantegridLineas._Grid.Rows[e.RowIndex].DefaultCellStyle.BackColor = colorFondo;
        }

        private void btVerPlantilla_Click(object sender, EventArgs e)
        {
            // Mostrar el mantenimiento de la plantilla seleccionada en la rejilla
            PlantillasVenta oPlantilla = new PlantillasVenta(ObtenerPlantilla());
            // The template maintenance opens as a modal dialog, and the flag is reset afterwards
            // so other callers of this object are not forced into dialog mode.
            oPlantilla._ForzarShowDialog = true;
            oPlantilla._Show();
            oPlantilla._ForzarShowDialog = false;

            // The code is cleared so the lines are reloaded even though the same template stays
            // selected, picking up any edits made in the maintenance.
            lcCodigoAnt = string.Empty;
            CargarLineas(oPlantilla._Codigo);
        }

        #endregion Métodos privados

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Setting `DialogResult` back to None on each failure keeps the dialog open instead of
            // closing with the accept button's result.
            if (this._listDatos.Where(x => x._sel).ToList().Count() == 0)
            {
                _MessageBox("Debe seleccionar una plantilla", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.DialogResult = DialogResult.None;
                return;
            }

            // Takes the first ticked template; the check-box handler normally leaves only one
            // ticked.
            string lcPlantilla = this._listDatos.Where(x => x._sel).Select(y => y._codigo).FirstOrDefault();

            if (string.IsNullOrWhiteSpace(lcPlantilla))
            {
                _MessageBox("Debe seleccionar una plantilla", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.DialogResult = DialogResult.None;
                return;
            }

            // The capture works on the document held by `_oPlantilla`, not on anything in this
            // form.
            bool lbOk = this._oPlantilla._CapturarPlantilla(lcPlantilla);

            // A non-empty error message is checked before the boolean, so it is shown even when
            // the capture returned true.
            if (!string.IsNullOrWhiteSpace(this._oPlantilla._MsgError))
            {
                _MessageBox(this._oPlantilla._MsgError, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.DialogResult = DialogResult.None;
                return;
            }

            // On success the handler returns without touching `DialogResult`, so the result set by
            // the accept button stands.
            if (!lbOk)
            {
                this.DialogResult = DialogResult.None;
                return;
            }
        }
    }
}
