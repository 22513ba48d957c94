using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Define el txt de códigos desde/hasta con rango visible para terminales
    /// </summary>
    public class txtTerminalDesdeHasta : txtFiltroBase
    {
        /// <summary>
        /// Contenedor de componentes
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Constructor generico del objeto terminal desde hasta
        /// </summary>
        /// <param name="tlEditando"></param>
        public txtTerminalDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
            // These are set in the constructor so they are already in place when _Init runs.
            _Mostrar_Mante = false;
            _Intervalo = false;
        }
        /// <summary>
        /// Establece los valores iniciales del control en donde debe invocarse a ewtxtcodlabel._Init()
        /// </summary>
        public override void _Init()
        {
            // Base initialisation runs first. _VariableFiltro is set in InitializeComponent
            // afterwards, and the delayed parametrisation then runs with it.
            base._Init();

            InitializeComponent();
            _Parametrizacion_Demorada();
        }
        /// <summary>
        /// Inicializa los objetos hijos del intervalo, en este caso el Terminal
        /// </summary>
        public override void _InitFiltrosDesdeHasta()
        {
            // Both ends of the range are plain terminal boxes over the same table.
            _oFiltroDesde = new txtTerminal();
            _oFiltroHasta = new txtTerminal();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The "to" box hides its label so the terminal name is shown only once, next to the
            // "from" box.
            _oFiltroHasta._Esconder_Label = true;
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
            _VariableFiltro = "Terminal";
        }
    }
}
