/*
 * Applies a set of edited form properties, passed in as a dynamic object, to the profile being
 * designed: its name, form type, scaling flags, document types, background colour and resolution.
 * Each value is compared with the current state, so that modification flags are set and costly
 * refreshes run only when something actually changed. These refreshes are the tactile control
 * switch, the tab redraw, the grid refresh and the rescaling. The values are also written into the
 * first row of _dtPerfil_C. When the resolution changes, the user is asked whether controls should
 * be scaled to it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic.PowerPacks;
using brinoria.formul;
using brinoria.global;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : FormBase
    {
        /// <summary>
        /// toPropiedades must expose every member read here; because it is dynamic, a missing
        /// member fails only at run time.
        /// </summary>
        private void Ver_Propiedades_Actualizar_Formulario(string tcTipo, dynamic toPropiedades)
        {
            string lcFormulario = string.Empty;
            string lcResolucion = string.Empty;
            string lcTipoDocs = string.Empty;
            string lcNombre = toPropiedades._Definicion.ToString();
            bool llMenu = false;
            bool llContiene = false;
            bool llModificado = false;
            int lnAncho = 0;
            int lnAlto = 0;

            // A new name marks both the name and the whole profile as modified.
            if (_cNombre != lcNombre)
            {
                _lNombre_Modificado = true;
                _lPerfil_Modificado = true;
                _cNombre = lcNombre;
            }

            _dtPerfil_C.Rows[0]["TipoFormulario"] = lcFormulario;
            lcFormulario = toPropiedades._Tipo_Formulario.ToString();

            // The accented display text becomes "Tactil" so it matches the text of
            // _TiposFormulario.Tactil compared on the following lines.
            if (lcFormulario == "Táctil")
                lcFormulario = "Tactil";
            _dtPerfil_C.Rows[0]["TipoFormulario"] = lcFormulario;

            if (lcFormulario != _TipoFormulario.ToString())
            {
                if (lcFormulario == "Tactil")
                    _TipoFormulario = _TiposFormulario.Tactil;
                else
                    _TipoFormulario = _TiposFormulario.Normal;

                Cambiar_Propiedad_Tactil_Controles("Cambiar_TipoFormulario");
                Presentar_Tabulaciones("Ver_Propiedades_Actualizar_Formulario");

                // If the second tab is selected when switching to tactile, the selection moves to
                // the first tab.
                if (lcFormulario == "Tactil") { 
                    if (tabControl.SelectedIndex == 1)
                        tabControl.SelectTab(0);
                }
            }

            // The UsuariosPerfil object is built only to read _Modificados, so any change to the
            // profile's users also marks the profile modified.
            if (new UsuariosPerfil(nameof(Ver_Propiedades_Actualizar_Formulario), _dtUsuarios, PROFILES.dtUsuarios, _Tipodoc, _Codigo)._Modificados)
                _lPerfil_Modificado = true;

            // Only the exact text "Si" counts as true; any other text gives false.
            _lEscalable = Convert.ToString(toPropiedades._Escalable) == "Si";

            _lFuente_Escalable = Convert.ToString(toPropiedades._Fuente_Escalable) == "Si";

            // Display and document settings are applied only when _Tipodoc is 1.
            if (_Tipodoc == 1)
            {
                if (Convert.ToString(toPropiedades._Display) == "Si")
                    llMenu = true;

                _Display = llMenu;

                // lcTipoDocs is built in a fixed order with a trailing pipe; for example, with
                // Ticket and Factura available it becomes "Ticket|Factura|".
                if (PROFILES.listTipo_Documentos.Contains("Ticket"))
                    lcTipoDocs = "Ticket|";

                if (PROFILES.listTipo_Documentos.Contains("Albarán"))
                    lcTipoDocs += "Albarán|";

                if (PROFILES.listTipo_Documentos.Contains("Factura"))
                    lcTipoDocs += "Factura|";

                _cTipo_Documento = lcTipoDocs;
                _cDocumento_Habitual = PROFILES._Documento_Habitual;

                // With more than one document type, a txtSelTipoDoc control is added only if the
                // profile lacks one, so it is never duplicated.
                if (PROFILES.listTipo_Documentos.Count > 1)
                    if (!Existe_Control_En_Perfil(nameof(Ver_Propiedades_Actualizar_Formulario), "txtSelTipoDoc"))
                        Nuevo_Control_A_Partir_De_Una_Clase(nameof(Ver_Propiedades_Actualizar_Formulario), "txtSelTipoDoc");

                Actualizar_Propiedad_Documento_Habitual_Formulario(nameof(Ver_Propiedades_Actualizar_Formulario));
            }

            Actualizar_Propiedad_Valor_Defecto_Formulario(nameof(Ver_Propiedades_Actualizar_Formulario));

            if (rsRejilla.BackColor != toPropiedades._BackColor)
            {
                rsRejilla.BackColor = toPropiedades._BackColor;
                RefrescarControlesEdicion(nameof(Ver_Propiedades_Actualizar_Formulario));
            }

            ewResoluciones lMonitor = new ewResoluciones();

            lcResolucion = toPropiedades._Resolucion;
            // When _Resolucion_Personalizada returns false, width and height are set to 0, and the
            // stored custom size is cleared below.
            if (lMonitor._Resolucion_Personalizada(ref lcResolucion, ref lnAncho, ref lnAlto, ref llModificado) == false)
            {
                lnAlto= lnAncho= 0;
            }

            // llContiene is computed before the stored size is overwritten, so an unchanged
            // resolution name with new dimensions still triggers the block below.
            llContiene = _nPersonalizada_Ancho != lnAncho || _nPersonalizada_Alto != lnAlto;

            _nPersonalizada_Ancho = lnAncho;
            _nPersonalizada_Alto = lnAlto;
            _dtPerfil_C.Rows[0]["Personalizada_Ancho"] = lnAncho;
            _dtPerfil_C.Rows[0]["Personalizada_Alto"] = lnAlto;
            if (!string.IsNullOrWhiteSpace(lcResolucion))
                _dtPerfil_C.Rows[0]["Resolucion"] = lcResolucion;

            _dtPerfil_C.Rows[0]["BackColor"] = Color_To_Html(toPropiedades._BackColor);

            if (lcResolucion != _cResolucion.Trim() | llContiene)
            {
                int lnAnchoInicial = 0;
                int lnAltoInicial = 0;
                int lnAnchoFinal = 0;
                int lnAltoFinal = 0;

                // Answering No leaves lnAnchoInicial at 0, so the resolution still changes but the
                // controls are not rescaled.
                if (_MessageBox("¿Desea escalar los objetos a la nueva resolución del perfil?", "Perfiles", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // The old resolution's size has to be read before _cResolucion is replaced on
                    // the next line.
                    lMonitor._Devolver_Resolucion(_cResolucion, ref lnAnchoInicial, ref lnAltoInicial);
                }
                _cResolucion = lcResolucion;
                Cambiar_Resolucion("Ver_Propiedades_Actualizar_Formulario", false);

                // The old size becomes _sizeDesign and the new size is read, so ScaleControls
                // scales from one to the other, for example from 1024x768 to 1280x1024.
                if (lnAnchoInicial > 0)
                {
                    _sizeDesign = new Size(lnAnchoInicial, lnAltoInicial);
                    lMonitor._Devolver_Resolucion(lcResolucion, ref lnAnchoFinal, ref lnAltoFinal);
                    _dtPerfil.AcceptChanges();
                    ScaleControls("Ver_Propiedades_Actualizar_Formulario", true, lnAnchoFinal, lnAltoFinal, true);
                }
            }
        }
    }
}
