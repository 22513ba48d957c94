using brinoria.botones;
using brinoria.@global;
using brinoria.interficies;

namespace brinoria.objetos.UserControls
{
    partial class SiglasVia
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SiglasVia));
            this.txtSigla = new brinoria.objetos.ewtextbox();
            this.btSiglas = new brinoria.botones.btBrowser();
            this.SuspendLayout();
            // 
            // txtSigla
            // 
            this.txtSigla._CanChangeStyle = false;
            this.txtSigla._DescripcionError = "";
            this.txtSigla._DescripcionOpcional = null;
            this.txtSigla._EditMode = false;
            this.txtSigla._ErrorValidation = false;
            this.txtSigla._EsOpcionalConfigUser = false;
            this.txtSigla._NoMostrarTecladoTactil = false;
            this.txtSigla._PasswordChar = '\0';
            this.txtSigla._PermitirConfigUser = true;
            this.txtSigla._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtSigla._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtSigla._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtSigla._SoloNumeros = false;
            this.txtSigla._Tactil_Teclat_Numeric = false;
            this.txtSigla._Tooltip = "";
            this.txtSigla._UsuarioPermiteConfigUser = false;
            this.txtSigla.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtSigla.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSigla.Location = new System.Drawing.Point(0, 0);
            this.txtSigla.MaxLength = 5;
            this.txtSigla.Name = "txtSigla";
            this.txtSigla.Size = new System.Drawing.Size(57, 24);
            this.txtSigla.TabIndex = 0;
            // 
            // btSiglas
            // 
            this.btSiglas._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btSiglas._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btSiglas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSiglas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSiglas._Tooltip = "";
            this.btSiglas.Dock = System.Windows.Forms.DockStyle.Right;
            this.btSiglas.FlatAppearance.BorderSize = 0;
            this.btSiglas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btSiglas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btSiglas.Image = ((System.Drawing.Image)(resources.GetObject("btSiglas.Image")));
            this.btSiglas.Location = new System.Drawing.Point(60, 0);
            this.btSiglas.Name = "btSiglas";
            this.btSiglas.NombreMantenimiento = "";
            this.btSiglas.Size = new System.Drawing.Size(29, 25);
            this.btSiglas.TabIndex = 1;
            this.btSiglas.UseVisualStyleBackColor = true;
            // 
            // SiglasVia
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btSiglas);
            this.Controls.Add(this.txtSigla);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Name = "SiglasVia";
            this.Size = new System.Drawing.Size(89, 25);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        public ewtextbox txtSigla;
        private btBrowser btSiglas;
    }
}
