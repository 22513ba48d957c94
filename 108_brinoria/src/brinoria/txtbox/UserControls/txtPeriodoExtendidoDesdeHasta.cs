/*
 * Range filter over four-digit numeric years built from two txtPeriodoExtendido boxes. The
 * deferred parametrization gives both fields one empty browser table and hides their browser and
 * maintenance buttons along with the filter's list button. It then starts both ends at the current
 * year.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    public class txtPeriodoExtendidoDesdeHasta : txtFiltroBase
    {
        private IContainer components;

        /// <summary>
        /// inicializa el filtro Desde-Hasta
        /// </summary>
        public txtPeriodoExtendidoDesdeHasta()
        {
            // Only the parameterless constructor runs the full setup; the tlEditando one just
            // forwards to the base.
            _Init();
        }

        /// <summary>
        /// inicializa el filtro Desde-Hasta
        /// </summary>
        /// <param name="tlEditando"></param>
        public txtPeriodoExtendidoDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
        }


        public override void _Init()
        {
            base._Init();
            InitializeComponent();
            
            _Parametrizacion_Demorada();
        }

        public override void _InitFiltrosDesdeHasta()
        {
            _oFiltroDesde = new txtPeriodoExtendido();
            _oFiltroHasta = new txtPeriodoExtendido();
        }

        /// <summary>
        /// Preparar los filtros cuando el control esta visual
        /// </summary>
        protected override void _Parametrizacion_Demorada()
        {
            base._Parametrizacion_Demorada();

            // se crea un datatable fake para el browser, para que cuando se pulse el botón el evento m-to dispare el m-to correspondiente del txtCodLabel
            System.Data.DataTable FakeDT = new System.Data.DataTable();
            
            #region Propiedades del filtro desde

            _oFiltroDesde._Browser_Datatable_Personalizado = FakeDT;
            // Only the text entry stays visible on each end.
            _oFiltroDesde._btBrowser.Visible = false;
            _oFiltroDesde._btMante.Visible = false;

            #endregion

            #region Propiedades del filtro hasta

            _oFiltroHasta._Browser_Datatable_Personalizado = FakeDT;
            _oFiltroHasta._btBrowser.Visible = false;
            _oFiltroHasta._btMante.Visible = false;

            #endregion

            _Mostrar_Browser = false;
            _Mostrar_Mante = false;

            _MostrarBotonLista = false;

            // Both bounds default to the current year as a four-digit string, so the range starts
            // out covering just this year.
            _Desde = Convert.ToString(DateTime.Now.Year);
            _Hasta = Convert.ToString(DateTime.Now.Year);
            // Pushed into each field's code as well, so both boxes start with the same value as
            // the bounds.
            _oFiltroDesde._Codigo = _Desde;
            _oFiltroHasta._Codigo = _Hasta;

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
            _TituloFiltro = "PeriodoExtendido";
            _VariableFiltro = "PeriodoExtendido";
            this.Name = "txtPeriodoExtendidoDesdeHasta";
            ewRecuadro1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
