/*
 * Hosts one step of the user-unification wizard: a web view with explanatory HTML, a grid of the
 * user's records, and a help link. The owner must assign _negocioUnificacion, and may set
 * _TipoAsistente, before the control loads. OnLoad hands the business object to the grid, fills
 * the grid from its _Usuario, and then picks the HTML text by wizard type. After that,
 * CargarInformacionAfter, ComprobarValidez and MensajeUsuariosDesactivados delegate to the grid.
 * ComprobarValidez also adds the error dialog that explains why the step cannot be left.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.@global;
using brinoria.enumerations;
using brinoria.usuario.Forms;
using brinoria.usuario.Clases;


namespace brinoria.usuario.UserControls
{
    public partial class AsistenteUnificacionUsuariosCentro : UserControl
    {
        #region "Propiedades  y variables "
        /// <summary>
        /// Business object shared with the embedded grid. It must be assigned before OnLoad,
        /// because OnLoad reads its _Usuario, and member access on a null reference throws.
        /// </summary>
        internal UnificacionUsuarios _negocioUnificacion;
        internal UnificacionUsuariosTextos _unificacionTextos;        
        /// <summary>
        /// Chooses the HTML text in EstablecerTextos. It is read only at load time, so changing it
        /// later does not refresh the page.
        /// </summary>
        internal eTipoAsistenteUnificacion _TipoAsistente = eTipoAsistenteUnificacion.AsistenteUnificacion;
        #endregion

        #region "Constructor"
        public AsistenteUnificacionUsuariosCentro()
        {
            InitializeComponent();
            _unificacionTextos = new UnificacionUsuariosTextos();
        }
        #endregion

        #region "Eventos"

        protected override void OnLoad(EventArgs e)
        {
            // The grid receives the business object before GetData, so loading runs against the
            // same instance this control holds.
            this.gridUnificacionUsuarios._unificacionUsuarios = _negocioUnificacion;
            this.gridUnificacionUsuarios.GetData(_negocioUnificacion._Usuario);
            EstablecerTextos();           
            base.OnLoad(e);
        }
        #endregion

        #region "Metodos"

        /// <summary>
        /// Establece la información del grid
        /// </summary>
        public void CargarInformacionAfter() 
        {
            this.gridUnificacionUsuarios.EstablecerInfoGrid();              
        }
        /// <summary>
        /// Comprobamos que están informadas las contraseñas 
        /// </summary>
        /// <returns></returns>
        public bool ComprobarValidez()
        {
            string sAviso;
            bool lErrorDesactivado;
            int desactivados;
            // The grid decides validity and reports three things through the out values: an
            // optional user label (sAviso), whether the failure is a deactivation error, and a
            // count (desactivados) used to pick the wording.
            bool bRes = gridUnificacionUsuarios.ComprobarValidez(out sAviso, out lErrorDesactivado, out desactivados);
            // A dialog is shown only on failure, and the grid's result is returned unchanged
            // either way.
            if (!bRes)
            {
                // With the deactivation flag set, a count of 1 gives the single-group text and a
                // count of 2 or more gives the all-groups text. Any other failure, including the
                // flag set with a count of 0, falls to the generic password text. Each text
                // inserts sAviso, preceded by a space, only when it is not blank.
                if (lErrorDesactivado && desactivados == 1)
                {
                    FUNCTIONS._MessageBox("Imposible avanzar al siguiente paso. " + Environment.NewLine + Environment.NewLine +
                      "No se puede desactivar el usuario"+ (string.IsNullOrWhiteSpace(sAviso) ? "" : " " + sAviso) +", porque sólo existe en un grupo de empresa." + Environment.NewLine +
                        "Para unificar el usuario" + (string.IsNullOrWhiteSpace(sAviso) ? "" : " " + sAviso) + " debe informar la contraseña.",
                       caption: "Error unificación", buttons: MessageBoxButtons.OK, icon: MessageBoxIcon.Error); 
                }
                else if (lErrorDesactivado && desactivados > 1)
                {
                    FUNCTIONS._MessageBox("Imposible avanzar al siguiente paso. " + Environment.NewLine + Environment.NewLine +
                      "No se puede desactivar el usuario" + (string.IsNullOrWhiteSpace(sAviso) ? "" : " " + sAviso) + " en todos los grupos de empresa." + Environment.NewLine +
                        "Para unificar el usuario" + (string.IsNullOrWhiteSpace(sAviso) ? "" : " " + sAviso) + " debe informar la contraseña en al menos un grupo de empresa.",
                        caption: "Error unificación", buttons: MessageBoxButtons.OK, icon: MessageBoxIcon.Error);
                }
                else
                {
                    FUNCTIONS._MessageBox("Imposible avanzar al siguiente paso. " + Environment.NewLine + Environment.NewLine +
                       "Para poder unificar el usuario" + (string.IsNullOrWhiteSpace(sAviso) ? "" : " " + sAviso) + " debe informar contraseña en todos los registros seleccionados o bien marque check desactivar si no quiere unificar alguno de los usuarios. " +
                        Environment.NewLine + Environment.NewLine +
                       "Si desactiva un usuario no podrá acceder con ese usuario y contraseña al grupo en el cual se ha desactivado",
                       caption: "Error unificación", buttons: MessageBoxButtons.OK, icon: MessageBoxIcon.Error);
                }
            }
            return bRes;
        }
               
        /// <summary>
        /// Se muestra mensaje con la información de los usuarios afectados una vez desactivados
        /// </summary>
        public void MensajeUsuariosDesactivados()
        {
          gridUnificacionUsuarios.MensajeUsuariosDesactivados();
        }

        
        #endregion

        #region "Metodos Privados"
        private void EstablecerTextos()
        {           
            string textoHTML = "";
                      
            eTipoAsistenteUnificacion ttasistente = _TipoAsistente;

            // The first three named values and any unlisted value share the general text builder.
            // The two remaining values use the alternative builder, which also receives the
            // current user.
            switch (ttasistente)
            {
                case eTipoAsistenteUnificacion.AsistenteUnificacion:
                case eTipoAsistenteUnificacion.AsistenteUnificacionModificarUsuario:
                case eTipoAsistenteUnificacion.AsistenteUnificacionNuevoUsuario:
                default:
                    textoHTML = _unificacionTextos.TextoUnificacionUsuariosCentro(_negocioUnificacion._Usuario);                    
                    break;
                case eTipoAsistenteUnificacion.AsistenteUnificacionCuentaSage:
                case eTipoAsistenteUnificacion.AsistenteUnificacionClaveSage:
                    textoHTML = _unificacionTextos.TextoUnificacionUsuariosCuentaSage(_negocioUnificacion._Usuario);                    
                    break;
            }
               
            // The HTML is loaded as a string, not fetched from an address. Focus is moved to the
            // view, and Application.DoEvents then processes pending window messages before OnLoad
            // continues.
            talnoVanCentro.NavigateToString(textoHTML);
            this.talnoVanCentro.Focus();
            Application.DoEvents();

        }

        #endregion

        #region "Eventos Botones y otros"
        private void LinkLabelAyuda_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The help page opens in a modal dialog; nothing here depends on how that dialog is
            // closed.
            frmAyudaUnificacion frmAyuda = new frmAyudaUnificacion();
            frmAyuda.Titulo = "Unificación de usuarios";
            frmAyuda.URL = "https://ayuda.example/comunicados/producto/Unificacion-usuarios.html";
            frmAyuda._ShowDialog();

        }
        #endregion

    }
}
