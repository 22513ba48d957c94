/*
 * Handles the button, panel and article events of the profile management form. The New button
 * starts a new profile, and the Options button shows its menu only when no changes are pending.
 * Two picture boxes expand and collapse the profile panel. An article code taken from the browse
 * button or from the article textbox is added to the current document through Add_Articulo.
 */
using brinoria.formul;
using System;
using System.Windows.Forms;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : FormBase
    {

        #region COMBOS

        #region CAMPOS

        #endregion

        #region CONTROLES ESTANDARES

        private void cmdNuevo_Click(object sender, EventArgs e)
        {
            Nuevo_Perfil("Nuevo", "", "");
        }

        private void cmdOpciones_MouseClick(object sender, MouseEventArgs e)
        {
            //Si hay cambios pendientes, no se muestran las opciones ya que lo primero que se debe hacer es confirmar o cancelar los cambios
            if (Hay_Cambios_Pendientes("Nuevo_Perfil_Cambios_Pendientes_cmdOpciones_MouseClick"))
            {
                return;
            }

            Definir_Menu_Boton_Opciones(sender, e);
        }

        #region REALIZAMOS ACCIONES DEL MENÚ SUSPENDIDO DEL PERFIL

        private void pbDesplegar_Click(object sender, EventArgs e)
        {
            pbPlegar.Visible = true;
            pbDesplegar.Visible = false;
            // Expanded height is fixed; only the picture box for collapsing is left visible so the
            // two toggles alternate.
            ewPanelPerfil.Height = 570;
        }

        private void pbPlegar_Click(object sender, EventArgs e)
        {
            pbPlegar.Visible = false;
            pbDesplegar.Visible = true;
            // Collapsing shrinks the panel to the toolbar picture box's height, leaving just the
            // toolbar showing.
            ewPanelPerfil.Height = pbHerramientas.Height;
        }

        #endregion

        #endregion

        #endregion

        #region TEXTBOXS

        #region EVENTOS/ACTIVOS DEL FORM

        /// <summary>
        /// Pre-browse hook that reports through tlOk whether the current document passes
        /// Documento_Valido for this key.
        /// </summary>
        private void BrowArticulo__Click_Before(ref bool tlOk)
        {
            tlOk = Documento_Valido("_articulos_Click", null);
        }

        /// <summary>
        /// Runs after browsing; when tlAceptar is false nothing is added, but focus still moves to
        /// the article grid.
        /// </summary>
        private void Articulos_Click_btBrowArticulo(bool tlAceptar)
        {
            if (tlAceptar)
            {
                Control[] loControl = null;
                string lcArticulo = string.Empty;

                // The search is recursive through nested containers, and only the first match is
                // read.
                loControl = Controls.Find("btBrowArticulo", true);

                if (loControl.Length > 0)
                {
                    lcArticulo = ((brinoria.botones.btBrowArticulo)loControl[0])._Codigo;

                    if (!string.IsNullOrWhiteSpace(lcArticulo))
                    {
                        // For an obveVanFRA document with no lines, one empty line is added first
                        // through dynamic access before the article is added.
                        if (_Documento is brinoria.docsven.obveVanFRA)
                        {
                            if (((dynamic)_Documento)._Lineas.Count == 0)
                            {
                                ((dynamic)_Documento)._AddLinea();
                            }
                        }

                        Add_Articulo("Articulos_Click_btBrowArticulo", lcArticulo, true);
                    }
                }

                loControl = null;
            }

            // This runs whether or not an article was added, and is skipped when no grid control
            // is returned.
            Control loSiguiente = Devolver_Control_GridArtDoc();
            if (loSiguiente != null)
            {
                loSiguiente.Focus();
            }
        }

        /// <summary>
        /// Same lookup as the browse path, but with no validity check and no focus change; blank
        /// codes are ignored.
        /// </summary>
        private void Articulos_Click_txtArticulo()
        {
            Control[] loControl = null;
            string lcArticulo = string.Empty;

            loControl = Controls.Find("txtArticulo", true);

            if (loControl.Length > 0)
            {
                lcArticulo = ((brinoria.txtbox.UserControls.txtArticulo)loControl[0])._Codigo;

                if (!string.IsNullOrWhiteSpace(lcArticulo))
                {
                    Add_Articulo("Articulos_Click_txtArticulo", lcArticulo, true);
                }
            }
        }

        #endregion

        #region EVENTOS/CONTROLES

        #endregion

        #endregion

        #region GRIDS

        #region EVENTOS/ACTIVOS DEL FORM

        #endregion

        #region EVENTOS/CONTROLES

        #region CARGA

        #endregion

        #endregion

        #endregion

        #region CHECKS

        #endregion

        #region CONTROLES_NAVEGACION

        #endregion
    }
}
