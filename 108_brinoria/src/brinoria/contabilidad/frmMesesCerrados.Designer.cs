namespace brinoria.contabilidad
{
    partial class frmMesesCerrados
    {
        #region Designer Generated Code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewgridMeses = new brinoria.objetos.ewgrid();
            this.checkboxTodos = new brinoria.objetos.ewcheckbox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridMeses)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(213, 383);
            this.btDocCancelar1.TabIndex = 3;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(234, 383);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(88, 383);
            this.btDocAceptar1.TabIndex = 2;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewgridMeses
            // 
            this.ewgridMeses._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridMeses.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridMeses.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridMeses.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridMeses.EnableHeadersVisualStyles = false;
            this.ewgridMeses.Font = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewgridMeses.Location = new System.Drawing.Point(12, 12);
            this.ewgridMeses.Name = "ewgridMeses";
            this.ewgridMeses.RowHeadersVisible = false;
            this.ewgridMeses.Size = new System.Drawing.Size(320, 336);
            this.ewgridMeses.TabIndex = 0;
            //
            // checkboxTodos
            // 
            this.checkboxTodos._GuardarEnSettings = false;
            this.checkboxTodos._OpcionConfiguracion = "";
            this.checkboxTodos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkboxTodos.AutoSize = true;
            this.checkboxTodos.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkboxTodos.Location = new System.Drawing.Point(12, 357);
            this.checkboxTodos.Name = "checkboxTodos";
            this.checkboxTodos.Size = new System.Drawing.Size(175, 21);
            this.checkboxTodos.TabIndex = 1;
            this.checkboxTodos.Text = "Marcar/Desmarcar todos";
            this.checkboxTodos.UseVisualStyleBackColor = true;
            this.checkboxTodos.CheckedChanged += new System.EventHandler(this.checkboxTodos_CheckedChanged);
            //
            // frmMesesCerrados
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(342, 436);
            this.Controls.Add(this.ewgridMeses);
            this.Controls.Add(this.checkboxTodos);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmMesesCerrados";
            this.Text = "Cierre mensual";
            this.Load += new System.EventHandler(this.frmMesesCerrados_Load);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.checkboxTodos, 0);
            this.Controls.SetChildIndex(this.ewgridMeses, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridMeses)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
