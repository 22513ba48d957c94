// Written from its caller (DatosFacturaContabilizacion, tabs "Sustitución fra. simplificada" and
// "Factura inicial pendiente devengo"): the original invoice an entry refers to and its accrual
// amounts, bound to the IDatosAdicionalesPropiedadesFacturaDevengo members. With
// _FormatoFacturaFecha the original invoice is named by number and date (a replaced simplified
// invoice), otherwise by number and year (an initial invoice pending accrual).
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;

namespace brinoria.contabilidad.UserControls
{
    public class DatosFacturaContabilizacionDevengo : UserControl
    {
        private ewPanelTitulo ewPanelTitulo;
        private ewlabel ewlabelFactura;
        private ewtextbox ewtextboxFactura;
        private ewlabel ewlabelEjercicio;
        private ewtextbox ewtextboxEjercicio;
        private ewlabel ewlabelFechaFactura;
        private ewdatetime ewdateFechaFactura;
        private ewlabel ewlabelFechaOper;
        private ewdatetime ewdateFechaOper;
        private ewlabel ewlabelBase;
        private ewnumericupdown ewnumericupdownBase;
        private ewlabel ewlabelTpcIva;
        private ewnumericupdown ewnumericupdownTpcIva;
        private ewlabel ewlabelCuota;
        private ewnumericupdown ewnumericupdownCuota;
        private ewlabel ewlabelRecargo;
        private ewnumericupdown ewnumericupdownRecargo;

        private bool _lReadOnly;
        private bool _lFormatoFacturaFecha;
        private IDatosAdicionalesPropiedadesFacturaDevengo _oDatosDevengo;

        public DatosFacturaContabilizacionDevengo()
        {
            InitializeComponent();
            if (!DesignMode)
            {
                ewMascara loMascaraImport = new ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_total);
                ewMascara loMascaraTpc = new ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_tpc);
                ConfigurarNumericUpdown(ewnumericupdownBase, loMascaraImport);
                ConfigurarNumericUpdown(ewnumericupdownTpcIva, loMascaraTpc);
                ConfigurarNumericUpdown(ewnumericupdownCuota, loMascaraImport);
                ConfigurarNumericUpdown(ewnumericupdownRecargo, loMascaraImport);
            }
            _FormatoFacturaFecha = false;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Object _Documento { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IAsientos _Asiento { get; set; }

        public string _Titulo
        {
            get { return ewPanelTitulo._Titulo; }
            set { ewPanelTitulo._Titulo = value; }
        }

        public bool _FormatoFacturaFecha
        {
            get { return _lFormatoFacturaFecha; }
            set
            {
                _lFormatoFacturaFecha = value;
                ewlabelFechaFactura.Visible = ewdateFechaFactura.Visible = _lFormatoFacturaFecha;
                ewlabelEjercicio.Visible = ewtextboxEjercicio.Visible = !_lFormatoFacturaFecha;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDatosAdicionalesPropiedadesFacturaDevengo _DatosAdicionalesPropiedadesFacturaDevengo
        {
            get { return _oDatosDevengo; }
            set
            {
                _oDatosDevengo = value;
                _Binding();
            }
        }

        public bool _ReadOnly
        {
            get { return _lReadOnly; }
            set
            {
                _lReadOnly = value;
                ewtextboxFactura.ReadOnly = _lReadOnly;
                ewtextboxEjercicio.ReadOnly = _lReadOnly;
                ewdateFechaFactura.Enabled = !_lReadOnly;
                ewdateFechaOper.Enabled = !_lReadOnly;
                ewnumericupdownBase._ReadOnly = _lReadOnly;
                ewnumericupdownTpcIva._ReadOnly = _lReadOnly;
                ewnumericupdownCuota._ReadOnly = _lReadOnly;
                ewnumericupdownRecargo._ReadOnly = _lReadOnly;
            }
        }

        private void _Binding()
        {
            if (_oDatosDevengo == null)
                return;

            ewtextboxFactura.__BindearControl("Text", _oDatosDevengo, "_SIIDevengoFraIni");
            ewtextboxEjercicio.__BindearControl("Text", _oDatosDevengo, "_SIIDevengoEjerIni");
            ewdateFechaFactura.__BindearControl("Text", _oDatosDevengo, "_SIIDevengoFechaIni");
            ewdateFechaOper.__BindearControl("Text", _oDatosDevengo, "_SIIDevengoFechaOper");
            ewnumericupdownBase.__BindearControl("Value", _oDatosDevengo, "_SIIDevengoBase");
            ewnumericupdownTpcIva.__BindearControl("Value", _oDatosDevengo, "_SIIDevengoTPCIva");
            ewnumericupdownCuota.__BindearControl("Value", _oDatosDevengo, "_SIIDevengoCuota");
            ewnumericupdownRecargo.__BindearControl("Value", _oDatosDevengo, "_SIIDevengoRecargo");
        }

        public void _ClearBindings()
        {
            foreach (Control loControl in new Control[] { ewtextboxFactura, ewtextboxEjercicio, ewdateFechaFactura, ewdateFechaOper,
                ewnumericupdownBase, ewnumericupdownTpcIva, ewnumericupdownCuota, ewnumericupdownRecargo })
            {
                loControl.DataBindings.Clear();
            }
        }

        /// <summary>
        /// For the operations that show this panel (a replaced simplified invoice, or the change to
        /// an initial invoice pending accrual) the original invoice has to be given.
        /// </summary>
        public bool _Valid(int tnOperacion)
        {
            if (_oDatosDevengo == null)
                return true;

            if ((tnOperacion == (int)eOperacionesAsientos.FacturaSustitucionSimplificada || tnOperacion == (int)eOperacionesAsientos.ModificacionFraInicialAAPP)
                && string.IsNullOrWhiteSpace(_oDatosDevengo._SIIDevengoFraIni))
            {
                FUNCTIONS._MessageBox("Es obligatorio informar la factura original.", "Datos adicionales de facturas/SII", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return false;
            }
            return true;
        }

        private static void ConfigurarNumericUpdown(NumericUpDown toNumericUpDown, ewMascara toMascara)
        {
            toNumericUpDown.DecimalPlaces = toMascara._Num_Decimales;
            toNumericUpDown.Maximum = toMascara._Rango_Max;
            toNumericUpDown.Minimum = toMascara._Rango_Min;
            toNumericUpDown.Increment = 1;
            toNumericUpDown.ThousandsSeparator = false;
            toNumericUpDown.TextAlign = HorizontalAlignment.Right;
        }

        private static void Colocar(Control toControl, string tcNombre, int tnX, int tnY, int tnAncho, int tnTab)
        {
            toControl.Name = tcNombre;
            toControl.Location = new System.Drawing.Point(tnX, tnY);
            if (tnAncho > 0)
                toControl.Size = new System.Drawing.Size(tnAncho, 25);
            toControl.TabIndex = tnTab;
            toControl.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        }

        private void InitializeComponent()
        {
            this.ewPanelTitulo = new ewPanelTitulo();
            this.ewlabelFactura = new ewlabel();
            this.ewtextboxFactura = new ewtextbox();
            this.ewlabelEjercicio = new ewlabel();
            this.ewtextboxEjercicio = new ewtextbox();
            this.ewlabelFechaFactura = new ewlabel();
            this.ewdateFechaFactura = new ewdatetime();
            this.ewlabelFechaOper = new ewlabel();
            this.ewdateFechaOper = new ewdatetime();
            this.ewlabelBase = new ewlabel();
            this.ewnumericupdownBase = new ewnumericupdown();
            this.ewlabelTpcIva = new ewlabel();
            this.ewnumericupdownTpcIva = new ewnumericupdown();
            this.ewlabelCuota = new ewlabel();
            this.ewnumericupdownCuota = new ewnumericupdown();
            this.ewlabelRecargo = new ewlabel();
            this.ewnumericupdownRecargo = new ewnumericupdown();
            this.SuspendLayout();
            // 
            // ewPanelTitulo
            // 
            this.ewPanelTitulo._Titulo = "Factura original";
            this.ewPanelTitulo.Dock = DockStyle.Top;
            this.ewPanelTitulo.Name = "ewPanelTitulo";
            this.ewPanelTitulo.Size = new System.Drawing.Size(610, 26);
            this.ewPanelTitulo.TabIndex = 0;
            this.ewPanelTitulo.TabStop = false;
            // 
            // Fields
            // 
            Colocar(this.ewlabelFactura, "ewlabelFactura", 10, 40, 0, 1);
            this.ewlabelFactura.AutoSize = true;
            this.ewlabelFactura.Text = "Factura";
            Colocar(this.ewtextboxFactura, "ewtextboxFactura", 130, 36, 160, 2);
            this.ewtextboxFactura.MaxLength = 60;
            Colocar(this.ewlabelEjercicio, "ewlabelEjercicio", 310, 40, 0, 3);
            this.ewlabelEjercicio.AutoSize = true;
            this.ewlabelEjercicio.Text = "Ejercicio";
            Colocar(this.ewtextboxEjercicio, "ewtextboxEjercicio", 420, 36, 60, 4);
            this.ewtextboxEjercicio.MaxLength = 4;
            Colocar(this.ewlabelFechaFactura, "ewlabelFechaFactura", 310, 40, 0, 5);
            this.ewlabelFechaFactura.AutoSize = true;
            this.ewlabelFechaFactura.Text = "Fecha factura";
            Colocar(this.ewdateFechaFactura, "ewdateFechaFactura", 420, 36, 120, 6);
            Colocar(this.ewlabelFechaOper, "ewlabelFechaOper", 10, 72, 0, 7);
            this.ewlabelFechaOper.AutoSize = true;
            this.ewlabelFechaOper.Text = "Fecha operación";
            Colocar(this.ewdateFechaOper, "ewdateFechaOper", 130, 68, 120, 8);
            Colocar(this.ewlabelBase, "ewlabelBase", 10, 104, 0, 9);
            this.ewlabelBase.AutoSize = true;
            this.ewlabelBase.Text = "Base imponible";
            Colocar(this.ewnumericupdownBase, "ewnumericupdownBase", 130, 100, 120, 10);
            Colocar(this.ewlabelTpcIva, "ewlabelTpcIva", 310, 104, 0, 11);
            this.ewlabelTpcIva.AutoSize = true;
            this.ewlabelTpcIva.Text = "% IVA";
            Colocar(this.ewnumericupdownTpcIva, "ewnumericupdownTpcIva", 420, 100, 80, 12);
            Colocar(this.ewlabelCuota, "ewlabelCuota", 10, 136, 0, 13);
            this.ewlabelCuota.AutoSize = true;
            this.ewlabelCuota.Text = "Cuota IVA";
            Colocar(this.ewnumericupdownCuota, "ewnumericupdownCuota", 130, 132, 120, 14);
            Colocar(this.ewlabelRecargo, "ewlabelRecargo", 310, 136, 0, 15);
            this.ewlabelRecargo.AutoSize = true;
            this.ewlabelRecargo.Text = "Recargo";
            Colocar(this.ewnumericupdownRecargo, "ewnumericupdownRecargo", 420, 132, 120, 16);
            // 
            // DatosFacturaContabilizacionDevengo
            // 
            this.Controls.AddRange(new Control[] {
                this.ewnumericupdownRecargo, this.ewlabelRecargo, this.ewnumericupdownCuota, this.ewlabelCuota,
                this.ewnumericupdownTpcIva, this.ewlabelTpcIva, this.ewnumericupdownBase, this.ewlabelBase,
                this.ewdateFechaOper, this.ewlabelFechaOper, this.ewdateFechaFactura, this.ewlabelFechaFactura,
                this.ewtextboxEjercicio, this.ewlabelEjercicio, this.ewtextboxFactura, this.ewlabelFactura,
                this.ewPanelTitulo });
            this.Name = "DatosFacturaContabilizacionDevengo";
            this.Size = new System.Drawing.Size(610, 170);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
