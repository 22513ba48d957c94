/*
 * Range filter for regularization types built on txtFiltroBase, with txtTipoRegulari instances as
 * its from and to fields. _Init runs the base setup, then _Parametrizacion_Demorada, which sets
 * the title, the variable name and the graphic visual mode. It finally hides the labels of both
 * fields.
 */
using brinoria.txtbox.Clases;

namespace brinoria.txtbox.UserControls
{
    public class txtTipoRegulariDesdeHasta : txtFiltroBase
    {
        private System.ComponentModel.IContainer components = null;

        #region Constructor

        public txtTipoRegulariDesdeHasta()
        {
            _Init();
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one does not call _Init itself.
        /// </summary>
        public txtTipoRegulariDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
        }

        #endregion Constructor

        #region Inicializadores

        /// <summary>
        /// Función de inicialización del control
        /// </summary>
        public override void _Init()
        {
            base._Init();

            InitializeComponent();

            // Hiding the labels below depends on _oFiltroDesde and _oFiltroHasta already existing
            // at this point.
            _Parametrizacion_Demorada();

            // Los ocultamos tras meter el más y menos
            _oFiltroDesde._Esconder_Label = true;
            _oFiltroHasta._Esconder_Label = true;
        }

        #endregion Inicializadores

        public override void _InitFiltrosDesdeHasta()
        {
            _oFiltroDesde = new txtTipoRegulari();
            _oFiltroHasta = new txtTipoRegulari();
        }

        #region Configuración del filtro

        protected override void _Parametrizacion_Demorada()
        {
            // The base settings are applied first, so the title, variable and visual mode set
            // below take precedence.
            base._Parametrizacion_Demorada();

            // Estos parámetros se configuran aquí para permitir que s epueda sobreescribir su valor
            // desde fuera
            _TituloFiltro = "Regularización";
            _VariableFiltro = "TipoRegularizacion";
            _ModoVisual = ewFiltro.ModoVisual.Graficos;

          }

        #endregion Configuración del filtro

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
            components = new System.ComponentModel.Container();
        }
    }
}
