/*
 * Provides the same wizard-step layout as the centre variant, but the web view always shows one
 * fixed text from TextoUnificacionUsuariosMenu, with no choice by user or wizard type. The owner
 * must set _negocioUnificacion before load. OnLoad passes it to the grid, fills the grid from its
 * _Usuario, and then renders the HTML. ComprobarValidez and MensajeUsuariosDesactivados delegate
 * to the grid, and the former adds an error dialog explaining why the step cannot be left.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.@global;
using brinoria.usuario.Forms;
using brinoria.usuario.Clases;


namespace brinoria.usuario.UserControls
{
    public partial class AsistenteUnificacionUsuariosMenu : UserControl
    {
        #region "Propiedades  y variables "
        /// <summary>
        /// Must be assigned before OnLoad. It is shared with the grid, and its _Usuario drives
        /// GetData; a null value throws at load.
        /// </summary>
        internal UnificacionUsuarios _negocioUnificacion;
        internal UnificacionUsuariosTextos _unificacionTextos;
        #endregion

        #region "Constructor"
        public AsistenteUnificacionUsuariosMenu()
        {
            InitializeComponent();
            _unificacionTextos = new UnificacionUsuariosTextos();
        }
        #endregion

        #region "Eventos"

        protected override void OnLoad(EventArgs e)
        {
            // Assigning the business object first means GetData works against the instance this
            // control holds.
            this.gridUnificacionUsuarios._unificacionUsuarios = _negocioUnificacion;
            this.gridUnificacionUsuarios.GetData(_negocioUnificacion._Usuario);
            EstablecerTextos();    
            base.OnLoad(e);
        }
        #endregion

        #region "Metodos"

        /// <summary>
        /// Comprobamos que están informadas las contraseñas
        /// </summary>
        /// <returns></returns>
        public bool ComprobarValidez()
        {
            string sAviso;
            bool lErrorDesactivado;
            int desactivados;
            // Out values from the grid: an optional user label, a deactivation-error flag, and a
            // count that selects among the three messages below.
            bool bRes = gridUnificacionUsuarios.ComprobarValidez(out sAviso, out lErrorDesactivado, out desactivados);
            if (!bRes)
            {
                // Worked cases: flag set with count 1 gives the single-group message; flag set
                // with count 3 gives the all-groups message; flag clear gives the generic message.
                // The label is spliced in with a leading space only when it is not blank.
                if (lErrorDesactivado && desactivados == 1)
                {
                    FUNCTIONS._MessageBox("Imposible avanzar al siguiente paso. " + Environment.NewLine + Environment.NewLine +
                      "No se puede desactivar el usuario" + (string.IsNullOrWhiteSpace(sAviso) ? "" : " " + sAviso) + ", porque sólo existe en un grupo de empresa." + Environment.NewLine +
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
            // The grid's verdict is returned as is; the dialog is only an explanation for a false
            // result.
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
            // The text takes no arguments, so every user sees the same page. Application.DoEvents
            // afterwards processes pending window messages before loading finishes.
            string textoHTML = _unificacionTextos.TextoUnificacionUsuariosMenu();
            talnoVanMenu.NavigateToString(textoHTML);
            this.talnoVanMenu.Focus();
            Application.DoEvents();
        }
        #endregion

        #region "Eventos Botones y otros"
        private void LinkLabelAyuda_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Shows the help page modally; the control does not read any result from the dialog.
            frmAyudaUnificacion frmAyuda = new frmAyudaUnificacion();
            frmAyuda.Titulo = "Unificación de usuarios";
            frmAyuda.URL = "https://ayuda.example/comunicados/producto/Unificacion-usuarios.html";
            frmAyuda._ShowDialog();

        }
        #endregion


    }
}
