/*
 * A from/to filter over families. The base filter class calls _InitFiltrosDesdeHasta to create the
 * two txtFamilia controls, and it calls _New to get a fresh filter of the same type.
 */
#define TRACE

using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Filtro desde/hasta de familias.
    /// </summary>
    public class txtFamiliaDesdeHasta : txtFiltroBase
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Constructor de un txtFamiliaDesdeHasta vacío.
        /// </summary>
        public txtFamiliaDesdeHasta()
        {
            // The boolean constructor does not call _Init itself, so only this constructor runs
            // the full setup.
            _Init();
        }

        /// <summary>
        /// Constructor de un txtFamiliaDesdeHasta rellenando los datos enviados.
        /// </summary>
        public txtFamiliaDesdeHasta(bool tlEditando = false) : base(tlEditando)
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
            _oFiltroDesde = new txtFamilia();
            _oFiltroHasta = new txtFamilia();
        }

        public override txtFiltroBase _New()
        {
            // With no argument, C# picks the parameterless constructor here, so the new filter
            // runs _Init.
            return new txtFamiliaDesdeHasta();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while the title and filter variable are set, so the control is laid
        /// out only once.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            this._TituloFiltro = "Familia";
            this._VariableFiltro = "Familia";
            // 
            // txtFamiliaDesdeHasta
            // 
            this.Name = "txtFamiliaDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
