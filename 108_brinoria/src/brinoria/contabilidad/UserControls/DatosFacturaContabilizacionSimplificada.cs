// Written from its caller (DatosFacturaContabilizacion, tab "Factura simplificada"): the number of
// the simplified invoice (ticket), bound to _SIINumIni of the additional invoice data; a single
// simplified invoice has no end number or the same one (see DatosFacturaContabilizacion.4), so
// only the start number is asked for, and it is required.
using System.Windows.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;

namespace brinoria.contabilidad.UserControls
{
    public class DatosFacturaContabilizacionSimplificada : UserControl
    {
        private ewPanelTitulo ewPanelTitulo;
        private ewlabel ewlabelNumero;
        private ewtextbox ewtextboxNumero;
        private bool _lReadOnly;
        private IDatosAdicionalesFactura _oDatosAdicionalesFactura;

        public DatosFacturaContabilizacionSimplificada()
        {
            InitializeComponent();
        }

        public IDatosAdicionalesFactura _DatosAdicionalesFactura
        {
            get { return _oDatosAdicionalesFactura; }
            set
            {
                _oDatosAdicionalesFactura = value;
                ewtextboxNumero.__BindearControl("Text", _oDatosAdicionalesFactura, "_SIINumIni");
            }
        }

        public bool _ReadOnly
        {
            get { return _lReadOnly; }
            set
            {
                _lReadOnly = value;
                ewtextboxNumero.ReadOnly = _lReadOnly;
            }
        }

        public bool _Valid()
        {
            if (_oDatosAdicionalesFactura == null)
                return true;

            if (string.IsNullOrWhiteSpace(_oDatosAdicionalesFactura._SIINumIni))
            {
                FUNCTIONS._MessageBox("Es obligatorio informar el número de la factura simplificada.", "Datos adicionales de facturas/SII", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return false;
            }
            return true;
        }

        private void InitializeComponent()
        {
            this.ewPanelTitulo = new ewPanelTitulo();
            this.ewlabelNumero = new ewlabel();
            this.ewtextboxNumero = new ewtextbox();
            this.SuspendLayout();
            // 
            // ewPanelTitulo
            // 
            this.ewPanelTitulo._Titulo = "Factura simplificada";
            this.ewPanelTitulo.Dock = DockStyle.Top;
            this.ewPanelTitulo.Name = "ewPanelTitulo";
            this.ewPanelTitulo.Size = new System.Drawing.Size(610, 26);
            this.ewPanelTitulo.TabIndex = 0;
            this.ewPanelTitulo.TabStop = false;
            // 
            // ewlabelNumero
            // 
            this.ewlabelNumero.AutoSize = true;
            this.ewlabelNumero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelNumero.Location = new System.Drawing.Point(10, 40);
            this.ewlabelNumero.Name = "ewlabelNumero";
            this.ewlabelNumero.TabIndex = 1;
            this.ewlabelNumero.Text = "Número";
            // 
            // ewtextboxNumero
            // 
            this.ewtextboxNumero.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewtextboxNumero.Location = new System.Drawing.Point(130, 36);
            this.ewtextboxNumero.MaxLength = 60;
            this.ewtextboxNumero.Name = "ewtextboxNumero";
            this.ewtextboxNumero.Size = new System.Drawing.Size(250, 25);
            this.ewtextboxNumero.TabIndex = 2;
            // 
            // DatosFacturaContabilizacionSimplificada
            // 
            this.Controls.Add(this.ewtextboxNumero);
            this.Controls.Add(this.ewlabelNumero);
            this.Controls.Add(this.ewPanelTitulo);
            this.Name = "DatosFacturaContabilizacionSimplificada";
            this.Size = new System.Drawing.Size(610, 120);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
