/*
 * Copies the values edited in a button's property holder back onto the button being edited and
 * onto the first row of its profile data, so the row can be saved and the button shows the change
 * at once. The image is settled first. Then alignments, the fields chosen by tcTipo, hotkey,
 * tooltip and outline are written. Actualizar_Propiedades_Boton runs last with the style flag.
 * Only tdrObjeto_Actual[0] is read or written, so the array must hold at least one row.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using brinoria.db;
using brinoria.formul;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil
    {
        #region "Ver_Propiedades_Actualizar_Boton"
        /// <summary>
        /// tCtrlBoton_Propiedades is dynamic, so each underscore member is bound at run time and a
        /// missing one fails only when its line runs; _ctrObjeto_Propiedades must be a Button or
        /// the cast below throws.
        /// </summary>
        private void Ver_Propiedades_Actualizar_Boton(string tcTipo, dynamic tCtrlBoton_Propiedades, DataRow[] tdrObjeto_Actual)
        {
            Boolean lbImagen_Existe = default(Boolean);
            Boolean lbImagen_Defecto = default(Boolean);
            String lcAlineacion = String.Empty;
            String lcAlineacionTexto = String.Empty;
            String lcImagen = String.Empty;
            String lcImagen_actual = String.Empty;
            String lcTeclaRapida = String.Empty;
            Int32 lnCod_Perfil = default(Int32);
            Int32 lnCod_Tipodoc = default(Int32);

            _ctrObjeto_Propiedades.Size = new System.Drawing.Size(tCtrlBoton_Propiedades._Ancho, tCtrlBoton_Propiedades._Alto);
            var _rBtnPropiedades = (System.Windows.Forms.Button)_ctrObjeto_Propiedades;

            lcImagen = tCtrlBoton_Propiedades._Imagen_Y_Ruta.ToString();
            lcImagen_actual = Convert.ToString(tdrObjeto_Actual[0]["Imagen"]);
            lbImagen_Existe = !String.IsNullOrWhiteSpace(lcImagen);
            // A DBNull column converts to an empty string, so a row without a stored default
            // bitmap counts as having no default image.
            lbImagen_Defecto = !String.IsNullOrWhiteSpace(Convert.ToString(tdrObjeto_Actual[0]["Imagen_Defecto"]));
            // The literal "Imagen por defecto" selects the bitmap held in the row's Imagen_Defecto
            // column, and it is applied only when the stored image name differs, so choosing it
            // again leaves the button's image as it is.
            if ((lcImagen == "Imagen por defecto" & lbImagen_Defecto))
            {
                if (lcImagen_actual != lcImagen)
                {
                    //-Ponemos la imagen por defecto empleando la imagen de la columna Imagen_Defecto
                    var Imagen_Defecto = (Bitmap)tdrObjeto_Actual[0]["Imagen_Defecto"];
                    Imagen_Defecto.MakeTransparent();
                    _rBtnPropiedades.Image = Imagen_Defecto;
                }
            }
            else
            {
                // If the row has a default image but the user blanked the image name, the button's
                // image is removed and "Sin imagen" is recorded instead of a blank.
                if (lbImagen_Defecto)
                {
                    if (_rBtnPropiedades.Image != null)
                    {
                        if (!lbImagen_Existe)
                        {
                            _rBtnPropiedades.Image = null;
                            lcImagen = "Sin imagen";
                        }
                    }
                }
                // Because this is an OR, a blank name that differs from the stored one still
                // reaches the loader, and "Sin imagen" from the step above is non-blank, so it is
                // passed to the loader too.
                if (!String.IsNullOrWhiteSpace(lcImagen) || lcImagen_actual != lcImagen)
                {
                    if (lcImagen != "Imagen por defecto")
                    {
                        Devolver_Imagen_Perfil lAsignar_Imagen_Perfil = new Devolver_Imagen_Perfil();
                        _rBtnPropiedades.Image = lAsignar_Imagen_Perfil.Devolver_Imagen(ref lcImagen);
                        // Whatever path Devolver_Imagen leaves in lcImagen is cut to its file
                        // name, so a name ending in \boton.png is stored as boton.png.
                        lcImagen = System.IO.Path.GetFileName(lcImagen.Trim());
                    }
                }
            }

            lcAlineacion = tCtrlBoton_Propiedades._Alineacion.ToString();
            lcAlineacionTexto = tCtrlBoton_Propiedades._Alineacion_Texto.ToString();

            tdrObjeto_Actual[0]["Alineacion"] = lcAlineacion;
            tdrObjeto_Actual[0]["Alineacion_Texto"] = lcAlineacionTexto;
            tdrObjeto_Actual[0]["Imagen"] = lcImagen;

            // The alignment strings are applied to the button only after they are saved in the
            // row.
            Asignar_Alineaciones_Boton("Ver_Propiedades_Actualizar_Boton", _rBtnPropiedades, lcAlineacion, lcAlineacionTexto);

            if (tcTipo == "btArticuloIN")
            {
                tdrObjeto_Actual[0]["Articulo"] = Convert.ToString(tCtrlBoton_Propiedades._Articulo);
            }

            //-"btCambiar_Perfil"----------------------------------------------------------------------------------------------------------*/
            if (tcTipo == "btCambiar_Perfil")
            {
                lnCod_Tipodoc = tCtrlBoton_Propiedades._Tipodoc_Perfil;
                lnCod_Perfil = tCtrlBoton_Propiedades._Codigo_Perfil;

                // The profile columns are written only when the code or document type changed,
                // which leaves the row's values untouched otherwise.
                if (lnCod_Perfil != Convert.ToInt32(tdrObjeto_Actual[0]["Id_Perfil"]) || lnCod_Tipodoc != Convert.ToInt32(tdrObjeto_Actual[0]["Tipodoc_Perfil"]))
                {
                    tdrObjeto_Actual[0]["Id_Perfil"] = lnCod_Perfil;
                    tdrObjeto_Actual[0]["Tipodoc_Perfil"] = lnCod_Tipodoc;
                }
            }

            //-Tecla Rápida
            lcTeclaRapida = Convert.ToString(tCtrlBoton_Propiedades._TeclaRapida);
            // The comparison ignores case, so "Ninguna" or "NINGUNA" is stored as an empty hotkey.
            if (lcTeclaRapida.ToLower() == "ninguna") lcTeclaRapida = String.Empty;
            tdrObjeto_Actual[0]["TeclaRapida"] = lcTeclaRapida;

            //"btListados", "btProcesos" o "btGraficas"------------------------------------------------------------------------------------*/
            if (tcTipo == "btListados" || tcTipo == "btProcesos" || tcTipo == "btGraficas") tdrObjeto_Actual[0]["NombreListado"] = Convert.ToString(tCtrlBoton_Propiedades._NombreListado);
            if (tcTipo == "btGraficas")
            {
                if (tCtrlBoton_Propiedades._InformacionContextual == _Tipos_Si_No.Si)
                {
                    tdrObjeto_Actual[0]["InformacionContextual"] = true;
                }
                else
                {
                    tdrObjeto_Actual[0]["InformacionContextual"] = false;
                }
            }

            //-"btMantes"------------------------------------------------------------------------------------------------------------------*/
            if (tcTipo == "btMantes") tdrObjeto_Actual[0]["NombreMante"] = Convert.ToString(tCtrlBoton_Propiedades._NombreMante);


            tdrObjeto_Actual[0]["Tooltip"] = Convert.ToString(tCtrlBoton_Propiedades._Tooltip);
            // The hotkey is passed along with the tooltip text and the row's Clase value.
            Asignar_ToolTip_Controles_DebugMode("Ver_Propiedades_Actualizar_Boton", Convert.ToString(tCtrlBoton_Propiedades._Tooltip), _rBtnPropiedades, Convert.ToString(tdrObjeto_Actual[0]["Clase"]), lcTeclaRapida);

            //-Contorno------------------------------------------------------------------------------------------------------------------*/
            tdrObjeto_Actual[0]["Contorno"] = Convert.ToBoolean(tCtrlBoton_Propiedades._Contorno == _Tipos_Si_No.Si);


          
            // This runs last so the size, image, alignment and tooltip set above are already on
            // the button. Styles apply only when _AplicarEstilos is Si.
            Actualizar_Propiedades_Boton("Ver_Propiedades_Actualizar_Boton", _rBtnPropiedades, tCtrlBoton_Propiedades, tCtrlBoton_Propiedades._AplicarEstilos == _Tipos_Si_No.Si);
        }
        #endregion
    }
}
