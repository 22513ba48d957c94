// Written from its caller (MapeoGuia's "Validar" button: new frmImportacionDatos(_PlantillaDatos,
// true).ShowDialog()). The import screen of the other version is not in the tree; this holds only
// what that caller opens: the guide's stored sample file read through the guide's own field
// definitions (CargarDatos, as MapeoGuia's preview of a stored guide does), whose malformed rows
// CargarDatos reports, with the rows it read shown in a grid. It runs no import.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

using gardenix.idatos.Negocio.Clases;
using gardenix.idatos.Negocio.Mantes;

using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.ewbase;

namespace gardenix.idatos.Visual.Forms
{
    public partial class frmImportacionDatos : FormDialog
    {
        private readonly plinter_c _oPlantillaDatos;
        private readonly bool _lValidar;

        public frmImportacionDatos(plinter_c toPlantillaDatos, bool tlValidar)
        {
            InitializeComponent();
            _oPlantillaDatos = toPlantillaDatos;
            _lValidar = tlValidar;
            this.Load += new EventHandler(this.frmImportacionDatos_Load);
        }

        private void frmImportacionDatos_Load(object sender, EventArgs e)
        {
            if (this.DesignMode || !_lValidar)
                return;

            string lcCodigo = _oPlantillaDatos._Codigo.Trim();
            string lcFichero = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")),
                @"MODULOS\IDATOS\GUIAS\" + GrupoEmpresa._CodigoGrupoActual() + @"\" + lcCodigo + @"\Ficheromuestra\", _oPlantillaDatos._Muestra);
            this.Text = "Validar fichero de muestra - " + lcCodigo;

            List<CargarDatos.stInfoFields> InfoFields = new List<CargarDatos.stInfoFields>();
            List<string> _lisLineasGrid = new List<string>();
            DataTable dtGrid = new DataTable();
            DataTable dtCSVLines = new DataTable();

            CargarDatos tcgCargaDatos = new CargarDatos();
            tcgCargaDatos.revisarCamposAmpliablesGuia(lcCodigo);
            tcgCargaDatos.instanciarPlinter_d(lcCodigo);
            tcgCargaDatos.cargarPlantilla(InfoFields, _lisLineasGrid, dtGrid, lcCodigo);

            ewgridDatos.DataSource = new CargarDatos().leerFichero(lcFichero, dtGrid, lcCodigo, InfoFields, ref dtCSVLines);
        }
    }
}
