using brinoria.objetos;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ew = brinoria;

namespace gardenix.offline.Visual.UserControls
{
    partial class txtEnvioImagenes
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            this.ewlblEnvioImagenes = new ewlabel();
            this.ewcmbEnvioImagenes = new ewcombobox();
            this.SuspendLayout();
            // 
            // ewlblEnvioImagenes
            // 
            this.ewlblEnvioImagenes._Localizacion = ew.interficies.LocalizacionOpcion.Interno;
            this.ewlblEnvioImagenes.AutoSize = true;
            this.ewlblEnvioImagenes.Font = new Font("Segoe UI", 9.5F);
            this.ewlblEnvioImagenes.Location = new Point(2, 4);
            this.ewlblEnvioImagenes.Margin = new Padding(4, 0, 4, 0);
            this.ewlblEnvioImagenes.Name = "ewlblEnvioImagenes";
            this.ewlblEnvioImagenes.Size = new Size(311, 17);
            this.ewlblEnvioImagenes.TabIndex = 8;
            this.ewlblEnvioImagenes.Text = "Envío de imágenes de mantenimientos a sucursales:";
            // 
            // ewcmbEnvioImagenes
            // 
            this.ewcmbEnvioImagenes._DescripcionError = "";
            this.ewcmbEnvioImagenes._DescripcionOpcional = null;
            this.ewcmbEnvioImagenes._EditMode = false;
            this.ewcmbEnvioImagenes._ErrorValidation = false;
            this.ewcmbEnvioImagenes._EsOpcionalConfigUser = false;
            this.ewcmbEnvioImagenes._Localizacion = ew.interficies.LocalizacionOpcion.Interno;
            this.ewcmbEnvioImagenes._PermitirConfigUser = true;
            this.ewcmbEnvioImagenes._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = SystemColors.Window;
            this.ewcmbEnvioImagenes._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = SystemColors.ControlText;
            this.ewcmbEnvioImagenes._UsuarioPermiteConfigUser = false;
            this.ewcmbEnvioImagenes.BackColor = SystemColors.Window;
            this.ewcmbEnvioImagenes.Font = new Font("Segoe UI", 9.5F);
            this.ewcmbEnvioImagenes.ForeColor = SystemColors.WindowText;
            this.ewcmbEnvioImagenes.FormattingEnabled = true;
            this.ewcmbEnvioImagenes.Location = new Point(329, 4);
            this.ewcmbEnvioImagenes.Name = "ewcmbEnvioImagenes";
            this.ewcmbEnvioImagenes.Size = new Size(324, 24);
            this.ewcmbEnvioImagenes.TabIndex = 10;
            // 
            // txtEnvioImagenes
            // 
            this.AutoScaleDimensions = new SizeF(9F, 21F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ewcmbEnvioImagenes);
            this.Controls.Add(this.ewlblEnvioImagenes);
            this.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(4, 5, 4, 5);
            this.Name = "txtEnvioImagenes";
            this.Size = new Size(670, 34);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region _Components_
        private ewlabel ewlblEnvioImagenes;
        private ewcombobox ewcmbEnvioImagenes;
        #endregion
    }
}
