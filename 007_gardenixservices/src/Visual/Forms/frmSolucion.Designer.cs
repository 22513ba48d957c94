using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.interficies;
using brinoria.reports;

namespace gardenix.services.Visual.Forms
{
    public class frmSolucion : FormMante
    {
        private System.ComponentModel.IContainer components = null;
        private ewlabel ewlabelSolucion;
        private ewtextbox ewtextboxSolucion;

        public frmSolucion()
        {
           InitializeComponent();
        }
       
        protected override void _Binding()
        {
            base._Binding();
            if (ewtextboxSolucion.DataBindings["Text"] != null)
            {
                ewtextboxSolucion.DataBindings[0].ReadValue();
            }
            else
            {
                ewtextboxSolucion.DataBindings.Add("Text", _ewMante, "_Solucion", true);
            }
        }
        protected override void _BloquearControles()
        {
            base._BloquearControles();
            switch (_ewMante._Estado)
            {
                case ewMante._EstadosMantenimiento.EsperandoCodigo:
                    ewtextboxSolucion.ReadOnly = true;
                    break;
                case ewMante._EstadosMantenimiento.MostrandoRegistro:
                    ewtextboxSolucion.ReadOnly = true;
                    break;
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                    ewtextboxSolucion.ReadOnly = false;
                    break;
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                    ewtextboxSolucion.ReadOnly = false;
                    break;
                default:
                    ewtextboxSolucion.ReadOnly = false;
                    break;
            }
        }

        private void ewlabelSolucion_Click(object sender, EventArgs e)
        {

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
            this.ewlabelSolucion = new brinoria.objetos.ewlabel();
            this.ewtextboxSolucion = new brinoria.objetos.ewtextbox();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(584, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(576, 88);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtcPaginas.Size = new System.Drawing.Size(584, 338);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewlabelSolucion);
            this.tpGeneral.Controls.Add(this.ewtextboxSolucion);
            this.tpGeneral.Size = new System.Drawing.Size(576, 306);
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(584, 510);
            this._oToolStripContainer.Size = new System.Drawing.Size(584, 510);
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(563, 20);
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(563, 20);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(81, 1);
            // 
            // ewlabelSolucion
            // 
            this.ewlabelSolucion._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabelSolucion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelSolucion.Location = new System.Drawing.Point(0, 13);
            this.ewlabelSolucion.Name = "ewlabelSolucion";
            this.ewlabelSolucion.Size = new System.Drawing.Size(97, 17);
            this.ewlabelSolucion.TabIndex = 1;
            this.ewlabelSolucion.Text = "Observaciones:";
            this.ewlabelSolucion.Click += new System.EventHandler(this.ewlabelSolucion_Click);
            // 
            // ewtextboxSolucion
            // 
            this.ewtextboxSolucion._CanChangeStyle = false;
            this.ewtextboxSolucion._ErrorValidation = false;
            this.ewtextboxSolucion._NoMostrarTecladoTactil = false;
            this.ewtextboxSolucion._PasswordChar = '\0';
            this.ewtextboxSolucion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtextboxSolucion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtextboxSolucion._SoloNumeros = false;
            this.ewtextboxSolucion._Tactil_Teclat_Numeric = false;
            this.ewtextboxSolucion._Tooltip = "";
            this.ewtextboxSolucion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtextboxSolucion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxSolucion.Location = new System.Drawing.Point(99, 13);
            this.ewtextboxSolucion.MaxLength = 0;
            this.ewtextboxSolucion.Multiline = true;
            this.ewtextboxSolucion.Name = "ewtextboxSolucion";
            this.ewtextboxSolucion.Size = new System.Drawing.Size(458, 270);
            this.ewtextboxSolucion.TabIndex = 2;
            // 
            // frmSolucion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 543);
            this.Name = "frmSolucion";
            this.Text = "Mantenimientode de definiciones de soluciones";
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
