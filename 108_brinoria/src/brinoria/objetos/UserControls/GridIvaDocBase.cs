/*
 * Shows a document's tax breakdown in a read-only grid with five columns: base, tax percent, tax
 * amount, surcharge percent and surcharge amount. The constructor builds the grid and makes
 * selected cells look unselected. Outside design mode it also retitles the tax headers from the
 * global variable wc_iva. _Refresh binds each column to a data field by name, and the style
 * properties pass straight through to the inner grid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using brinoria.@global;
using brinoria.interficies;
using brinoria.ewbase;

namespace brinoria.objetos.UserControls
{
    public class gridIvaDocBase : UserControl, IObjetoDocumento, IObjetoRefresh
    {
        // IObjetoDocumento
        protected object _oDocumento;
        private IContainer components;
        private ewgrid ewgrid1;
        private DataGridViewTextBoxColumn ColBase;
        private DataGridViewTextBoxColumn ColPrcIva;
        private DataGridViewTextBoxColumn ColImpIva;
        private DataGridViewTextBoxColumn ColPrcRec;
        private DataGridViewTextBoxColumn ColImpRec;
        protected String _cTituloIva = "IVA";
        protected bool _lAplicarEstilos = true;

        [Category("Varios_Apariencia")]
        [DefaultValue(true)]
        [Description("Aplicar estilos visuales al control.")]
        [DisplayName("Aplicar estilos")]
        public bool _AplicarEstilos
        {
            get { return this._lAplicarEstilos; }
            set
            {
                this._lAplicarEstilos = value;
                this.ewgrid1._AplicarEstilos = this._lAplicarEstilos;
            }
        }

        public string _TituloIva
        {
            get { return this._cTituloIva; }
            set
            {
                // Blank or null input falls back to IVA. For example, ' igic ' becomes 'IGIC', so
                // the headers read 'Base IGIC', '% IGIC' and 'Importe IGIC'. The two surcharge
                // headers keep their designer text.
                if (string.IsNullOrWhiteSpace(value))
                    value = "IVA";

                this._cTituloIva = value.ToUpper().Trim();

                this.ewgrid1.Columns["ColBase"].HeaderText = "Base " + this._cTituloIva;
                this.ewgrid1.Columns["ColPrcIva"].HeaderText = "% " + this._cTituloIva;
                this.ewgrid1.Columns["ColImpIva"].HeaderText = "Importe " + this._cTituloIva;
            }
        }

        public object _Documento
        {
            get { return this._oDocumento; }
            set { this._oDocumento = value; }
        }

        public object _Grid
        {
            get { return this.ewgrid1; }
            // The dynamic cast means a value of another type throws at run time instead of failing
            // to compile.
            set { this.ewgrid1 = (dynamic)value; }
        }

        public System.Drawing.Color _ColorBackCeldas
        {
            get { return this.ewgrid1.DefaultCellStyle.BackColor; }
            set
            {
                // Turning off header visual styles lets custom header colours take effect. The
                // cell colour setters also do this, but the font setters leave it alone.
                this.ewgrid1.EnableHeadersVisualStyles = false;
                this.ewgrid1.DefaultCellStyle.BackColor = value;
            }
        }
        public System.Drawing.Color _ColorForeCeldas
        {
            get { return this.ewgrid1.DefaultCellStyle.ForeColor; }
            set
            {
                this.ewgrid1.EnableHeadersVisualStyles = false;
                this.ewgrid1.DefaultCellStyle.ForeColor = value;
            }
        }
        public System.Drawing.Color _ColorBackCabecs
        {
            get { return this.ewgrid1.ColumnHeadersDefaultCellStyle.BackColor; }
            set
            {
                this.ewgrid1.EnableHeadersVisualStyles = false;
                this.ewgrid1.ColumnHeadersDefaultCellStyle.BackColor = value;
            }
        }
        public System.Drawing.Color _ColorForeCabecs
        {
            get { return this.ewgrid1.ColumnHeadersDefaultCellStyle.ForeColor; }
            set
            {
                this.ewgrid1.EnableHeadersVisualStyles = false;
                this.ewgrid1.ColumnHeadersDefaultCellStyle.ForeColor = value;
            }
        }
        public System.Drawing.Font _FontCabecs
        {
            get { return this.ewgrid1.ColumnHeadersDefaultCellStyle.Font; }
            set
            {
                this.ewgrid1.ColumnHeadersDefaultCellStyle.Font = value;
            }
        }
        public System.Drawing.Font _FontCeldas
        {
            get { return this.ewgrid1.DefaultCellStyle.Font; }
            set
            {
                this.ewgrid1.DefaultCellStyle.Font = value;
            }
        }

        public gridIvaDocBase()
        {
            InitializeComponent();
            // Copying the normal colours into the selection colours hides the highlight on the
            // selected cell. This must run after InitializeComponent, which set the Highlight
            // colours. The next line likewise overrides the designer's true for column reordering.
            ewgrid1.DefaultCellStyle.SelectionForeColor = ewgrid1.DefaultCellStyle.ForeColor;
            ewgrid1.DefaultCellStyle.SelectionBackColor = ewgrid1.DefaultCellStyle.BackColor;
            ewgrid1.AllowUserToOrderColumns = false;

            if (!this.DesignMode)
            {
                // A null or blank wc_iva keeps the designer headers such as 'Imp. IVA'. Any other
                // value goes through _TituloIva and rewrites the three tax headers.
                var lcIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
                if(!string.IsNullOrWhiteSpace(lcIva)) this._TituloIva = lcIva;
            }
        }

        public virtual void _Refresh()
        {
            // With no columns there is nothing to map. Turning off auto-generation stops a later
            // data source from adding its own columns, so only the five fields below show. This
            // method sets no data source itself.
            if (this.ewgrid1.ColumnCount == 0)
                return;

            this.ewgrid1.AutoGenerateColumns = false;

            this.ewgrid1.Columns["ColBase"].DataPropertyName = "baseiva";
            this.ewgrid1.Columns["ColPrcIva"].DataPropertyName = "iva_tan";
            this.ewgrid1.Columns["ColImpIva"].DataPropertyName = "impiva";
            this.ewgrid1.Columns["ColPrcRec"].DataPropertyName = "rec_tan";
            this.ewgrid1.Columns["ColImpRec"].DataPropertyName = "imprec";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is read-only and fills the control. It allows no adding, deleting or row
        /// resizing, and holds the columns in the order base, tax percent, tax amount, surcharge
        /// percent, surcharge amount.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewgrid1 = new brinoria.objetos.ewgrid();
            this.ColBase = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPrcIva = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColImpIva = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPrcRec = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColImpRec = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.ewgrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // ewgrid1
            // 
            this.ewgrid1.AllowUserToAddRows = false;
            this.ewgrid1.AllowUserToDeleteRows = false;
            this.ewgrid1.AllowUserToOrderColumns = true;
            this.ewgrid1.AllowUserToResizeRows = false;
            this.ewgrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgrid1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.ewgrid1.BackgroundColor = System.Drawing.Color.White;
            this.ewgrid1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ewgrid1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.ewgrid1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ewgrid1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColBase,
            this.ColPrcIva,
            this.ColImpIva,
            this.ColPrcRec,
            this.ColImpRec});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgrid1.DefaultCellStyle = dataGridViewCellStyle2;
            this.ewgrid1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgrid1.Location = new System.Drawing.Point(0, 0);
            this.ewgrid1.MultiSelect = false;
            this.ewgrid1.Name = "ewgrid1";
            this.ewgrid1.ReadOnly = true;
            this.ewgrid1.RowHeadersVisible = false;
            this.ewgrid1.RowTemplate.Height = 24;
            this.ewgrid1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ewgrid1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.ewgrid1.ShowCellErrors = false;
            this.ewgrid1.ShowCellToolTips = false;
            this.ewgrid1.ShowEditingIcon = false;
            this.ewgrid1.ShowRowErrors = false;
            this.ewgrid1.Size = new System.Drawing.Size(635, 115);
            this.ewgrid1.StandardTab = true;
            this.ewgrid1.TabIndex = 0;
            this.ewgrid1.TabStop = false;
            // 
            // ColBase
            // 
            this.ColBase.HeaderText = "Base IVA";
            this.ColBase.Name = "ColBase";
            this.ColBase.ReadOnly = true;
            // 
            // ColPrcIva
            // 
            this.ColPrcIva.HeaderText = "% IVA";
            this.ColPrcIva.Name = "ColPrcIva";
            this.ColPrcIva.ReadOnly = true;
            // 
            // ColImpIva
            // 
            this.ColImpIva.HeaderText = "Imp. IVA";
            this.ColImpIva.Name = "ColImpIva";
            this.ColImpIva.ReadOnly = true;
            // 
            // ColPrcRec
            // 
            this.ColPrcRec.HeaderText = "% Rec.";
            this.ColPrcRec.Name = "ColPrcRec";
            this.ColPrcRec.ReadOnly = true;
            // 
            // ColImpRec
            // 
            this.ColImpRec.HeaderText = "Imp. Recargo";
            this.ColImpRec.Name = "ColImpRec";
            this.ColImpRec.ReadOnly = true;
            // 
            // gridIvaDocVenta
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewgrid1);
            this.Font = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "gridIvaDocVenta";
            this.Size = new System.Drawing.Size(635, 115);
            ((System.ComponentModel.ISupportInitialize)(this.ewgrid1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
