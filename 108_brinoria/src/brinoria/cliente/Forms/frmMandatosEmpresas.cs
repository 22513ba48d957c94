/*
 * Shows a mandate code read-only next to a grid of companies bound to the mandate's company
 * collection. The constructor takes a snapshot of the non-blank company codes before any editing
 * happens. The grid edits the collection directly, and Accept adds nothing, so the edits are
 * simply kept. Cancel uses the snapshot to rebuild the collection as it was when the dialog
 * opened. OnLoad applies the edit permission and starts a warning that appears whenever a company
 * is entered.
 */
using brinoria.functions;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.formul.Forms;

namespace brinoria.cliente.Forms
{
    public class frmMandatosEmpresas : FormDialog
    {
        #region Variables Locales
        private bool _lPermitirEdicion = false;
        /// <summary>
        /// Company codes present when the dialog opened; Cancel restores the collection from this
        /// list.
        /// </summary>
        private List<string> _lstEmpresasInicial = new List<string>();
        #endregion //Variables Locales

        #region Variables
        private Cliente.EmpresasMandato _TRelEmpresasMandato;
        #endregion Variables

        #region Constructor
        /// <summary>
        /// tlPermitirEdicion is only stored here; OnLoad uses it to decide whether the grid is
        /// read-only.
        /// </summary>
        public frmMandatosEmpresas(string tcMandato, Cliente.EmpresasMandato toEmpresasMandato, bool tlPermitirEdicion = true)
        {
            this.InitializeComponent();
            this._MostrarAccesoFavoritos = false;
            this._MostrarGestionAccesos = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarCrearTareaProgramada = false;
            if (!this.DesignMode)
            {
                this.btDocAceptar1.Click += this.btDocAceptar1_Click;
                this.btDocCancelar1.Click += this.btDocCancelar1_Click;
            }
            this._TRelEmpresasMandato = toEmpresasMandato;
            // Blank codes are left out of the snapshot, so on Cancel any item whose code is blank
            // is treated as added and gets deleted.
            this._lstEmpresasInicial = this._TRelEmpresasMandato._Items.Where(x => !string.IsNullOrWhiteSpace(x._Empresa)).Select(x => x._Empresa).ToList();
            this.txtMandato.Text = tcMandato;
            // The collection takes this grid before the column below is looked up by name.
            this._TRelEmpresasMandato._Grid = this.mtgEmpresas;
            this.mtgEmpresas._Grid.Columns["_NombreEmpresa"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this._lPermitirEdicion = tlPermitirEdicion;
        }
        #endregion Constructor

        #region Eventos

        /// <summary>
        /// Left empty: Accept keeps the collection exactly as the grid left it.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            // Items are gathered first and deleted afterwards, so no deletion happens while _Items
            // is being enumerated.
            List<Cliente.EmpresasMandato.EmpresaMandato> llstEliminar = new List<Cliente.EmpresasMandato.EmpresaMandato>();
            foreach (Cliente.EmpresasMandato.EmpresaMandato loEmpresa in this._TRelEmpresasMandato._Items)
            {
                if (!this._lstEmpresasInicial.Contains(loEmpresa._Empresa))
                    llstEliminar.Add(loEmpresa);
            }

            foreach (Cliente.EmpresasMandato.EmpresaMandato loEmpresa in llstEliminar)
            {
                this._TRelEmpresasMandato._DeleteItem(loEmpresa);
            }

            // A code is re-added only if no item has it, so a code that appeared twice in the
            // snapshot comes back just once.
            foreach (string lcEmpresa in this._lstEmpresasInicial)
            {
                if (this._TRelEmpresasMandato._Items.Where(x => x._Empresa == lcEmpresa).FirstOrDefault() == null)
                    this._TRelEmpresasMandato._NewItem()._Empresa = lcEmpresa;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.txtMandato.ReadOnly = true;
            // With tlPermitirEdicion false the grid opens read-only, for example when the dialog
            // is used only to view.
            this.mtgEmpresas._ReadOnly = !this._lPermitirEdicion;
            this.mtgEmpresas._Grid.CellValueChanged += this.mtgEmpresas_CellValueChanged;
        }

        private void mtgEmpresas_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e == null)
                return;

            ewgrid loGrid = (ewgrid)sender;
            // Convert.ToString turns a null cell into an empty string, so clearing a cell or
            // editing another column shows no warning.
            if (loGrid.Columns[e.ColumnIndex].Name == "_Empresa" && !string.IsNullOrWhiteSpace(Convert.ToString(loGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value)))
            {
                FUNCTIONS._MessageBox("Recuerde que al añadir una empresa en este apartado se está excluyendo del uso del mandato a cualquier otra empresa que no esté aquí declarada."
                    , "Mandatos de empresa", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
            }
        }

        #endregion Eventos

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private ewPanelTitulo ewPanelTituloEmpresas;
        private Mantegrid mtgEmpresas;

        private ewpanel _Panel;
        private ewtextbox txtMandato;
        private ewlabel ewLblMandato;
        private ewPanelTitulo ewPanelTituloMandato;

        #region Formulario

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMandatosEmpresas));
            this._Panel = new brinoria.objetos.ewpanel();
            this.ewPanelTituloEmpresas = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.mtgEmpresas = new brinoria.objetos.UserControls.Mantegrid();
            this.txtMandato = new brinoria.objetos.ewtextbox();
            this.ewLblMandato = new brinoria.objetos.ewlabel();
            this.ewPanelTituloMandato = new brinoria.objetos.UserControls.ewPanelTitulo();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituloEmpresas.SuspendLayout();
            this.ewPanelTituloMandato.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1._Tooltip = "Cancelar los cambios realizados";
            this.btDocCancelar1.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(482, 407);
            this.btDocCancelar1.TabIndex = 5;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(318, 547);
            this.btSalir1.Size = new System.Drawing.Size(99, 18);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1._Tooltip = "Aceptar cambios y guardar datos";
            this.btDocAceptar1.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(357, 407);
            this.btDocAceptar1.TabIndex = 4;
            // 
            // _Panel
            // 
            this._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._Panel.Location = new System.Drawing.Point(0, 0);
            this._Panel.Name = "_Panel";
            this._Panel.Size = new System.Drawing.Size(200, 106);
            this._Panel.TabIndex = 1;
            // 
            // ewPanelTituloEmpresas
            // 
            // 
            // _Panel
            // 
            this.ewPanelTituloEmpresas._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloEmpresas._Panel.Name = "_Panel";
            this.ewPanelTituloEmpresas._Panel.Size = new System.Drawing.Size(599, 38);
            this.ewPanelTituloEmpresas._Panel.TabIndex = 1;
            this.ewPanelTituloEmpresas._Titulo = "Empresas por mandato";
            this.ewPanelTituloEmpresas.AllowDrop = true;
            this.ewPanelTituloEmpresas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloEmpresas.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloEmpresas.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewPanelTituloEmpresas.Location = new System.Drawing.Point(9, 82);
            this.ewPanelTituloEmpresas.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloEmpresas.Name = "ewPanelTituloEmpresas";
            this.ewPanelTituloEmpresas.Size = new System.Drawing.Size(599, 30);
            this.ewPanelTituloEmpresas.TabIndex = 16;
            // 
            // mtgEmpresas
            // 
            this.mtgEmpresas._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgEmpresas._Anadir_Text = "A&ñadir";
            this.mtgEmpresas._Anadir_Tooltip = "Añadir una nueva empresa";
            this.mtgEmpresas._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgEmpresas._Borrar_Text = "&Borrar";
            this.mtgEmpresas._Borrar_Tooltip = "Eliminar empresa";
            this.mtgEmpresas._CurrentCel = null;
            this.mtgEmpresas._Insertar_Text = "Insertar";
            this.mtgEmpresas._Insertar_Tooltip = "";
            this.mtgEmpresas._InsertarConIntro = true;
            this.mtgEmpresas._ManteTRel = null;
            this.mtgEmpresas._MostrarBrowMante = true;
            this.mtgEmpresas._ReadOnly = false;
            this.mtgEmpresas._RecuadroVisible = false;
            this.mtgEmpresas._Tactil = false;
            this.mtgEmpresas._Texto_Borrar_Registro = "¿ Desea eliminar la empresa ?";
            this.mtgEmpresas.Location = new System.Drawing.Point(9, 112);
            this.mtgEmpresas.Name = "mtgEmpresas";
            this.mtgEmpresas.Size = new System.Drawing.Size(596, 293);
            this.mtgEmpresas.TabIndex = 17;
            // 
            // txtMandato
            // 
            this.txtMandato._CanChangeStyle = false;
            this.txtMandato._ErrorValidation = false;
            this.txtMandato._NoMostrarTecladoTactil = false;
            this.txtMandato._PasswordChar = '\0';
            this.txtMandato._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtMandato._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtMandato._SoloNumeros = false;
            this.txtMandato._Tactil_Teclat_Numeric = false;
            this.txtMandato._Tooltip = "";
            this.txtMandato.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.txtMandato.Location = new System.Drawing.Point(114, 47);
            this.txtMandato.MaxLength = 10;
            this.txtMandato.Name = "txtMandato";
            this.txtMandato.Size = new System.Drawing.Size(473, 25);
            this.txtMandato.TabIndex = 29;
            // 
            // ewLblMandato
            // 
            this.ewLblMandato.AutoSize = true;
            this.ewLblMandato.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblMandato.Location = new System.Drawing.Point(25, 50);
            this.ewLblMandato.Name = "ewLblMandato";
            this.ewLblMandato.Size = new System.Drawing.Size(83, 17);
            this.ewLblMandato.TabIndex = 28;
            this.ewLblMandato.Text = "Nº mandato:";
            // 
            // ewPanelTituloMandato
            // 
            // 
            // _Panel
            // 
            this.ewPanelTituloMandato._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloMandato._Panel.Name = "_Panel";
            this.ewPanelTituloMandato._Panel.Size = new System.Drawing.Size(599, 38);
            this.ewPanelTituloMandato._Panel.TabIndex = 1;
            this.ewPanelTituloMandato._Titulo = "Mandato";
            this.ewPanelTituloMandato.AllowDrop = true;
            this.ewPanelTituloMandato.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloMandato.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloMandato.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewPanelTituloMandato.Location = new System.Drawing.Point(9, 9);
            this.ewPanelTituloMandato.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloMandato.Name = "ewPanelTituloMandato";
            this.ewPanelTituloMandato.Size = new System.Drawing.Size(599, 30);
            this.ewPanelTituloMandato.TabIndex = 30;
            // 
            // frmMandatosEmpresas
            // 
            this.AcceptButton = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(612, 459);
            this.Controls.Add(this.ewPanelTituloMandato);
            this.Controls.Add(this.ewLblMandato);
            this.Controls.Add(this.txtMandato);
            this.Controls.Add(this.ewPanelTituloEmpresas);
            this.Controls.Add(this.mtgEmpresas);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmMandatosEmpresas";
            this.Text = "Mandatos por empresa";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.mtgEmpresas, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloEmpresas, 0);
            this.Controls.SetChildIndex(this.txtMandato, 0);
            this.Controls.SetChildIndex(this.ewLblMandato, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloMandato, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituloEmpresas.ResumeLayout(false);
            this.ewPanelTituloMandato.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Formulario
        #endregion
    }
}
