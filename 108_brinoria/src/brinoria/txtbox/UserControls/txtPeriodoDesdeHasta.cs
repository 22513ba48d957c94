/*
 * Range filter with variable Periodo whose from and to fields are txtPeriodo boxes. Its only
 * constructor forwards tlEditando to the base and then turns off _Mostrar_Mante. Unlike the
 * parameterless constructors of the sibling filters, it does not call _Init itself.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.txtbox.Clases;
using brinoria.db;

namespace brinoria.txtbox.UserControls
{
    public class txtPeriodoDesdeHasta : txtFiltroBase
    {
        private IContainer components;

        /// <summary>
        /// Inicializa el filtro Desde-Hasta
        /// </summary>
        public txtPeriodoDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
            _Mostrar_Mante = false;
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
            // Each end builds and validates against its own txtPeriodo period table.
            _oFiltroDesde = new txtPeriodo();
            _oFiltroHasta = new txtPeriodo();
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
            this.SuspendLayout();
            _VariableFiltro = "Periodo";
            this.Name = "txtPeriodoDesdeHasta";
            this.Size = new Size(354, 46);
            this.ResumeLayout(false);
        }
    }
}
