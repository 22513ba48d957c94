/*
 * Windows form for one book-legalization document. Each constructor builds a LegalizacionLibros,
 * for the session year or a given year and with a given or default data-access object, and hands
 * it to the constructor that takes the document before adjusting the window. When the global
 * _wf_secund is empty, the form fills the screen without window buttons, and closing it ends the
 * application.
 */
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Brinoria.contabilidad.DataAccess.Clases;
using Brinoria.contabilidad.DataAccess.Interfaz;
using brinoria.contabilidad;
using brinoria.@global;
using brinoria.formul;
using brinoria.interficies;

namespace brinoria.contabilidad.Form
{
    public partial class frmLegalizacionLibros : FormBaseDocumento
    {
        /// <summary>
        /// The document given to the base form is always a LegalizacionLibros, which is why this
        /// cast holds.
        /// </summary>
        private LegalizacionLibros Legalizacionlibros => (LegalizacionLibros)_oDocumento;

        public frmLegalizacionLibros(ILegalizacionLibrosDA legalizacionLibrosDA) : this(new LegalizacionLibros(legalizacionLibrosDA))
        {
            iniciaForm();
        }

        public frmLegalizacionLibros(string tcEjercicio) : this(tcEjercicio, new LegalizacionLibrosDA()) { }

        public frmLegalizacionLibros(string tcEjercicio, ILegalizacionLibrosDA legalizacionLibrosDA) : this(new LegalizacionLibros(tcEjercicio, legalizacionLibrosDA))
        {
            iniciaForm();
        }

        #region Inicio
        /// <summary>
        /// The constructor taking the document has already run InitializeComponent and bound the
        /// controls; this only sets the window properties.
        /// </summary>
        protected void iniciaForm()
        {
            // The Android check runs after this block, so with _Lib_Android set the window ends up
            // Normal at 800×800 even if it was maximized here.
            if (EW_GLOBAL._wf_secund == "")
            {
                this.WindowState = FormWindowState.Maximized;
                this.MaximizeBox = false;
                this.MinimizeBox = false;
                this.ControlBox = false;
                this.Text = "Legalización de Libros";
                this.ShowInTaskbar = false;
            }

            if (EW_GLOBAL._Lib_Android)
            {
                this.WindowState = FormWindowState.Normal;
                this.Size = new Size(800, 800);
            }

        }

        #endregion
        #region Eventos

        private void frmLegalizacionLibros_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (EW_GLOBAL._wf_secund == "")
            {
                // This uses the same _wf_secund test as iniciaForm, so only a form opened in that
                // mode exits the whole application on close.
                Application.Exit();
            }
        }

        #endregion
    }
}
