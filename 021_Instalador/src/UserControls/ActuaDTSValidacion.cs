/*
 * A wizard step that runs the DTS update process checks through a controller, lists the resulting
 * incidents in a filterable grid, and stops the user from going on while errors or unchecked
 * warnings remain. On entry, _Load resets the filter, runs the controller, rebuilds the grid and
 * attaches the event handlers. After that, filter changes and grid clicks rebuild or refresh the
 * view. The controller's _EstadoProcesos list is the shared state. The grid binds to a new list
 * that holds the same objects, so ticking a row changes the controller's own entries that
 * _Validate later checks.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using Instalador.DTS.UserControls;
using InstaladorBase = CallaBex.S50.WizardBase.UserControls.WizardBaseUserControl;

namespace Instalador.UserControls
{
    public class ActuaDTSValidacion : InstaladorBase
    {
        #region "Inicialización"

        /// <summary>
        /// Holds the process states that every grid, filter and validation method reads. It is
        /// created only outside design mode, so those methods expect a runtime instance.
        /// </summary>
        private Clases.ProcesosActuaDTSController            _oProcesosActuaDTSController;

        // Required designer variable.
        private IContainer components = null;
        private Panel panel1;
        private TextBox textBoxInformacion;
        private Clases.ewgridBase ewgridValidaciones;
        private ContextMenuStrip  contextMenuStrip1;
        private ewlabel labelInformacion;
        private ewlabel ewLblIncidencias;
        private ewlabel ewlabelValidacion;
        private FiltroIncidencias filtroIncidencias;
        private PanelTitulo panelTituloFiltros;
        private CheckBox chkTodos;
        /// <summary>
        /// Message of the last failed _Validate call. A successful call leaves it unchanged, so
        /// read it only after a false result.
        /// </summary>
        protected internal string _Error = string.Empty;

        public ActuaDTSValidacion()
        {
            this.InitializeComponent();
            // Lets the designer host the control without creating the controller.
            if (!this.DesignMode)
            {
                this._oProcesosActuaDTSController = new Clases.ProcesosActuaDTSController();
            }
        }

        /// <summary>
        /// Detaches the handlers first so that clearing the DataSource and rebuilding the columns
        /// do not raise CellEnter or CellClick midway. The grid is built unfiltered because the
        /// filter has just been reset. Returns the controller's _Execute result.
        /// </summary>
        protected internal bool _Load()
        {
            this.CancelarSubscripcionEventos();
            this.filtroIncidencias._Reset();
            this.ewgridValidaciones.DataSource = null;
            var llOk = this._oProcesosActuaDTSController._Execute();
            this.ConfigurarGrid(false);
            this.SubscripcionEventos();
            this.RefreshUsercontrol();
            return llOk;
        }

        /// <summary>
        /// Returns true when there is no controller or no states. Errors are checked first: any
        /// Error state gives the Stop message and false. Otherwise any Aviso state whose _Seleccion
        /// is false gives the Information message. For example, {Aviso unticked, Error} fails on
        /// the error, and {Aviso unticked} fails until the row is ticked.
        /// </summary>
        protected internal bool _Validate()
        {
            var llResult = true;
            if (this._oProcesosActuaDTSController != null && this._oProcesosActuaDTSController._EstadoProcesos.Count>0)
            { 
                List<Clases.EstadoProcesoDTS> ErroresProcesos = this._oProcesosActuaDTSController._EstadoProcesos.AsEnumerable().Where(pro => pro._EstadoValidacion == EstadoValidacion.Error).ToList();
                llResult = ErroresProcesos != null && ErroresProcesos.Count == 0;
                if (llResult) {
                    var AvisosProcesosPendientes = this._oProcesosActuaDTSController._EstadoProcesos.AsEnumerable().Where(pro => pro._EstadoValidacion == EstadoValidacion.Aviso && pro._Seleccion==false).ToList();
                    llResult = AvisosProcesosPendientes != null && AvisosProcesosPendientes.Count == 0;
                    if (!llResult) {
                        this._Error = "No se puede continuar con el proceso de migración hasta que no estén validadas las incidencias detectadas.";
                        Clases.Functions._MessageBox(this._Error, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    } 
                }
                else
                {
                    this._Error = "No se puede continuar con el proceso de migración hasta que no estén solucionados los errores detectados.";
                    Clases.Functions._MessageBox(this._Error, "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            return llResult;
        }

        /// <summary>
        /// The checks rerun each time focus enters the control. The select-all checkbox appears
        /// only while a debugger is attached.
        /// </summary>
        private void ActuaDTSValidacion_Enter(object sender, EventArgs e)
        {
            this._Load();
            this.chkTodos.Visible = Debugger.IsAttached;
        }

        /// <summary>
        /// With tlFiltro false every state is listed, and otherwise only those that
        /// FiltrarEstadoProcesos accepts. The columns are cleared and re-added on every call, so
        /// any per-cell images are lost and RefreshImages must run afterwards.
        /// </summary>
        private void ConfigurarGrid(bool tlFiltro = true)
        {
            List<Clases.EstadoProcesoDTS> estadoProcesosFiltro = new List<Clases.EstadoProcesoDTS>();
            foreach (var pro in this._oProcesosActuaDTSController._EstadoProcesos)
            {
                if (!tlFiltro || this.FiltrarEstadoProcesos(pro)) estadoProcesosFiltro.Add(pro);
            }
            
            // Turned off before binding so that only the four columns added below appear.
            this.ewgridValidaciones.AutoGenerateColumns = false;
            this.ewgridValidaciones.AllowUserToResizeColumns = false;
            this.ewgridValidaciones.AllowUserToResizeRows = false;
            this.ewgridValidaciones.DataSource = estadoProcesosFiltro;
            this.ewgridValidaciones.Columns.Clear();

            this.NewImageColumn("_EstadoValidacion", "Estado", "_EstadoValidacion", 50);
            this.NewTextBoxColumn("_BD", "Grupo", "_BD", 75, false, true);
            this.NewTextBoxColumn("_Descripcion", "Descripción", "_Descripcion", 100, true);
            this.NewDataGridBoolColumn("_Seleccion", "Validar", "_Seleccion", 60,true, false);
            // The filter is given the full list, not the filtered one.
            this.filtroIncidencias._Refresh(this._oProcesosActuaDTSController._EstadoProcesos);
        }
           
        private bool FiltrarEstadoProcesos(Clases.EstadoProcesoDTS toEstadoProcesoDTS)
        {
            return  (this.filtroIncidencias._cTipoEstado=="Todos" || toEstadoProcesoDTS._EstadoValidacion.ToString() == this.filtroIncidencias._cTipoEstado) &&
                    (this.filtroIncidencias._cDB== "Todos" || toEstadoProcesoDTS._BD.ToString() == this.filtroIncidencias._cDB)  &&
                    (this.filtroIncidencias._eTipoCategoria== TiposCategoriaDTS.Todos  || toEstadoProcesoDTS._TipoCategoria == this.filtroIncidencias._eTipoCategoria);
        }

        /// <summary>
        /// Updates the description box, the validation label and the status icons, in that order.
        /// </summary>
        private void RefreshUsercontrol()
        {
            this.RefreshDescripcionIncidencia();
            this.RefreshIncidencias();
            this.RefreshImages();
        }

        /// <summary>
        /// Indexes Rows by position, so it relies on the grid rows being in the same order as the
        /// bound list. Only Error rows are changed; the rest keep the column's default warning
        /// icon.
        /// </summary>
        private void RefreshImages()
        {
            var lnRow = 0;
            if (this.ewgridValidaciones.DataSource != null && this.ewgridValidaciones.DataSource is List<Clases.EstadoProcesoDTS>)
            {
                foreach (var toEstado in (List<Clases.EstadoProcesoDTS>)this.ewgridValidaciones.DataSource)
                {
                    if (toEstado._EstadoValidacion == EstadoValidacion.Error)
                    {
                        // Column 0 is the Estado image column added first by ConfigurarGrid.
                        this.ewgridValidaciones.Rows[lnRow].Cells[0].Value= Properties.Resources.error_warning_red_16;
                    }
                    lnRow += 1;
                }
            }
        }

        /// <summary>
        /// Adds a checkbox column bound by DataPropertyName. Passing tlReadOnly false lets the user
        /// edit it, as the Validar column does.
        /// </summary>
        private void NewDataGridBoolColumn(string tcName, string tcHeaderText, string tcDataPropertyName, int tnWidth, bool tlVisible = true, bool tlReadOnly = true)
        {
            using (var col = new DataGridViewCheckBoxColumn())
            {
                col.Name = tcName;
                col.HeaderText = tcHeaderText;
                col.ValueType = typeof(bool);
                col.Width = tnWidth;
                col.Visible = tlVisible;
                col.ReadOnly = tlReadOnly;
                col.DataPropertyName = tcDataPropertyName;
                this.ewgridValidaciones.Columns.Add(col);
            }
        }
        
        /// <summary>
        /// With tlFill set, the column takes the grid's remaining width but never goes below 100. A
        /// format is applied only when the text is not blank.
        /// </summary>
        private void NewTextBoxColumn(string tcName, string tcHeaderText, string tcDataPropertyName, int tnWidth, bool tlFill = false, bool tlVisible = true, bool tlReadOnly = true, string tcDefaultFormat = "")
        {
            using (var col = new DataGridViewTextBoxColumn())
            {
                col.Name = tcName;
                col.HeaderText = tcHeaderText;
                col.ValueType = typeof(string);
                col.Width = tnWidth;
                col.Visible = tlVisible;
                col.ReadOnly = tlReadOnly;
                col.DataPropertyName = tcDataPropertyName;
                if (!string.IsNullOrWhiteSpace(tcDefaultFormat))
                {
                    col.DefaultCellStyle.Format = tcDefaultFormat;
                }

                if (tlFill)
                {
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    col.MinimumWidth = 100;
                }
                this.ewgridValidaciones.Columns.Add(col);
            }
        }

        /// <summary>
        /// No data property is bound, so every cell shows the warning image until RefreshImages
        /// replaces it.
        /// </summary>
        private void NewImageColumn(string tcName, string tcHeaderText, string tcDataPropertyName, int tnWidth)
        {
            using (var col = new DataGridViewImageColumn())
            {
                col.Name = tcName;
                col.HeaderText = tcHeaderText;
                col.ValueType = typeof(Image);
                col.Width = tnWidth;
                col.ReadOnly = true;
                col.Image = Properties.Resources.warning_16;
                this.ewgridValidaciones.Columns.Add(col);
            }
        }

        private void SubscripcionEventos()
        {
            // Removes the handlers first so they are never attached twice. Removing a handler that
            // is not attached does nothing.
            this.CancelarSubscripcionEventos();
            this.ewgridValidaciones.CellEnter += this.EwgridValidaciones_CellEnter;
            this.ewgridValidaciones.CellClick += this.EwgridValidaciones_CellClick;
            this.filtroIncidencias._Filtrar += this.FiltroIncidencias__Filtro;
        }

        private void CancelarSubscripcionEventos()
        {
            this.ewgridValidaciones.CellEnter -= this.EwgridValidaciones_CellEnter;
            this.ewgridValidaciones.CellClick -= this.EwgridValidaciones_CellClick;
            this.filtroIncidencias._Filtrar -= this.FiltroIncidencias__Filtro;

        }


        #endregion

        #region "Codigo eventos"
        /// <summary>
        /// A filter change rebuilds the grid with the filter applied. It then refreshes the whole
        /// view, because rebuilding the columns drops the red error icons.
        /// </summary>
        private void FiltroIncidencias__Filtro()
        {
            this.ConfigurarGrid();
            this.RefreshUsercontrol();
        }
        private void EwgridValidaciones_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            var nCol = e.ColumnIndex;
            // Column 0 (the image column) and the row header (-1) fail nCol > 0. Only the column
            // named _Seleccion toggles the bound state's flag, after which the label is
            // recomputed.
            if (nCol > 0 && this.ewgridValidaciones.Columns[nCol].Name == "_Seleccion")
            {
                var toEstado=this.EstadoProcesoCurrentRow();
                if (toEstado!=null)
                {
                    toEstado._Seleccion= !toEstado._Seleccion;
                }
                RefreshIncidencias();
            }
        }

        private void EwgridValidaciones_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            this.RefreshDescripcionIncidencia();
        }

        private void RefreshDescripcionIncidencia()
        {
            // Clears the text when there is no current row.
            var toEstado = this.EstadoProcesoCurrentRow();
            if (toEstado!=null)
            {
                this.textBoxInformacion.Text = toEstado._Descripcion;
            }
            else
            {
                this.textBoxInformacion.Text = "";
            }
        }

        /// <summary>
        /// Returns the bound state of the current cell's row, or null when the grid has no current
        /// row or cell.
        /// </summary>
        private Clases.EstadoProcesoDTS EstadoProcesoCurrentRow()
        {
            Clases.EstadoProcesoDTS toEstadoProceso = null;
            if (this.ewgridValidaciones != null && this.ewgridValidaciones.CurrentRow != null)
            {
                var loDBCell = this.ewgridValidaciones.CurrentCell;
                if (loDBCell != null)
                {
                    toEstadoProceso = (Clases.EstadoProcesoDTS)loDBCell.OwningRow.DataBoundItem;
                }
            }
            return toEstadoProceso;
        }

        private void RefreshIncidencias()
        {
            // The label follows the controller's own _Validate: a green continue message on
            // success, otherwise the controller's _Error in red.
            if (this._oProcesosActuaDTSController._Validate())
            {
                this.labelInformacion.Text = "Puede continuar con el proceso de migración.";
                this.labelInformacion.ForeColor = Color.FromArgb(65, 169, 64);
            }
            else
            {
                this.labelInformacion.Text = this._oProcesosActuaDTSController._Error;
                this.labelInformacion.ForeColor = Color.Red;
            }
        }

        private void chkTodos_Click(object sender, EventArgs e)
        {
            // Sets the flag on the rows in the current filtered list only. States hidden by the
            // filter keep their value.
            this.RefreshSel(this.chkTodos.Checked);
            this.RefreshIncidencias();
        }

        private void RefreshSel(bool llSel)
        {
            // Works on the bound list, whose items are the controller's objects, then redraws the
            // grid to show the new values.
            foreach (var toEstado in (List<Clases.EstadoProcesoDTS>)this.ewgridValidaciones.DataSource)
            {
                toEstado._Seleccion = llSel;
            }
            this.ewgridValidaciones.Refresh();

        }
        #endregion

        #region "Codigo y componentes generados por el GUI"

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, not from a
            // finaliser.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkTodos = new System.Windows.Forms.CheckBox();
            this.panelTituloFiltros = new PanelTitulo();
            this.ewgridValidaciones = new Instalador.Clases.ewgridBase();
            this.filtroIncidencias = new Instalador.DTS.UserControls.FiltroIncidencias();
            this.ewlabelValidacion = new Instalador.UserControls.ewlabel();
            this.ewLblIncidencias = new Instalador.UserControls.ewlabel();
            this.labelInformacion = new Instalador.UserControls.ewlabel();
            this.textBoxInformacion = new System.Windows.Forms.TextBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridValidaciones)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkTodos);
            this.panel1.Controls.Add(this.panelTituloFiltros);
            this.panel1.Controls.Add(this.ewgridValidaciones);
            this.panel1.Controls.Add(this.filtroIncidencias);
            this.panel1.Controls.Add(this.ewlabelValidacion);
            this.panel1.Controls.Add(this.ewLblIncidencias);
            this.panel1.Controls.Add(this.labelInformacion);
            this.panel1.Controls.Add(this.textBoxInformacion);
            this.panel1.Location = new System.Drawing.Point(3, 6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(661, 422);
            this.panel1.TabIndex = 52;
            // 
            // chkTodos
            // 
            this.chkTodos.AutoSize = true;
            this.chkTodos.Location = new System.Drawing.Point(633, 139);
            this.chkTodos.Name = "chkTodos";
            this.chkTodos.Size = new System.Drawing.Size(15, 14);
            this.chkTodos.TabIndex = 51;
            this.chkTodos.Tag = "Todos";
            this.chkTodos.UseVisualStyleBackColor = true;
            this.chkTodos.Visible = false;
            this.chkTodos.Click += new System.EventHandler(this.chkTodos_Click);
            // 
            // panelTituloFiltros
            // 
            this.panelTituloFiltros._Titulo = "Filtros";
            this.panelTituloFiltros.AllowDrop = true;
            this.panelTituloFiltros.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTituloFiltros.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.panelTituloFiltros.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.panelTituloFiltros.Location = new System.Drawing.Point(15, 86);
            this.panelTituloFiltros.Margin = new System.Windows.Forms.Padding(4);
            this.panelTituloFiltros.Name = "panelTituloFiltros";
            this.panelTituloFiltros.Size = new System.Drawing.Size(730, 16);
            this.panelTituloFiltros.TabIndex = 50;
            this.panelTituloFiltros.TabStop = false;
            // 
            // ewgridValidaciones
            // 
            this.ewgridValidaciones._ColorBorde = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(83)))), ((int)(((byte)(74)))));
            this.ewgridValidaciones._ColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(227)))), ((int)(((byte)(227)))));
            this.ewgridValidaciones._ColorFondoClaro = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(83)))), ((int)(((byte)(74)))));
            this.ewgridValidaciones._ColorFondoOscuro = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(83)))), ((int)(((byte)(74)))));
            this.ewgridValidaciones._ColorFuente = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ewgridValidaciones._ColorResalte = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(83)))), ((int)(((byte)(74)))));
            this.ewgridValidaciones.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ewgridValidaciones.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridValidaciones.DefaultCellStyle = dataGridViewCellStyle2;
            this.ewgridValidaciones.EnableHeadersVisualStyles = false;
            this.ewgridValidaciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridValidaciones.Location = new System.Drawing.Point(19, 138);
            this.ewgridValidaciones.Name = "ewgridValidaciones";
            this.ewgridValidaciones.RowHeadersVisible = false;
            this.ewgridValidaciones.Size = new System.Drawing.Size(613, 170);
            this.ewgridValidaciones.TabIndex = 44;
            // 
            // filtroIncidencias
            // 
            this.filtroIncidencias.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.filtroIncidencias.Location = new System.Drawing.Point(18, 104);
            this.filtroIncidencias.Margin = new System.Windows.Forms.Padding(0);
            this.filtroIncidencias.Name = "filtroIncidencias";
            this.filtroIncidencias.Size = new System.Drawing.Size(620, 26);
            this.filtroIncidencias.TabIndex = 49;
            // 
            // ewlabelValidacion
            // 
            this.ewlabelValidacion.AutoSize = true;
            this.ewlabelValidacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelValidacion.Location = new System.Drawing.Point(18, 54);
            this.ewlabelValidacion.Name = "ewlabelValidacion";
            this.ewlabelValidacion.Size = new System.Drawing.Size(371, 17);
            this.ewlabelValidacion.TabIndex = 48;
            this.ewlabelValidacion.Text = "Por favor marque las incidencias de tipo aviso para validarlas.";
            // 
            // ewLblIncidencias
            // 
            this.ewLblIncidencias.Font = new System.Drawing.Font("Segoe UI", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLblIncidencias.Location = new System.Drawing.Point(14, 6);
            this.ewLblIncidencias.Name = "ewLblIncidencias";
            this.ewLblIncidencias.Size = new System.Drawing.Size(432, 37);
            this.ewLblIncidencias.TabIndex = 47;
            this.ewLblIncidencias.Text = "Incidencias detectadas";
            // 
            // labelInformacion
            // 
            this.labelInformacion.AutoSize = true;
            this.labelInformacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.labelInformacion.ForeColor = System.Drawing.Color.Red;
            this.labelInformacion.Location = new System.Drawing.Point(16, 320);
            this.labelInformacion.Name = "labelInformacion";
            this.labelInformacion.Size = new System.Drawing.Size(650, 17);
            this.labelInformacion.TabIndex = 46;
            this.labelInformacion.Text = "No se puede continuar con el proceso de migración hasta que no estén solucionados" +
    " los errores detectados.";
            // 
            // textBoxInformacion
            // 
            this.textBoxInformacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.textBoxInformacion.Location = new System.Drawing.Point(18, 349);
            this.textBoxInformacion.Multiline = true;
            this.textBoxInformacion.Name = "textBoxInformacion";
            this.textBoxInformacion.ReadOnly = true;
            this.textBoxInformacion.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxInformacion.Size = new System.Drawing.Size(613, 49);
            this.textBoxInformacion.TabIndex = 45;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // ActuaDTSValidacion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "ActuaDTSValidacion";
            this.Size = new System.Drawing.Size(733, 606);
            this.Enter += new System.EventHandler(this.ActuaDTSValidacion_Enter);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridValidaciones)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
