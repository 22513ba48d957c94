/*
 * Hosts the additional-fields editor of a customer maintenance page as a tab. The constructor that
 * takes the maintenance object stores it with the form, then shrinks the editor on short screens.
 * _BloquearControles turns editing on or off, and _Binding hands the customer's additional-field
 * list to the editor whenever the editor holds a different list.
 */
using brinoria.ewbase;
using brinoria.formul.UserControls;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;

using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.cliente.UserControls
{
    public class ClientesPaginaCamposAdic : PaginaManteBase, ITabMante
    {
        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.ewCamposAdicionales ewCamposAdicionales;

        /// <summary>
        /// The cast throws InvalidCastException if the maintenance object is not a Cliente.
        /// </summary>
        public Cliente _oCliente => (Cliente)_ewMante;
        public string _Cliente => _ewMante._Codigo;

        public ClientesPaginaCamposAdic()
        {
            InitializeComponent();
        }
        public ClientesPaginaCamposAdic(ewMante toCliente, brinoria.formul.FormBase loForm = null)
        {
            InitializeComponent();
            // In the designer nothing is wired or assigned.
            if (!this.DesignMode)
            {
                eventosControles();
                _ewMante = toCliente;
                _oForm = loForm;
                constructorVarios();
            }
        }

        private void constructorVarios()
        {
            // A primary screen 900 px tall or less, such as 768, makes the editor 85 px shorter; a
            // 1080 px screen leaves it unchanged.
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
            // Reference comparison: rebinding happens only when the editor holds a different list
            // object.
            if (ewCamposAdicionales._ListCamposAdicionales != _oCliente._ListCamposAdicionales)
            {
                _oCliente._ListCamposAdicionales = null; //Desvincula el anterior
                // The property is read right after being set to null, so the customer must supply
                // a list here for _Refresh to run.
                _oCliente._ListCamposAdicionales._Refresh();
                ewCamposAdicionales._ListCamposAdicionales = _oCliente._ListCamposAdicionales; //Retorna el prestado
            }

        }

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
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewCamposAdicionales = new brinoria.objetos.ewCamposAdicionales();
            this.ewPanelTitulo1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelTitulo1
            // 
            // 
            // ewPanelTitulo1._Panel
            // 
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(906, 65535);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Campos adicionales";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(3, 8);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(911, 26);
            this.ewPanelTitulo1.TabIndex = 25;
            this.ewPanelTitulo1.TabStop = false;
            // 
            // ewCamposAdicionales
            // 
            this.ewCamposAdicionales._ListCamposAdicionales = null;
            this.ewCamposAdicionales._ReadOnly = false;
            this.ewCamposAdicionales.AutoSize = true;
            this.ewCamposAdicionales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCamposAdicionales.Location = new System.Drawing.Point(8, 41);
            this.ewCamposAdicionales.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewCamposAdicionales.Name = "ewCamposAdicionales";
            this.ewCamposAdicionales.Size = new System.Drawing.Size(899, 487);
            this.ewCamposAdicionales.TabIndex = 26;
            // 
            // ClientesPaginaCamposAdic
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewPanelTitulo1);
            this.Controls.Add(this.ewCamposAdicionales);
            this.Name = "ClientesPaginaCamposAdic";
            this.Size = new System.Drawing.Size(914, 600);
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
