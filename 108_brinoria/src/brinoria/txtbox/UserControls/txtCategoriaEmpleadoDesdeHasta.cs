/*
 * Builds a from/to range filter over employee categories, giving each end its own
 * txtCategoriaEmpleado box and naming the filter variable CategoriaEmpleado.
 */
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.txtbox;

namespace brinoria.txtbox.UserControls
{
    public class txtCategoriaEmpleadoDesdeHasta : txtFiltroBase
    {
        private System.ComponentModel.IContainer components;

        public txtCategoriaEmpleadoDesdeHasta()
        {
            this._Init();
        }

        /// <summary>
        /// This overload passes the editing flag to the base and does not call _Init itself.
        /// </summary>
        public txtCategoriaEmpleadoDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
        }

        public override void _Init()
        {
            base._Init();

            // InitializeComponent uses ewRecuadro1, so it runs only after base._Init.
            this.InitializeComponent();

            this._Parametrizacion_Demorada();
        }

        public override void _InitFiltrosDesdeHasta()
        {
            // Two separate instances, so the lower and upper bounds keep their own codes.
            this._oFiltroDesde = new txtCategoriaEmpleado();
            this._oFiltroHasta = new txtCategoriaEmpleado();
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
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _TituloFiltro
            // 
            this._TituloFiltro = "Categorías de empleado";
            // 
            // _VariableFiltro
            // 
            this._VariableFiltro = "CategoriaEmpleado";
            // 
            // txtCategoriaEmpleadoDesdeHasta
            // 
            this.Name = "txtCategoriaEmpleadoDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
