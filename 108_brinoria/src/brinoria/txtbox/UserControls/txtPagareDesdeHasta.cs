/*
 * Range filter titled Pagarés, built from two plain ewtxtcodlabel fields with no table configured.
 * The deferred parametrization gives both fields one empty custom browser table and hides their
 * browser and maintenance buttons. It also hides the filter's own list button and sets each
 * field's length to 10.
 */
using brinoria.db;
using System.Data;

namespace brinoria.txtbox.UserControls
{
    public class txtPagareDesdeHasta : txtFiltroBase
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// inicializa el filtro Desde-Hasta
        /// </summary>
        public txtPagareDesdeHasta()
        {
            _Init();
        }

        /// <summary>
        /// inicializa el filtro Desde-Hasta
        /// </summary>
        /// <param name="tlEditando"></param>
        public txtPagareDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
        }

        /// <summary>
        /// Preparar las propiedades
        /// </summary> 
        public override void _Init()
        {
            base._Init();
            InitializeComponent();
            _Parametrizacion_Demorada();
        }


        /// <summary>
        /// Inicializar los filtros
        /// </summary>
        public override void _InitFiltrosDesdeHasta()
        {
            // Generic boxes, so key, table and database are not set for them in this class.
            _oFiltroDesde = new ewtxtcodlabel();
            _oFiltroHasta = new ewtxtcodlabel();
        }

        /// <summary>
        /// Preparar los fitros cuando el control esta visual
        /// </summary> 
        protected override void _Parametrizacion_Demorada()
        {
            // Base parametrization runs first; every setting below then overrides it for the two
            // fields and the filter.
            base._Parametrizacion_Demorada();

            // One empty table, with no columns or rows, is shared by both fields as their custom
            // browser source.
            var FakeDT = new DataTable();

            _oFiltroDesde._Browser_Datatable_Personalizado = FakeDT;
            _oFiltroDesde._btBrowser.Visible = false;
            _oFiltroDesde._btMante.Visible = false;
            // Both ends get the same length of 10.
            _oFiltroDesde._Len = 10;
            _oFiltroHasta._Browser_Datatable_Personalizado = FakeDT;
            _oFiltroHasta._btBrowser.Visible = false;
            _oFiltroHasta._btMante.Visible = false;
            _oFiltroHasta._Len = 10;
            _Mostrar_Browser = false;
            _Mostrar_Mante = false;
            _MostrarBotonLista = false;


        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            _TituloFiltro = "Pagarés";
            _VariableFiltro = "Pagare";
            this.Name = "txtPagareDesdeHasta";
            ewRecuadro1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
