/*
 * Copies one stored button record into a dynamic properties object for the profile form,
 * normalizing image, alignment, shortcut key, tooltip and outline values on the way. The button
 * type string selects extra steps. A profile-switch button gets its target profile written both to
 * the properties object and to static fields on PROFILES. Report, process and chart buttons load
 * their lists from FUNCTIONS into static collections on PROFILES, and maintenance buttons do the
 * same for their screens.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using brinoria.db;
using brinoria.formul;
using brinoria.functions;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : FormBase
    {

        /// <summary>
        /// Only the first row of tdrObjeto_Actual is read, so an empty array throws
        /// IndexOutOfRangeException. Because tCtrlBoton_Propiedades is dynamic, its member names
        /// are resolved at runtime, and a missing member fails only when that line runs.
        /// </summary>
        private void Ver_Propiedades_Preparar_Boton(string tcTipo, dynamic tCtrlBoton_Propiedades, DataRow[] tdrObjeto_Actual)
        {
            string lcAlineacion;
            string lcAlineacionTexto;
            string lcTeclaRapida;
            string lcImagen;
            int lnProfileId;
            int lnProfileTipoDoc;

            Button loBotonPropiedades = (Button)this._ctrObjeto_Propiedades;

            lcImagen = Convert.ToString(tdrObjeto_Actual[0]["Imagen"]).Trim();
            // The order of the two checks matters. A blank value becomes the default-image marker,
            // and only the explicit marker "Sin imagen" ends up as an empty string.
            if (string.IsNullOrWhiteSpace(lcImagen))
            {
                lcImagen = "Imagen por defecto";
            }
            if (lcImagen == "Sin imagen")
            {
                lcImagen = string.Empty;
            }
            tCtrlBoton_Propiedades._Imagen = lcImagen;
            lcAlineacion = Convert.ToString(tdrObjeto_Actual[0]["Alineacion"]);
            tCtrlBoton_Propiedades._Alineacion = Devolver_Alineacion_Boton(lcAlineacion);
            lcAlineacionTexto = Convert.ToString(tdrObjeto_Actual[0]["Alineacion_Texto"]);
            tCtrlBoton_Propiedades._Alineacion_Texto = Devolver_Alineacion_Boton(lcAlineacionTexto);

            if (tcTipo == "btArticuloIN")
            {
                tCtrlBoton_Propiedades._Articulo = Convert.ToString(tdrObjeto_Actual[0]["Articulo"]).Trim();
            }

            if (tcTipo == "btCambiar_Perfil")
            {
                tCtrlBoton_Propiedades._Codigo = this._Codigo;
                tCtrlBoton_Propiedades._Tipodoc = this._Tipodoc;

                KEY_perfiles lxSelectedProfile = (KEY_perfiles)cmbPerfil.SelectedItem;
                lnProfileId = Convert.ToInt32(tdrObjeto_Actual[0]["Id_Perfil"]);
                lnProfileTipoDoc = Convert.ToInt32(tdrObjeto_Actual[0]["Tipodoc_Perfil"]);
                // A stored document type of 0 is treated as 1. For example, Tipodoc_Perfil 0
                // yields _Tipodoc_Perfil 1 on both the properties object and PROFILES.
                if (lnProfileTipoDoc == 0)
                {
                    lnProfileTipoDoc = 1;
                }

                tCtrlBoton_Propiedades._Tipodoc_Perfil = lnProfileTipoDoc;
                tCtrlBoton_Propiedades._Codigo_Perfil = lnProfileId;
                // These are static fields, so the values are shared beyond this form instance and
                // overwritten on each profile-switch call.
                PROFILES._Codigo_Perfil = lnProfileId;
                PROFILES._Tipodoc_Perfil = lnProfileTipoDoc;
                PROFILES._Codigo = this._Codigo;
            }
            lcTeclaRapida = Convert.ToString(tdrObjeto_Actual[0]["TeclaRapida"]);
            // The comparison with "ninguna" ignores case. Any other text goes to Enum.Parse, which
            // is case-sensitive, so it must match a TeclasRapidas member name exactly or an
            // ArgumentException is thrown.
            if (!string.IsNullOrWhiteSpace(lcTeclaRapida) && lcTeclaRapida.ToLower() != "ninguna")
            {
                tCtrlBoton_Propiedades._TeclaRapida = (TeclasRapidas)(Enum.Parse(typeof(TeclasRapidas), lcTeclaRapida));
            }
            else
            {
                tCtrlBoton_Propiedades._TeclaRapida = TeclasRapidas.ninguna;
            }

            if (tcTipo == "btListados" || tcTipo == "btProcesos" || tcTipo == "btGraficas")
            {
                // The collections are recreated on each call, discarding earlier contents. The
                // type code passed on is "1" for reports, "2" for processes and "3" for charts.
                PROFILES.listListados = new List<string>();
                PROFILES.dictListados = new Dictionary<string, string>();
                DataTable ldtListados = new DataTable();
                string lcTipoListado = "1";
                if (tcTipo == "btProcesos") { lcTipoListado = "2"; }
                if (tcTipo == "btGraficas") { lcTipoListado = "3"; }

                if (FUNCTIONS._GetListados(ref ldtListados, lcTipoListado))
                {
                    foreach (DataRow row in ldtListados.Rows)
                    {
                        PROFILES.listListados.Add(row["nombre"].ToString().Trim());
                        // A repeated name is logged and stored with the screen appended, for
                        // example "Ventas" with pantalla "frmA" becomes "Ventas (frmA)". The list
                        // still gets the plain name twice, and if the suffixed key also exists,
                        // Add throws.
                        if (!PROFILES.dictListados.ContainsKey(row["nombre"].ToString().Trim()))
                        {
                            PROFILES.dictListados.Add(row["nombre"].ToString().Trim(), row["pantalla"].ToString().Trim());
                        }
                        else
                        {
                            DB.Registrar_Error(new Exception("Existen 2 listados con el mismo nombre. Se debe corregir"));
                            PROFILES.dictListados.Add(row["nombre"].ToString().Trim() + " (" + row["pantalla"].ToString().Trim() + ")", row["pantalla"].ToString().Trim());
                        }
                    }
                }

                tCtrlBoton_Propiedades._NombreListado = Convert.ToString(tdrObjeto_Actual[0]["NombreListado"]).Trim();
                if (tcTipo == "btGraficas")
                {
                    // The column is converted straight to a boolean, so a null value in it throws.
                    if (Convert.ToBoolean(tdrObjeto_Actual[0]["InformacionContextual"]))
                    {
                        tCtrlBoton_Propiedades._InformacionContextual = _Tipos_Si_No.Si;
                    }
                    else
                    {
                        tCtrlBoton_Propiedades._InformacionContextual = _Tipos_Si_No.No;
                    }
                }
            }

            if (tcTipo == "btMantes")
            {
                PROFILES.listMantes = new List<string>();
                PROFILES.dictMantes = new Dictionary<string, string>();
                DataTable ldtMantes = new DataTable();

                if (FUNCTIONS._GetMantes(ref ldtMantes))
                {
                    foreach (DataRow row in ldtMantes.Rows)
                    {
                        PROFILES.listMantes.Add(row["nombre"].ToString().Trim());
                        // Unlike the report branch, this branch does not check for duplicates, so
                        // a repeated name makes Add throw ArgumentException.
                        PROFILES.dictMantes.Add(row["nombre"].ToString().Trim(), row["pantalla"].ToString().Trim());
                    }
                }
                tCtrlBoton_Propiedades._NombreMante = Convert.ToString(tdrObjeto_Actual[0]["NombreMante"]).Trim();
            }

            tCtrlBoton_Propiedades._Tooltip = Convert.ToString(tdrObjeto_Actual[0]["Tooltip"]).Trim();
            // The outline is Si only when the trimmed text is exactly "True", which is what
            // Convert.ToString gives for a boolean true. Any other value, including an empty one,
            // gives No.
            tCtrlBoton_Propiedades._Contorno = (Convert.ToString(tdrObjeto_Actual[0]["Contorno"]).Trim() == "True") ? _Tipos_Si_No.Si : _Tipos_Si_No.No;
        }

    } // Class
} // npamespace
