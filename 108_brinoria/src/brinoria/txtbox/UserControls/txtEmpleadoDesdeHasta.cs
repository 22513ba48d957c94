/*
 * Builds an employee range filter on txtFiltroBase, with a txtEmpleado box at each end, titled
 * Empleados and stored under the variable Empleado. It attaches no handlers of its own, so the
 * base class supplies all the filtering behaviour.
 */
using System.ComponentModel;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Control que representa un filtro de Empleados
    /// </summary>
    public class txtEmpleadoDesdeHasta : txtFiltroBase
    {
        private System.ComponentModel.IContainer components;

        public txtEmpleadoDesdeHasta()
        {
            _Init();
        }

        /// <summary>
        /// A call with no arguments binds to the parameterless constructor, which runs _Init. This
        /// one only passes the editing flag to the base.
        /// </summary>
        public txtEmpleadoDesdeHasta(bool tlEditando = false) : base(tlEditando) { }

        /// <summary>
        /// Inicializa el control
        /// </summary>
        public override void _Init()
        {
            base._Init();

            InitializeComponent();
            _Parametrizacion_Demorada();
        }

        public override void _InitFiltrosDesdeHasta()
        {
            // Each end is a full employee lookup box.
            _oFiltroDesde = new txtEmpleado();
            _oFiltroHasta = new txtEmpleado();
        }

       #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes 
        private void InitializeComponent()
        {
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _TituloFiltro
            // 
            this._TituloFiltro = "Empleados";
            _VariableFiltro = "Empleado";
            // 
            // txtEmpleadoDesdeHasta
            // 
            this.Name = "txtEmpleadoDesdeHasta";
            // 
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion Código generado por el Diseñador de componentes
        #endregion
    }
}
