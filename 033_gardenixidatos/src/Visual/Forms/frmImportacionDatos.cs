// Written from its caller (MapeoGuia's "Validar" button: new frmImportacionDatos(_PlantillaDatos,
// true).ShowDialog()) and from the import classes it runs. The import screen of the other version
// is not in the tree; this holds what that caller opens: the guide's stored sample file read
// through the guide's own field definitions (CargarDatos, as MapeoGuia's preview of a stored guide
// does), whose malformed rows CargarDatos reports, with the rows it read shown in a grid. Accepting
// imports those rows with the import class of the guide's kind (PLINTER_C.TIPO), which runs in its
// constructor in the guide's mode (PLINTER_C.MODO: 0 inserts, 2 updates, 1 both) and reports on
// this screen's progress bar (and status label, for the budget accounts).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

using gardenix.idatos.Negocio.Clases;
using gardenix.idatos.Negocio.Mantes;

using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.ewbase;

namespace gardenix.idatos.Visual.Forms
{
    public partial class frmImportacionDatos : FormDialog
    {
        private readonly plinter_c _oPlantillaDatos;
        private readonly bool _lValidar;
        private string _cFichero = string.Empty;
        private List<CargarDatos.stInfoFields> _lstInfoFields = new List<CargarDatos.stInfoFields>();
        private DataTable _dtCSV = new DataTable();
        private DataTable _dtCSVLines = new DataTable();

        public frmImportacionDatos(plinter_c toPlantillaDatos, bool tlValidar)
        {
            InitializeComponent();
            _oPlantillaDatos = toPlantillaDatos;
            _lValidar = tlValidar;
            this.Load += new EventHandler(this.frmImportacionDatos_Load);
            this.btDocAceptar1.Click += new EventHandler(this.btDocAceptar1_Click);
        }

        private void frmImportacionDatos_Load(object sender, EventArgs e)
        {
            if (this.DesignMode || !_lValidar)
                return;

            string lcCodigo = _oPlantillaDatos._Codigo.Trim();
            _cFichero = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")),
                @"MODULOS\IDATOS\GUIAS\" + GrupoEmpresa._CodigoGrupoActual() + @"\" + lcCodigo + @"\Ficheromuestra\", _oPlantillaDatos._Muestra);
            this.Text = "Validar fichero de muestra - " + lcCodigo;

            List<string> _lisLineasGrid = new List<string>();
            DataTable dtGrid = new DataTable();

            CargarDatos tcgCargaDatos = new CargarDatos();
            tcgCargaDatos.revisarCamposAmpliablesGuia(lcCodigo);
            tcgCargaDatos.instanciarPlinter_d(lcCodigo);
            tcgCargaDatos.cargarPlantilla(_lstInfoFields, _lisLineasGrid, dtGrid, lcCodigo);

            _dtCSV = new CargarDatos().leerFichero(_cFichero, dtGrid, lcCodigo, _lstInfoFields, ref _dtCSVLines);
            ewgridDatos.DataSource = _dtCSV;
        }

        /// <summary>
        /// The import step: the rows read go to the import class of the guide's kind. The kinds
        /// whose import classes are not in this build (articles, inventory entries, supplier
        /// prices) are refused.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            string lcCodigo = _oPlantillaDatos._Codigo.Trim();
            int lnModo = _oPlantillaDatos._MODO;
            switch ((TipoPlantilla)_oPlantillaDatos._TIPO)
            {
                case TipoPlantilla.Clientes:
                    new ImportacionClientes(_dtCSV, lcCodigo, _lstInfoFields, _dtCSVLines, _cFichero, lnModo, ewprogressbarImportacion);
                    break;
                case TipoPlantilla.Proveedores:
                    new ImportacionProveedores(_dtCSV, lcCodigo, _lstInfoFields, _dtCSVLines, _cFichero, lnModo, ewprogressbarImportacion);
                    break;
                case TipoPlantilla.CuentasContablesSaldos:
                    new ImportacionCtasContables(_dtCSV, lcCodigo, _lstInfoFields, _dtCSVLines, _cFichero, lnModo, ewprogressbarImportacion);
                    break;
                case TipoPlantilla.ContabilidadPresupuestaria:
                    new ImportacionContaPresup(_dtCSV, lcCodigo, _lstInfoFields, _dtCSVLines, _cFichero, lnModo, ewprogressbarImportacion, toolStripStatusLabelImportacion);
                    break;
                default:
                    FUNCTIONS._MessageBox("No se pueden importar guías de " + FUNCTIONS._GetEnumDescription((TipoPlantilla)_oPlantillaDatos._TIPO) + ".",
                        "Importación de datos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.DialogResult = DialogResult.None;
                    break;
            }
        }
    }
}
