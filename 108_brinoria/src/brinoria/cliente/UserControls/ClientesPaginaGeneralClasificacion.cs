using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using brinoria.cliente.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;

namespace brinoria.cliente.UserControls
{
    public partial class ClientesPaginaGeneralClasificacion : PaginaManteBase, ITabMante, IObservable<CambioTipoCliente>, IObserver<CambioPaisCliente>
    {
        private bool _IsBinding = false;

        protected List<IObserver<CambioTipoCliente>> _lisObservadoresCambioTipoCliente = new List<IObserver<CambioTipoCliente>>();

        //************ CONSTRUCTORES ***************

        public ClientesPaginaGeneralClasificacion()
        {
            InitializeComponent();
        }

        public ClientesPaginaGeneralClasificacion(ewMante toCliente, FormBase loForm = null)
            : base()
        {
            InitializeComponent();

            // Events, the mante object and the combo source are wired only at run time, because
            // _oCliente is not available in the designer.
            if (!DesignMode)
            {
                eventosControles();

                _ewMante = toCliente;
                _oForm = loForm;

                constructorVarios();
            }
        }

        private void constructorVarios()
        {
            // Torbetro shows the single activity field; other setups show the activities grid instead.
            mantegridAjustesColumnas(mtgActividades);
            //Si es torbetro mostramos el campo de actividad de torbetro y ocultamos el de diálogo
            ewpanelActividadERP.Visible = _lTorbetro;
            ewPanelTituloActividades.Visible = !_lTorbetro;
            ewpanelActividades.Visible = !_lTorbetro;

            Cliente.Actividades loActividades = _oCliente._Actividades;

            // The grid of this page is attached to the activities collection, replacing any grid
            // set by an earlier page.
            if (loActividades._Grid != mtgActividades)
            {
                loActividades._Grid = mtgActividades;
            }

            mtgActividades._Grid.Columns["_Actividad"].Width = 100;
            mtgActividades._Grid.Columns["_Nombre"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;


            //Ajustamos el tamaño del grid para resoluciones pequeñas con dpi que hacen que se pierda el cuadro de inserción
            if (Screen.PrimaryScreen.Bounds.Height <= 900) //1792x1120 96DPI deja un espacio correcto. Pantallas más pequeñas seguirán teniendo este problema
            {
                ewpanelActividades.Height -= 40;
                mtgActividades.Height -= 40;
            }


            DataTable ltCombo = new DataTable();
            ltCombo.Columns.Add("id", typeof(int));
            ltCombo.Columns.Add("nombre", typeof(string));


            // The combo rows follow enum declaration order, and the tipo change handler relies on
            // index + 1 matching that order.
            foreach (Cliente.TipoCliente item in Enum.GetValues(typeof(Cliente.TipoCliente)))
            {
                ltCombo.Rows.Add((int)item, FUNCTIONS._GetEnumDescription(item));
            }

            ewcomboTipoCliente3005.DataSource = ltCombo;
            ewcomboTipoCliente3005.ValueMember = "id";
            ewcomboTipoCliente3005.DisplayMember = "nombre";
        }

        protected override void eventosControles()
        {
            txtRuta._Codigo_Cambiado += txtRuta__Codigo_Cambiado;
            ewcomboTipoCliente3005.SelectionChangeCommitted += ewcomboTipoCliente3005_SelectionChangeCommitted;
        }
    }
}
