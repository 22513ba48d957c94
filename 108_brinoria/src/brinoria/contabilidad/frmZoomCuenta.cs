// Written from its caller, ZoomCuenta._Show(), which sets ZoomCuenta, shows the dialog and reads
// DialogResult. The dialog shows what ZoomCuenta gathers for the entry line: the account with its
// balance, the line's amounts, the invoice and VAT-book data (CargarDatosFactura), the third
// party (CargarDatosTercero) and the counter-accounts (ObtenerContrapartidas).
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.objetos;

namespace brinoria.contabilidad
{
    public class frmZoomCuenta : FormDialog
    {
        private ewlabel lblDatos;
        private ewlabel lblContrapartidas;
        private DataGridView gridContrapartidas;

        public frmZoomCuenta()
        {
            InitializeComponent();
            _MostrarCrearAccesoDirecto = false;
            _MostrarAccesoFavoritos = false;
        }

        /// <summary>Datos de la línea de asiento que se muestran.</summary>
        public ZoomCuenta ZoomCuenta { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (ZoomCuenta == null || ZoomCuenta._AsientoLinea == null)
                return;

            ZoomCuenta.CargarDatosFactura();
            ZoomCuenta.CargarDatosTercero();

            interficies.IAsientosLinea loLinea = ZoomCuenta._AsientoLinea;
            StringBuilder loTexto = new StringBuilder();
            loTexto.AppendLine("Cuenta: " + loLinea._Cuenta.Trim() + " - " + Convert.ToString(loLinea._oCuenta._Nombre).Trim());
            loTexto.AppendLine("Saldo de la cuenta: " + ZoomCuenta.SaldoCuentaContable.ToString("N2"));
            loTexto.AppendLine("Concepto: " + Convert.ToString(loLinea._Definicion).Trim());
            loTexto.AppendLine("Debe: " + ZoomCuenta.Debe.ToString("N2") + "    Haber: " + ZoomCuenta.Haber.ToString("N2"));
            if (ZoomCuenta.DebeDivisa != 0 || ZoomCuenta.HaberDivisa != 0)
                loTexto.AppendLine("Debe divisa: " + ZoomCuenta.DebeDivisa.ToString("N2") + "    Haber divisa: " + ZoomCuenta.HaberDivisa.ToString("N2"));
            if (!string.IsNullOrWhiteSpace(ZoomCuenta.FacturaNumero))
                loTexto.AppendLine("Factura: " + (string.IsNullOrWhiteSpace(ZoomCuenta.FacturaSerie) ? "" : ZoomCuenta.FacturaSerie.Trim() + "/") + ZoomCuenta.FacturaNumero.Trim());
            if (ZoomCuenta.TipoLibro != 0)
                loTexto.AppendLine("Base imponible: " + ZoomCuenta.BaseImponible.ToString("N2") + "    % IVA: " + ZoomCuenta.TpcIVA.ToString("N2") + "    % Recargo: " + ZoomCuenta.TpcRecargo.ToString("N2"));
            if (!string.IsNullOrWhiteSpace(ZoomCuenta.DNICIF) || !string.IsNullOrWhiteSpace(ZoomCuenta.RazonSocial))
                loTexto.AppendLine("NIF: " + Convert.ToString(ZoomCuenta.DNICIF).Trim() + "    Razón social: " + Convert.ToString(ZoomCuenta.RazonSocial).Trim());
            lblDatos.Text = loTexto.ToString();

            gridContrapartidas.DataSource = ZoomCuenta.ObtenerContrapartidas();
        }

        private void InitializeComponent()
        {
            this.lblDatos = new ewlabel();
            this.lblContrapartidas = new ewlabel();
            this.gridContrapartidas = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridContrapartidas)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new Point(396, 390);
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new Point(502, 390);
            // 
            // lblDatos
            // 
            this.lblDatos.Font = new Font("Segoe UI", 9.5F);
            this.lblDatos.Location = new Point(14, 14);
            this.lblDatos.Name = "lblDatos";
            this.lblDatos.Size = new Size(580, 170);
            this.lblDatos.TabIndex = 1;
            // 
            // lblContrapartidas
            // 
            this.lblContrapartidas.AutoSize = true;
            this.lblContrapartidas.Font = new Font("Segoe UI", 9.5F);
            this.lblContrapartidas.Location = new Point(14, 190);
            this.lblContrapartidas.Name = "lblContrapartidas";
            this.lblContrapartidas.TabIndex = 2;
            this.lblContrapartidas.Text = "Contrapartidas:";
            // 
            // gridContrapartidas
            // 
            this.gridContrapartidas.AllowUserToAddRows = false;
            this.gridContrapartidas.AllowUserToDeleteRows = false;
            this.gridContrapartidas.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.gridContrapartidas.BackgroundColor = SystemColors.Window;
            this.gridContrapartidas.Location = new Point(14, 212);
            this.gridContrapartidas.Name = "gridContrapartidas";
            this.gridContrapartidas.ReadOnly = true;
            this.gridContrapartidas.RowHeadersVisible = false;
            this.gridContrapartidas.Size = new Size(580, 165);
            this.gridContrapartidas.TabIndex = 3;
            // 
            // frmZoomCuenta
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(610, 446);
            this.Controls.Add(this.lblDatos);
            this.Controls.Add(this.lblContrapartidas);
            this.Controls.Add(this.gridContrapartidas);
            this.Name = "frmZoomCuenta";
            this.Text = "Zoom de cuenta";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridContrapartidas)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
