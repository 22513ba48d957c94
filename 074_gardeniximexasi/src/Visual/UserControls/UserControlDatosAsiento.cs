// Written from its caller (AsistenteImportacionValidacionAsientos, whose detail panel it is): no
// file held it. It shows the lines of the entry selected in the entries grid, with the columns
// and style of that grid.
using gardenix.imexasi.Negocio.Clases;
using brinoria.@global;
using Diccionarios = brinoria.@global.Diccionarios;
using brinoria.ewbase;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace gardenix.imexasi.Visual.UserControls
{
    public class UserControlDatosAsiento : UserControl
    {
        private ewMascara _oMascaraImporte = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total));
        private System.ComponentModel.IContainer components = null;
        private ewgrid gridLineas;

        /// <summary>
        /// The lines of the selected entry; null or empty leaves the grid empty.
        /// </summary>
        public List<IncidenciaLineaAsiento> _IncidenciasAsiento
        {
            set
            {
                ConfigurarGrid();
                this.gridLineas.DataSource = new BindingList<IncidenciaLineaAsiento>(value ?? new List<IncidenciaLineaAsiento>());
            }
        }

        public UserControlDatosAsiento()
        {
            InitializeComponent();
        }

        private void ConfigurarGrid()
        {
            // Columns are created once, on the first entry shown.
            if (this.gridLineas.Columns.Contains(nameof(IncidenciaLineaAsiento._Cuenta))) return;

            this.gridLineas.AutoGenerateColumns = false;
            CrearColumnaText(nameof(IncidenciaLineaAsiento._Cuenta), "Cuenta", 100);
            CrearColumnaText(nameof(IncidenciaLineaAsiento._Concepto), "Concepto", 100, true);
            CrearColumnaNumeric(nameof(IncidenciaLineaAsiento._Debe), "Debe", 110);
            CrearColumnaNumeric(nameof(IncidenciaLineaAsiento._Haber), "Haber", 110);
            CrearColumnaText(nameof(IncidenciaLineaAsiento._Factura), "Factura", 100);
            CrearColumnaText(nameof(IncidenciaLineaAsiento._Descripcion), "Incidencia", 100, true);
        }

        private void CrearColumnaText(string tcName, string tcHeader, int tnWidth, bool tlFill = false)
        {
            using (ewDataGridViewTextBoxColumn loColumn = new ewDataGridViewTextBoxColumn())
            {
                loColumn.Name = tcName;
                loColumn.HeaderText = tcHeader;
                loColumn.ValueType = typeof(string);
                loColumn.Width = tnWidth;
                loColumn.ReadOnly = true;
                loColumn.DataPropertyName = tcName;
                if (tlFill)
                {
                    loColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    loColumn.MinimumWidth = 100;
                }
                this.gridLineas.Columns.Add(loColumn);
            }
        }

        private void CrearColumnaNumeric(string tcName, string tcHeader, int tnWidth)
        {
            using (DataGridViewNumericUpDownColumn loColumn = new DataGridViewNumericUpDownColumn())
            {
                loColumn.Name = tcName;
                loColumn.HeaderText = tcHeader;
                loColumn.ValueType = typeof(decimal);
                loColumn.Width = tnWidth;
                loColumn.ReadOnly = true;
                loColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                loColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                loColumn.DataPropertyName = tcName;
                loColumn.DecimalPlaces = _oMascaraImporte._Num_Decimales;
                loColumn.DefaultCellStyle.Format = _oMascaraImporte._Mascara_Net;
                loColumn.Maximum = _oMascaraImporte._Rango_Max;
                loColumn.Minimum = _oMascaraImporte._Rango_Min;
                this.gridLineas.Columns.Add(loColumn);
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
            this.gridLineas = new ewgrid();
            ((System.ComponentModel.ISupportInitialize)(this.gridLineas)).BeginInit();
            this.SuspendLayout();
            // 
            // gridLineas
            // 
            this.gridLineas.AllowUserToAddRows = false;
            this.gridLineas.AllowUserToDeleteRows = false;
            this.gridLineas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridLineas.Name = "gridLineas";
            this.gridLineas.ReadOnly = true;
            this.gridLineas.TabIndex = 0;
            // 
            // UserControlDatosAsiento
            // 
            this.Controls.Add(this.gridLineas);
            this.Name = "UserControlDatosAsiento";
            this.Size = new System.Drawing.Size(508, 142);
            ((System.ComponentModel.ISupportInitialize)(this.gridLineas)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
