// Written from its caller (frmArqueo.btArqueoCaja_Click): the cash count of the till. The user
// keys in how many coins and notes of each denomination are in the drawer; _Total is their sum,
// which the caller shows as the keyed-in amount when the dialog ends with OK.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul.Forms;

namespace brinoria.tpv.Forms
{
    public class frmArqueoContarDinero : FormSatelite
    {
        private static readonly decimal[] _aValores = { 500m, 200m, 100m, 50m, 20m, 10m, 5m, 2m, 1m, 0.50m, 0.20m, 0.10m, 0.05m, 0.02m, 0.01m };
        private DataGridView gridDinero;
        private DataTable _dtDinero;

        /// <summary>Sum of every denomination times its count.</summary>
        public decimal _Total
        {
            get
            {
                decimal lnTotal = 0m;
                foreach (DataRow ldr in _dtDinero.Rows)
                {
                    lnTotal += Convert.ToDecimal(ldr["valor"]) * (ldr["cantidad"] == DBNull.Value ? 0 : Convert.ToInt32(ldr["cantidad"]));
                }
                return lnTotal;
            }
        }

        public frmArqueoContarDinero()
        {
            InitializeComponent();
            if (!this.DesignMode)
            {
                _Pantalla = "ARQUEO_CONTAR";
                _MostrarCrearAccesoDirecto = false;
                _MostrarAccesoFavoritos = false;
            }
        }

        private void InitializeComponent()
        {
            _dtDinero = new DataTable("Dinero");
            _dtDinero.Columns.Add("valor", typeof(decimal));
            _dtDinero.Columns.Add("cantidad", typeof(int));
            foreach (decimal lnValor in _aValores)
            {
                _dtDinero.Rows.Add(lnValor, 0);
            }

            this.gridDinero = new DataGridView();
            this.SuspendLayout();
            // 
            // gridDinero
            // 
            this.gridDinero.AllowUserToAddRows = false;
            this.gridDinero.AllowUserToDeleteRows = false;
            this.gridDinero.Location = new Point(7, 7);
            this.gridDinero.Name = "gridDinero";
            this.gridDinero.Size = new Size(263, 360);
            this.gridDinero.DataSource = _dtDinero;
            this.gridDinero.DataBindingComplete += (s, e) =>
            {
                this.gridDinero.Columns["valor"].HeaderText = "Valor";
                this.gridDinero.Columns["valor"].ReadOnly = true;
                this.gridDinero.Columns["cantidad"].HeaderText = "Cantidad";
            };
            // 
            // frmArqueoContarDinero
            // 
            this.ClientSize = new Size(400, 430);
            this.Controls.Add(this.gridDinero);
            this.Name = "frmArqueoContarDinero";
            this.Text = "Contar dinero";
            this.ResumeLayout(false);
        }
    }
}
