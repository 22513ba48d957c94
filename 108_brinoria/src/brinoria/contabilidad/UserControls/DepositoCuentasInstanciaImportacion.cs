/*
 * Shows a tab page for a DepositoCuentas maintenance record. It lists the record's attached files
 * in a grid, lets the user import, export and delete them, and holds a flag for a digitally signed
 * agreement certificate. _Binding builds the grid columns, loads the file list from the record if
 * it is not loaded yet, binds it, and copies _AcuerFirm into the checkbox. Each button handler
 * hands the work to the DepositoCuentas object and then calls RefrescarGrid to rebind the list.
 * Export and delete start disabled and are enabled only by a grid click while the record is being
 * edited.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul.UserControls;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.interficies;

namespace brinoria.contabilidad.UserControls
{
    public class DepositoCuentasInstanciaImportacion : PaginaManteBase, ITabMante
    {
        private System.ComponentModel.IContainer components;

        private brinoria.objetos.UserControls.ewPanelTitulo ewpanelFicheros;

        private ewbutton ewcmbEliminar;
        private brinoria.objetos.ewgrid ewgridFicheros;

        private ewbutton ewcmdExportar;
        private ewbutton ewcmdImportar;

        private ewcheckbox ewcheckCertificadoAcuerdo;

        /// <summary>
        /// True only while _Binding runs, so the CheckedChanged handler ignores the checkbox value
        /// that _Binding assigns and neither warns nor writes it back to the record.
        /// </summary>
        public bool _IsBinding { get; private set; }

        /// <summary>
        /// Holds the grid's default cell fore colour, captured at the end of ConfigurarGrid.
        /// </summary>
        private Color _oForeColor = Color.Black;

        public DepositoCuentasInstanciaImportacion()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The handlers are wired, and the record and form stored, only outside the designer;
        /// everything else in this class casts _ewMante to DepositoCuentas.
        /// </summary>
        public DepositoCuentasInstanciaImportacion(brinoria.ewbase.ewMante toDepositoCuentas, brinoria.formul.FormBase loForm = null)
        {
            InitializeComponent();

            if (!DesignMode)
            {
                eventosControles();
                _ewMante = toDepositoCuentas;
                _oForm = loForm;
                constructorVarios();
            }

            // The panel title depends on the record's _TipoInforme, so it is set here and set
            // again on every _Binding.
            _ActualizarTituloPanelFicheros();
        }


        /// <summary>
        /// The read-only request is overridden when the record is being edited and its deposit
        /// state is GeneradaHuella, so import and the checkbox stay usable in that case.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            var depositoCuentas = (DepositoCuentas)this._ewMante;

            DepositoCuentas.Estado loestado = (DepositoCuentas.Estado)depositoCuentas._EstadoDeposito;
            if (this._ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro
                && loestado == DepositoCuentas.Estado.GeneradaHuella)
            {
                llReadOnlyPaginas = false;
            }

            ewcmdImportar.Enabled = !llReadOnlyPaginas;
            // Export and delete are disabled here whatever the read-only flag is; only
            // ewgridFicheros_Click enables them again.
            ewcmdExportar.Enabled = false;
            ewcmbEliminar.Enabled = false;
            ewcheckCertificadoAcuerdo.Enabled = !llReadOnlyPaginas;

            // This clears _DepositoCuentas_Delete_InstD on a newly created DepositoCuentas
            // instance, not on the record held in _ewMante.
            DepositoCuentas listadodepositos = new DepositoCuentas();
            if (listadodepositos._DepositoCuentas_Delete_InstD != null)
            {
                listadodepositos._DepositoCuentas_Delete_InstD.Clear();
            }

            RefrescarGrid();
        }

        public override void _Binding()
        {
            var depositoCuentas = ((DepositoCuentas)this._ewMante);

            _IsBinding = true;

            ConfigurarGrid();

            // The file list is loaded only when the record has none yet, so later bindings reuse
            // the list the record already holds.
            if (((DepositoCuentas)_ewMante)._DepositoCuentas_InstD == null)
            {
                ((DepositoCuentas)_ewMante)._LoadDepositoCuentasInstanciaD();
            }

            RefrescarGrid();

            ewcheckCertificadoAcuerdo.Checked = depositoCuentas._AcuerFirm;

            _ActualizarTituloPanelFicheros();

            _IsBinding = false;
        }

        #region Métodos principales


        private void constructorVarios()
        {
        }

        #endregion

        /// <summary>
        /// The Normal report type names XHTML among the allowed file types; any other type lists
        /// only TIF, TXT and PDF.
        /// </summary>
        private void _ActualizarTituloPanelFicheros()
        {
            DepositoCuentas depositoCuentas = (DepositoCuentas)_ewMante;
            if (depositoCuentas._TipoInforme == DepositoCuentas.TipoInforme.Normal)
            {
                ewpanelFicheros._Titulo = "Relación de ficheros opcionales imágenes TIF, TXT, PDF y XHTML";
            }
            else
            {
                ewpanelFicheros._Titulo = "Relación de ficheros opcionales imágenes TIF, TXT y PDF";
            }
        }

        /// <summary>
        /// Rebinds the grid to the record's current file list after any change made by import,
        /// export or delete.
        /// </summary>
        private void RefrescarGrid()
        {
            DepositoCuentas depositoCuentas = (DepositoCuentas)_ewMante;

            ewgridFicheros.DataSource = depositoCuentas._DepositoCuentas_InstD;

            // AutoGenerateColumns is off, so a column shows data only through DataPropertyName;
            // giving each column its own Name binds, for example, column "_Fichero" to the
            // property _Fichero.
            foreach (DataGridViewColumn ewColumn in ewgridFicheros.Columns)
                ewColumn.DataPropertyName = ewColumn.Name;

            ewgridFicheros.Refresh();

            // With a null or empty list, export and delete are forced off; with rows present they
            // keep whatever state they had before.
            if (depositoCuentas._DepositoCuentas_InstD == null || depositoCuentas._DepositoCuentas_InstD.Count == 0)
            {
                ewcmdExportar.Enabled = false;
                ewcmbEliminar.Enabled = false;
            }

            ewcmdImportar.Image = brinoria.images.Properties.Resources._16_import;
            ewcmdExportar.Image = brinoria.images.Properties.Resources._16_export;
            ewcmbEliminar.Image = brinoria.images.Properties.Resources.trash_16;
        }

        /// <summary>
        /// Rebuilds all seven columns from scratch. The order matters because the handlers read
        /// cells by index: 0 _Fichero, 1 _Descripc, 2 _Tipo, 3 _TipoFichero, 4 _Ruta, 5 _Empresa, 6
        /// _linea.
        /// </summary>
        private void ConfigurarGrid()
        {
            ewgridFicheros.Columns.Clear();
            ewgridFicheros.AutoGenerateColumns = false;
            ewgridFicheros.AllowUserToAddRows = false;
            ewgridFicheros.ScrollBars = ScrollBars.None;

            ewDataGridViewTextBoxColumn ewColumnFichero = new ewDataGridViewTextBoxColumn()
            {
                Name = "_Fichero",
                HeaderText = "Fichero",
                ValueType = typeof(string),
                Visible = true,
                _NoParar = true,
                ReadOnly = true,
                Width = 385,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Resizable = DataGridViewTriState.False,

            };
            ewgridFicheros.Columns.Add(ewColumnFichero);

            ewDataGridViewTextBoxColumn ewColumnDescripc = new ewDataGridViewTextBoxColumn()
            {
                Name = "_Descripc",
                HeaderText = "Descripción",
                ValueType = typeof(string),
                Visible = true,
                _NoParar = true,
                ReadOnly = true,
                Width = 1000,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Resizable = DataGridViewTriState.False,

            };
            ewgridFicheros.Columns.Add(ewColumnDescripc);

            // Hidden, but its value stays in the row and is what ExistenRegistrosTipo9 reads at
            // index 2.
            ewDataGridViewTextBoxColumn ewColumnTipo = new ewDataGridViewTextBoxColumn()
            {
                Name = "_Tipo",
                HeaderText = "Tipo",
                ValueType = typeof(string),
                Visible = false,
                _NoParar = true,
                ReadOnly = true,
                Width = 300,
            };
            ewgridFicheros.Columns.Add(ewColumnTipo);

            ewDataGridViewTextBoxColumn ewColumnTipoFichero = new ewDataGridViewTextBoxColumn()
            {
                Name = "_TipoFichero",
                HeaderText = "Tipo Fichero",
                ValueType = typeof(string),
                Visible = true,
                _NoParar = true,
                ReadOnly = true,
                Width = 300,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Resizable = DataGridViewTriState.False,
            };
            ewgridFicheros.Columns.Add(ewColumnTipoFichero);

            ewDataGridViewTextBoxColumn ewColumnRuta= new ewDataGridViewTextBoxColumn()
            {
                Name = "_Ruta",
                HeaderText = "Ruta",
                ValueType = typeof(string),
                Visible = false,
                _NoParar = true,
                ReadOnly = true,
                Width = 300,
            };
            ewgridFicheros.Columns.Add(ewColumnRuta);

            ewDataGridViewTextBoxColumn ewColumnEmpresa = new ewDataGridViewTextBoxColumn()
            {
                Name = "_Empresa",
                HeaderText = "Empresa",
                ValueType = typeof(string),
                Visible = false,
                _NoParar = true,
                ReadOnly = true,
                Width = 60,
            };
            ewgridFicheros.Columns.Add(ewColumnEmpresa);

            ewDataGridViewTextBoxColumn ewColumnlinea = new ewDataGridViewTextBoxColumn()
            {
                Name = "_linea",
                HeaderText = "Linea",
                ValueType = typeof(string),
                Visible = false,
                _NoParar = true,
                ReadOnly = true,
                Width = 400,
            };
            ewgridFicheros.Columns.Add(ewColumnlinea);

            _oForeColor = ewgridFicheros.DefaultCellStyle.ForeColor;
        }

        /// <summary>
        /// Acts on the current row only; a click with no current row does nothing.
        /// </summary>
        private void ewcmbEliminar_Click(object sender, System.EventArgs e)
        {
            if (ewgridFicheros.CurrentRow == null) return;

            var filaFichero = ewgridFicheros.Rows[ewgridFicheros.CurrentRow.Index];

            string empresa = Convert.ToString(filaFichero.Cells[5].Value);
            string linea = Convert.ToString(filaFichero.Cells[6].Value);
            string nomFichero = Convert.ToString(filaFichero.Cells[0].Value);
            string Descripcion = Convert.ToString(filaFichero.Cells[1].Value);
            string Tipo = Convert.ToString(filaFichero.Cells[2].Value);
            // The value passed as Type is taken from cell 4, the _Ruta column.
            string Type = Convert.ToString(filaFichero.Cells[4].Value);

            ((DepositoCuentas)this._ewMante)._EliminarFichero(empresa, linea, nomFichero, Descripcion, Tipo, Type);

            RefrescarGrid();

            // If no row with _Tipo "9" is left after deleting, the checkbox is unticked. Because
            // _IsBinding is false here, the CheckedChanged handler runs and stores false in
            // _AcuerFirm.
            if (!ExistenRegistrosTipo9())
            {
                ewcheckCertificadoAcuerdo.Checked = false;
            }
        }

        /// <summary>
        /// Exports the file named in cell 0 of the current row, passing the cell 4 (_Ruta) value as
        /// its second argument.
        /// </summary>
        private void ewcmdExportar_Click(object sender, System.EventArgs e)
        {
            if (ewgridFicheros.CurrentRow == null) return;

            var filaFichero = ewgridFicheros.Rows[ewgridFicheros.CurrentRow.Index];

            string NomFichero = Convert.ToString(filaFichero.Cells[0].Value);
            string Type = Convert.ToString(filaFichero.Cells[4].Value);

            ((DepositoCuentas)this._ewMante)._ExportarFichero(NomFichero, Type);
            RefrescarGrid();
        }

        /// <summary>
        /// Needs no selected row; the record decides what to import, and the grid is rebound
        /// afterwards to show it.
        /// </summary>
        private void ewcmdImportar_Click(object sender, System.EventArgs e)
        {
            ((DepositoCuentas)this._ewMante)._ImportarFichero();
            RefrescarGrid();
        }

        /// <summary>
        /// Both buttons are switched off first and back on only in the EditandoRegistro state, so a
        /// click in any other state leaves them disabled.
        /// </summary>
        private void ewgridFicheros_Click(object sender, System.EventArgs e)
        {
            if (ewgridFicheros.CurrentRow == null) return;
            ewcmdExportar.Enabled = false;
            ewcmbEliminar.Enabled = false;

            if (_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                ewcmdExportar.Enabled = true;
                ewcmbEliminar.Enabled = true;
            }


        }

        /// <summary>
        /// Keeps _AcuerFirm in step with the checkbox, but refuses a tick when no certificate file
        /// is listed.
        /// </summary>
        private void ewcheckCertificadoAcuerdo_CheckedChanged(object sender, EventArgs e)
        {
            DepositoCuentas depositoCuentas = (DepositoCuentas)this._ewMante;

            if (this._IsBinding)
            {
                return;
            }

            // The refusal applies only to a user tick on an enabled box with no type "9" row.
            // Setting Checked to false re-enters this handler, which stores false through the last
            // line; the explicit assignment then repeats it before returning.
            if (ewcheckCertificadoAcuerdo.Checked && ewcheckCertificadoAcuerdo.Enabled && !ExistenRegistrosTipo9())
            {
                FUNCTIONS._MessageBox("No existen ficheros de tipo: CertificacionAcuerdo, no podrá seleccionar este campo"
                            , "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning, null);
                ewcheckCertificadoAcuerdo.Checked = false;
                depositoCuentas._AcuerFirm = false;
                return;
            }

            depositoCuentas._AcuerFirm = ewcheckCertificadoAcuerdo.Checked;
        }

        /// <summary>
        /// Scans the grid rows, not the bound list, so it reflects what the last RefrescarGrid
        /// showed. Each cell 2 value is converted to a string and compared with "9"; a null cell
        /// becomes an empty string and does not match. An empty grid returns false.
        /// </summary>
        public bool ExistenRegistrosTipo9()
        {
            var existeLinea = false;

            foreach (DataGridViewRow row in ewgridFicheros.Rows)
            {
                if (Convert.ToString(row.Cells[2].Value) == "9")
                {
                    existeLinea = true;
                    break;
                }
            }

            return existeLinea;
        }

        private void ewcheckCertificadoAcuerdo_Validating(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Disposes the designer container when disposing explicitly, then lets the base class
        /// release the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the panel holds the buttons, grid and checkbox, and the click,
        /// CheckedChanged and Validating handlers are wired here. The title set here is the variant
        /// without XHTML, which _ActualizarTituloPanelFicheros replaces.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.ewpanelFicheros = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewcheckCertificadoAcuerdo = new ewcheckbox();
            this.ewcmbEliminar = new ewbutton();
            this.ewgridFicheros = new brinoria.objetos.ewgrid();
            this.ewcmdExportar = new ewbutton();
            this.ewcmdImportar = new ewbutton();
            this.ewpanelFicheros._Panel.SuspendLayout();
            this.ewpanelFicheros.SuspendLayout();
            ((ISupportInitialize)(this.ewgridFicheros)).BeginInit();
            this.SuspendLayout();
            // 
            // ewpanelFicheros
            // 
            this.ewpanelFicheros._Panel.Controls.Add(this.ewcheckCertificadoAcuerdo);
            this.ewpanelFicheros._Panel.Controls.Add(this.ewcmbEliminar);
            this.ewpanelFicheros._Panel.Controls.Add(this.ewgridFicheros);
            this.ewpanelFicheros._Panel.Controls.Add(this.ewcmdExportar);
            this.ewpanelFicheros._Panel.Controls.Add(this.ewcmdImportar);
            this.ewpanelFicheros._Panel.Location = new Point(0, 0);
            this.ewpanelFicheros._Panel.Name = "_Panel";
            this.ewpanelFicheros._Panel.Size = new Size(883, 302);
            this.ewpanelFicheros._Panel.TabIndex = 1;
            this.ewpanelFicheros._Titulo = "Relación de ficheros opcionales imágenes TIF, TXT y PDF";
            this.ewpanelFicheros.AllowDrop = true;
            this.ewpanelFicheros.BackColor = SystemColors.Control;
            this.ewpanelFicheros.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelFicheros.Location = new Point(0, 0);
            this.ewpanelFicheros.Margin = new Padding(0);
            this.ewpanelFicheros.Name = "ewpanelFicheros";
            this.ewpanelFicheros.Size = new Size(887, 304);
            this.ewpanelFicheros.TabIndex = 1;
            // 
            // ewcheckCertificadoAcuerdo
            // 
            this.ewcheckCertificadoAcuerdo._GuardarEnSettings = false;
            this.ewcheckCertificadoAcuerdo._OpcionConfiguracion = "";
            this.ewcheckCertificadoAcuerdo._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewcheckCertificadoAcuerdo._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewcheckCertificadoAcuerdo.AutoSize = true;
            this.ewcheckCertificadoAcuerdo.Font = new Font("Segoe UI", 9.5F);
            this.ewcheckCertificadoAcuerdo.Location = new Point(574, 36);
            this.ewcheckCertificadoAcuerdo.Name = "ewcheckCertificadoAcuerdo";
            this.ewcheckCertificadoAcuerdo.Size = new Size(287, 21);
            this.ewcheckCertificadoAcuerdo.TabIndex = 33;
            this.ewcheckCertificadoAcuerdo.Text = "Certificado de acuerdo firmado digitalmente";
            this.ewcheckCertificadoAcuerdo.UseVisualStyleBackColor = true;
            this.ewcheckCertificadoAcuerdo.CheckedChanged += new EventHandler(this.ewcheckCertificadoAcuerdo_CheckedChanged);
            this.ewcheckCertificadoAcuerdo.Validating += new CancelEventHandler(this.ewcheckCertificadoAcuerdo_Validating);
            // 
            // ewcmbEliminar
            // 
            this.ewcmbEliminar._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewcmbEliminar._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewcmbEliminar._Tooltip = "";
            this.ewcmbEliminar.Font = new Font("Segoe UI", 9.5F);
            this.ewcmbEliminar.Location = new Point(235, 29);
            this.ewcmbEliminar.Name = "ewcmbEliminar";
            this.ewcmbEliminar.Size = new Size(100, 33);
            this.ewcmbEliminar.TabIndex = 32;
            this.ewcmbEliminar.Text = "Borrar";
            this.ewcmbEliminar.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.ewcmbEliminar.UseVisualStyleBackColor = true;
            this.ewcmbEliminar.Click += new EventHandler(this.ewcmbEliminar_Click);
            // 
            // ewgridFicheros
            // 
            this.ewgridFicheros._BackgroundColor = SystemColors.Window;
            this.ewgridFicheros._FiltrarPorColumna = false;
            this.ewgridFicheros.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.ewgridFicheros.BackgroundColor = SystemColors.Window;
            this.ewgridFicheros.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.ewgridFicheros.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridFicheros.EnableHeadersVisualStyles = false;
            this.ewgridFicheros.Font = new Font("Segoe UI", 9.5F);
            this.ewgridFicheros.Location = new Point(23, 68);
            this.ewgridFicheros.Name = "ewgridFicheros";
            this.ewgridFicheros.RowHeadersVisible = false;
            this.ewgridFicheros.Size = new Size(838, 185);
            this.ewgridFicheros.TabIndex = 29;
            this.ewgridFicheros.Click += new EventHandler(this.ewgridFicheros_Click);
            // 
            // ewcmdExportar
            // 
            this.ewcmdExportar._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewcmdExportar._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewcmdExportar._Tooltip = "";
            this.ewcmdExportar.Font = new Font("Segoe UI", 9.5F);
            this.ewcmdExportar.Location = new Point(129, 29);
            this.ewcmdExportar.Name = "ewcmdExportar";
            this.ewcmdExportar.Size = new Size(100, 33);
            this.ewcmdExportar.TabIndex = 31;
            this.ewcmdExportar.Text = "Exportar";
            this.ewcmdExportar.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.ewcmdExportar.UseVisualStyleBackColor = true;
            this.ewcmdExportar.Click += new EventHandler(this.ewcmdExportar_Click);
            // 
            // ewcmdImportar
            // 
            this.ewcmdImportar._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewcmdImportar._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewcmdImportar._Tooltip = "";
            this.ewcmdImportar.Font = new Font("Segoe UI", 9.5F);
            this.ewcmdImportar.Location = new Point(23, 29);
            this.ewcmdImportar.Name = "ewcmdImportar";
            this.ewcmdImportar.Size = new Size(100, 33);
            this.ewcmdImportar.TabIndex = 30;
            this.ewcmdImportar.Text = "Importar";
            this.ewcmdImportar.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.ewcmdImportar.UseVisualStyleBackColor = true;
            this.ewcmdImportar.Click += new EventHandler(this.ewcmdImportar_Click);
            // 
            // DepositoCuentasInstanciaImportacion
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ewpanelFicheros);
            this.Name = "DepositoCuentasInstanciaImportacion";
            this.Size = new Size(887, 386);
            this.ewpanelFicheros._Panel.ResumeLayout(false);
            this.ewpanelFicheros._Panel.PerformLayout();
            this.ewpanelFicheros.ResumeLayout(false);
            ((ISupportInitialize)(this.ewgridFicheros)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
