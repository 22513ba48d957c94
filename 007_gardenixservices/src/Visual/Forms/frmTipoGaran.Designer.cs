using System.ComponentModel;
using System.Windows.Forms;

using brinoria.formul.Forms;
using brinoria.ewbase;
using brinoria.objetos;

namespace gardenix.services.Visual.Forms
{
    public class frmTipoGaran : FormMante
    {
        private System.ComponentModel.IContainer components = null;
        private ewlabel ewlabelDias;
        private ewnumericupdown ewnumericupdownDias;

        public frmTipoGaran()
        {
            InitializeComponent();
        }

        protected override void _Binding()
        {
            base._Binding();

            if (ewnumericupdownDias.DataBindings["Value"] != null)
            {
                ((Binding)((Control)ewnumericupdownDias).DataBindings[0]).ReadValue();
            }
            else
            {
                ((Control)ewnumericupdownDias).DataBindings.Add("Value", _ewMante, "_Dias", true);
            }
        }

        protected override void _BloquearControles()
        {
            base._BloquearControles();

            bool readonlyMode;
            switch (_ewMante._Estado)
            {
                case ewMante._EstadosMantenimiento.MostrandoRegistro:
                case ewMante._EstadosMantenimiento.Bloqueado:
                    readonlyMode = true;
                    break;
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                    readonlyMode = false;
                    break;
                default:
                    readonlyMode = false;
                    break;
            }

            ewnumericupdownDias.ReadOnly = readonlyMode;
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
            this.ewlabelDias = new brinoria.objetos.ewlabel();
            this.ewnumericupdownDias = new brinoria.objetos.ewnumericupdown();

            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownDias)).BeginInit();
            this.SuspendLayout();

            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this._btBrowser.FlatAppearance.BorderSize = 0;
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(584, 120);
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(576, 88);
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtcPaginas.Size = new System.Drawing.Size(584, 207);

            this.tpGeneral.Controls.Add(this.ewlabelDias);
            this.tpGeneral.Controls.Add(this.ewnumericupdownDias);

            this.tpGeneral.Size = new System.Drawing.Size(576, 175);
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(584, 274);
            this._oToolStripContainer.Size = new System.Drawing.Size(584, 274);
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(358, 20);
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(358, 20);
            this.ewLinea1.Size = new System.Drawing.Size(372, 1);

            this.ewlabelDias._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabelDias.AutoSize = true;
            this.ewlabelDias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelDias.Location = new System.Drawing.Point(55, 15);
            this.ewlabelDias.Name = "ewlabelDias";
            this.ewlabelDias.Size = new System.Drawing.Size(36, 17);
            this.ewlabelDias.TabIndex = 1;
            this.ewlabelDias.Text = "Dias:";

            this.ewnumericupdownDias._ErrorValidation = false;
            this.ewnumericupdownDias._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewnumericupdownDias._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewnumericupdownDias._ReadOnly = false;
            this.ewnumericupdownDias._SelectOnEntry = false;
            this.ewnumericupdownDias._Tooltip = "";
            this.ewnumericupdownDias.BackColor = System.Drawing.SystemColors.Window;
            this.ewnumericupdownDias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumericupdownDias.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewnumericupdownDias.Location = new System.Drawing.Point(99, 13);
            this.ewnumericupdownDias.Maximum = new decimal(new int[] {
                9999999,
                0,
                0,
                0});
            this.ewnumericupdownDias.Name = "ewnumericupdownDias";
            this.ewnumericupdownDias.Size = new System.Drawing.Size(72, 24);
            this.ewnumericupdownDias.TabIndex = 2;
            this.ewnumericupdownDias.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumericupdownDias.Value = new decimal(new int[] {
                0,
                0,
                0,
                0});

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 307);
            this.Name = "frmTipoGaran";
            this.Text = "Mantenimiento de Tipos de Garantía";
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
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownDias)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
