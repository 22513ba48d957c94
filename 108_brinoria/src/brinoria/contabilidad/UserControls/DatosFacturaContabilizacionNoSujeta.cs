// Written from its caller (DatosFacturaContabilizacion, tab "Causa op. no sujeta"): picks the cause
// of a non-subject operation (eCausaNoSujecion); the caller binds _Causa to _SIICausaNoSujeta. Its
// combo is the program's ewComboBoxCausaOperacionNoSujeta, named as 024's IVAEuropeoFactucert finds it.
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.objetos.UserControls;

namespace brinoria.contabilidad.UserControls
{
    public class DatosFacturaContabilizacionNoSujeta : UserControl
    {
        private ewPanelTitulo ewPanelTitulo;
        private ewlabel ewlabelCausa;
        private ewComboBoxCausaOperacionNoSujeta ewComboCausa;
        private bool _lReadOnly;

        /// <summary>
        /// Raised when the chosen cause changes, so a binding on _Causa writes it back.
        /// </summary>
        public event EventHandler _CausaChanged;

        public DatosFacturaContabilizacionNoSujeta()
        {
            InitializeComponent();

            ewComboCausa.SelectedIndexChanged += (sender, e) => _CausaChanged?.Invoke(this, EventArgs.Empty);
        }

        public int _Causa
        {
            get { return ewComboCausa.SelectedValue == null ? (int)eCausaNoSujecion.SinDato : Convert.ToInt32(ewComboCausa.SelectedValue); }
            set { ewComboCausa.SelectedValue = value; }
        }

        public bool _ReadOnly
        {
            get { return _lReadOnly; }
            set
            {
                _lReadOnly = value;
                ewComboCausa.Enabled = !_lReadOnly;
            }
        }

        private void InitializeComponent()
        {
            this.ewPanelTitulo = new ewPanelTitulo();
            this.ewlabelCausa = new ewlabel();
            this.ewComboCausa = new ewComboBoxCausaOperacionNoSujeta();
            this.SuspendLayout();
            // 
            // ewPanelTitulo
            // 
            this.ewPanelTitulo._Titulo = "Causa de la operación no sujeta";
            this.ewPanelTitulo.Dock = DockStyle.Top;
            this.ewPanelTitulo.Name = "ewPanelTitulo";
            this.ewPanelTitulo.Size = new System.Drawing.Size(610, 26);
            this.ewPanelTitulo.TabIndex = 0;
            this.ewPanelTitulo.TabStop = false;
            // 
            // ewlabelCausa
            // 
            this.ewlabelCausa.AutoSize = true;
            this.ewlabelCausa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelCausa.Location = new System.Drawing.Point(10, 40);
            this.ewlabelCausa.Name = "ewlabelCausa";
            this.ewlabelCausa.TabIndex = 1;
            this.ewlabelCausa.Text = "Causa";
            // 
            // ewComboCausa
            // 
            this.ewComboCausa.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewComboCausa.Location = new System.Drawing.Point(90, 36);
            this.ewComboCausa.Name = "ewComboCausaOperacionNoSujeta";
            this.ewComboCausa.Size = new System.Drawing.Size(400, 25);
            this.ewComboCausa.TabIndex = 2;
            // 
            // DatosFacturaContabilizacionNoSujeta
            // 
            this.Controls.Add(this.ewComboCausa);
            this.Controls.Add(this.ewlabelCausa);
            this.Controls.Add(this.ewPanelTitulo);
            this.Name = "DatosFacturaContabilizacionNoSujeta";
            this.Size = new System.Drawing.Size(610, 120);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
