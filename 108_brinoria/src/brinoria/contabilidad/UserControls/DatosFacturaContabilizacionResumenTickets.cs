// Written from its caller (DatosFacturaContabilizacion, tab "Factura resumen tickets"): the first
// and last ticket numbers that a ticket-summary invoice covers, bound to _SIINumIni and _SIINumFin
// of the additional invoice data; both are required.
using System.Windows.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;

namespace brinoria.contabilidad.UserControls
{
    public class DatosFacturaContabilizacionResumenTickets : UserControl
    {
        private ewPanelTitulo ewPanelTitulo;
        private ewlabel ewlabelNumIni;
        private ewtextbox ewtextboxNumIni;
        private ewlabel ewlabelNumFin;
        private ewtextbox ewtextboxNumFin;
        private bool _lReadOnly;
        private IDatosAdicionalesFactura _oDatosAdicionalesFactura;

        public DatosFacturaContabilizacionResumenTickets()
        {
            InitializeComponent();
        }

        public IDatosAdicionalesFactura _DatosAdicionalesFactura
        {
            get { return _oDatosAdicionalesFactura; }
            set
            {
                _oDatosAdicionalesFactura = value;
                ewtextboxNumIni.__BindearControl("Text", _oDatosAdicionalesFactura, "_SIINumIni");
                ewtextboxNumFin.__BindearControl("Text", _oDatosAdicionalesFactura, "_SIINumFin");
            }
        }

        public bool _ReadOnly
        {
            get { return _lReadOnly; }
            set
            {
                _lReadOnly = value;
                ewtextboxNumIni.ReadOnly = _lReadOnly;
                ewtextboxNumFin.ReadOnly = _lReadOnly;
            }
        }

        public bool _Valid()
        {
            if (_oDatosAdicionalesFactura == null)
                return true;

            if (string.IsNullOrWhiteSpace(_oDatosAdicionalesFactura._SIINumIni) || string.IsNullOrWhiteSpace(_oDatosAdicionalesFactura._SIINumFin))
            {
                FUNCTIONS._MessageBox("Es obligatorio informar el número del primer y del último ticket.", "Datos adicionales de facturas/SII", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return false;
            }
            return true;
        }

        private void InitializeComponent()
        {
            this.ewPanelTitulo = new ewPanelTitulo();
            this.ewlabelNumIni = new ewlabel();
            this.ewtextboxNumIni = new ewtextbox();
            this.ewlabelNumFin = new ewlabel();
            this.ewtextboxNumFin = new ewtextbox();
            this.SuspendLayout();
            // 
            // ewPanelTitulo
            // 
            this.ewPanelTitulo._Titulo = "Factura resumen de tickets";
            this.ewPanelTitulo.Dock = DockStyle.Top;
            this.ewPanelTitulo.Name = "ewPanelTitulo";
            this.ewPanelTitulo.Size = new System.Drawing.Size(610, 26);
            this.ewPanelTitulo.TabIndex = 0;
            this.ewPanelTitulo.TabStop = false;
            // 
            // ewlabelNumIni
            // 
            this.ewlabelNumIni.AutoSize = true;
            this.ewlabelNumIni.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelNumIni.Location = new System.Drawing.Point(10, 40);
            this.ewlabelNumIni.Name = "ewlabelNumIni";
            this.ewlabelNumIni.TabIndex = 1;
            this.ewlabelNumIni.Text = "Primer ticket";
            // 
            // ewtextboxNumIni
            // 
            this.ewtextboxNumIni.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewtextboxNumIni.Location = new System.Drawing.Point(130, 36);
            this.ewtextboxNumIni.MaxLength = 60;
            this.ewtextboxNumIni.Name = "ewtextboxNumIni";
            this.ewtextboxNumIni.Size = new System.Drawing.Size(250, 25);
            this.ewtextboxNumIni.TabIndex = 2;
            // 
            // ewlabelNumFin
            // 
            this.ewlabelNumFin.AutoSize = true;
            this.ewlabelNumFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelNumFin.Location = new System.Drawing.Point(10, 72);
            this.ewlabelNumFin.Name = "ewlabelNumFin";
            this.ewlabelNumFin.TabIndex = 3;
            this.ewlabelNumFin.Text = "Último ticket";
            // 
            // ewtextboxNumFin
            // 
            this.ewtextboxNumFin.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewtextboxNumFin.Location = new System.Drawing.Point(130, 68);
            this.ewtextboxNumFin.MaxLength = 60;
            this.ewtextboxNumFin.Name = "ewtextboxNumFin";
            this.ewtextboxNumFin.Size = new System.Drawing.Size(250, 25);
            this.ewtextboxNumFin.TabIndex = 4;
            // 
            // DatosFacturaContabilizacionResumenTickets
            // 
            this.Controls.Add(this.ewtextboxNumFin);
            this.Controls.Add(this.ewlabelNumFin);
            this.Controls.Add(this.ewtextboxNumIni);
            this.Controls.Add(this.ewlabelNumIni);
            this.Controls.Add(this.ewPanelTitulo);
            this.Name = "DatosFacturaContabilizacionResumenTickets";
            this.Size = new System.Drawing.Size(610, 120);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
