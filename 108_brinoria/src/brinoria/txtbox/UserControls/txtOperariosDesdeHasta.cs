/*
 * Range filter over operators whose from and to fields are txtOperario boxes. _Init runs the base
 * setup and sets the title and variable name to Operario. It then runs the deferred
 * parametrization and, as its last step, hides the label of both fields.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    public class txtOperariosDesdeHasta : txtFiltroBase
    {
        private IContainer components;

        /// <summary>
        /// inicializa el filtro Desde-Hasta
        /// </summary>
        public txtOperariosDesdeHasta()
        {
            // Only the parameterless constructor runs the full setup; the one taking tlEditando
            // just forwards it to the base.
            _Init();
        }

        /// <summary>
        /// inicializa el filtro Desde-Hasta
        /// </summary>
        /// <param name="tlEditando"></param>
        public txtOperariosDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
        }


        public override void _Init()
        {
            base._Init();
            InitializeComponent();

            _Parametrizacion_Demorada();
            // Hidden after _Parametrizacion_Demorada, so this is the last setting applied to the
            // labels in _Init.
            _oFiltroDesde._Esconder_Label = true;
            _oFiltroHasta._Esconder_Label = true;
        }

        public override void _InitFiltrosDesdeHasta()
        {
            _oFiltroDesde = new txtOperario();
            _oFiltroHasta = new txtOperario();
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
            _TituloFiltro = "Operario";
            _VariableFiltro = "Operario";
            this.Name = "txtOperariosDesdeHasta";
            ewRecuadro1.ResumeLayout(false);
            ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
