using brinoria.objetos;

namespace brinoria.serie.Forms
{
    partial class frmTraSerie
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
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
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new global::System.Windows.Forms.DataGridViewCellStyle();
            this.ewpanelArticulo = new brinoria.objetos.ewpanel();
            this._otxtUnidades = new global::brinoria.objetos.txtUnidades();
            this._otxtDefinicion = new global::brinoria.objetos.ewtextbox();
            this._otxtArticulo = new global::brinoria.objetos.ewtextbox();
            this.lblDefinicion = new brinoria.objetos.ewlabel();
            this.lblUnidades = new brinoria.objetos.ewlabel();
            this.lblArticulo = new brinoria.objetos.ewlabel();
            this.ewPanelTyC = new brinoria.objetos.ewpanel();
            this._otxtColor = new global::brinoria.objetos.ewtextbox();
            this._otxtTalla = new global::brinoria.objetos.ewtextbox();
            this.lblColor = new brinoria.objetos.ewlabel();
            this.lblTalla = new brinoria.objetos.ewlabel();
            this._oGrid = new brinoria.objetos.gridViewList();
            this._oPictureboxArticulo = new brinoria.objetos.ewpicturebox();
            this._oFlowDetalle = new brinoria.objetos.ewFlowLayoutPanel();
            this._oFlowPpal = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanelBotones = new brinoria.objetos.ewpanel();
            this._oFlowBotones = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelSelecion = new brinoria.objetos.ewpanel();
            this.ewcheckbox1 = new brinoria.objetos.ewcheckbox();
            ((global::System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewpanelArticulo.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this._otxtUnidades)).BeginInit();
            this.ewPanelTyC.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this._oGrid)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this._oPictureboxArticulo)).BeginInit();
            this._oFlowDetalle.SuspendLayout();
            this._oFlowPpal.SuspendLayout();
            this.ewpanelBotones.SuspendLayout();
            this.ewPanelSelecion.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new global::System.Drawing.Point(475, 385);
            this.btDocCancelar1.Click += new global::System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new global::System.Drawing.Point(496, 385);
            this.btSalir1.Size = new global::System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new global::System.Drawing.Point(350, 385);
            this.btDocAceptar1.Click += new global::System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewpanelArticulo
            // 
            this.ewpanelArticulo.Controls.Add(this._otxtUnidades);
            this.ewpanelArticulo.Controls.Add(this._otxtDefinicion);
            this.ewpanelArticulo.Controls.Add(this._otxtArticulo);
            this.ewpanelArticulo.Controls.Add(this.lblDefinicion);
            this.ewpanelArticulo.Controls.Add(this.lblUnidades);
            this.ewpanelArticulo.Controls.Add(this.lblArticulo);
            this.ewpanelArticulo.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelArticulo.Location = new global::System.Drawing.Point(3, 3);
            this.ewpanelArticulo.Name = "ewpanelArticulo";
            this.ewpanelArticulo.Size = new global::System.Drawing.Size(582, 74);
            this.ewpanelArticulo.TabIndex = 3;
            // 
            // _otxtUnidades
            // 
            this._otxtUnidades._ReadOnly = false;
            this._otxtUnidades._SelectOnEntry = false;
            this._otxtUnidades.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
            this._otxtUnidades.Location = new global::System.Drawing.Point(489, 14);
            this._otxtUnidades.Name = "_otxtUnidades";
            this._otxtUnidades.Size = new global::System.Drawing.Size(80, 22);
            this._otxtUnidades.TabIndex = 5;
            this._otxtUnidades.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
            this._otxtUnidades.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // _otxtDefinicion
            // 
            this._otxtDefinicion._CanChangeStyle = false;
            this._otxtDefinicion._NoMostrarTecladoTactil = false;
            this._otxtDefinicion._PasswordChar = '\0';
            this._otxtDefinicion._SoloNumeros = false;
            this._otxtDefinicion._Tactil_Teclat_Numeric = false;
            this._otxtDefinicion.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
            this._otxtDefinicion.Location = new global::System.Drawing.Point(90, 47);
            this._otxtDefinicion.Name = "_otxtDefinicion";
            this._otxtDefinicion.Size = new global::System.Drawing.Size(479, 22);
            this._otxtDefinicion.TabIndex = 7;
            // 
            // _otxtArticulo
            // 
            this._otxtArticulo._CanChangeStyle = false;
            this._otxtArticulo._NoMostrarTecladoTactil = false;
            this._otxtArticulo._PasswordChar = '\0';
            this._otxtArticulo._SoloNumeros = false;
            this._otxtArticulo._Tactil_Teclat_Numeric = false;
            this._otxtArticulo.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
            this._otxtArticulo.Location = new global::System.Drawing.Point(90, 14);
            this._otxtArticulo.Name = "_otxtArticulo";
            this._otxtArticulo.Size = new global::System.Drawing.Size(153, 22);
            this._otxtArticulo.TabIndex = 1;
            // 
            // lblDefinicion
            // 
            this.lblDefinicion.AutoSize = true;
            this.lblDefinicion.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDefinicion.Location = new global::System.Drawing.Point(19, 49);
            this.lblDefinicion.Name = "lblDefinicion";
            this.lblDefinicion.Size = new global::System.Drawing.Size(65, 17);
            this.lblDefinicion.TabIndex = 6;
            this.lblDefinicion.Text = "Definición";
            // 
            // lblUnidades
            // 
            this.lblUnidades.AutoSize = true;
            this.lblUnidades.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
            this.lblUnidades.Location = new global::System.Drawing.Point(420, 16);
            this.lblUnidades.Name = "lblUnidades";
            this.lblUnidades.Size = new global::System.Drawing.Size(63, 17);
            this.lblUnidades.TabIndex = 4;
            this.lblUnidades.Text = "Unidades";
            // 
            // lblArticulo
            // 
            this.lblArticulo.AutoSize = true;
            this.lblArticulo.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
            this.lblArticulo.Location = new global::System.Drawing.Point(19, 16);
            this.lblArticulo.Name = "lblArticulo";
            this.lblArticulo.Size = new global::System.Drawing.Size(52, 17);
            this.lblArticulo.TabIndex = 0;
            this.lblArticulo.Text = "Artículo";
            // 
            // ewPanelTyC
            // 
            this.ewPanelTyC.AutoSize = true;
            this.ewPanelTyC.AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelTyC.Controls.Add(this._otxtColor);
            this.ewPanelTyC.Controls.Add(this._otxtTalla);
            this.ewPanelTyC.Controls.Add(this.lblColor);
            this.ewPanelTyC.Controls.Add(this.lblTalla);
            this.ewPanelTyC.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTyC.Location = new global::System.Drawing.Point(3, 83);
            this.ewPanelTyC.Name = "ewPanelTyC";
            this.ewPanelTyC.Size = new global::System.Drawing.Size(412, 26);
            this.ewPanelTyC.TabIndex = 4;
            // 
            // _otxtColor
            // 
            this._otxtColor._CanChangeStyle = false;
            this._otxtColor._NoMostrarTecladoTactil = false;
            this._otxtColor._PasswordChar = '\0';
            this._otxtColor._SoloNumeros = false;
            this._otxtColor._Tactil_Teclat_Numeric = false;
            this._otxtColor.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
            this._otxtColor.Location = new global::System.Drawing.Point(309, 1);
            this._otxtColor.Name = "_otxtColor";
            this._otxtColor.Size = new global::System.Drawing.Size(100, 22);
            this._otxtColor.TabIndex = 3;
            // 
            // _otxtTalla
            // 
            this._otxtTalla._CanChangeStyle = false;
            this._otxtTalla._NoMostrarTecladoTactil = false;
            this._otxtTalla._PasswordChar = '\0';
            this._otxtTalla._SoloNumeros = false;
            this._otxtTalla._Tactil_Teclat_Numeric = false;
            this._otxtTalla.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
            this._otxtTalla.Location = new global::System.Drawing.Point(90, 1);
            this._otxtTalla.Name = "_otxtTalla";
            this._otxtTalla.Size = new global::System.Drawing.Size(100, 22);
            this._otxtTalla.TabIndex = 1;
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
            this.lblColor.Location = new global::System.Drawing.Point(253, 3);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new global::System.Drawing.Size(40, 17);
            this.lblColor.TabIndex = 2;
            this.lblColor.Text = "Color";
            // 
            // lblTalla
            // 
            this.lblTalla.AutoSize = true;
            this.lblTalla.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTalla.Location = new global::System.Drawing.Point(19, 3);
            this.lblTalla.Name = "lblTalla";
            this.lblTalla.Size = new global::System.Drawing.Size(35, 17);
            this.lblTalla.TabIndex = 0;
            this.lblTalla.Text = "Talla";
            // 
            // _oGrid
            // 
            this._oGrid._BackgroundColor = global::System.Drawing.SystemColors.Window;
            this._oGrid._Listado = null;
            this._oGrid._NavegacionDirecta = false;
            this._oGrid.BackgroundColor = global::System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = global::System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new global::System.Drawing.Font("Segoe UI", 9.5F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = global::System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = global::System.Windows.Forms.DataGridViewTriState.True;
            this._oGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this._oGrid.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = global::System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
            dataGridViewCellStyle2.ForeColor = global::System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = global::System.Windows.Forms.DataGridViewTriState.False;
            this._oGrid.DefaultCellStyle = dataGridViewCellStyle2;
            this._oGrid.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this._oGrid.EnableHeadersVisualStyles = false;
            this._oGrid.Location = new global::System.Drawing.Point(13, 13);
            this._oGrid.Name = "_oGrid";
            dataGridViewCellStyle3.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = global::System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new global::System.Drawing.Font("Segoe UI", 9.5F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = global::System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = global::System.Windows.Forms.DataGridViewTriState.True;
            this._oGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this._oGrid.RowHeadersVisible = false;
            this._oGrid.Size = new global::System.Drawing.Size(350, 200);
            this._oGrid.TabIndex = 1;
            // 
            // _oPictureboxArticulo
            // 
            this._oPictureboxArticulo.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            this._oPictureboxArticulo.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
            this._oPictureboxArticulo.Location = new global::System.Drawing.Point(369, 13);
            this._oPictureboxArticulo.Name = "_oPictureboxArticulo";
            this._oPictureboxArticulo.Size = new global::System.Drawing.Size(200, 200);
            this._oPictureboxArticulo.TabIndex = 6;
            this._oPictureboxArticulo.TabStop = false;
            // 
            // _oFlowDetalle
            // 
            this._oFlowDetalle.AutoSize = true;
            this._oFlowDetalle.AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oFlowDetalle.Controls.Add(this._oGrid);
            this._oFlowDetalle.Controls.Add(this._oPictureboxArticulo);
            this._oFlowDetalle.Location = new global::System.Drawing.Point(3, 142);
            this._oFlowDetalle.Name = "_oFlowDetalle";
            this._oFlowDetalle.Padding = new global::System.Windows.Forms.Padding(10);
            this._oFlowDetalle.Size = new global::System.Drawing.Size(582, 226);
            this._oFlowDetalle.TabIndex = 0;
            // 
            // _oFlowPpal
            // 
            this._oFlowPpal.AutoSize = true;
            this._oFlowPpal.AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oFlowPpal.Controls.Add(this.ewpanelArticulo);
            this._oFlowPpal.Controls.Add(this.ewPanelTyC);
            this._oFlowPpal.Controls.Add(this.ewPanelSelecion);
            this._oFlowPpal.Controls.Add(this._oFlowDetalle);
            this._oFlowPpal.Controls.Add(this.ewpanelBotones);
            this._oFlowPpal.FlowDirection = global::System.Windows.Forms.FlowDirection.TopDown;
            this._oFlowPpal.Location = new global::System.Drawing.Point(10, 12);
            this._oFlowPpal.Name = "_oFlowPpal";
            this._oFlowPpal.Size = new global::System.Drawing.Size(588, 445);
            this._oFlowPpal.TabIndex = 11;
            // 
            // ewpanelBotones
            // 
            this.ewpanelBotones.Controls.Add(this._oFlowBotones);
            this.ewpanelBotones.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelBotones.Location = new global::System.Drawing.Point(3, 374);
            this.ewpanelBotones.Name = "ewpanelBotones";
            this.ewpanelBotones.Padding = new global::System.Windows.Forms.Padding(0, 10, 5, 0);
            this.ewpanelBotones.Size = new global::System.Drawing.Size(582, 68);
            this.ewpanelBotones.TabIndex = 5;
            // 
            // _oFlowBotones
            // 
            this._oFlowBotones.AutoSize = true;
            this._oFlowBotones.AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oFlowBotones.Dock = global::System.Windows.Forms.DockStyle.Right;
            this._oFlowBotones.FlowDirection = global::System.Windows.Forms.FlowDirection.RightToLeft;
            this._oFlowBotones.Location = new global::System.Drawing.Point(127, 10);
            this._oFlowBotones.MinimumSize = new global::System.Drawing.Size(450, 50);
            this._oFlowBotones.Name = "_oFlowBotones";
            this._oFlowBotones.Size = new global::System.Drawing.Size(450, 58);
            this._oFlowBotones.TabIndex = 0;
            // 
            // ewPanelSelecion
            // 
            this.ewPanelSelecion.AutoSize = true;
            this.ewPanelSelecion.AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelSelecion.Controls.Add(this.ewcheckbox1);
            this.ewPanelSelecion.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelSelecion.Location = new global::System.Drawing.Point(0, 112);
            this.ewPanelSelecion.Margin = new global::System.Windows.Forms.Padding(0);
            this.ewPanelSelecion.Name = "ewPanelSelecion";
            this.ewPanelSelecion.Size = new global::System.Drawing.Size(198, 27);
            this.ewPanelSelecion.TabIndex = 6;
            // 
            // ewcheckbox1
            // 
            this.ewcheckbox1._GuardarEnSettings = false;
            this.ewcheckbox1.AutoSize = true;
            this.ewcheckbox1.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckbox1.Location = new global::System.Drawing.Point(24, 4);
            this.ewcheckbox1.Name = "ewcheckbox1";
            this.ewcheckbox1.Size = new global::System.Drawing.Size(171, 20);
            this.ewcheckbox1.TabIndex = 0;
            this.ewcheckbox1.Text = "Marcar / Desmarcar todo";
            this.ewcheckbox1.UseVisualStyleBackColor = true;
            this.ewcheckbox1.CheckedChanged += new global::System.EventHandler(this.Evento_MarcarDesmarcar_CheckedChanged);
            // 
            // frmTraSerie
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new global::System.Drawing.Size(604, 438);
            this.Controls.Add(this._oFlowPpal);
            this.Name = "frmTraSerie";
            this.Text = "Traspaso de series";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this._oFlowPpal, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            ((global::System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewpanelArticulo.ResumeLayout(false);
            this.ewpanelArticulo.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this._otxtUnidades)).EndInit();
            this.ewPanelTyC.ResumeLayout(false);
            this.ewPanelTyC.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this._oGrid)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this._oPictureboxArticulo)).EndInit();
            this._oFlowDetalle.ResumeLayout(false);
            this._oFlowPpal.ResumeLayout(false);
            this._oFlowPpal.PerformLayout();
            this.ewpanelBotones.ResumeLayout(false);
            this.ewpanelBotones.PerformLayout();
            this.ewPanelSelecion.ResumeLayout(false);
            this.ewPanelSelecion.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion





        private brinoria.objetos.ewpanel ewpanelArticulo;
        private ewlabel lblUnidades;
        private ewlabel lblArticulo;
        private ewlabel lblDefinicion;
        private brinoria.objetos.txtUnidades _otxtUnidades;
        private brinoria.objetos.ewtextbox _otxtDefinicion;
        private brinoria.objetos.ewtextbox _otxtArticulo;
        
        private brinoria.objetos.ewpanel ewPanelTyC;
        private brinoria.objetos.ewtextbox _otxtColor;
        private brinoria.objetos.ewtextbox _otxtTalla;
        private ewlabel lblColor;
        private ewlabel lblTalla;
        private brinoria.objetos.gridViewList _oGrid;
        private ewpicturebox _oPictureboxArticulo;
        private ewFlowLayoutPanel _oFlowDetalle;
        private ewFlowLayoutPanel _oFlowPpal;
        private objetos.ewpanel ewpanelBotones;
        private ewFlowLayoutPanel _oFlowBotones;
        private objetos.ewpanel ewPanelSelecion;
        private objetos.ewcheckbox ewcheckbox1;
    }
}
