/*
 * Composite control that shows a title, a result and an optional extra label in a single row of a
 * three-column table. The title column takes the remaining width, while the result and extra
 * columns are fixed at 200 and 130 pixels. Callers reach the three labels through read-only
 * properties and show or hide the extra label with _LabelAdicionalVisible, which starts hidden.
 */
using brinoria.interficies;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace brinoria.objetos.UserControls
{
    public class UserLabelResultado : UserControl
    {
        /// <summary>
        /// Starts false, which matches the extra label's initial Visible = false set in
        /// InitializeComponent.
        /// </summary>
        private bool _lLabelAdicionalVisible;
        private IContainer components;
        private ewtablelayoutpanel ewtablelayoutpanelLabelInfo;
        private ewpanel ewpanelLabel;
        private ewlabel ewlabelResultado;
        private ewpanel ewpanelAdicional;
        private ewlabel ewlabelAdicional;
        private ewpanel ewpanelTitulo;
        private ewlabel ewlabelTitulo;

        public ewlabel _LabelTitulo
        {
            get { return ewlabelTitulo; }
        }

        public ewlabel _LabelResultado
        {
            get { return ewlabelResultado; }
        }

        public ewlabel _LabelAdicional
        {
            get { return ewlabelAdicional; }
        }

        /// <summary>
        /// Stores the flag and applies it to the Visible state of the
        /// extra label.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _LabelAdicionalVisible
        {
            get { return _lLabelAdicionalVisible; }
            set { _lLabelAdicionalVisible = value; ewlabelAdicional.Visible = value; }
        }
        
        public UserLabelResultado()
        {
            InitializeComponent();
        }
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            
            // Runs once the handle exists, after InitializeComponent, and switches off
            // _AplicarEstilos for the extra label only; the title and result labels keep their own
            // setting.
            ewlabelAdicional._PropiedadesDeEstilos._AplicarEstilos = false;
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
            this.ewtablelayoutpanelLabelInfo = new ewtablelayoutpanel();
            this.ewpanelTitulo = new ewpanel();
            this.ewlabelTitulo = new ewlabel();
            this.ewpanelLabel = new ewpanel();
            this.ewlabelResultado = new ewlabel();
            this.ewpanelAdicional = new ewpanel();
            this.ewlabelAdicional = new ewlabel();
            this.ewtablelayoutpanelLabelInfo.SuspendLayout();
            this.ewpanelTitulo.SuspendLayout();
            this.ewpanelLabel.SuspendLayout();
            this.ewpanelAdicional.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewtablelayoutpanelLabelInfo
            // 
            this.ewtablelayoutpanelLabelInfo.ColumnCount = 3;
            this.ewtablelayoutpanelLabelInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.ewtablelayoutpanelLabelInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
            this.ewtablelayoutpanelLabelInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            this.ewtablelayoutpanelLabelInfo.Controls.Add(this.ewpanelTitulo, 0, 0);
            this.ewtablelayoutpanelLabelInfo.Controls.Add(this.ewpanelLabel, 1, 0);
            this.ewtablelayoutpanelLabelInfo.Controls.Add(this.ewpanelAdicional, 2, 0);
            this.ewtablelayoutpanelLabelInfo.Dock = DockStyle.Fill;
            this.ewtablelayoutpanelLabelInfo.Font = new Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanelLabelInfo.Location = new Point(0, 0);
            this.ewtablelayoutpanelLabelInfo.Margin = new Padding(0);
            this.ewtablelayoutpanelLabelInfo.Name = "ewtablelayoutpanelLabelInfo";
            this.ewtablelayoutpanelLabelInfo.RowCount = 1;
            this.ewtablelayoutpanelLabelInfo.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.ewtablelayoutpanelLabelInfo.Size = new Size(566, 31);
            this.ewtablelayoutpanelLabelInfo.TabIndex = 0;
            // 
            // ewpanelTitulo
            // 
            this.ewpanelTitulo.Controls.Add(this.ewlabelTitulo);
            this.ewpanelTitulo.Dock = DockStyle.Fill;
            this.ewpanelTitulo.Font = new Font("Segoe UI", 9.5F);
            this.ewpanelTitulo.Location = new Point(0, 0);
            this.ewpanelTitulo.Margin = new Padding(0);
            this.ewpanelTitulo.Name = "ewpanelTitulo";
            this.ewpanelTitulo.Size = new Size(236, 31);
            this.ewpanelTitulo.TabIndex = 2;
            // 
            // ewlabelTitulo
            // 
            this.ewlabelTitulo._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlabelTitulo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ewlabelTitulo.Font = new Font("Segoe UI", 9.5F);
            this.ewlabelTitulo.Location = new Point(6, 8);
            this.ewlabelTitulo.Name = "ewlabelTitulo";
            this.ewlabelTitulo.Size = new Size(227, 18);
            this.ewlabelTitulo.TabIndex = 0;
            this.ewlabelTitulo.Text = "Título";
            // 
            // ewpanelLabel
            // 
            this.ewpanelLabel.Controls.Add(this.ewlabelResultado);
            this.ewpanelLabel.Dock = DockStyle.Fill;
            this.ewpanelLabel.Font = new Font("Segoe UI", 9.5F);
            this.ewpanelLabel.Location = new Point(236, 0);
            this.ewpanelLabel.Margin = new Padding(0);
            this.ewpanelLabel.Name = "ewpanelLabel";
            this.ewpanelLabel.Size = new Size(200, 31);
            this.ewpanelLabel.TabIndex = 1;
            // 
            // ewlabelResultado
            // 
            this.ewlabelResultado._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlabelResultado.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ewlabelResultado.Font = new Font("Segoe UI", 9.5F);
            this.ewlabelResultado.Location = new Point(3, 7);
            this.ewlabelResultado.Name = "ewlabelResultado";
            this.ewlabelResultado.Size = new Size(194, 18);
            this.ewlabelResultado.TabIndex = 0;
            this.ewlabelResultado.Text = "Resultado";
            this.ewlabelResultado.TextAlign = ContentAlignment.TopRight;
            // 
            // ewpanelAdicional
            // 
            this.ewpanelAdicional.Controls.Add(this.ewlabelAdicional);
            this.ewpanelAdicional.Dock = DockStyle.Fill;
            this.ewpanelAdicional.Font = new Font("Segoe UI", 9.5F);
            this.ewpanelAdicional.Location = new Point(436, 0);
            this.ewpanelAdicional.Margin = new Padding(0);
            this.ewpanelAdicional.Name = "ewpanelAdicional";
            this.ewpanelAdicional.Size = new Size(130, 31);
            this.ewpanelAdicional.TabIndex = 0;
            // 
            // ewlabelAdicional
            // 
            this.ewlabelAdicional._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlabelAdicional.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ewlabelAdicional.Font = new Font("Segoe UI", 9.5F);
            this.ewlabelAdicional.Location = new Point(0, 7);
            this.ewlabelAdicional.Name = "ewlabelAdicional";
            this.ewlabelAdicional.Size = new Size(127, 23);
            this.ewlabelAdicional.TabIndex = 1;
            this.ewlabelAdicional.Text = "Adicional";
            this.ewlabelAdicional.Visible = false;
            // 
            // UserLabelResultado
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ewtablelayoutpanelLabelInfo);
            this.Name = "UserLabelResultado";
            this.Size = new Size(566, 31);
            this.ewtablelayoutpanelLabelInfo.ResumeLayout(false);
            this.ewpanelTitulo.ResumeLayout(false);
            this.ewpanelLabel.ResumeLayout(false);
            this.ewpanelAdicional.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
