using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.formul;
using System;

namespace gardenix.factucert.Visual.Forms
{
    partial class frmOpcionesEmpresaSistemaCertif
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        //-----------------------------------------------------------------------------
        private brinoria.objetos.ewbutton btCancelar;
        private brinoria.objetos.ewbutton btRequerido;
        private brinoria.objetos.ewbutton btVerifactu;
        private ewpicturebox IconMensaje;
        private ewlabel ewlabelActivar;
        private ewlabel ewlabelSistemaEntorno;
        private ewlabel ewlblConfiguracion;

        private ewlabel ewlabelVeriFactu_2;
        private ewlabel ewlabelNoVeriFactu_2;
        private ewlabel ewlabelVeriFactu;
        private ewlabel ewlabelNoVeriFactu;
        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmOpcionesEmpresaSistemaCertif));
            this.btCancelar = new ewbutton();
            this.btRequerido = new ewbutton();
            this.btVerifactu = new ewbutton();
            this.IconMensaje = new ewpicturebox();
            this.ewlabelActivar = new ewlabel();
            this.ewlabelSistemaEntorno = new ewlabel();
            this.ewlblConfiguracion = new ewlabel();
            this.ewlabelVeriFactu_2 = new ewlabel();
            this.ewlabelNoVeriFactu_2 = new ewlabel();
            this.ewlabelVeriFactu = new ewlabel();
            this.ewlabelNoVeriFactu = new ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IconMensaje)).BeginInit();
            this.SuspendLayout();
            // 
            // btCancelar
            // 
            this.btCancelar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btCancelar._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.btCancelar._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.btCancelar._Tooltip = "";
            this.btCancelar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btCancelar.Font = new Font("Segoe UI", 9.5F);
            this.btCancelar.Location = new Point(473, 382);
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new Size(170, 35);
            this.btCancelar.TabIndex = 9;
            this.btCancelar.Text = "Cancelar";
            this.btCancelar.UseVisualStyleBackColor = true;
            this.btCancelar.Click += new EventHandler(this.btCancelar_Click);
            // 
            // btRequerido
            // 
            this.btRequerido._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btRequerido._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.btRequerido._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.btRequerido._Tooltip = "";
            this.btRequerido.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btRequerido.Font = new Font("Segoe UI", 9.5F);
            this.btRequerido.Location = new Point(297, 382);
            this.btRequerido.Name = "btRequerido";
            this.btRequerido.Size = new Size(170, 35);
            this.btRequerido.TabIndex = 8;
            this.btRequerido.Text = "NO VERI*FACTU";
            this.btRequerido.UseVisualStyleBackColor = true;
            // 
            // btVerifactu
            // 
            this.btVerifactu._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btVerifactu._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.btVerifactu._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.btVerifactu._Tooltip = "";
            this.btVerifactu.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btVerifactu.Font = new Font("Segoe UI", 9.5F);
            this.btVerifactu.Location = new Point(121, 382);
            this.btVerifactu.Name = "btVerifactu";
            this.btVerifactu.Size = new Size(170, 35);
            this.btVerifactu.TabIndex = 7;
            this.btVerifactu.Text = "VERI*FACTU";
            this.btVerifactu.UseVisualStyleBackColor = true;
            this.btVerifactu.Click += new EventHandler(this.btVerifactu_Click);
            // 
            // IconMensaje
            // 
            this.IconMensaje.Font = new Font("Arial", 9.5F);
            this.IconMensaje.InitialImage = null;
            this.IconMensaje.Location = new Point(12, 17);
            this.IconMensaje.Name = "IconMensaje";
            this.IconMensaje.Size = new Size(74, 64);
            this.IconMensaje.SizeMode = PictureBoxSizeMode.StretchImage;
            this.IconMensaje.TabIndex = 11;
            this.IconMensaje.TabStop = false;
            // 
            // ewlabelActivar
            // 
            this.ewlabelActivar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelActivar.AutoSize = true;
            this.ewlabelActivar.Font = new Font("Segoe UI", 9.5F);
            this.ewlabelActivar.Location = new Point(125, 326);
            this.ewlabelActivar.MaximumSize = new Size(400, 0);
            this.ewlabelActivar.Name = "ewlabelActivar";
            this.ewlabelActivar.Size = new Size(324, 17);
            this.ewlabelActivar.TabIndex = 5;
            this.ewlabelActivar.Text = "¿Qué sistema de facturación certificada desea activar?";
            // 
            // ewlabelSistemaEntorno
            // 
            this.ewlabelSistemaEntorno._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelSistemaEntorno.AutoSize = true;
            this.ewlabelSistemaEntorno.Font = new Font("Segoe UI", 9.5F);
            this.ewlabelSistemaEntorno.Location = new Point(118, 3);
            this.ewlabelSistemaEntorno.MaximumSize = new Size(450, 0);
            this.ewlabelSistemaEntorno.Name = "ewlabelSistemaEntorno";
            this.ewlabelSistemaEntorno.Size = new Size(126, 17);
            this.ewlabelSistemaEntorno.TabIndex = 1;
            this.ewlabelSistemaEntorno.Text = "Sistema certificación";
            this.ewlabelSistemaEntorno.Visible = false;
            // 
            // ewlblConfiguracion
            // 
            this.ewlblConfiguracion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblConfiguracion.AutoSize = true;
            this.ewlblConfiguracion.Font = new Font("Segoe UI", 9.5F);
            this.ewlblConfiguracion.Location = new Point(125, 24);
            this.ewlblConfiguracion.MaximumSize = new Size(450, 0);
            this.ewlblConfiguracion.Name = "ewlblConfiguracion";
            this.ewlblConfiguracion.Size = new Size(286, 17);
            this.ewlblConfiguracion.TabIndex = 0;
            this.ewlblConfiguracion.Text = "Seleccione el Sistema de facturación certificada:";
            // 
            // ewlabelVeriFactu_2
            // 
            this.ewlabelVeriFactu_2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelVeriFactu_2.AutoSize = true;
            this.ewlabelVeriFactu_2.Font = new Font("Segoe UI", 9.5F);
            this.ewlabelVeriFactu_2.Location = new Point(149, 83);
            this.ewlabelVeriFactu_2.MaximumSize = new Size(520, 0);
            this.ewlabelVeriFactu_2.Name = "ewlabelVeriFactu_2";
            this.ewlabelVeriFactu_2.Size = new Size(519, 68);
            this.ewlabelVeriFactu_2.TabIndex = 2;
            this.ewlabelVeriFactu_2.Text = resources.GetString("ewlabelVeriFactu_2.Text");
            // 
            // ewlabelNoVeriFactu_2
            // 
            this.ewlabelNoVeriFactu_2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelNoVeriFactu_2.AutoSize = true;
            this.ewlabelNoVeriFactu_2.Font = new Font("Segoe UI", 9.5F);
            this.ewlabelNoVeriFactu_2.Location = new Point(149, 189);
            this.ewlabelNoVeriFactu_2.MaximumSize = new Size(520, 0);
            this.ewlabelNoVeriFactu_2.Name = "ewlabelNoVeriFactu_2";
            this.ewlabelNoVeriFactu_2.Size = new Size(520, 119);
            this.ewlabelNoVeriFactu_2.TabIndex = 12;
            this.ewlabelNoVeriFactu_2.Text = resources.GetString("ewlabelNoVeriFactu_2.Text");
            // 
            // ewlabelVeriFactu
            // 
            this.ewlabelVeriFactu._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelVeriFactu.AutoSize = true;
            this.ewlabelVeriFactu.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelVeriFactu.Location = new Point(133, 62);
            this.ewlabelVeriFactu.MaximumSize = new Size(520, 0);
            this.ewlabelVeriFactu.Name = "ewlabelVeriFactu";
            this.ewlabelVeriFactu.Size = new Size(204, 17);
            this.ewlabelVeriFactu.TabIndex = 16;
            this.ewlabelVeriFactu.Text = "- VERI*FACTU-Fact. Verificables:";
            // 
            // ewlabelNoVeriFactu
            // 
            this.ewlabelNoVeriFactu._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelNoVeriFactu.AutoSize = true;
            this.ewlabelNoVeriFactu.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelNoVeriFactu.Location = new Point(133, 168);
            this.ewlabelNoVeriFactu.MaximumSize = new Size(520, 0);
            this.ewlabelNoVeriFactu.Name = "ewlabelNoVeriFactu";
            this.ewlabelNoVeriFactu.Size = new Size(228, 17);
            this.ewlabelNoVeriFactu.TabIndex = 17;
            this.ewlabelNoVeriFactu.Text = "- NO VERI*FACTU-Fact. Verificables:";
            // 
            // frmOpcionesEmpresaSistemaCertif
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(686, 425);
            this.Controls.Add(this.ewlabelNoVeriFactu);
            this.Controls.Add(this.ewlabelVeriFactu);
            this.Controls.Add(this.ewlabelNoVeriFactu_2);
            this.Controls.Add(this.ewlabelVeriFactu_2);
            this.Controls.Add(this.ewlabelActivar);
            this.Controls.Add(this.ewlabelSistemaEntorno);
            this.Controls.Add(this.ewlblConfiguracion);
            this.Controls.Add(this.IconMensaje);
            this.Controls.Add(this.btCancelar);
            this.Controls.Add(this.btRequerido);
            this.Controls.Add(this.btVerifactu);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Name = "frmOpcionesEmpresaSistemaCertif";
            this.Text = "Sistema de certificación Ley Antifraude";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IconMensaje)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
