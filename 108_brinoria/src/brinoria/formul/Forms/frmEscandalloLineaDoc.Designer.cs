namespace brinoria.formul.Forms
{
    partial class frmEscandalloLineaDoc
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewRecuadro1 = new brinoria.objetos.ewRecuadro();
            this.txtNumDocVen = new brinoria.docsven.UserControls.txtNumDocVen();
            this.ewtextboxArticulo = new brinoria.objetos.ewtextbox();
            this.ewtextboxTotal = new brinoria.objetos.ewtextbox();
            this.ewlabelTotal = new brinoria.objetos.ewlabel();
            this.ewlabelArticulo = new brinoria.objetos.ewlabel();
            this.ewlabelNumero = new brinoria.objetos.ewlabel();
            this.ewRecuadro2 = new brinoria.objetos.ewRecuadro();
            this.ewgridEscandallo = new brinoria.objetos.ewgrid();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewRecuadro1.SuspendLayout();
            this.ewRecuadro2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridEscandallo)).BeginInit();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir1.Location = new System.Drawing.Point(622, 403);
            // 
            // ewRecuadro1
            // 
            this.ewRecuadro1.Controls.Add(this.txtNumDocVen);
            this.ewRecuadro1.Controls.Add(this.ewtextboxArticulo);
            this.ewRecuadro1.Controls.Add(this.ewtextboxTotal);
            this.ewRecuadro1.Controls.Add(this.ewlabelTotal);
            this.ewRecuadro1.Controls.Add(this.ewlabelArticulo);
            this.ewRecuadro1.Controls.Add(this.ewlabelNumero);
            this.ewRecuadro1.Font = new System.Drawing.Font("Arial", 8.25F);
            this.ewRecuadro1.Location = new System.Drawing.Point(12, 9);
            this.ewRecuadro1.Name = "ewRecuadro1";
            this.ewRecuadro1.Size = new System.Drawing.Size(700, 97);
            this.ewRecuadro1.TabIndex = 1;
            this.ewRecuadro1.TabStop = false;
            // 
            // txtNumDocVen
            // 
            this.txtNumDocVen._Documento = null;
            this.txtNumDocVen._Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNumDocVen._Letra = "";
            this.txtNumDocVen._Numero = "";
            this.txtNumDocVen._ReadOnly = true;
            this.txtNumDocVen._SoloLectura = true;
            this.txtNumDocVen._Tactil = false;
            this.txtNumDocVen.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNumDocVen.Location = new System.Drawing.Point(95, 16);
            this.txtNumDocVen.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtNumDocVen.Name = "txtNumDocVen";
            this.txtNumDocVen.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtNumDocVen.Size = new System.Drawing.Size(161, 28);
            this.txtNumDocVen.TabIndex = 7;
            // 
            // ewtextboxArticulo
            // 
            this.ewtextboxArticulo._CanChangeStyle = false;
            this.ewtextboxArticulo._NoMostrarTecladoTactil = false;
            this.ewtextboxArticulo._PasswordChar = '\0';
            this.ewtextboxArticulo._SoloNumeros = false;
            this.ewtextboxArticulo._Tactil_Teclat_Numeric = false;
            this.ewtextboxArticulo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextboxArticulo.Location = new System.Drawing.Point(97, 56);
            this.ewtextboxArticulo.Name = "ewtextboxArticulo";
            this.ewtextboxArticulo.ReadOnly = true;
            this.ewtextboxArticulo.Size = new System.Drawing.Size(588, 22);
            this.ewtextboxArticulo.TabIndex = 6;
            // 
            // ewtextboxTotal
            // 
            this.ewtextboxTotal._CanChangeStyle = false;
            this.ewtextboxTotal._NoMostrarTecladoTactil = false;
            this.ewtextboxTotal._PasswordChar = '\0';
            this.ewtextboxTotal._SoloNumeros = false;
            this.ewtextboxTotal._Tactil_Teclat_Numeric = false;
            this.ewtextboxTotal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextboxTotal.Location = new System.Drawing.Point(559, 19);
            this.ewtextboxTotal.Name = "ewtextboxTotal";
            this.ewtextboxTotal.ReadOnly = true;
            this.ewtextboxTotal.Size = new System.Drawing.Size(126, 22);
            this.ewtextboxTotal.TabIndex = 4;
            // 
            // ewlabelTotal
            // 
            this.ewlabelTotal.AutoSize = true;
            this.ewlabelTotal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelTotal.Location = new System.Drawing.Point(398, 22);
            this.ewlabelTotal.Name = "ewlabelTotal";
            this.ewlabelTotal.Size = new System.Drawing.Size(158, 16);
            this.ewlabelTotal.TabIndex = 2;
            this.ewlabelTotal.Text = "Total artículos escandallo:";
            // 
            // ewlabelArticulo
            // 
            this.ewlabelArticulo.AutoSize = true;
            this.ewlabelArticulo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelArticulo.Location = new System.Drawing.Point(15, 59);
            this.ewlabelArticulo.Name = "ewlabelArticulo";
            this.ewlabelArticulo.Size = new System.Drawing.Size(56, 16);
            this.ewlabelArticulo.TabIndex = 1;
            this.ewlabelArticulo.Text = "Artículo:";
            // 
            // ewlabelNumero
            // 
            this.ewlabelNumero.AutoSize = true;
            this.ewlabelNumero.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelNumero.Location = new System.Drawing.Point(14, 22);
            this.ewlabelNumero.Name = "ewlabelNumero";
            this.ewlabelNumero.Size = new System.Drawing.Size(78, 16);
            this.ewlabelNumero.TabIndex = 0;
            this.ewlabelNumero.Text = "Documento:";
            // 
            // ewRecuadro2
            // 
            this.ewRecuadro2.Controls.Add(this.ewgridEscandallo);
            this.ewRecuadro2.Font = new System.Drawing.Font("Arial", 8.25F);
            this.ewRecuadro2.Location = new System.Drawing.Point(12, 116);
            this.ewRecuadro2.Name = "ewRecuadro2";
            this.ewRecuadro2.Size = new System.Drawing.Size(700, 276);
            this.ewRecuadro2.TabIndex = 2;
            this.ewRecuadro2.TabStop = false;
            // 
            // ewgridEscandallo
            // 
            this.ewgridEscandallo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridEscandallo.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridEscandallo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridEscandallo.Location = new System.Drawing.Point(7, 13);
            this.ewgridEscandallo.Name = "ewgridEscandallo";
            this.ewgridEscandallo.ReadOnly = true;
            this.ewgridEscandallo.Size = new System.Drawing.Size(687, 251);
            this.ewgridEscandallo.TabIndex = 0;
            // 
            // frmEscandalloLineaDoc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(725, 456);
            this.Controls.Add(this.ewRecuadro2);
            this.Controls.Add(this.ewRecuadro1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmEscandalloLineaDoc";
            this.Text = "Desglose de las unidades por artículo";
            this.Shown += new System.EventHandler(this.frmEscandalloLineaDoc_Shown);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewRecuadro1, 0);
            this.Controls.SetChildIndex(this.ewRecuadro2, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ewRecuadro2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridEscandallo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewRecuadro ewRecuadro1;
        private brinoria.objetos.ewlabel ewlabelTotal;
        private brinoria.objetos.ewlabel ewlabelArticulo;
        private brinoria.objetos.ewlabel ewlabelNumero;
        private brinoria.objetos.ewtextbox ewtextboxArticulo;
        private brinoria.objetos.ewtextbox ewtextboxTotal;
        private brinoria.objetos.ewRecuadro ewRecuadro2;
        private brinoria.objetos.ewgrid ewgridEscandallo;
        private brinoria.docsven.UserControls.txtNumDocVen txtNumDocVen;
    }
}
