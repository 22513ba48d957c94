// Written from its caller (frmArqueo.btIVATickets_Click): the VAT breakdown of the tickets of the
// till count. It shows the table the count loaded into _dtDesg_Iva and its three totals.
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul.Forms;

namespace brinoria.tpv.Forms
{
    public class frmArqueoDesgloseIVA : FormSatelite
    {
        private DataGridView gridIva;
        private Label lblTotales;

        public ArqueoTpv _Arqueo { get; set; }

        public frmArqueoDesgloseIVA()
        {
            InitializeComponent();
            if (!this.DesignMode)
            {
                _Pantalla = "ARQUEO_IVA";
                _MostrarCrearAccesoDirecto = false;
                _MostrarAccesoFavoritos = false;
            }
            this.Shown += frmArqueoDesgloseIVA_Shown;
        }

        private void frmArqueoDesgloseIVA_Shown(object sender, EventArgs e)
        {
            if (_Arqueo == null)
            {
                return;
            }
            gridIva.DataSource = _Arqueo._dtDesg_Iva;
            lblTotales.Text = "Bases: " + _Arqueo._DesgIvaTic_TotalBases.ToString("N2") +
                              "   IVA: " + _Arqueo._DesgIvaTic_TotalIvas.ToString("N2") +
                              "   Total: " + _Arqueo._DesgIvaTic_TotalTotal.ToString("N2");
        }

        private void InitializeComponent()
        {
            this.gridIva = new DataGridView();
            this.lblTotales = new Label();
            this.SuspendLayout();
            // 
            // gridIva
            // 
            this.gridIva.AllowUserToAddRows = false;
            this.gridIva.AllowUserToDeleteRows = false;
            this.gridIva.ReadOnly = true;
            this.gridIva.Location = new Point(7, 7);
            this.gridIva.Name = "gridIva";
            this.gridIva.Size = new Size(520, 320);
            // 
            // lblTotales
            // 
            this.lblTotales.Location = new Point(7, 335);
            this.lblTotales.Name = "lblTotales";
            this.lblTotales.Size = new Size(520, 25);
            // 
            // frmArqueoDesgloseIVA
            // 
            this.ClientSize = new Size(540, 430);
            this.Controls.Add(this.gridIva);
            this.Controls.Add(this.lblTotales);
            this.Name = "frmArqueoDesgloseIVA";
            this.Text = "Desglose de IVA de tickets";
            this.ResumeLayout(false);
        }
    }
}
