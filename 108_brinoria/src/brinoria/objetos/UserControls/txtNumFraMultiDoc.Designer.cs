using brinoria.interficies;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.objetos.UserControls
{
    partial class txtNumFraMultiDoc
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(brinoria.objetos.UserControls.txtNumFraMultiDoc));
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.cmbFacturaDocSerie = new brinoria.txtbox.UserControls.ewtxtcodlabel();
            this.txtFacturaDocNum = new brinoria.objetos.ewtextbox();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 2;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.cmbFacturaDocSerie, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.txtFacturaDocNum, 1, 0);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Arial", 9F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 1;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(210, 28);
            this.ewtablelayoutpanel1.TabIndex = 0;
            // 
            // cmbFacturaDocSerie
            // 
            this.cmbFacturaDocSerie._Alto_Despleg_Combo = 106;
            this.cmbFacturaDocSerie._Alto_Filas = 4;
            this.cmbFacturaDocSerie._Ancho_Despleg_Combo = 49;
            this.cmbFacturaDocSerie._Autoload_Mante_FirstValue = false;
            this.cmbFacturaDocSerie._Consultar_Usuario_Seleccion_Multiple = true;
            this.cmbFacturaDocSerie._Expandir = false;
            this.cmbFacturaDocSerie._Font = new System.Drawing.Font("Arial", 9.75F);
            this.cmbFacturaDocSerie._Mostrar_Mante = false;
            this.cmbFacturaDocSerie._Mostrar_Mensaje = true;
            this.cmbFacturaDocSerie._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.cmbFacturaDocSerie.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbFacturaDocSerie.Font = new System.Drawing.Font("Arial", 9F);
            this.cmbFacturaDocSerie.Location = new System.Drawing.Point(3, 3);
            this.cmbFacturaDocSerie.Margin = new System.Windows.Forms.Padding(3, 3, 1, 3);
            this.cmbFacturaDocSerie.Name = "cmbFacturaDocSerie";
            this.cmbFacturaDocSerie.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmbFacturaDocSerie.Size = new System.Drawing.Size(51, 25);
            this.cmbFacturaDocSerie.TabIndex = 2;
            this.cmbFacturaDocSerie.TabStop = false;
            // 
            // txtFacturaDocNum
            // 
            this.txtFacturaDocNum._CanChangeStyle = false;
            this.txtFacturaDocNum._NoMostrarTecladoTactil = false;
            this.txtFacturaDocNum._PasswordChar = '\0';
            this.txtFacturaDocNum._SoloNumeros = false;
            this.txtFacturaDocNum._Tactil_Teclat_Numeric = false;
            this.txtFacturaDocNum.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFacturaDocNum.Font = new System.Drawing.Font("Arial", 9.75F);
            this.txtFacturaDocNum.Location = new System.Drawing.Point(56, 3);
            this.txtFacturaDocNum.Margin = new System.Windows.Forms.Padding(1, 3, 5, 3);
            this.txtFacturaDocNum.MaxLength = 10;
            this.txtFacturaDocNum.Name = "txtFacturaDocNum";
            this.txtFacturaDocNum.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtFacturaDocNum.Size = new System.Drawing.Size(149, 22);
            this.txtFacturaDocNum.TabIndex = 3;
            this.txtFacturaDocNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtNumFraMultiDoc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.Font = new System.Drawing.Font("Arial", 9.75F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimumSize = new System.Drawing.Size(0, 26);
            this.Name = "txtNumFraMultiDoc";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Size = new System.Drawing.Size(210, 28);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ewtablelayoutpanel ewtablelayoutpanel1;
        public ewtextbox txtFacturaDocNum;
        private brinoria.txtbox.UserControls.ewtxtcodlabel cmbFacturaDocSerie;
    }
}
