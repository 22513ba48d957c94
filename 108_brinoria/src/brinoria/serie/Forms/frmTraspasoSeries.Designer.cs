namespace brinoria.serie.Forms
{
    partial class frmTraspasoSeries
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

        #region Código generado por el Diseñador de Windows Forms

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewRecuadro1 = new brinoria.objetos.ewRecuadro();
            this.ewtbArticulo = new brinoria.objetos.ewtextbox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewcbSelectAll = new brinoria.objetos.ewcheckbox();
            this.ewtbDefinicion = new brinoria.objetos.ewtextbox();
            this.ewgridResultados = new brinoria.objetos.ewgrid();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewtbTotalTraspaso = new brinoria.objetos.ewtextbox();
            this.ewtbTotalSeleccion = new brinoria.objetos.ewtextbox();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ctMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewRecuadro1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridResultados)).BeginInit();
            this.ctMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(877, 676);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(182, 220);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(751, 676);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewRecuadro1
            // 
            this.ewRecuadro1.Controls.Add(this.ewtbArticulo);
            this.ewRecuadro1.Controls.Add(this.ewlabel1);
            this.ewRecuadro1.Controls.Add(this.ewlabel4);
            this.ewRecuadro1.Controls.Add(this.ewcbSelectAll);
            this.ewRecuadro1.Controls.Add(this.ewtbDefinicion);
            this.ewRecuadro1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.ewRecuadro1.Location = new System.Drawing.Point(12, 5);
            this.ewRecuadro1.Name = "ewRecuadro1";
            this.ewRecuadro1.Size = new System.Drawing.Size(984, 65);
            this.ewRecuadro1.TabIndex = 4;
            this.ewRecuadro1.TabStop = false;
            this.ewRecuadro1.Text = "Datos del artículo";
            // 
            // ewtbArticulo
            // 
            this.ewtbArticulo._CanChangeStyle = false;
            this.ewtbArticulo._NoMostrarTecladoTactil = false;
            this.ewtbArticulo._PasswordChar = '\0';
            this.ewtbArticulo._SoloNumeros = false;
            this.ewtbArticulo._Tactil_Teclat_Numeric = false;
            this.ewtbArticulo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtbArticulo.Location = new System.Drawing.Point(82, 28);
            this.ewtbArticulo.Name = "ewtbArticulo";
            this.ewtbArticulo.ReadOnly = true;
            this.ewtbArticulo.Size = new System.Drawing.Size(162, 22);
            this.ewtbArticulo.TabIndex = 15;
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(250, 31);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(72, 16);
            this.ewlabel1.TabIndex = 14;
            this.ewlabel1.Text = "Definición :";
            // 
            // ewlabel4
            // 
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(16, 31);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(60, 16);
            this.ewlabel4.TabIndex = 10;
            this.ewlabel4.Text = "Artículo :";
            // 
            // ewcbSelectAll
            // 
            this.ewcbSelectAll._GuardarEnSettings = false;
            this.ewcbSelectAll._OpcionConfiguracion = "";
            this.ewcbSelectAll.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ewcbSelectAll.Appearance = System.Windows.Forms.Appearance.Button;
            this.ewcbSelectAll.AutoSize = true;
            this.ewcbSelectAll.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcbSelectAll.Location = new System.Drawing.Point(863, 31);
            this.ewcbSelectAll.Name = "ewcbSelectAll";
            this.ewcbSelectAll.Size = new System.Drawing.Size(115, 26);
            this.ewcbSelectAll.TabIndex = 7;
            this.ewcbSelectAll.Text = "Seleccionar todo";
            this.ewcbSelectAll.UseVisualStyleBackColor = true;
            this.ewcbSelectAll.Visible = false;
            this.ewcbSelectAll.CheckedChanged += new System.EventHandler(this.ewcheckbox2_CheckedChanged);
            // 
            // ewtbDefinicion
            // 
            this.ewtbDefinicion._CanChangeStyle = false;
            this.ewtbDefinicion._NoMostrarTecladoTactil = false;
            this.ewtbDefinicion._PasswordChar = '\0';
            this.ewtbDefinicion._SoloNumeros = false;
            this.ewtbDefinicion._Tactil_Teclat_Numeric = false;
            this.ewtbDefinicion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtbDefinicion.Location = new System.Drawing.Point(328, 28);
            this.ewtbDefinicion.Name = "ewtbDefinicion";
            this.ewtbDefinicion.ReadOnly = true;
            this.ewtbDefinicion.Size = new System.Drawing.Size(634, 22);
            this.ewtbDefinicion.TabIndex = 16;
            // 
            // ewgridResultados
            // 
            this.ewgridResultados.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridResultados.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridResultados.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridResultados.Location = new System.Drawing.Point(12, 76);
            this.ewgridResultados.Name = "ewgridResultados";
            this.ewgridResultados.Size = new System.Drawing.Size(984, 578);
            this.ewgridResultados.TabIndex = 5;
            // 
            // ewlabel2
            // 
            this.ewlabel2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(12, 666);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(139, 16);
            this.ewlabel2.TabIndex = 6;
            this.ewlabel2.Text = "Unidades a traspasar :";
            // 
            // ewtbTotalTraspaso
            // 
            this.ewtbTotalTraspaso._CanChangeStyle = false;
            this.ewtbTotalTraspaso._NoMostrarTecladoTactil = false;
            this.ewtbTotalTraspaso._PasswordChar = '\0';
            this.ewtbTotalTraspaso._SoloNumeros = false;
            this.ewtbTotalTraspaso._Tactil_Teclat_Numeric = false;
            this.ewtbTotalTraspaso.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.ewtbTotalTraspaso.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ewtbTotalTraspaso.Location = new System.Drawing.Point(15, 685);
            this.ewtbTotalTraspaso.Multiline = true;
            this.ewtbTotalTraspaso.Name = "ewtbTotalTraspaso";
            this.ewtbTotalTraspaso.ReadOnly = true;
            this.ewtbTotalTraspaso.Size = new System.Drawing.Size(157, 33);
            this.ewtbTotalTraspaso.TabIndex = 7;
            // 
            // ewtbTotalSeleccion
            // 
            this.ewtbTotalSeleccion._CanChangeStyle = false;
            this.ewtbTotalSeleccion._NoMostrarTecladoTactil = false;
            this.ewtbTotalSeleccion._PasswordChar = '\0';
            this.ewtbTotalSeleccion._SoloNumeros = false;
            this.ewtbTotalSeleccion._Tactil_Teclat_Numeric = false;
            this.ewtbTotalSeleccion.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.ewtbTotalSeleccion.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ewtbTotalSeleccion.Location = new System.Drawing.Point(204, 685);
            this.ewtbTotalSeleccion.Multiline = true;
            this.ewtbTotalSeleccion.Name = "ewtbTotalSeleccion";
            this.ewtbTotalSeleccion.ReadOnly = true;
            this.ewtbTotalSeleccion.Size = new System.Drawing.Size(157, 33);
            this.ewtbTotalSeleccion.TabIndex = 9;
            // 
            // ewlabel3
            // 
            this.ewlabel3.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(201, 666);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(157, 16);
            this.ewlabel3.TabIndex = 8;
            this.ewlabel3.Text = "Unidades seleccionadas :";
            // 
            // ctMenuStrip
            // 
            this.ctMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmSelectAll});
            this.ctMenuStrip.Name = "ctMenuStrip";
            this.ctMenuStrip.Size = new System.Drawing.Size(217, 26);
            // 
            // tsmSelectAll
            // 
            this.tsmSelectAll.Name = "tsmSelectAll";
            this.tsmSelectAll.Size = new System.Drawing.Size(216, 22);
            this.tsmSelectAll.Text = "Seleccionar todas las líneas";
            // 
            // frmTraspasoSeries
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 730);
            this.Controls.Add(this.ewtbTotalSeleccion);
            this.Controls.Add(this.ewlabel3);
            this.Controls.Add(this.ewtbTotalTraspaso);
            this.Controls.Add(this.ewlabel2);
            this.Controls.Add(this.ewgridResultados);
            this.Controls.Add(this.ewRecuadro1);
            this.MaximumSize = new System.Drawing.Size(1024, 768);
            this.MinimumSize = new System.Drawing.Size(1024, 768);
            this.Name = "frmTraspasoSeries";
            this.Text = "Traspaso de series";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewRecuadro1, 0);
            this.Controls.SetChildIndex(this.ewgridResultados, 0);
            this.Controls.SetChildIndex(this.ewlabel2, 0);
            this.Controls.SetChildIndex(this.ewtbTotalTraspaso, 0);
            this.Controls.SetChildIndex(this.ewlabel3, 0);
            this.Controls.SetChildIndex(this.ewtbTotalSeleccion, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridResultados)).EndInit();
            this.ctMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private brinoria.objetos.ewRecuadro ewRecuadro1;
        private brinoria.objetos.ewcheckbox ewcbSelectAll;
        private brinoria.objetos.ewgrid ewgridResultados;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewtextbox ewtbTotalTraspaso;
        private brinoria.objetos.ewtextbox ewtbTotalSeleccion;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewlabel ewlabel4;
        private System.Windows.Forms.ContextMenuStrip ctMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem tsmSelectAll;
        private brinoria.objetos.ewtextbox ewtbDefinicion;
        private brinoria.objetos.ewtextbox ewtbArticulo;
        private brinoria.objetos.ewlabel ewlabel1;
    }
}
