using System;
using System.Drawing;
using System.Windows.Forms;

namespace CallaBex.S50.NuevoEjercicio.UserControls
{
    /// <summary>
    /// Usercontrol inicial de la opción de cambio de ejercicio.
    /// Permite elegir entre crear un nuevo ejercicio o sólo traspasar datos pendientes del ejercicio anterior.
    /// </summary>

    public partial class AsistenteBienvenida : UserControl
    {
        /// <summary>
        /// El modo de trabajo por defecto se guarda en esta variable.
        /// </summary>
        public Config.eModo _Tipo = Config._Tipo;

        /// <summary>
        /// Constructor de la ventana
        /// </summary>
        public AsistenteBienvenida()
        {
            InitializeComponent();
            ConstructorPrivado();
        }

        /// <summary>
        /// Método donde se realizan las tareas oportunas al construir el objeto
        /// </summary>
        private void ConstructorPrivado()
        {
            // The images are the only click targets for choosing an option. The panels and labels
            // have no click handlers.
            ewImagenNuevo.Image = Properties.Resources.nuevoejer;
            ewImagenTraspaso.Image = Properties.Resources.traspaso;
        }

        private void AsistenteBienvenida_Paint(object sender, PaintEventArgs e)
        {
            Graphics oDibujos = e.Graphics;
            Pen oLapiz = new Pen(Color.Gainsboro, 2);
            oLapiz.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

            // Draws a dotted underline beneath each visible title panel, stopping 5 px short of
            // its right edge. For the "nuevo" title at (53, 65), 273×85, the line runs from (53,
            // 150) to (321, 150).
            if (ewPanelTituloNuevo.Visible)
            {
                Point oGauss = new Point(ewPanelTituloNuevo.Location.X, ewPanelTituloNuevo.Location.Y + ewPanelTituloNuevo.Size.Height);
                Point oGaussFinal = new Point(ewPanelTituloNuevo.Location.X + ewPanelTituloNuevo.Size.Width - 5, oGauss.Y);
                oDibujos.DrawLine(oLapiz, oGauss, oGaussFinal);
            }

            if (ewPanelTituloTraspaso.Visible)
            {
                Point oGauss = new Point(ewPanelTituloTraspaso.Location.X, ewPanelTituloTraspaso.Location.Y + ewPanelTituloTraspaso.Size.Height);
                Point oGaussFinal = new Point(ewPanelTituloTraspaso.Location.X + ewPanelTituloTraspaso.Size.Width - 5, oGauss.Y);
                oDibujos.DrawLine(oLapiz, oGauss, oGaussFinal);
            }
        }

        private void AsistenteBienvenida_Load(object sender, EventArgs e)
        {
            // The initial highlight follows the mode copied from Config when the control was
            // built. It is set before any panel is hidden below, and moves to the remaining
            // option if its own panel gets hidden.
            if (_Tipo == Config.eModo.Nuevo)
            {
                SeleccionarOpcion("nuevo");
            }
            else
            {
                SeleccionarOpcion("traspaso");
            }

            // If the destination year is blank, the designer's placeholder texts stay in place.
            if (!String.IsNullOrWhiteSpace(Config._oNuevo._EjerDestino))
            {
                ewlblCrearEjercicio.Text = "Crear nuevo ejercicio " + Config._oNuevo._EjerDestino;
                ewlblTextoNuevo.Text = "Esta opción creará el ejercicio " + Config._oNuevo._EjerDestino + " y ejecutará el traspaso de datos";
            }

            // The transfer option needs both years. If either is blank, the whole option, title
            // included, is hidden.
            if (!String.IsNullOrWhiteSpace(Config._oTraspaso._EjerDestino) && !String.IsNullOrWhiteSpace(Config._oTraspaso._EjerOrigen))
            {
                ewlblTraspasardatos.Text = "Traspasar datos de ejercicio " + Config._oTraspaso._EjerOrigen +
                    " a ejercicio " + Config._oTraspaso._EjerDestino;
                ewlblTextoTraspasar.Text = "Esta opción sólo traspasará datos pendientes del ejercicio anterior " +
                    Config._oTraspaso._EjerOrigen + " al actual " + Config._oTraspaso._EjerDestino +
                    ". Lo puedes ejecutar tantas veces como necesites y se puede revertir.";
            }
            else
            {
                ewPanelTituloTraspaso.Visible = false;
                ewPanelTraspaso.Visible = false;
                SeleccionarOpcion("nuevo");
            }

            // This runs after the year check, so the wizard type can hide an option even when its
            // years are known. It only ever hides panels and never shows one again.
            if (Config._TipoAsistente == Config.eModoAsistente.Nuevo)
            {
                ewPanelTituloTraspaso.Visible = false;
                ewPanelTraspaso.Visible = false;
                SeleccionarOpcion("nuevo");
            }
            else if (Config._TipoAsistente == Config.eModoAsistente.Traspaso)
            {
                ewPanelTituloNuevo.Visible = false;
                ewPanelNuevo.Visible = false;
                SeleccionarOpcion("traspaso");
            }
        }

        /// <summary>
        /// Selecciona la opción entre crear nuevo ejercicio o sólo traspasar datos sobrantes.
        /// </summary>
        /// <param name="tcTipo">Tipo de opción seleccionada. nuevo o traspaso</param>
        private void SeleccionarOpcion(String tcTipo)
        {
            String lcTipo = tcTipo;
            int lnTam = 3;

            // Both borders are cleared first so that at most one panel is highlighted at a time.
            ewPanelNuevo._BorderWith = 0;
            ewPanelTraspaso._BorderWith = 0;

            // Any string other than "nuevo" or "traspaso" leaves both borders at 0 and _Tipo
            // unchanged.
            if (lcTipo == "nuevo")
            {
                _Tipo = Config.eModo.Nuevo;
                ewPanelNuevo._BorderWith = lnTam;
            }
            else if (lcTipo == "traspaso")
            {
                _Tipo = Config.eModo.Traspaso;
                ewPanelTraspaso._BorderWith = lnTam;
            }
        }

        private void ewImagenNuevo_Click(object sender, EventArgs e)
        {
            SeleccionarOpcion("nuevo");
        }

        private void ewImagenTraspaso_Click(object sender, EventArgs e)
        {
            SeleccionarOpcion("traspaso");
        }
    }
}
