/*
 * Lets the user pick, for each column of a balance model, a sign rule from a fixed drop-down list.
 * The caller fills disenoBalancesSigno before showing the form. On Load the grid gets a hidden key
 * column, a read-only description and an editable combo that stores a short code. Edits reach the
 * row objects through data binding.
 */
using brinoria.formul.Forms;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    public partial class frmDisenoBalancesSigno : FormSalir
    {
        /// <summary>
        /// Must be non-null before Load, because _Configurar_Grid calls ToList on it.
        /// </summary>
        internal List<DisenoBalances_Signo> disenoBalancesSigno;
        internal DisenoBalances _CodigoDisenoBalance;

        /// <summary>
        /// Maps the text shown in the combo (key) to the code stored in _Valor (value): "Siempre"
        /// stores "0", "Positivo" "+", "Negativo" "-".
        /// </summary>
        private Dictionary<string, string> dicSigno = new Dictionary<string, string>();

        public frmDisenoBalancesSigno()
        {
            InitializeComponent();
            
        }

        private void frmDisenoBalancesSigno_Load(object sender, EventArgs e)
        {
            this._Configurar_Grid();
        }

        private void CrearDataSourcesParaCombos()
        {
            // Clearing first stops Add from throwing on a duplicate key if the grid is configured
            // more than once.
            dicSigno.Clear();

            dicSigno.Add("", "");
            dicSigno.Add("Siempre", "0");
            dicSigno.Add("Positivo", "+");
            dicSigno.Add("Negativo", "-");
        }

        /// <summary>
        /// Columns are added with AutoGenerateColumns off, so only these three appear. Each is
        /// bound through DataPropertyName to the row property of the same name.
        /// </summary>
        private void _Configurar_Grid()
        {
            this.CrearDataSourcesParaCombos();

            ewDataGridViewTextBoxColumn loEwCodig = new ewDataGridViewTextBoxColumn();
            loEwCodig.Name = "_Columna";
            loEwCodig.DataPropertyName = "_Columna";
            loEwCodig.HeaderText = "Columna";
            loEwCodig.Visible = false;
            loEwCodig.ReadOnly = true;
            loEwCodig._NoParar = true;
            loEwCodig.ValueType = typeof(string);
            loEwCodig.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            ewDataGridViewTextBoxColumn loEwNombr = new ewDataGridViewTextBoxColumn();
            loEwNombr.Name = "_DefColumna";
            loEwNombr.DataPropertyName = "_DefColumna";
            loEwNombr.HeaderText = "Definición columna";
            loEwNombr.Visible = true;
            loEwNombr.ReadOnly = true;
            loEwNombr._NoParar = true;
            loEwNombr.ValueType = typeof(string);
            loEwNombr.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            loEwNombr.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            ewDataGridViewComboBoxColumn loCombBoxConta = new ewDataGridViewComboBoxColumn();
            loCombBoxConta.Name = "_Valor";
            loCombBoxConta.DataPropertyName = "_Valor";
            loCombBoxConta.HeaderText = "Valor";
            loCombBoxConta.Width = 80;
            loCombBoxConta.Visible = true;
            loCombBoxConta.FlatStyle = FlatStyle.Flat;
            loCombBoxConta.ValueType = typeof(string);
            loCombBoxConta.SortMode = DataGridViewColumnSortMode.NotSortable;
            loCombBoxConta.ReadOnly = false;
            // The combo's source is an array of KeyValuePair items, so Key supplies the shown text
            // and Value the stored code. For example, a row whose _Valor is "+" shows "Positivo".
            loCombBoxConta.DisplayMember = "Key";
            loCombBoxConta.ValueMember = "Value";
            loCombBoxConta.DataSource = dicSigno.ToArray();

            this.ewgridSigno.AutoGenerateColumns = false;
            this.ewgridSigno.AllowUserToAddRows = false;
            this.ewgridSigno.AllowUserToDeleteRows = false;
            this.ewgridSigno.ScrollBars = ScrollBars.Both;
            this.ewgridSigno.Columns.Add(loEwCodig);
            this.ewgridSigno.Columns.Add(loEwNombr);
            this.ewgridSigno.Columns.Add(loCombBoxConta);
            // The grid is bound to a new list built from disenoBalancesSigno, so it cannot change
            // which items the field's list holds. With adding and deleting rows disabled, the user
            // only edits _Valor.
            this.ewgridSigno.DataSource = disenoBalancesSigno.ToList();

            // Taking ReadOnly from the inherited _ReadOnly also locks the combo, overriding its
            // own ReadOnly = false.
            this.ewgridSigno.ReadOnly = this._ReadOnly;
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        private System.ComponentModel.IContainer components;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelSigno;
        private ewgrid ewgridSigno;

        /// <summary>
        /// Designer layout: a title panel above the grid, with the inherited exit button below.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDisenoBalancesSigno));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewPanelSigno = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewgridSigno = new brinoria.objetos.ewgrid();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelSigno.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridSigno)).BeginInit();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(336, 252);
            // 
            // ewPanelSigno
            // 
            this.ewPanelSigno._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelSigno._Panel.Name = "_Panel";
            this.ewPanelSigno._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelSigno._Panel.TabIndex = 1;
            this.ewPanelSigno._Titulo = "Combinaciones de signo para cada columna";
            this.ewPanelSigno.AllowDrop = true;
            this.ewPanelSigno.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelSigno.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelSigno.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelSigno.Location = new System.Drawing.Point(12, 8);
            this.ewPanelSigno.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelSigno.Name = "ewPanelSigno";
            this.ewPanelSigno.Size = new System.Drawing.Size(417, 25);
            this.ewPanelSigno.TabIndex = 5;
            // 
            // ewgridSigno
            // 
            this.ewgridSigno._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridSigno._FiltrarPorColumna = false;
            this.ewgridSigno.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridSigno.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridSigno.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridSigno.EnableHeadersVisualStyles = false;
            this.ewgridSigno.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridSigno.Location = new System.Drawing.Point(12, 36);
            this.ewgridSigno.Name = "ewgridSigno";
            this.ewgridSigno.RowHeadersVisible = false;
            this.ewgridSigno.Size = new System.Drawing.Size(414, 210);
            this.ewgridSigno.TabIndex = 6;
            // 
            // frmDisenoBalancesSigno
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(438, 308);
            this.Controls.Add(this.ewgridSigno);
            this.Controls.Add(this.ewPanelSigno);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmDisenoBalancesSigno";
            this.Text = "Introducción de reglas de signo";
            this.Load += new System.EventHandler(this.frmDisenoBalancesSigno_Load);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewPanelSigno, 0);
            this.Controls.SetChildIndex(this.ewgridSigno, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelSigno.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridSigno)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
