/*
 * Saves and restores a form's window position, size and maximized state as JSON in the USRMONIT
 * table. Each row is keyed by the current user code, the form's _Pantalla (or _IDScreen when that
 * is empty) and the GetConfig hash of the connected monitors. _SetProperties reads the row through
 * GetData and applies it to the wrapped form. _Save captures the live form into a FormProperties,
 * checks it with GetDataOk, and inserts or updates the row. A saved layout is only found again
 * while the same set of monitors is attached.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.usuario;
using brinoria.formul;

namespace brinoria.ewbase
{
    /// <summary>
    /// Gestionar las propiedades de los formularios
    /// </summary>
    public class FormManagerProperties : IDisposable
    {
        /// <summary>
        /// Form being read and positioned. Dispose sets it to null, so _SetProperties and _Save
        /// must not be called afterwards.
        /// </summary>
        FormBase _oForm;

        public FormManagerProperties(FormBase toForm)
        {
            _oForm = toForm;
        }

        /// <summary>
        /// Ajustar las propiedades guardadas al formulario
        /// </summary>
        /// <returns></returns>
        public bool _SetProperties()
        {
            FormProperties loFormProperties;

            bool lbRetorno = false;
            DataRow dr = null;
            int lnScreenWidth;
            Point loLocation;
            Screen lsScreen;

            // Returns true only when a stored row deserializes to a FormProperties and its values
            // are applied. When there is no row, or the saved X lies beyond the combined screen
            // width, the form is left untouched and false is returned.
            dr = GetData();
            if (dr != null)
            {
                loFormProperties = new JavaScriptSerializer().Deserialize<FormProperties>(Convert.ToString(dr["VALOR"]));
                if (loFormProperties != null)
                {
                    // Finds the monitor the form was on by device name. The result is null when
                    // that monitor is no longer present, which disables the maximized restore
                    // below.
                    lsScreen = Screen.AllScreens.Where(f => f.DeviceName == loFormProperties._ScreenName).FirstOrDefault();
                    
                    // Unless the form is being restored maximized onto a known monitor, the saved
                    // X is compared with the sum of all monitor widths. For example, two
                    // 1920-pixel monitors give 3840, so a saved X of 4000 aborts with false.
                    if (!(loFormProperties._IsMaximized && lsScreen != null))
                    {
                        lnScreenWidth = Screen.AllScreens.Sum(f => f.Bounds.Width);
                        if (lnScreenWidth < loFormProperties._Location.X) return false;
                    }

                    // Manual start position is needed so that the Location set below is used
                    // instead of the form's own placement rule.
                    _oForm.WindowState = FormWindowState.Normal;
                    _oForm.StartPosition = FormStartPosition.Manual;

                    // Lower bound for the saved X: the matching monitor's left edge minus 1280, or
                    // -1280 when the monitor is not found or its left edge is 0. A monitor
                    // starting at 1920 gives 640, so a saved X of 500 is ignored there.
                    int nScreenMinX = lsScreen == null ? 0 : lsScreen.Bounds.Location.X;
                    nScreenMinX = nScreenMinX == 0 ? -1280 : nScreenMinX - 1280;
                    if (loFormProperties._IsMaximized && lsScreen != null)
                    {
                        // Places the form at the saved monitor's top-left corner before
                        // maximizing, so it maximizes on that monitor.
                        _oForm.Location = new Point(lsScreen.Bounds.Left, lsScreen.Bounds.Top);
                        _oForm.WindowState = FormWindowState.Maximized;
                    }
                    else
                    {
                        loLocation = loFormProperties._Location;
                        // Location is applied only when X is above that bound and Y is above
                        // -32000. Otherwise the form keeps its current position.
                        if (loLocation.X > nScreenMinX)
                        {
                            loLocation = loFormProperties._Location;
                            if (loLocation.Y > -32000)
                            {
                                _oForm.Location = loFormProperties._Location;
                            }
                        }
                    }

                    // Size is restored only for a window left in Normal state, and only when both
                    // the saved and the current form use the Sizable border style. Fixed-size
                    // forms therefore keep their designed size.
                    if (_oForm.WindowState == FormWindowState.Normal && loFormProperties._IsFormSizable && _oForm.FormBorderStyle == FormBorderStyle.Sizable)
                    {
                        _oForm.Size = loFormProperties._Size;
                    }

                    lbRetorno = true;
                }
            }

            return lbRetorno;
        }

        /// <summary>
        /// Obtenemos los datos del formulario
        /// </summary>
        /// <returns></returns>
        DataRow GetData()
        {
            string lcPantalla;
            DataRow loReturn = null;
            DataTable loTable = new DataTable();
            // With neither _Pantalla nor _IDScreen set there is no key, and null is returned.
            // Otherwise the screen name is matched in upper case and the first matching row is
            // used.
            if (!String.IsNullOrEmpty(_oForm._Pantalla) || !String.IsNullOrEmpty(_oForm._IDScreen))
            {
                lcPantalla = String.IsNullOrEmpty(_oForm._Pantalla) ? _oForm._IDScreen : _oForm._Pantalla;

                if (DB.SQLExec(@"SELECT VALOR FROM " + DB.SQLDatabase("COMUNES", "USRMONIT") +
                               @" WHERE USUARIO = " + DB.SQLString(Usuario._This._Codigo, 0) +
                               @" AND PANTALLA = " + DB.SQLString(lcPantalla.ToUpper(), 0) +
                               @" AND CONFIG = " + DB.SQLString(GetConfig(), 0), ref loTable, 0) && loTable.Rows.Count > 0)
                {
                    loReturn = loTable.Rows[0];
                }
            }

            return loReturn;
        }

        /// <summary>
        /// Obtenemos un SHA1 con la información de las pantallas
        /// </summary>
        /// <returns></returns>
        string GetConfig()
        {
            // Each monitor becomes DeviceName|Primary|Width|Height, and the segments are joined
            // with @ and hashed. For example, a primary 1920x1080 monitor plus a second 1280x1024
            // one give two such segments. Adding, removing or resizing a monitor, or changing
            // which one is primary, changes the hash and therefore which stored row is used.
            return FUNCTIONS._SHA1(string.Join("@", Screen.AllScreens.Select(f => string.Format("{0}|{1}|{2}|{3}", f.DeviceName, f.Primary, f.Bounds.Width, f.Bounds.Height)).ToList()));
        }

        /// <summary>
        /// Desechamos los datos
        /// </summary>
        public void Dispose()
        {
            _oForm = null;
        }

        /// <summary>
        /// Guardamos la configuración de las pantallas.
        /// </summary>
        /// <returns></returns>
        public bool _Save()
        {
            bool lbRetorno = false;
            try
            {
                if (!String.IsNullOrEmpty(_oForm._Pantalla) || !String.IsNullOrEmpty(_oForm._IDScreen))
                {
                    string lcHashCode, lcPantalla, lcWhere;
                    // Built from the live form, which reads its window handle to find the monitor
                    // the form currently occupies.
                    FormProperties loFormProperties = new FormProperties(_oForm);

                    // Positions rejected by GetDataOk are not stored, so any earlier row for this
                    // layout stays in place.
                    if (loFormProperties != null && GetDataOk(loFormProperties))
                    {
                        string lcFormProperties = new JavaScriptSerializer().Serialize(loFormProperties);
                        lcPantalla = String.IsNullOrEmpty(_oForm._Pantalla) ? _oForm._IDScreen : _oForm._Pantalla;

                        /* EWS-1311.Problema guardar posiciones pantallas */
                        if (!string.IsNullOrEmpty(lcFormProperties))
                        {
                            // The group list is looked up from characters 5 to 8 of the trimmed
                            // DbComunes name. The statement below runs once per group code, and
                            // the save succeeds only if no run reports a failed Resultado.
                            DataTable loGrupoEmpresas = GrupoempTools.ObtenerTodosLosGrupos(GrupoempTools._Obtener_CodGrupoPripal(DB.DbComunes.Trim().Substring(4, 4)));
                            List<string> llGrupoEmpresas = loGrupoEmpresas.AsEnumerable().Select(loGrupo => Convert.ToString(loGrupo["CODIGO"])).ToList();

                            lcHashCode = GetConfig();
                            lcWhere = @" USUARIO = " + DB.SQLString(Usuario._This._Codigo, 0) +
                                @" AND PANTALLA = " + DB.SQLString(lcPantalla.ToUpper(), 0) +
                                " AND CONFIG = " + DB.SQLString(lcHashCode, 0);

                            // One statement inserts the row when none matches user, screen and
                            // hash, and otherwise replaces VALOR and stamps MODIFIED. Repeated
                            // saves therefore keep one row per key.
                            lbRetorno = !DB.SQLExec("IF NOT EXISTS (SELECT * FROM COMUNES!USRMONIT WHERE " + lcWhere +
                                                    @")  BEGIN      INSERT INTO COMUNES!USRMONIT (USUARIO, PANTALLA , VALOR, CONFIG ) VALUES ( " + DB.SQLString(Usuario._This._Codigo, 0) + @", " + DB.SQLString(lcPantalla.ToUpper(), 0) + @", " +
                                                    DB.SQLString(lcFormProperties, 0) + @", " + DB.SQLString(lcHashCode, 0) + @") END ELSE  BEGIN      UPDATE COMUNES!USRMONIT" +
                                                    @" SET VALOR = " + DB.SQLString(lcFormProperties, 0) + @", MODIFIED = GETDATE() WHERE " + lcWhere + @"  END ", llGrupoEmpresas, false)
                                                   .Any(f => !f.Resultado);
                            FUNCTIONS._DisposeDatatable(loGrupoEmpresas);
                        }
                        /* EWS-1311.Problema guardar posiciones pantallas */
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged, and the method returns false.
                DB.Registrar_Error(ex);
            }

            return lbRetorno;
        }

        /// <summary>
        /// Miramos que los datos sean correctos.
        /// </summary>
        /// <param name="toFormProperties"></param>
        /// <returns></returns>
        bool GetDataOk(FormProperties toFormProperties)
        {
            // A maximized state is always accepted. Otherwise a coordinate of -10000 or less, such
            // as -32000, makes the state invalid.
            if (toFormProperties._IsMaximized) return true;
            if (toFormProperties._Location.X <= -10000 || toFormProperties._Location.Y <= -10000) return false;
            return true;
        }

        /// <summary>
        /// Propiedades guardadas del formulario.
        /// </summary>
        public class FormProperties
        {
            /// <summary>
            /// Tamaño del formulario.
            /// </summary>
            public Size _Size { get; set; }

            /// <summary>
            /// Formulario dimensionable.
            /// </summary>
            public bool _IsFormSizable { get; set; }

            /// <summary>
            /// Pantalla donde se esta mostrando el formulario.
            /// </summary>
            public string _ScreenName { get; set; }

            /// <summary>
            /// Localización del formulario.
            /// </summary>
            public Point _Location { get; set; }

            /// <summary>
            /// Guardar la información se se esta maximizando el formulario.
            /// </summary>
            public bool _IsMaximized { get; set; }

            /// <summary>
            /// Constructor de la clase.
            /// </summary>
            /// <param name="toForm"></param>
            public FormProperties(FormBase toForm)
            {
                // Screen.FromHandle picks the monitor holding the largest part of the window. Its
                // device name is what _SetProperties later matches against Screen.AllScreens.
                Screen loScreen = Screen.FromHandle(toForm.Handle);

                _Size = toForm.Size;
                _IsFormSizable = toForm.FormBorderStyle == FormBorderStyle.Sizable;
                _Location = toForm.Location;
                _ScreenName = loScreen.DeviceName;
                _IsMaximized = toForm.WindowState == FormWindowState.Maximized;
            }

            /// <summary>
            /// Constructor de la clase.
            /// </summary>
            public FormProperties()
            {
            }
        }
    }
}
