/*
 * Shows a list of validation results in a read-only grid, under a title banner and above the
 * inherited exit button. The constructor builds the controls, turns off five inherited options and
 * binds the list. It then edits the columns by index, which is only possible once binding has
 * created them.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Windows.Forms;
using brinoria.objetos;

namespace brinoria.formul.Forms
{
    public class frmValidations : FormSalir
    {
        private IContainer components = null;
        private ewgrid ewGridValidations;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;

        public frmValidations(List<ValidationResult> validations)
        {
            InitializeComponent();

            _MostrarCrearAccesoDirecto = false;
            _MostrarCrearTareaProgramada = false;
            _MostrarDuplicarListado = false;
            _MostrarGestionAccesos = false;
            _MostrarAccesoFavoritos = false;

            // Binding creates the columns from the item type, so the index-based header edits
            // below must come after this line, and they need at least two columns.
            ewGridValidations.DataSource = validations;
            ewGridValidations.Columns[0].HeaderText = "Tipo";
            ewGridValidations.Columns[0].Visible = false;
            
            ewGridValidations.Columns[1].HeaderText = "Validación";
            // Fill lets this column take all grid width left after the hidden first column.
            ewGridValidations.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            ewGridValidations.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmValidations));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewGridValidations = new brinoria.objetos.ewgrid();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.ewGridValidations)).BeginInit();
            this.ewPanelTitulo1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(693, 423);
            // 
            // ewGridValidations
            // 
            this.ewGridValidations._BackgroundColor = global::System.Drawing.SystemColors.Window;
            this.ewGridValidations.AllowUserToAddRows = false;
            this.ewGridValidations.AllowUserToDeleteRows = false;
            this.ewGridValidations.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom)
                        | global::System.Windows.Forms.AnchorStyles.Left)
                        | global::System.Windows.Forms.AnchorStyles.Right)));
            this.ewGridValidations.BackgroundColor = global::System.Drawing.SystemColors.Window;
            this.ewGridValidations.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle4.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = global::System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle4.ForeColor = global::System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = global::System.Windows.Forms.DataGridViewTriState.False;
            this.ewGridValidations.DefaultCellStyle = dataGridViewCellStyle4;
            this.ewGridValidations.EnableHeadersVisualStyles = false;
            this.ewGridValidations.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewGridValidations.Location = new System.Drawing.Point(0, 36);
            this.ewGridValidations.Name = "ewGridValidations";
            this.ewGridValidations.ReadOnly = true;
            this.ewGridValidations.RowHeadersVisible = false;
            this.ewGridValidations.Size = new System.Drawing.Size(787, 372);
            this.ewGridValidations.TabIndex = 0;
            // 
            // ewPanelTitulo1._Panel
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(787, 33);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Validaciones incorrectas detectadas";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(787, 33);
            this.ewPanelTitulo1.TabIndex = 0;
            // 
            // frmValidations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(787, 476);
            this.Controls.Add(this.ewGridValidations);
            this.Controls.Add(this.ewPanelTitulo1);
            this.Name = "frmValidations";
            this.Text = "frmValidations";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewPanelTitulo1, 0);
            this.Controls.SetChildIndex(this.ewGridValidations, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.ewGridValidations)).EndInit();
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
