/*
 * Shows and edits a branch's document series in a grid driven by the branch maintenance object
 * given to the second constructor. _Binding hands the grid to that object's series collection and
 * loads it. New rows are stamped with the branch code, and _BloquearControles switches editing on
 * or off. _ewMante must be set before binding or adding rows.
 */
using System;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.objetos;
using brinoria.ewbase;
using gardenix.offline.Negocio.Clases;
using brinoria.db;
using brinoria.empresa;
using gardenix.offline.Negocio.Clases;

namespace gardenix.offline.Visual.UserControls
{
    public partial class offlineSERIES : UserControl, brinoria.interficies.ITabMante
    {
        /// <summary>
        /// When true, _BloquearControles makes the grid read-only whatever it is asked.
        /// </summary>
        private bool _lBajaSuscripcion;
        private Empresa _oEmpresa;
        private string cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        private BotonesInformacion oBotonesInfo = new BotonesInformacion();

        public offlineSERIES()
        {
            InitializeComponent();
            mantegrid_series._Row_New_After += Mantegrid_series__Row_New_After;

            //Botones informació
            PrepararBotonesInfo();
        }

        public offlineSERIES(brinoria.ewbase.ewMante toSucursal, brinoria.formul.FormBase loForm = null)
        {
            InitializeComponent();
            _ewMante = toSucursal;
            mantegrid_series._Row_New_After += Mantegrid_series__Row_New_After;
            _oEmpresa = EW_GLOBAL._Empresa;

            //Botones informació
            PrepararBotonesInfo();
        }

        public brinoria.ewbase.ewMante _ewMante { get; set; }

        /// <summary>
        /// Gives each new line the current branch code; the row's bound item must be a
        /// SucursalSeries.Linia.
        /// </summary>
        private void Mantegrid_series__Row_New_After(DataGridViewRow tdgvRowLastInsert, bool tlInsert)
        {
            ((Negocio.Mantes.SucursalesOff.SucursalSeries.Linia)tdgvRowLastInsert.DataBoundItem)._Sucursal = _ewMante._Codigo;
        }

        public void _Binding()
        {
            // Lets the second column take the remaining width, so the grid needs at least two
            // columns here.
            mantegrid_series._Grid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // Attaches this grid only once, so later calls keep the existing grid but still reload
            // the lines.
            if (((Negocio.Mantes.SucursalesOff)_ewMante)._SucursalSeries._Grid == null)
            {
                ((Negocio.Mantes.SucursalesOff)_ewMante)._SucursalSeries._Grid = mantegrid_series;
            }
            ((Negocio.Mantes.SucursalesOff)_ewMante)._SucursalSeries._Load();
        }

        public void _BloquearControles(bool tlReadOnly)
        {
            if (_lBajaSuscripcion)
            {
                tlReadOnly = true;
            }
            mantegrid_series._ReadOnly = tlReadOnly;
        }

        private void PrepararBotonesInfo()
        {
            btInfoSucursalSeries._TextoInformacion = oBotonesInfo.BotonInfoSucursalesSeries();
        }
    }
}
