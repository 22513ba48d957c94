/*
 * A maintenance form built on FormMante that adds library and class text boxes on the tpGeneral
 * tab. It binds them to the _Libreria and _Clase members of the shared _ewMante object and makes
 * them read-only unless that object is entering or editing a record. Both overrides call the base
 * hook first, then handle the two added controls.
 */
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.ewbase;
using brinoria.objetos;

namespace gardenix.gaped.Visual.Forms
{
    public class frmestados : FormMante
    {
        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewlabel ewlabelLibreria;
        private brinoria.objetos.ewtextbox ewtextboxLibreria;
        private brinoria.objetos.ewlabel ewlabelClase;
        private brinoria.objetos.ewtextbox ewtextboxClase;

        public frmestados()
            : base()
        {
            InitializeComponent();
        }

        protected override void _Binding()
        {
            base._Binding();

            // If a Text binding already exists, it is re-read rather than added again, because
            // WinForms rejects a second binding to the same property.
            if (ewtextboxLibreria.DataBindings["Text"] != null)
                ewtextboxLibreria.DataBindings[0].ReadValue();
            else
                ewtextboxLibreria.DataBindings.Add("Text", _ewMante, "_Libreria", true);

            if (ewtextboxClase.DataBindings["Text"] != null)
                ewtextboxClase.DataBindings[0].ReadValue();
            else
                ewtextboxClase.DataBindings.Add("Text", _ewMante, "_Clase", true);
        }

        protected override void _BloquearControles()
        {
            base._BloquearControles();

            bool bReadOnly = false;
            // Inicio locks the fields, and new-entry and edit states unlock them.
            switch (_ewMante._Estado)
            {
                case ewMante._EstadosMantenimiento.Inicio:
                    bReadOnly = true;
                    break;

                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                    bReadOnly = false;
                    break;

                default:
                    // Other states are compared by enum order, so any state declared before
                    // EntrandoNuevo locks the fields.
                    bReadOnly = _ewMante._Estado < ewMante._EstadosMantenimiento.EntrandoNuevo;
                    break;
            }

            ewtextboxLibreria.ReadOnly = bReadOnly;
            ewtextboxClase.ReadOnly = bReadOnly;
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
            this.components = new System.ComponentModel.Container();
            this.ewlabelLibreria = new brinoria.objetos.ewlabel();
            this.ewtextboxLibreria = new brinoria.objetos.ewtextbox();
            this.ewlabelClase = new brinoria.objetos.ewlabel();
            this.ewtextboxClase = new brinoria.objetos.ewtextbox();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewlabelLibreria);
            this.tpGeneral.Controls.Add(this.ewtextboxLibreria);
            this.tpGeneral.Controls.Add(this.ewlabelClase);
            this.tpGeneral.Controls.Add(this.ewtextboxClase);
            // 
            // ewlabelLibreria
            // 
            this.ewlabelLibreria.AutoSize = true;
            this.ewlabelLibreria.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelLibreria.Location = new System.Drawing.Point(37, 13);
            this.ewlabelLibreria.Name = "ewlabelLibreria";
            this.ewlabelLibreria.TabIndex = 1;
            this.ewlabelLibreria.Text = "LIBRERIA:";
            // 
            // ewtextboxLibreria
            // 
            this.ewtextboxLibreria.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxLibreria.Location = new System.Drawing.Point(137, 10);
            this.ewtextboxLibreria.MaxLength = 0;
            this.ewtextboxLibreria.Name = "ewtextboxLibreria";
            this.ewtextboxLibreria.Size = new System.Drawing.Size(100, 24);
            this.ewtextboxLibreria.TabIndex = 2;
            // 
            // ewlabelClase
            // 
            this.ewlabelClase.AutoSize = true;
            this.ewlabelClase.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelClase.Location = new System.Drawing.Point(37, 43);
            this.ewlabelClase.Name = "ewlabelClase";
            this.ewlabelClase.TabIndex = 3;
            this.ewlabelClase.Text = "CLASE:";
            // 
            // ewtextboxClase
            // 
            this.ewtextboxClase.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxClase.Location = new System.Drawing.Point(137, 40);
            this.ewtextboxClase.MaxLength = 0;
            this.ewtextboxClase.Name = "ewtextboxClase";
            this.ewtextboxClase.Size = new System.Drawing.Size(100, 24);
            this.ewtextboxClase.TabIndex = 4;
            // 
            // estados
            // 
            this._Relleno = '0';
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 578);
            this.Name = "estados";
            this.Text = "Mantenimiento de estados";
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
