// Written from its callers (frmAsientos.ShowEOS and gardenix.amortiza's frmAsientosEOSAmortiza):
// the dialog of the EOS data (estimación objetiva) of a journal entry. It shows the expense lines
// (mtgGastos) and the income lines (mtgIngresos) of the entry's working copy, each grid bound to
// a BindingList<IAsientosDatosEOS> as Asientos._LineasEOS proposes them; Aceptar copies them back
// to the entry, which saves them with itself.
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;

namespace brinoria.contabilidad
{
    public class frmAsientosEOS : frmAsientosBaseTipo
    {
        private ewlabel ewlblGastos;
        private ewlabel ewlblIngresos;
        protected Mantegrid mtgGastos;
        protected Mantegrid mtgIngresos;

        public frmAsientosEOS()
            : base()
        {
            InitializeComponent();
        }

        protected override void _Inicializar()
        {
            if (_oAsientoBind == null)
                return;

            ConfigurarGrid(mtgGastos, _oAsientoBind._LineasEOS(eTipoCuenta.GastosEOS));
            ConfigurarGrid(mtgIngresos, _oAsientoBind._LineasEOS(eTipoCuenta.IngresosEOS));
        }

        /// <summary>
        /// Borrar is the dialog's "get data": the grids are loaded again with the entry's EOS lines
        /// and the dialog stays open (061's amortisation add-on hooks the button so and reads the
        /// grids after it).
        /// </summary>
        protected override void _Delete()
        {
            _Inicializar();
        }

        protected override void _VisibleChanged()
        {
            mtgGastos._ReadOnly = _ReadOnly;
            mtgIngresos._ReadOnly = _ReadOnly;
        }

        protected override void _AceptarBindings()
        {
            base._AceptarBindings();

            if (_oAsientoBind._DatosEOS == null)
                return;

            if (_oAsiento._DatosEOS == null)
                _oAsiento._DatosEOS = new BindingList<IAsientosDatosEOS>();

            _oAsiento._ClonarEOS(_oAsientoBind._DatosEOS);
        }

        private void ConfigurarGrid(Mantegrid toMantegrid, BindingList<IAsientosDatosEOS> toLineas)
        {
            ewMascara loMascaraPorcen = new ewMascara(KeyDiccionarioMascara.wc_tpc);

            toMantegrid._Grid.Columns.Clear();
            toMantegrid._Grid.AutoGenerateColumns = false;
            toMantegrid._Grid.AllowUserToAddRows = false;
            toMantegrid._Grid.AllowUserToDeleteRows = false;
            toMantegrid._MostrarBrowMante = false;
            toMantegrid._Grid.DataSource = toLineas;

            AgregarColumnaTexto(toMantegrid, "Factura", "_Factura", "Factura", 90, true);
            AgregarColumnaTexto(toMantegrid, "Cuenta", "_Cuenta", "Cuenta", 90, true);
            AgregarColumnaTexto(toMantegrid, "NombreCuenta", "_NombreCuenta", "Nombre", 160, true);
            AgregarColumnaTexto(toMantegrid, "Concepto", "_Concepto", "Concepto", 70, true);
            AgregarColumnaTexto(toMantegrid, "NombreConcepto", "_NombreConcepto", "Nombre concepto", 160, true);
            AgregarColumnaNumero(toMantegrid, "BaseImponible", "_BaseImponible", "Base imponible", _oMascaraImport, true);
            AgregarColumnaTexto(toMantegrid, "CodigoIVA", "_CodigoIVA", "IVA", 45, true);
            AgregarColumnaNumero(toMantegrid, "TpcIVA", "_TpcIVA", "% IVA", loMascaraPorcen, true);
            AgregarColumnaNumero(toMantegrid, "CuotaIVA", "_CuotaIVA", "Cuota IVA", _oMascaraImport, true);
            AgregarColumnaNumero(toMantegrid, "TpcRecargo", "_TpcRecargo", "% Rec.", loMascaraPorcen, true);
            AgregarColumnaNumero(toMantegrid, "CuotaRecargo", "_CuotaRecargo", "Cuota rec.", _oMascaraImport, true);
            AgregarColumnaNumero(toMantegrid, "BaseImponibleDeducible", "_BaseImponibleDeducible", "B.I. deducible", _oMascaraImport, _ReadOnly);
            AgregarColumnaNumero(toMantegrid, "BaseImponibleNoDeducible", "_BaseImponibleNoDeducible", "B.I. no deducible", _oMascaraImport, _ReadOnly);
            AgregarColumnaTexto(toMantegrid, "ClaveIdentificacionBien", "_ClaveIdentificacionBien", "Clave bien", 90, _ReadOnly);

            toMantegrid._ReadOnly = _ReadOnly;
        }

        private static void AgregarColumnaTexto(Mantegrid toMantegrid, string tcNombre, string tcPropiedad, string tcTitulo, int tnAncho, bool tlSoloLectura)
        {
            toMantegrid._Grid.Columns.Add(new ewDataGridViewTextBoxColumn
            {
                Name = tcNombre,
                DataPropertyName = tcPropiedad,
                HeaderText = tcTitulo,
                ValueType = typeof(string),
                Width = tnAncho,
                Visible = true,
                _NoParar = tlSoloLectura,
                ReadOnly = tlSoloLectura
            });
        }

        private static void AgregarColumnaNumero(Mantegrid toMantegrid, string tcNombre, string tcPropiedad, string tcTitulo, ewMascara toMascara, bool tlSoloLectura)
        {
            var loColumna = new DataGridViewNumericUpDownColumn
            {
                Name = tcNombre,
                DataPropertyName = tcPropiedad,
                HeaderText = tcTitulo,
                ValueType = typeof(decimal),
                Width = 90,
                Visible = true,
                _NoParar = tlSoloLectura,
                ReadOnly = tlSoloLectura,
                DecimalPlaces = toMascara._Num_Decimales,
                Maximum = toMascara._Rango_Max,
                Minimum = toMascara._Rango_Min,
                Increment = decimal.One,
                ThousandsSeparator = false
            };
            loColumna.DefaultCellStyle.Format = toMascara._Mascara_Net;
            loColumna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            toMantegrid._Grid.Columns.Add(loColumna);
        }

        private void InitializeComponent()
        {
            this.ewlblGastos = new ewlabel();
            this.ewlblIngresos = new ewlabel();
            this.mtgGastos = new Mantegrid();
            this.mtgIngresos = new Mantegrid();
            this.SuspendLayout();
            // 
            // ewlblGastos
            // 
            this.ewlblGastos.AutoSize = true;
            this.ewlblGastos.Location = new System.Drawing.Point(12, 9);
            this.ewlblGastos.Name = "ewlblGastos";
            this.ewlblGastos.Text = "Gastos";
            // 
            // mtgGastos
            // 
            this.mtgGastos.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mtgGastos.Location = new System.Drawing.Point(12, 30);
            this.mtgGastos.Name = "mtgGastos";
            this.mtgGastos.Size = new System.Drawing.Size(976, 220);
            this.mtgGastos.TabIndex = 3;
            // 
            // ewlblIngresos
            // 
            this.ewlblIngresos.AutoSize = true;
            this.ewlblIngresos.Location = new System.Drawing.Point(12, 260);
            this.ewlblIngresos.Name = "ewlblIngresos";
            this.ewlblIngresos.Text = "Ingresos";
            // 
            // mtgIngresos
            // 
            this.mtgIngresos.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mtgIngresos.Location = new System.Drawing.Point(12, 281);
            this.mtgIngresos.Name = "mtgIngresos";
            this.mtgIngresos.Size = new System.Drawing.Size(976, 220);
            this.mtgIngresos.TabIndex = 4;
            // 
            // frmAsientosEOS
            // 
            this.ClientSize = new System.Drawing.Size(1000, 570);
            this.Controls.Add(this.ewlblGastos);
            this.Controls.Add(this.mtgGastos);
            this.Controls.Add(this.ewlblIngresos);
            this.Controls.Add(this.mtgIngresos);
            this.btBorrar.Location = new System.Drawing.Point(12, 515);
            this.btDocAceptar1.Location = new System.Drawing.Point(743, 515);
            this.btDocCancelar1.Location = new System.Drawing.Point(868, 515);
            this.btSalir1.Location = new System.Drawing.Point(868, 515);
            this.Name = "frmAsientosEOS";
            this.Text = "Datos EOS";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
