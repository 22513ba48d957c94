/*
 * Range filter titled Pantalla whose from and to fields are txtPantalla boxes, so both ends check
 * and browse screen names the same way. The parameterless constructor runs _Init; the constructor
 * taking tlEditando only forwards it to the base.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    public class txtPantallaDesdeHasta : txtFiltroBase
    {
        private IContainer components;

        /// <summary>
        /// inicializa el filtro Desde-Hasta
        /// </summary>
        public txtPantallaDesdeHasta()
        {
            _Init();
        }

        /// <summary>
        /// inicializa el filtro Desde-Hasta
        /// </summary>
        /// <param name="tlEditando"></param>
        public txtPantallaDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
        }

        /// <summary>
        /// Preparar las propiedades
        /// </summary> 
        public override void _Init()
        {
            // Base setup, then the title and variable name, then the deferred parametrization.
            base._Init();
            InitializeComponent();
            _Parametrizacion_Demorada();
        }


        /// <summary>
        /// Inicializar los filtros
        /// </summary>
        public override void _InitFiltrosDesdeHasta()
        {
            _oFiltroDesde = new txtPantalla();
            _oFiltroHasta = new txtPantalla();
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
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            _TituloFiltro = "Pantalla";
            _VariableFiltro = "Pantalla";
        }

    }
}
