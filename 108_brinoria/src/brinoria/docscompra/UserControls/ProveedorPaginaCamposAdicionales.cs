/*
 * Provides a supplier maintenance tab page that shows the supplier's additional fields in one
 * editor under a titled header. The constructor that takes a record stores it as the page's
 * maintained object, which _oProveedor casts to Proveedor, and adjusts the editor height to the
 * screen. _Binding later hands the supplier's list of additional fields to the editor, and
 * _BloquearControles switches the editor between editable and read-only.
 */
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;


namespace brinoria.docscompra.UserControls
{


    /// <summary>
    /// Comentario para la clase "ProveedorPaginaCamposAdicionales".
    /// </summary>
    public class ProveedorPaginaCamposAdicionales : PaginaManteBase, ITabMante
    {        
        private IContainer components;
        private ewFlowLayoutPanel ewFlowPanelEntregas;
        private ewPanelTitulo ewPanelTituloEntregasACuenta;
        private ewCamposAdicionales ewCamposAdicionales;

        public Proveedor _oProveedor
        {
            get
            {
                return (Proveedor)_ewMante;
            }
        }

        public string _Proveedor
        {
            get
            {
                return _ewMante._Codigo;
            }
        }

        public ProveedorPaginaCamposAdicionales()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Controls are created first so that constructorVarios can resize the editor; the record
        /// and form are assigned only outside design mode.
        /// </summary>
        public ProveedorPaginaCamposAdicionales(ewMante toProveedor, FormBase loForm = null)
        {
            InitializeComponent();

            if (!this.DesignMode)
            {
                eventosControles();
                _ewMante = toProveedor;
                _oForm = loForm;
                constructorVarios();
            }
        }

        private void constructorVarios()
        {
            // On a primary screen 900 pixels tall or less, the editor shrinks by 85 pixels, for
            // example from the designed 466 to 381.
            if (Screen.PrimaryScreen.Bounds.Height <= 900)
            {
                ewCamposAdicionales.Height -= 85;
            }

        }

        protected override void eventosControles()
        {

        }

        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            ewCamposAdicionales._ReadOnly = llReadOnlyPaginas;
        }
        
        public override void _Binding()
        {
            // The list is reloaded and reassigned only when the editor does not already hold the
            // supplier's current list, so binding the same record again leaves the editor's list
            // as it is.
            if (ewCamposAdicionales._ListCamposAdicionales != _oProveedor._ListCamposAdicionales)
            {
                _oProveedor._ListCamposAdicionales = null; //para que la lista se recargue
                _oProveedor._ListCamposAdicionales._Refresh();
                ewCamposAdicionales._ListCamposAdicionales = _oProveedor._ListCamposAdicionales;
            }
        }

        public override object _ObtenerDato(string tcNombreDato)
        {
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ewFlowPanelEntregas = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTituloEntregasACuenta = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewCamposAdicionales = new brinoria.objetos.ewCamposAdicionales();
            this.ewFlowPanelEntregas.SuspendLayout();
            this.ewPanelTituloEntregasACuenta.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewFlowPanelEntregas
            // 
            this.ewFlowPanelEntregas.AutoSize = true;
            this.ewFlowPanelEntregas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelEntregas.Controls.Add(this.ewPanelTituloEntregasACuenta);
            this.ewFlowPanelEntregas.Controls.Add(this.ewCamposAdicionales);
            this.ewFlowPanelEntregas.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelEntregas.Location = new System.Drawing.Point(0, 0);
            this.ewFlowPanelEntregas.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowPanelEntregas.Name = "ewFlowPanelEntregas";
            this.ewFlowPanelEntregas.Padding = new System.Windows.Forms.Padding(3);
            this.ewFlowPanelEntregas.Size = new System.Drawing.Size(976, 516);
            this.ewFlowPanelEntregas.TabIndex = 26;
            // 
            // ewPanelTituloEntregasACuenta
            // 
            this.ewPanelTituloEntregasACuenta._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloEntregasACuenta._Panel.Name = "_Panel";
            this.ewPanelTituloEntregasACuenta._Panel.Size = new System.Drawing.Size(200, 120);
            this.ewPanelTituloEntregasACuenta._Panel.TabIndex = 1;
            this.ewPanelTituloEntregasACuenta._Titulo = "Campos adicionales";
            this.ewPanelTituloEntregasACuenta.AllowDrop = true;
            this.ewPanelTituloEntregasACuenta.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloEntregasACuenta.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ewPanelTituloEntregasACuenta.Location = new System.Drawing.Point(6, 8);
            this.ewPanelTituloEntregasACuenta.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.ewPanelTituloEntregasACuenta.Name = "ewPanelTituloEntregasACuenta";
            this.ewPanelTituloEntregasACuenta.Size = new System.Drawing.Size(964, 26);
            this.ewPanelTituloEntregasACuenta.TabIndex = 23;
            this.ewPanelTituloEntregasACuenta.TabStop = false;
            // 
            // ewCamposAdicionales
            // 
            this.ewCamposAdicionales._ListCamposAdicionales = null;
            this.ewCamposAdicionales._ReadOnly = false;
            this.ewCamposAdicionales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCamposAdicionales.Location = new System.Drawing.Point(6, 43);
            this.ewCamposAdicionales.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewCamposAdicionales.Name = "ewCamposAdicionales";
            this.ewCamposAdicionales.Size = new System.Drawing.Size(958, 466);
            this.ewCamposAdicionales.TabIndex = 24;
            // 
            // ProveedorPaginaCamposAdicionales
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewFlowPanelEntregas);
            this.Name = "ProveedorPaginaCamposAdicionales";
            this.Size = new System.Drawing.Size(973, 527);
            this.ewFlowPanelEntregas.ResumeLayout(false);
            this.ewPanelTituloEntregasACuenta.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
