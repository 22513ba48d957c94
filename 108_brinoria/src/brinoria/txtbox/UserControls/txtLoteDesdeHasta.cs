/*
 * Range filter over lot codes. Two txtLote boxes hold the "from" and "to" ends, and
 * _InitFiltrosDesdeHasta creates them. The parameterless constructor runs _Init, which does the
 * base setup and sets the designer titles. It then calls _Parametrizacion_Demorada, which gives
 * both boxes one shared empty DataTable as their browser source and hides their browse and
 * maintenance buttons and the control's own list buttons.
 */
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using brinoria.db;
using brinoria.interficies;
using brinoria.functions;
using brinoria.global;

namespace brinoria.txtbox.UserControls
{
	public class txtLoteDesdeHasta : txtFiltroBase
	{
        private System.ComponentModel.IContainer components;

        #region Métodos generados por el Diseñador de componentes
        public txtLoteDesdeHasta()
        {
            _Init();
        }
        /// <summary>
        /// Passes the editing flag to the base and does not run _Init here.
        /// </summary>
        public txtLoteDesdeHasta(bool tlEditando = false)
            : base(tlEditando)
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
            _oFiltroDesde = new txtLote();
            _oFiltroHasta = new txtLote();
        }
        #endregion
        #region Parametrización demorada
        /// <summary>
        /// Dereferences _oFiltroDesde and _oFiltroHasta, so both boxes must already exist when this
        /// runs.
        /// </summary>
        protected override void _Parametrizacion_Demorada()
        {
            base._Parametrizacion_Demorada();

            // Both boxes get this same table instance.
            DataTable oDatatable = new DataTable();
            _oFiltroDesde._Browser_Datatable_Personalizado = oDatatable;
            _oFiltroDesde._btBrowser.Visible = false;
            _oFiltroDesde._btMante.Visible = false;
            _oFiltroHasta._Browser_Datatable_Personalizado = oDatatable;
            _oFiltroHasta._btBrowser.Visible = false;
            _oFiltroHasta._btMante.Visible = false;
            _Mostrar_Browser = false;
            _Mostrar_Mante = false;
            _MostrarBotonLista = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtLoteDesdeHasta
            // 
            this._TituloFiltro = "Lote";
            this._VariableFiltro = "Lote";
            this.Name = "txtLoteDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }

}
