#define TRACE

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Filtro desde/hasta de empresas.
    /// </summary>
    public class txtEmpresaDesdeHasta : txtFiltroBase
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Constructor de un txtEmpresaDesdeHasta vacío.
        /// </summary>
        public txtEmpresaDesdeHasta()
        {
            // Only the parameterless constructor runs _Init here. The bool overload leaves
            // initialisation to the base constructor.
            _Init();
        }

        /// <summary>
        /// Constructor de un txtEmpresaDesdeHasta rellenando los datos enviados.
        /// </summary>
        public txtEmpresaDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
        }

        public override void _Init()
        {
            base._Init();
            InitializeComponent();
            // _TituloFiltro and _VariableFiltro are set in InitializeComponent before
            // _Parametrizacion_Demorada runs.
            _Parametrizacion_Demorada();
        }

        /// <summary>
        /// Cuando el filtro que se debe rellenar depende de unas empresas determinadas (como en Saldos de cuentas a fecha, en que cargamos los contadores para fecha y empresa),
        /// está función hace la inicialización de los txtFiltro con el tipo empresa. Eso nos permitirá que al pulsar la validación que nos permite filtrar por 
        /// cuentas de varias empresas, sólo muestre el mantenimiento del filtro correspondiente.
        /// </summary>
        public override void _InitFiltrosDesdeHasta()
        {
            // txtEmpresa leaves out the current company by default, so both ends turn it back on.
            _oFiltroDesde = new txtEmpresa();
            ((txtEmpresa)_oFiltroDesde)._IncluirEmpresaActual = true;

            _oFiltroHasta = new txtEmpresa();
            ((txtEmpresa)_oFiltroHasta)._IncluirEmpresaActual = true;
        }

        /// <summary>
        /// Intentionally empty. The group bounds are pushed to both boxes by the two code-changed
        /// handlers below.
        /// </summary>
        public override void _Evaluar_Valores_FiltroRelacionado()
        {
        }

        /// <summary>
        /// Both boxes get the same lower group bound. Each setter clears the company already chosen
        /// when the value changes.
        /// </summary>
        protected override void _Evaluar_CodigoCambiado_FiltroDesdeRelacionado(string tcCodigo)
        {
            ((txtEmpresa)_oFiltroDesde)._GrupoEmpresaDesde = tcCodigo;
            ((txtEmpresa)_oFiltroHasta)._GrupoEmpresaDesde = tcCodigo;
        }

        protected override void _Evaluar_CodigoCambiado_FiltroHastaRelacionado(string tcCodigo)
        {
            ((txtEmpresa)_oFiltroDesde)._GrupoEmpresaHasta = tcCodigo;
            ((txtEmpresa)_oFiltroHasta)._GrupoEmpresaHasta = tcCodigo;

            // Without an interval a single group is meant, so the lower bound is set to the same
            // code as the upper one.
            if (!_Intervalo)
            {
                ((txtEmpresa)_oFiltroDesde)._GrupoEmpresaDesde = tcCodigo;
                ((txtEmpresa)_oFiltroHasta)._GrupoEmpresaDesde = tcCodigo;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
 			_TituloFiltro = "Empresa";
			_VariableFiltro = "Empresa";
        }
    }
}
