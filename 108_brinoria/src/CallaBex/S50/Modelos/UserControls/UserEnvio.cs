/*
 * Shows the outcome of sending fiscal books as a read-only grid, one row per generator result that
 * has a book. Assigning `_ModeloFiscalLibros` drives everything: it rebuilds the columns, binds
 * the rows and re-hooks the grid and form events. Rejected results are painted red, a double-click
 * on the incidence column opens its text in a read-only dialog, and a click on the eye column asks
 * the result to show its response. The first time the host form is activated, a single message box
 * appears if any result carries the service timeout text. `_GetResultado` copies the visible
 * columns and rows into a DataTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;

using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.S50.Modelos.ModelosFiscalLibros;

using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.objetos;
using brinoria.formul.Forms;
using brinoria.formul;
using brinoria.objetos.UserControls;
using brinoria.functions;
using brinoria.images.Properties;
using static brinoria.objetos.UserControls.Mantegrid;

namespace CallaBex.S50.Modelos.UserControls
{    
    public class UserEnvio : UserControl
    {
        private IModeloFiscalLibros _oModeloFiscalLibros;
        /// <summary>
        /// Decides in ConfigurarGrid whether the eye column for viewing responses is added; that
        /// column is left out when the screen is "SII".
        /// </summary>
        private bool _lEsModeloSII { get { return _oModeloFiscalLibros._Pantalla == "SII"; } }
        /// <summary>
        /// When set, this dialog is brought to the front whenever the host form activates, and it
        /// is disposed together with this control.
        /// </summary>
        private frmObserv _ofrmObserva;
        /// <summary>
        /// Holds the form found at subscription time so that the same form's Activated handler can
        /// be removed later, even if the control has since moved.
        /// </summary>
        private Form _oForm;
        /// <summary>
        /// One-shot flag: the timeout check runs on the first activation only.
        /// </summary>
        private bool _lValidarMensajeServicio = true;

        private System.ComponentModel.IContainer components;
        private ewgrid gridRespuestas;
        private ewpanel panelTitulo;
        private ewPanelTitulo ewPaneTitulo;
        private ewtablelayoutpanel ewtResumenEnvio;

        public IModeloFiscalLibros _ModeloFiscalLibros
        {
            get
            {
                return _oModeloFiscalLibros;
            }
            set
            {
                // Null or the same model are ignored, so columns and event handlers are set up
                // once per distinct model. Each new model unsubscribes the previous handlers before
                // subscribing again.
                if (_oModeloFiscalLibros != value && value != null)
                {
                    _oModeloFiscalLibros = value;
                    // ConfigurarGrid also binds the rows, so columns and data are ready before the
                    // handlers are attached.
                    ConfigurarGrid();
                    CancelarSubscripcionEventos();
                    SubscripcionEventos();
                }
            }
        }

        public UserEnvio()
        {
            InitializeComponent();
            if (!DesignMode)
            {
                // Turns on per-column filtering and fixes the header height, overriding the
                // AutoSize mode set by the designer.
                gridRespuestas._FiltrarPorColumna = true;
                gridRespuestas.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;                
            }
        }

        private void SubscripcionEventos()
        {
            gridRespuestas.RowPrePaint += GridRespuestas_RowPrePaint;
            gridRespuestas.CellDoubleClick += GridRespuestas_CellDoubleClick;
            gridRespuestas.CellClick += GridRespuestas_CellClick;
            // If the control is not yet on a form when the model is assigned, FindForm returns
            // null and no Activated handler is hooked for this model.
            _oForm = this.FindForm();
            if (_oForm != null)
            {
                _oForm.Activated += Form_Activated;
            }
        }

        private void CancelarSubscripcionEventos()
        {
            // Removing a handler that was never added has no effect, so this also works on the
            // first model assignment.
            gridRespuestas.RowPrePaint -= GridRespuestas_RowPrePaint;
            gridRespuestas.CellDoubleClick -= GridRespuestas_CellDoubleClick;
            gridRespuestas.CellClick -= GridRespuestas_CellClick;
            if (_oForm != null)
            {
                _oForm.Activated -= Form_Activated;
            }
        }

        private void Form_Activated(object sender, EventArgs e)
        {
            // Activation can still arrive while the control is being torn down; the guard stops it
            // from touching a disposed grid or model.
            if (this.Disposing || this.IsDisposed)
            {
                return;
            }

            if(_ofrmObserva != null)
            {
                _ofrmObserva.Focus();
            }

            if (_lValidarMensajeServicio)
            {                
                ValidarMensajeServicio();
            }
        }

        private void ValidarMensajeServicio()
        {
            // The flag is cleared before the check, so the message appears at most once per
            // control, and the check is not repeated even when nothing matches.
            _lValidarMensajeServicio = false;
            string lcMensajeServicio = ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._MensajeTiempoEsperaExcedidoServicio;
            // Selects the results whose error description equals the model's timeout text. Any
            // number of matches produces a single message box.
            List<IRespuestaFactura> resultados = _oModeloFiscalLibros._GeneradorXML._Resultado.ToList().AsEnumerable().Where(res => res._Error._Descripcion == lcMensajeServicio).ToList();

            if (resultados != null && resultados.Count > 0)
            {                
                FUNCTIONS._MessageBox(lcMensajeServicio, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void GridRespuestas_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (sender != null && e.RowIndex >= 0)
            {
                ewgrid grid = (ewgrid)sender;
                DataGridViewRow fila = grid.Rows[e.RowIndex];
                // Only the incidence column reacts. Rows whose bound item is not a
                // RespuestaFacturaBase are ignored.
                if (grid.CurrentCell.OwningColumn.Name == "_DescripcionIncidencia")
                {
                    IRespuestaFactura respuesta = (IRespuestaFactura)fila.DataBoundItem;
                    if (respuesta is RespuestaFacturaBase)
                    {
                        string lcText = ((RespuestaFacturaBase)respuesta)._DescripcionIncidencia;
                        // The dialog is modal and is disposed by the using block once it closes.
                        using (frmObserv frmObservacion = new frmObserv(true))
                        {
                            frmObservacion._ReadOnly = true;
                            frmObservacion._Titulo = "Detalle de la incidencia";
                            frmObservacion._Text = lcText;
                            frmObservacion._ShowDialog();
                        }
                    }
                }
            }
        }

        private void GridRespuestas_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (sender != null && e.RowIndex >= 0)
            {
                ewgrid grid = (ewgrid)sender;
                DataGridViewRow fila = grid.Rows[e.RowIndex];
                // The eye column exists only for screens other than SII, so on SII screens this
                // branch is never taken.
                if (grid.CurrentCell.OwningColumn.Name == "respuesta")
                {
                    IRespuestaFactura respuesta = (IRespuestaFactura)fila.DataBoundItem;
                    if (respuesta is RespuestaFacturaBase)
                    {
                        respuesta._ShowRespuesta();
                    }
                }
            }
        }
        private void GridRespuestas_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            if (sender != null)
            {
                ewgrid grid = (ewgrid)sender;
                IRespuestaFactura respuesta = (IRespuestaFactura)grid.Rows[e.RowIndex].DataBoundItem;
                // The colour check avoids rewriting the row style on every repaint; only rejected
                // results turn red.
                if (respuesta._Estado == EstadoAEATModelos.Rechazada
                    && grid.Rows[e.RowIndex].DefaultCellStyle.ForeColor != Color.Red)
                {
                    grid.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Red;
                }
            }
        }

        private void Binding()
        {
            BindingSource ofilas = new BindingSource();

            // Results without a book are dropped. The rest are copied into a fresh BindingSource,
            // so the grid shows the list as it was when the model was assigned.
            _oModeloFiscalLibros._GeneradorXML._Resultado.ToList().AsEnumerable().Where(res => res._Libro != null).ToList().ForEach(f=> ofilas.Add(f));
            gridRespuestas.DataSource = ofilas;
        }

        private void ConfigurarGrid()
        {
            //Control de tamaño para la columna de factura
            int iLongitud = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_factcompra));
            string palabraPrueba = new string('A', iLongitud);
            int iAnchoNumeroFactura = TextRenderer.MeasureText(palabraPrueba, new Font("Segoe UI", 9.50F)).Width;

            // With auto-generation off, only the columns added below appear, and each one picks up
            // its values through DataPropertyName.
            gridRespuestas.AutoGenerateColumns = false;
            gridRespuestas.Columns.Clear();

            Binding();

            //Columna de Envios
            using (ewDataGridViewTextBoxColumn oColumn = new ewDataGridViewTextBoxColumn())
            {
                oColumn.Name = "_Titulo";
                oColumn.DataPropertyName = "_Titulo";
                oColumn.HeaderText = "Libro";
                oColumn.ValueType = typeof(string);
                oColumn.Visible = true;
                oColumn._NoParar = true;
                oColumn.ToolTipText = "Libro";
                oColumn.Width = 150;
                oColumn.ReadOnly = true;
                gridRespuestas.Columns.Add(oColumn);
            }

            //Columna de Territorio
            if (Convert.ToBoolean(_oModeloFiscalLibros?._DobleTerritorio))
            {                
                using (ewDataGridViewTextBoxColumn oColumn = new ewDataGridViewTextBoxColumn())
                {
                    oColumn.Name = "_Territorio";
                    oColumn.DataPropertyName = "_Territorio";
                    oColumn.HeaderText = "Territorio";
                    oColumn.ValueType = typeof(string);
                    oColumn.Visible = true;
                    oColumn._NoParar = true;
                    oColumn.ToolTipText = "Territorio";
                    oColumn.Width = 60;
                    oColumn.ReadOnly = true;
                    gridRespuestas.Columns.Add(oColumn);
                }
            }

            //Columna de Factura
            using (ewDataGridViewTextBoxColumn oColumn = new ewDataGridViewTextBoxColumn())
            {
                oColumn.Name = "_Factura";
                oColumn.DataPropertyName = "_Factura";
                oColumn.HeaderText = "Factura";
                oColumn.ValueType = typeof(string);
                oColumn._NoParar = true;
                oColumn.ToolTipText = "Factura";
                oColumn.Width = iAnchoNumeroFactura;
                oColumn.ReadOnly = true;
                gridRespuestas.Columns.Add(oColumn);
            }
            //Columna de Fecha de expedicion
            using (ewDataGridViewTextBoxColumn oColumn = new ewDataGridViewTextBoxColumn())
            {
                oColumn.Name = "_FechaExpedicion";
                oColumn.DataPropertyName = "_FechaExpedicion";
                oColumn.HeaderText = "Fecha";
                oColumn.ValueType = typeof(DateTime);
                oColumn._NoParar = true;
                oColumn.ToolTipText = "Fecha";
                oColumn.Width = 80;
                oColumn.ReadOnly = true;
                gridRespuestas.Columns.Add(oColumn);
            }
            //Columna de Tipo de envio
            using (ewDataGridViewTextBoxColumn oColumn = new ewDataGridViewTextBoxColumn())
            {
                oColumn.Name = "_DescripcionEnvio";
                oColumn.DataPropertyName = "_DescripcionEnvio";
                oColumn.HeaderText = "Tipo envío";
                oColumn.ValueType = typeof(string);
                oColumn.Visible = true;
                oColumn._NoParar = true;
                oColumn.ToolTipText = "Tipo envío";
                oColumn.Width = 80;
                oColumn.ReadOnly = true;
                gridRespuestas.Columns.Add(oColumn);
            }

            //Columna de estado del envio
            using (ewDataGridViewTextBoxColumn oColumn = new ewDataGridViewTextBoxColumn())
            {
                oColumn.Name = "_DescripcionEstado";
                oColumn.DataPropertyName = "_DescripcionEstado";
                oColumn.HeaderText = "Estado";
                oColumn.ValueType = typeof(string);
                oColumn.Visible = true;
                oColumn._NoParar = true;
                oColumn.ToolTipText = "Estado";
                oColumn.Width = 80;
                oColumn.ReadOnly = true;
                gridRespuestas.Columns.Add(oColumn);
            }

            //Columna de mas información
            using (ewDataGridViewTextBoxColumn oColumn = new ewDataGridViewTextBoxColumn())
            {
                oColumn.Name = "_MasInformacion";
                oColumn.DataPropertyName = "_MasInformacion";
                oColumn.HeaderText = "Información adicional";
                oColumn.ValueType = typeof(string);
                oColumn._NoParar = true;
                oColumn.ToolTipText = "Más información";
                oColumn.Width = 170;
                oColumn.ReadOnly = true;
                gridRespuestas.Columns.Add(oColumn);
            }

            //Columna de error
            using (ewDataGridViewTextBoxColumn oColumn = new ewDataGridViewTextBoxColumn())
            {
                oColumn.Name = "_DescripcionIncidencia";
                oColumn.DataPropertyName = "_DescripcionIncidencia";
                oColumn.HeaderText = "Incidencia";
                oColumn.ValueType = typeof(string);
                oColumn._NoParar = true;
                oColumn.ToolTipText = "Incidencia";
                // The incidence column takes whatever width the fixed-width columns leave.
                oColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                oColumn.ReadOnly = true;
                gridRespuestas.Columns.Add(oColumn);
            }


            //Columna de respuesta (Lupa)
            if (!_lEsModeloSII)
            {
                // This image column has no DataPropertyName; every row shows the same eye icon,
                // and the click handler looks up the response from the row's bound item.
                using (ewDataGridViewImageColumn oColumn = new ewDataGridViewImageColumn())
                {
                    oColumn.Name = "respuesta";
                    oColumn.HeaderText = "Respuesta";
                    oColumn.Image = Resources.icon_eye16;
                    oColumn._NoParar = true;
                    oColumn.ToolTipText = "Respuesta";
                    oColumn._Filtrar = false;
                    oColumn.Width = 38;
                    oColumn.ReadOnly = true;
                    oColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    gridRespuestas.Columns.Add(oColumn);
                }
            }
        }

        /// <summary>
        /// Builds a detached table of the visible columns. Each column is named "col" plus the grid
        /// column name in lower case, for example "_Factura" becomes "col_factura". DateTime
        /// columns carry a "Mascara" extended property of dd/MM/yyyy, and all other columns are
        /// typed as string.
        /// </summary>
        public DataTable _GetResultado()
        {
            DataColumn oColumn;
            DataTable dt = new DataTable();
            foreach (DataGridViewColumn item in gridRespuestas.Columns)
            {
                if(item.Visible)
                {
                    string columnName = "col" + item.Name.ToLower();
                    if (item.ValueType == typeof(DateTime))
                    {//Si es fecha, hay que añadir la máscara.
                        oColumn = new DataColumn(columnName, typeof(DateTime));
                        oColumn.ExtendedProperties.Add("Mascara", "dd/MM/yyyy");
                    }
                    else
                    {
                        oColumn = new DataColumn(columnName, typeof(string));
                    }                     
                    
                    oColumn.Caption = item.HeaderText;
                    dt.Columns.Add(oColumn);
                }                
            }
            foreach (DataGridViewRow fila in gridRespuestas.Rows)
            {
                DataRow filaDT = dt.NewRow();
                foreach (DataColumn columna in dt.Columns)
                {
                    // Removing the "col" prefix gives back the lower-cased grid column name, which
                    // is used to read the cell value for the same row.
                    filaDT[columna.ColumnName] = fila.Cells[columna.ColumnName.Substring(3).ToLower()].Value;
                }
                dt.Rows.Add(filaDT);
            }
            return dt;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Handlers are removed before the form and model references are dropped, so the
                // grid and form do not keep calling into this control.
                CancelarSubscripcionEventos();

                if (_ofrmObserva != null)
                {
                    _ofrmObserva.Dispose();
                }
                _oForm = null;
                _oModeloFiscalLibros = null;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout has two rows: a 1-pixel absolute row holding the title panel, and a row that
        /// gives the grid all the remaining height.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle estiloCeldas = new DataGridViewCellStyle();
            ewtResumenEnvio = new ewtablelayoutpanel();
            panelTitulo = new ewpanel();
            ewPaneTitulo = new ewPanelTitulo();
            gridRespuestas = new ewgrid();
            ewtResumenEnvio.SuspendLayout();
            panelTitulo.SuspendLayout();
            ewPaneTitulo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridRespuestas).BeginInit();
            SuspendLayout();
            // 
            // ewtResumenEnvio
            // 
            ewtResumenEnvio.ColumnCount = 1;
            ewtResumenEnvio.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            ewtResumenEnvio.Controls.Add(panelTitulo, 0, 0);
            ewtResumenEnvio.Controls.Add(gridRespuestas, 0, 1);
            ewtResumenEnvio.Dock = DockStyle.Fill;
            ewtResumenEnvio.Font = new Font("Segoe UI", 9.5F);
            ewtResumenEnvio.Location = new Point(0, 0);
            ewtResumenEnvio.Margin = new Padding(3, 3, 8, 3);
            ewtResumenEnvio.Name = "ewtResumenEnvio";
            ewtResumenEnvio.RowCount = 2;
            ewtResumenEnvio.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
            ewtResumenEnvio.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            ewtResumenEnvio.Size = new Size(954, 465);
            ewtResumenEnvio.TabIndex = 3;
            // 
            // panelTitulo
            // 
            panelTitulo.Controls.Add(ewPaneTitulo);
            panelTitulo.Dock = DockStyle.Top;
            panelTitulo.Font = new Font("Segoe UI", 9.5F);
            panelTitulo.Location = new Point(1, 0);
            panelTitulo.Margin = new Padding(1, 0, 3, 0);
            panelTitulo.Name = "panelTitulo";
            panelTitulo.Size = new Size(950, 1);
            panelTitulo.TabIndex = 0;
            // 
            // ewPaneTitulo
            // 
            ewPaneTitulo._Panel.AllowDrop = true;
            ewPaneTitulo._Panel.Dock = DockStyle.Fill;
            ewPaneTitulo._Panel.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ewPaneTitulo._Panel.Location = new Point(0, 0);
            ewPaneTitulo._Panel.Margin = new Padding(4);
            ewPaneTitulo._Panel.Name = "_Panel";
            ewPaneTitulo._Panel.Size = new Size(950, 1);
            ewPaneTitulo._Panel.TabIndex = 1;
            ewPaneTitulo._Titulo = "Resumen del envío";
            ewPaneTitulo.AllowDrop = true;
            ewPaneTitulo.BackColor = SystemColors.Control;
            ewPaneTitulo.Dock = DockStyle.Fill;
            ewPaneTitulo.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ewPaneTitulo.Location = new Point(0, 0);
            ewPaneTitulo.Margin = new Padding(0);
            ewPaneTitulo.Name = "ewPaneTitulo";
            ewPaneTitulo.Size = new Size(950, 1);
            ewPaneTitulo.TabIndex = 0;
            // 
            // gridRespuestas
            // 
            gridRespuestas._BackgroundColor = SystemColors.Window;
            gridRespuestas._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            gridRespuestas._DescripcionOpcional = null;
            gridRespuestas._EditMode = false;
            gridRespuestas._EsOpcionalConfigUser = false;
            gridRespuestas._PermitirConfigUser = false;
            gridRespuestas._UsuarioPermiteConfigUser = false;
            gridRespuestas.AllowUserToAddRows = false;
            gridRespuestas.AllowUserToDeleteRows = false;
            gridRespuestas.BackgroundColor = SystemColors.Window;
            gridRespuestas.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            estiloCeldas.Alignment = DataGridViewContentAlignment.MiddleLeft;
            estiloCeldas.BackColor = SystemColors.Window;
            estiloCeldas.Font = new Font("Segoe UI", 8.25F);
            estiloCeldas.ForeColor = SystemColors.WindowText;
            estiloCeldas.SelectionBackColor = SystemColors.Highlight;
            estiloCeldas.SelectionForeColor = SystemColors.HighlightText;
            estiloCeldas.WrapMode = DataGridViewTriState.False;
            gridRespuestas.DefaultCellStyle = estiloCeldas;
            gridRespuestas.Dock = DockStyle.Fill;
            gridRespuestas.EnableHeadersVisualStyles = false;
            gridRespuestas.Font = new Font("Segoe UI", 9.5F);
            gridRespuestas.Location = new Point(6, 1);
            gridRespuestas.Margin = new Padding(6, 0, 10, 3);
            gridRespuestas.Name = "gridRespuestas";
            gridRespuestas.RowHeadersVisible = false;
            gridRespuestas.Size = new Size(938, 461);
            gridRespuestas.TabIndex = 3;
            // 
            // UserEnvio
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(ewtResumenEnvio);
            Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Margin = new Padding(0);
            Name = "UserEnvio";
            Size = new Size(954, 465);
            ewtResumenEnvio.ResumeLayout(false);
            panelTitulo.ResumeLayout(false);
            ewPaneTitulo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridRespuestas).EndInit();
            ResumeLayout(false);
        }
    }
}
