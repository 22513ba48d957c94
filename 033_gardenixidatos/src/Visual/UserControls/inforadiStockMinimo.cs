/*
 * Handles field 814 with one checkbox whose state is stored under key 816 as ".T." or ".F.",
 * initially ".F.", the same key and line _IdCampo that inforadiStockMaximo uses. recargarValores
 * reads the flag into the checkbox, and the CheckedChanged handler writes it back and pushes it
 * into each loaded line with _IdCampo 816.
 */
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace gardenix.idatos.Visual.UserControls
{
    public class inforadiStockMinimo : inforadiBase
    {
        private IContainer components;
        private ewcheckbox ewchkAviso;

        public inforadiStockMinimo()
        {
            InitializeComponent();
            _Visible = false;
            _Idcampo = 814;
            lisElementos.Add(816, ".F.");
        }

        protected override void recargarValores()
        {
            if (lisElementos.ContainsKey(816))
            {
                // Only ".T." after trimming checks the box; ".F." or any other text leaves it
                // unchecked.
                ewchkAviso.Checked = lisElementos[816].Trim() == ".T.";
            }
            this.Refresh();
        }

        /// <summary>
        /// Setting Checked from recargarValores also raises this event, so a reload can rewrite key
        /// 816 and the lines with the value just read.
        /// </summary>
        private void ewchkAviso_CheckedChanged(object sender, EventArgs e)
        {
            // With no lines loaded, there is nothing to update.
            if (_Plinter_d2.Any() && lisElementos.ContainsValue(_Plinter_d2[0]._ValDef))
            {
                if (ewchkAviso.Checked)
                {
                    lisElementos[816] = ".T.";
                }
                else
                {
                    lisElementos[816] = ".F.";
                }
            }

            foreach (Negocio.Interficies.ILineaPlinterD2 lin in _Plinter_d2)
            {
                if (lin._IdCampo == 816)
                {
                    lin._ValDef = lisElementos[816];
                }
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
            this.ewchkAviso = new brinoria.objetos.ewcheckbox();
            this.SuspendLayout();
            // 
            // ewchkAviso
            // 
            this.ewchkAviso._DescripcionError = "";
            this.ewchkAviso._DescripcionOpcional = null;
            this.ewchkAviso._EditMode = false;
            this.ewchkAviso._EsOpcionalConfigUser = false;
            this.ewchkAviso._GuardarEnSettings = false;
            this.ewchkAviso._OpcionConfiguracion = "";
            this.ewchkAviso._PermitirConfigUser = true;
            this.ewchkAviso._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkAviso._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkAviso._UsuarioPermiteConfigUser = false;
            this.ewchkAviso.AutoSize = true;
            this.ewchkAviso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkAviso.Location = new System.Drawing.Point(25, 13);
            this.ewchkAviso.Name = "ewchkAviso";
            this.ewchkAviso.Size = new System.Drawing.Size(231, 21);
            this.ewchkAviso.TabIndex = 8;
            this.ewchkAviso.Text = "Aviso de stock mínimo y/o máximo";
            this.ewchkAviso.UseVisualStyleBackColor = true;
            this.ewchkAviso.CheckedChanged += new System.EventHandler(this.ewchkAviso_CheckedChanged);
            // 
            // inforadiStockMinimo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewchkAviso);
            this.Name = "inforadiStockMinimo";
            this.Size = new System.Drawing.Size(720, 90);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
