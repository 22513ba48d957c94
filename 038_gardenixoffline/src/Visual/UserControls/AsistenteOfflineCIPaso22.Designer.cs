using System;
using gardenix.offline.Negocio.Clases;
using System.Collections.Generic;
using System.Linq;

namespace gardenix.offline.Visual.UserControls
{
    partial class AsistenteOfflineCIPaso22
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        internal AsistenteOffCargaInicialBizRule _negocioOffline = null;

        private int ComboBoxColumnIndex = 2;
        public System.Data.DataTable dtPrioridades = new System.Data.DataTable();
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewlblPrioridad = new brinoria.objetos.ewlabel();
            this.ewgridPrioridad = new brinoria.objetos.ewgrid();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tipodedato = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.prioridad = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewComboBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridPrioridad)).BeginInit();
            this.SuspendLayout();
            // 
            // ewlblPrioridad
            // 
            this.ewlblPrioridad.AutoSize = true;
            this.ewlblPrioridad.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblPrioridad.Location = new System.Drawing.Point(38, 30);
            this.ewlblPrioridad.Name = "ewlblPrioridad";
            this.ewlblPrioridad.Size = new System.Drawing.Size(637, 17);
            this.ewlblPrioridad.TabIndex = 7;
            this.ewlblPrioridad.Text = "Seleccione prioridad en caso de que al recibir carga inicial en las sucursales ya" +
    " exista un determinado dato:";
            this.ewlblPrioridad._Localizacion = brinoria.interficies.LocalizacionOpcion.Area;
            // 
            // ewgridPrioridad
            // 
            this.ewgridPrioridad._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridPrioridad._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridPrioridad._DescripcionOpcional = null;
            this.ewgridPrioridad._EditMode = false;
            this.ewgridPrioridad._EsOpcionalConfigUser = false;
            this.ewgridPrioridad._PermitirConfigUser = false;
            this.ewgridPrioridad._UsuarioPermiteConfigUser = false;
            this.ewgridPrioridad.AllowUserToAddRows = false;
            this.ewgridPrioridad.AllowUserToResizeRows = false;
            this.ewgridPrioridad.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridPrioridad.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ewgridPrioridad.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.id,
            this.tipodedato,
            this.prioridad});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridPrioridad.DefaultCellStyle = dataGridViewCellStyle2;
            this.ewgridPrioridad.EnableHeadersVisualStyles = false;
            this.ewgridPrioridad.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridPrioridad.Location = new System.Drawing.Point(41, 69);
            this.ewgridPrioridad.Name = "ewgridPrioridad";
            this.ewgridPrioridad.RowHeadersVisible = false;
            this.ewgridPrioridad.Size = new System.Drawing.Size(668, 466);
            this.ewgridPrioridad.TabIndex = 8;
            this.ewgridPrioridad.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.ewgrid1_CellBeginEdit);
            this.ewgridPrioridad.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.ewgrid1_DataError);
            // 
            // id
            // 
            this.id.DataPropertyName = "id";
            this.id.HeaderText = "Id";
            this.id.Name = "id";
            this.id.Visible = false;
            // 
            // tipodedato
            // 
            this.tipodedato.DataPropertyName = "tipo";
            this.tipodedato.HeaderText = "Tipo de dato";
            this.tipodedato.Name = "tipodedato";
            this.tipodedato.Width = 500;
            // 
            // prioridad
            // 
            this.prioridad._ColumnHeaderImage = null;
            this.prioridad._ColumnHeaderImageAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.prioridad._NoMover = false;
            this.prioridad._NoParar = false;
            this.prioridad._ShowGlifoOrder = System.Windows.Forms.SortOrder.None;
            this.prioridad.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.prioridad.DataPropertyName = "prioridad";
            this.prioridad.HeaderText = "Prioridad";
            this.prioridad.Name = "prioridad";
            // 
            // AsistenteOfflineCIPaso22
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewgridPrioridad);
            this.Controls.Add(this.ewlblPrioridad);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "AsistenteOfflineCIPaso22";
            this.Size = new System.Drawing.Size(927, 620);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridPrioridad)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private brinoria.objetos.ewlabel ewlblPrioridad;
        private brinoria.objetos.ewgrid ewgridPrioridad;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private System.Windows.Forms.DataGridViewTextBoxColumn tipodedato;
        private brinoria.objetos.UserControls.Mantegrid.ewDataGridViewComboBoxColumn prioridad;

        /// <summary>
        /// Obtener el dataSource de las columnas de los grupos seleccionados
        /// </summary>
        public void FillData()
        {
            Dictionary<int, string> tiposDatos = _negocioOffline.Selecteds;
            if (!dtPrioridades.Columns.Contains("id")) {
                System.Data.DataColumn colFecha = new System.Data.DataColumn("id", typeof(int));
                System.Data.DataColumn colApellido = new System.Data.DataColumn("tipo", typeof(string));
                System.Data.DataColumn colPrioridad = new System.Data.DataColumn("prioridad", typeof(string));
                dtPrioridades.Columns.Add(colFecha);
                dtPrioridades.Columns.Add(colApellido);
                dtPrioridades.Columns.Add(colPrioridad);
                
            }
            dtPrioridades.Rows.Clear();
            
            Dictionary<int, int> diccionarioprioridades = new Dictionary<int, int>();
            diccionarioprioridades = _negocioOffline.ObtenerPrioridades();
            foreach (KeyValuePair<int, string> item in tiposDatos)
            {
                System.Data.DataRow fila = dtPrioridades.NewRow();
                fila["id"] = item.Key;
                fila["tipo"] = (string)item.Value;
                if (diccionarioprioridades.Where(p => p.Key == item.Key).FirstOrDefault().Value == 2)
                {
                    fila["prioridad"] = "Sucursal";
                }
                else
                {
                    fila["prioridad"] = "Central";
                }
                dtPrioridades.Rows.Add(fila);
            }

            this.prioridad.Items.Add("Central");
            this.prioridad.Items.Add("Sucursal");
            ewgridPrioridad.DataSource = dtPrioridades;
            prioridad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            _negocioOffline.PrioridadesEnvio = dtPrioridades;
        }

        

        private void ewgrid1_DataError(object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
        }

        private void ewgrid1_CellBeginEdit(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == ComboBoxColumnIndex)
            {
               ((System.Windows.Forms.DataGridViewComboBoxCell)ewgridPrioridad.Rows[e.RowIndex].Cells["prioridad"]).Style.Font = ewgridPrioridad.Font;
            }
            else
                e.Cancel = true;
        }        
    }
}
