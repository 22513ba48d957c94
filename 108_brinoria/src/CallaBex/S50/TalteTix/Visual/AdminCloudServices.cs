/*
 * A user-control strip that shows the current user as the account administrator and, when enabled,
 * offers a button for changing the administrator next to an info button explaining that change.
 * The change button's click is not acted on here; it is relayed through CambioAdministradorClick,
 * so the hosting form decides what happens next. MostrarControlesAdministrador shows or hides both
 * admin controls together.
 */
using brinoria.botones.UserControls;
using brinoria.ewbase.Clases;
using brinoria.objetos;
using System;
using System.Windows.Forms;

namespace CallaBex.S50.TalteTix.Visual
{
    internal partial class AdminCloudServices : UserControl
    {
        #region Eventos

        public event CambioAdministradorClickEventHandler CambioAdministradorClick;

        #endregion Eventos

        #region Propiedades públicas

        /// <summary>
        /// The getter reads back only btnCambio.Visible, so it relies on both controls having been
        /// set together through this setter. It also returns false while the strip itself is not
        /// displayed, because Visible on a WinForms control takes its parents into account.
        /// </summary>
        public bool MostrarControlesAdministrador
        {
            get { return btnCambio.Visible; }
            set 
            { 
                btnCambio.Visible = value;
                btInfoAdmin.Visible = value;
            }
        }

        #endregion Propiedades públicas

        #region Constructor

        public AdminCloudServices()
        {
            // Must run first so the designer-created controls exist before their text, colours,
            // help content and click handler are overridden below.
            InitializeComponent();
                       
            // Configurar la etiqueta de administrador
            lblAdmin.Text = "El usuario es el administrador de la cuenta";
            lblAdmin.BackColor = System.Drawing.Color.FromArgb(40, 167, 69);
            lblAdmin.ForeColor = System.Drawing.Color.White;
            // Configurar el botón de información
            btInfoAdmin._TextoInformacion = BotonInfoCambiarUsuarioAdministrador();

            // Conectar el evento Click del botón
            btnCambio.Click += BtnCambio_Click;
        }

        #endregion Constructor

        #region Eventos privados

        private void BtnCambio_Click(object sender, EventArgs e)
        {
            // With no subscriber the click does nothing. The strip passes itself as sender, not
            // the inner button, so handlers see the AdminCloudServices instance.
            CambioAdministradorClick?.Invoke(this, e);
        }

        #endregion Eventos privados

        #region Métodos privados

        /// <summary>
        /// Builds the help content for btInfoAdmin as a title plus two paragraphs; the second
        /// paragraph embeds a &lt;br/&gt; marker between its two sentences.
        /// </summary>
        private TextoInformacion BotonInfoCambiarUsuarioAdministrador()
        {
            TextoInformacion textoInformacion = new TextoInformacion
            {
                _Titulo = "Cambiar usuario Administrador",
            };

            System.Collections.Generic.List<string> parrafos = new System.Collections.Generic.List<string>();
            parrafos.Add("Utiliza este botón para cambiar el usuario (Cuenta Sage) que tendrá el rol de administrador del Portal de Servicios Cloud de Sage. Al pulsarlo, se mostrará una pantalla donde podrás seleccionar el usuario de Sage 50 que pasará a ser el nuevo administrador.");
            parrafos.Add("Ten en cuenta que solo puede existir un único administrador.<br/>Al asignar el rol a otro usuario de Sage 50, el administrador actual perderá automáticamente sus privilegios.");
            textoInformacion._TextoParrafos = parrafos;

            return textoInformacion;
        }

        #endregion Métodos privados
    }
}
