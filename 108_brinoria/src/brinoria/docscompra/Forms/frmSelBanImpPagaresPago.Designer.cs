using brinoria.objetos;
using brinoria.objetos.UserControls;

namespace brinoria.docscompra.Forms
{
    partial class frmSelBanImpPagaresPago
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelBanImpPagaresPago));
            this.ewPanelTituloImpresionPagares = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloBancos = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlblFRecepcion = new brinoria.objetos.ewlabel();
            this.txtFechaEmision = new brinoria.objetos.ewdate();
            this.lstBoxBancos = new brinoria.objetos.ewlistbox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituloImpresionPagares.SuspendLayout();
            this.ewPanelTituloBancos.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(295, 412);
            this.btDocCancelar1.TabIndex = 11;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(316, 412);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(170, 412);
            this.btDocAceptar1.TabIndex = 10;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewPanelTituloImpresionPagares
            // 
            // 
            // ewPanelTituloImpresionPagares.Panel
            // 
            this.ewPanelTituloImpresionPagares._Panel.AllowDrop = true;
            this.ewPanelTituloImpresionPagares._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloImpresionPagares._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloImpresionPagares._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloImpresionPagares._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloImpresionPagares._Panel.Name = "_Panel";
            this.ewPanelTituloImpresionPagares._Panel.Size = new System.Drawing.Size(414, 27);
            this.ewPanelTituloImpresionPagares._Panel.TabIndex = 1;
            this.ewPanelTituloImpresionPagares._Titulo = "Fecha emisión";
            this.ewPanelTituloImpresionPagares.AllowDrop = true;
            this.ewPanelTituloImpresionPagares.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloImpresionPagares.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloImpresionPagares.Location = new System.Drawing.Point(6, 5);
            this.ewPanelTituloImpresionPagares.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloImpresionPagares.Name = "ewPanelTituloImpresionPagares";
            this.ewPanelTituloImpresionPagares.Size = new System.Drawing.Size(414, 27);
            this.ewPanelTituloImpresionPagares.TabIndex = 38;
            //
            // ewPanelTituloBancos
            //
            // 
            // this.ewPanelTituloBancos.Panel
            // 
            this.ewPanelTituloBancos._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloBancos._Panel.Name = "_Panel";
            this.ewPanelTituloBancos._Panel.Size = new System.Drawing.Size(200, 153);
            this.ewPanelTituloBancos._Panel.TabIndex = 1;
            this.ewPanelTituloBancos._Titulo = "Bancos";
            this.ewPanelTituloBancos.AllowDrop = true;
            this.ewPanelTituloBancos.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloBancos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloBancos.Location = new System.Drawing.Point(6, 65);
            this.ewPanelTituloBancos.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloBancos.Name = "ewPanelTituloBancos";
            this.ewPanelTituloBancos.Size = new System.Drawing.Size(414, 27);
            this.ewPanelTituloBancos.TabIndex = 39;
            // 
            // ewlblFRecepcion
            // 
            this.ewlblFRecepcion.AutoSize = true;
            this.ewlblFRecepcion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFRecepcion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlblFRecepcion.Location = new System.Drawing.Point(12, 40);
            this.ewlblFRecepcion.Name = "ewlblFRecepcion";
            this.ewlblFRecepcion.Size = new System.Drawing.Size(44, 17);
            this.ewlblFRecepcion.TabIndex = 41;
            this.ewlblFRecepcion.Text = "Fecha:";
            // 
            // txtFechaEmision
            // 
            this.txtFechaEmision._ErrorValidation = false;
            this.txtFechaEmision._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaEmision._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaEmision._Intervalo_Ejercicio = false;
            this.txtFechaEmision.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
            this.txtFechaEmision.Checked = false;
            this.txtFechaEmision.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFechaEmision.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFechaEmision.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFechaEmision.Location = new System.Drawing.Point(83, 36);
            this.txtFechaEmision.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtFechaEmision.Name = "txtFechaEmision";
            this.txtFechaEmision.Size = new System.Drawing.Size(118, 24);
            this.txtFechaEmision.TabIndex = 0;
            // 
            // lstBoxBancos
            // 
            this.lstBoxBancos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstBoxBancos.FormattingEnabled = true;
            this.lstBoxBancos.ItemHeight = 17;
            this.lstBoxBancos.Location = new System.Drawing.Point(13, 95);
            this.lstBoxBancos.Name = "lstBoxBancos";
            this.lstBoxBancos.Size = new System.Drawing.Size(397, 293);
            this.lstBoxBancos.TabIndex = 1;
            // 
            // frmImprimirPagaresPago
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 465);
            this.Controls.Add(this.lstBoxBancos);
            this.Controls.Add(this.ewlblFRecepcion);
            this.Controls.Add(this.txtFechaEmision);
            this.Controls.Add(this.ewPanelTituloBancos);
            this.Controls.Add(this.ewPanelTituloImpresionPagares);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmImprimirPagaresPago";
            this.Text = "Impresión de pagarés";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloImpresionPagares, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloBancos, 0);
            this.Controls.SetChildIndex(this.txtFechaEmision, 0);
            this.Controls.SetChildIndex(this.ewlblFRecepcion, 0);
            this.Controls.SetChildIndex(this.lstBoxBancos, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituloImpresionPagares.ResumeLayout(false);
            this.ewPanelTituloBancos.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        private ewPanelTitulo ewPanelTituloImpresionPagares;
        private ewPanelTitulo ewPanelTituloBancos;
        private ewlabel ewlblFRecepcion;
        private ewdate txtFechaEmision;
        private ewlistbox lstBoxBancos;
    }
}
