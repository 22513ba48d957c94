// Written from its caller (frmAsientos, "Cobros en metálico"): a dialog that holds the
// AsientoCobrosEnMetalico panel for the entry it is given; Aceptar validates and saves the
// breakdown, and an entry without cash collections closes the dialog at once.
using System;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.objetos;

namespace brinoria.contabilidad
{
    public class frmAsientosCobrosEnMetalico : FormDialog
    {
        private AsientoCobrosEnMetalico asientoCobrosEnMetalico;

        public frmAsientosCobrosEnMetalico(IAsientos toAsiento)
        {
            InitializeComponent();

            // The panel looks for its form when the entry is set, so it is added first.
            asientoCobrosEnMetalico._Asiento = toAsiento;
            this._ReadOnly = ((Asientos)toAsiento)._Solo_Lectura;

            this.btDocAceptar1.OnClickInvalidate += new ewbutton.OnClickInvalidate_Handler(btDocAceptar1_OnClickInvalidate);
            this.Shown += new EventHandler(frmAsientosCobrosEnMetalico_Shown);
        }

        private void frmAsientosCobrosEnMetalico_Shown(object sender, EventArgs e)
        {
            if (!asientoCobrosEnMetalico._AsientoConCuentasMetalico)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        private void btDocAceptar1_OnClickInvalidate(ewbutton toButton, ref bool tlCancel)
        {
            if (!asientoCobrosEnMetalico._Valid() || !asientoCobrosEnMetalico._Save())
            {
                tlCancel = true;
            }
        }

        private void InitializeComponent()
        {
            this.asientoCobrosEnMetalico = new AsientoCobrosEnMetalico();
            this.SuspendLayout();
            // 
            // asientoCobrosEnMetalico
            // 
            this.asientoCobrosEnMetalico.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.asientoCobrosEnMetalico.Location = new System.Drawing.Point(9, 9);
            this.asientoCobrosEnMetalico.Name = "asientoCobrosEnMetalico";
            this.asientoCobrosEnMetalico.Size = new System.Drawing.Size(782, 452);
            this.asientoCobrosEnMetalico.TabIndex = 3;
            // 
            // frmAsientosCobrosEnMetalico
            // 
            this.ClientSize = new System.Drawing.Size(800, 520);
            this.Controls.Add(this.asientoCobrosEnMetalico);
            this.btDocAceptar1.Location = new System.Drawing.Point(546, 467);
            this.btDocCancelar1.Location = new System.Drawing.Point(671, 467);
            this.btSalir1.Location = new System.Drawing.Point(671, 467);
            this.Name = "frmAsientosCobrosEnMetalico";
            this.Text = "Desglose de cobros en metálico";
            this.ResumeLayout(false);
        }
    }
}
