using System;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
    /// <summary>
    /// Written from its caller (btGraficasComparativas: new frmGraficasComparativas()._ShowDialog())
    /// and its sibling VerComparativo: the comparison charts in a modal window, the charts panel
    /// of brinoria.graficas loaded when the window opens.
    /// </summary>
    public class frmGraficasComparativas : FormBase
    {
        private brinoria.graficas.Objetos.cntPrincipal cntPrincipal1;
        private Button btnSalir;

        public frmGraficasComparativas()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            cntPrincipal1.cargar_cntPrincipal();
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.cntPrincipal1 = new brinoria.graficas.Objetos.cntPrincipal();
            this.btnSalir = new Button();
            this.SuspendLayout();
            // 
            // cntPrincipal1
            // 
            this.cntPrincipal1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.cntPrincipal1.BackColor = System.Drawing.Color.White;
            this.cntPrincipal1.Location = new System.Drawing.Point(2, 1);
            this.cntPrincipal1.Name = "cntPrincipal1";
            this.cntPrincipal1.Size = new System.Drawing.Size(705, 430);
            this.cntPrincipal1.TabIndex = 0;
            // 
            // btnSalir
            // 
            this.btnSalir.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSalir.Location = new System.Drawing.Point(632, 437);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(75, 23);
            this.btnSalir.TabIndex = 1;
            this.btnSalir.Text = "&Salir";
            this.btnSalir.UseVisualStyleBackColor = true;
            this.btnSalir.Click += new EventHandler(this.btnSalir_Click);
            // 
            // frmGraficasComparativas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(712, 464);
            this.Controls.Add(this.btnSalir);
            this.Controls.Add(this.cntPrincipal1);
            this.Name = "frmGraficasComparativas";
            this.Text = "Gráficas comparativas";
            this.ResumeLayout(false);
        }
    }
}
