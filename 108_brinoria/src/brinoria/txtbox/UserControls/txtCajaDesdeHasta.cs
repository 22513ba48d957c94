/*
 * A from/to range filter over cajas whose ends are txtCajasTpv controls. Besides the usual _Init
 * sequence, it redeclares four visibility switches with new. Each switch reads and writes the base
 * property unchanged, so only its designer metadata differs.
 */
using brinoria.functions;
using brinoria.enumerations;
using System.ComponentModel;

namespace brinoria.txtbox.UserControls
{
    public class txtCajaDesdeHasta : txtFiltroBase
    {
        private System.ComponentModel.IContainer components;

        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.Description("Establece la visibilidad del label DESDE")]
        public new bool _MostrarLabelDesde
        {
            // Code holding a txtFiltroBase reference reaches the base property directly, because
            // this property hides it rather than overriding it. Since this one only forwards, the
            // result is the same either way.
            get { return base._MostrarLabelDesde; }
            set { base._MostrarLabelDesde = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.Description("Establece la visibilidad del label HASTA")]
        public new bool _MostrarLabelHasta
        {
            get { return base._MostrarLabelHasta; }
            set { base._MostrarLabelHasta = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.Description("Establece la visibilidad del check Todos")]
        public new bool _MostrarCheckTodos
        {
            get { return base._MostrarCheckTodos; }
            set { base._MostrarCheckTodos = value; }
        }
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.Description("Establece la visibilidad del botón Lista")]
        public new bool _MostrarBotonLista
        {
            get { return base._MostrarBotonLista; }
            set { base._MostrarBotonLista = value; }
        }

        public txtCajaDesdeHasta() 
        {
            _Init();
        }
        /// <summary>
        /// This overload forwards tlEditando to the base and runs no _Init itself.
        /// </summary>
        public txtCajaDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
        }

        public override void _Init()
        {
            base._Init();
            InitializeComponent();
            _Parametrizacion_Demorada();
        }

        /// <summary>
        /// Both ends are new txtCajasTpv instances created separately, so each end keeps its own
        /// code.
        /// </summary>
        public override void _InitFiltrosDesdeHasta()
        {
            //0.Creamos los objetos desde y hasta. Los lanzamos como locales para que se usen en el parametrizar y si se necesitan se podrán acceder desde cada evento
            _oFiltroDesde = new txtCajasTpv();
            _oFiltroHasta = new txtCajasTpv();
        }

        #region  Usuario

        #endregion

        #region Propiedades

        #endregion  

        #region Overrides

        #endregion

        #region Codigo generado por el Diseñador de Windows Forms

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
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
			
			// 
            // txtCajaDesdeHasta
            // 
            this._TituloFiltro = "Cajas";
            this._VariableFiltro = "Caja";
            this.Name = "txtCajaDesdeHasta";
			this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
			this.ResumeLayout(false);
			
        }

        #endregion
    }
}
