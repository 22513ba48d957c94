/*
 * Provides extension helpers for a Windows Forms application: a side table of ad hoc values
 * attached to any object, drawing and data-binding helpers for controls, and database lookups that
 * decide which form or maintenance screen a button opens. It also has date-period calculations
 * driven by global settings, plus string, password, hashing, reflection and file utilities. The
 * __SetValue family shares one static dictionary keyed by the target object, so values persist
 * across calls until removed. The two lookup methods build a SQL filter from the first global flag
 * that is set, query the common module first and then add-ons in index order, and return 0 when
 * nothing is found. __Calcular_Intervalo_Fechas reads the working year and configured period from
 * global variables and falls back to that period for the year case, unknown kinds and failing week
 * or month calculations.
 */
using System;
using System.CodeDom;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Markup;

using System.IO;
using System.Globalization;
using brinoria.botones;
using brinoria.@global;
using brinoria.db;
using brinoria.ewbase;
using CallaBex.S50.Addons;
using System.Web.Script.Serialization;
using brinoria.nortatro;

namespace brinoria.functions
{
    /// <summary>
    /// Apart from the PropertyValues table, the class keeps no state between calls; the two user32
    /// imports serve only __DrawBottomLine.
    /// </summary>
    public static class ExtensionesFUNCTIONS
    {
        /// <summary>
        /// Maps each target object to its own name-to-value table; keys use the object's Equals and
        /// GetHashCode, and the static dictionary keeps each key object reachable until
        /// __RemoveValue empties its inner table or __RemoveAllValues drops it.
        /// </summary>
        private static Dictionary<object, Dictionary<string, object>> PropertyValues = new Dictionary<object, Dictionary<string, object>>();

        /// <summary>
        /// Returns a device context for the whole window of the handle, including the non-client
        /// area, so coordinates drawn through it are relative to the window's outer top-left
        /// corner.
        /// </summary>
        [DllImport("user32.dll"), DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        private static extern IntPtr GetWindowDC(IntPtr hwnd);

        // Releases the device context for use by other applications.
        [DllImport("user32.dll"), DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        /// <summary>
        /// Añade una propiedad a nivel de proyecto a un objeto indicado.
        /// </summary>
        /// <param name="item">objeto</param>
        /// <param name="name">nombre de la propiedad</param>
        /// <param name="value">valor</param>
        public static void __SetValue(this object item, string name, Object value)
        {
            // The inner table is created on the first value stored for an object; storing a name
            // again overwrites its earlier value.
            if (!PropertyValues.ContainsKey(item))
            {
                PropertyValues[item] = new Dictionary<string, Object>();
            }
            PropertyValues[item][name] = value;
        }

        /// <summary>
        /// Obtiene el valor de una propiedad a nivel de proyecto de un objeto indicado.
        /// </summary>
        /// <param name="item">objeto</param>
        /// <param name="name">nombre de la propiedad</param>
        /// <param name="default_value">valor a defecto por si no existe la propiedad</param>
        /// <returns></returns>
        public static Object __GetValue(this object item, string name, object default_value)
        {
            // default_value is returned both when the object has no entry and when it has other
            // names but not this one, so a stored null can be told apart only by passing a
            // non-null default.
            if (!PropertyValues.ContainsKey(item))
            {
                return default_value;
            }
            if (!PropertyValues[item].ContainsKey(name))
            {
                return default_value;
            }

            return PropertyValues[item][name];
        }

        /// <summary>
        /// Elimina una propiedad a nivel de proyecto de un objeto indicado.
        /// </summary>
        /// <param name="item">objeto</param>
        /// <param name="name">nombre de la propiedad</param>
        public static void __RemoveValue(this object item, string name)
        {
            if (!PropertyValues.ContainsKey(item))
                return;

            if (!PropertyValues[item].ContainsKey(name))
                return;

            PropertyValues[item].Remove(name);
            // Removing the outer entry once the last name is gone stops the static table from
            // keeping the object reachable through an empty inner table.
            if (PropertyValues[item].Count == 0)
            {
                PropertyValues.Remove(item);
            }
        }

        /// <summary>
        /// Elimina todas las propiedad a nivel de proyecto de un objeto indicado.
        /// </summary>
        /// <param name="item">objeto</param>
        public static void __RemoveAllValues(this object item)
        {
            if (PropertyValues.ContainsKey(item))
            {
                PropertyValues.Remove(item);
            }
        }


        /// <summary>
        /// Draws a 2-pixel dotted line under a control directly onto a window device context,
        /// outside the control's own painting, so the line is not redrawn when that window
        /// repaints.
        /// </summary>
        public static void __DrawBottomLine(this Control toControl, bool tlControlPadre = true, int tnOffsetX = 0, int tnOffsetY = 0, int tnAnchoLiniaExtra = 0)
        {
            if (toControl == null) return;

            // Si la distancia del control a su control padre es inferior a 4 pixels es control padre quien se redibuja y no el control en cuestión.
            bool lbRedibujarControlPadre = false;
            if (tlControlPadre == true)
            {
                // Within 4 pixels of the parent's top or left edge, the line is drawn on the
                // grandparent using the parent's position and size; passing tlControlPadre false
                // keeps drawing on the direct parent.
                lbRedibujarControlPadre = (toControl.Top < 4 || toControl.Left < 4);
            }

            // The DC comes from the parent, or from the grandparent in redraw mode when one
            // exists, so the line can lie below the control's own area.
            IntPtr ptr = (lbRedibujarControlPadre == true && toControl.Parent.Parent != null) ? toControl.Parent.Parent.Handle : toControl.Parent.Handle;
            IntPtr dc = GetWindowDC(ptr);
            using (Graphics g = Graphics.FromHdc(dc))
            {
                // Lapiz a utilizar.
                Pen pen = new Pen(Color.FromArgb(200, 0, 127, 100), 2);
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                // Si vamos a redibujar el control padre o no, dependiendo donde tocó el desbordamiento.
                Size loSize = (lbRedibujarControlPadre == true) ? toControl.Parent.ClientRectangle.Size : toControl.ClientRectangle.Size;
                // Coordenadas iniciales y finales.
                Point toCoordInicio = (lbRedibujarControlPadre == true) ? toControl.Parent.Location : toControl.Location;
                // Example without parent redraw: a control at (10, 20) with a client height of 25
                // and zero offsets starts the line at (10, 45); the end point is Width plus
                // tnAnchoLiniaExtra pixels to the right on the same row.
                toCoordInicio.Offset(((lbRedibujarControlPadre == true) ? toControl.Location.X : 0) + tnOffsetX, loSize.Height + tnOffsetY);

                Point toCoordFinal = new Point(toCoordInicio.X + toControl.Width + tnAnchoLiniaExtra, toCoordInicio.Y);

                g.DrawLine(pen, toCoordInicio, toCoordFinal);
            }
            // The using block has already disposed the Graphics, so the device context is handed
            // back only after drawing is finished.
            ReleaseDC(ptr, dc);
        }

        /// <summary>
        /// Fills the combo with one row per enum value, id holding its integer and nombre the text
        /// from FUNCTIONS._GetEnumDescription, binds it, and returns the same table.
        /// </summary>
        public static DataTable __SetEnumSource(this objetos.ewcombobox ewcombobox, Type enumeracion, Object selectedvalue = null)
        {
            Object loValue = null;
            DataTable loTabla = new DataTable();
            loTabla.Columns.Add("id", typeof(int));
            loTabla.Columns.Add("nombre", typeof(string));

            foreach (Object item in System.Enum.GetValues(enumeracion))
            {
                // (int)item unboxes the enum value, which requires an int underlying type; enums
                // with other underlying types throw InvalidCastException here.
                loTabla.Rows.Add((int)item, FUNCTIONS._GetEnumDescription((Enum)item));

                // Equals on the boxed enum matches only a value of that same enum type, so passing
                // a plain integer such as 2 as selectedvalue selects nothing.
                if (item.Equals(selectedvalue))
                {
                    loValue = item;
                }
            }

            ewcombobox.DataSource = loTabla;
            ewcombobox.ValueMember = "id";
            ewcombobox.DisplayMember = "nombre";

            // SelectedValue is assigned only after DataSource, ValueMember and DisplayMember are
            // set, and is skipped when nothing matched, leaving the combo's default selection.
            if (loValue != null)
            {
                ewcombobox.SelectedValue = loValue;
            }

            return loTabla;
        }

        /// <summary>
        /// Writes a value into the business object behind the control's first binding, not through
        /// the control; it returns without changes when there is no binding, no data source or no
        /// bound field name.
        /// </summary>
        public static void __SetBindingPropertyValue(this Control toControl, Object toValue)
        {
            if (toControl.DataBindings.Count > 0)
            {
                object loBindeoObjetoNegocio = toControl.DataBindings[0].DataSource;
                if (loBindeoObjetoNegocio == null) return;

                string tcNombrePropiedad = toControl.DataBindings[0].BindingMemberInfo.BindingField;
                if (String.IsNullOrWhiteSpace(tcNombrePropiedad)) return;

                Type tipo = loBindeoObjetoNegocio.GetType();
                if (tipo == null) return;

                var properties = new List<System.Reflection.PropertyInfo>(tipo.GetProperties());
                foreach (System.Reflection.PropertyInfo prop in properties)
                {
                    if (prop.Name == tcNombrePropiedad)
                    {
                        // Only int properties get conversion: empty or whitespace text becomes 0
                        // and anything else goes through Convert.ToInt32, so "12" becomes 12 and
                        // "abc" throws FormatException; other property types receive toValue
                        // unchanged.
                        if (prop.PropertyType == typeof(int))
                        {
                            if (String.IsNullOrWhiteSpace(Convert.ToString(toValue)))
                            {
                                toValue = 0;
                            }
                            else
                            {
                                toValue = Convert.ToInt32(toValue);
                            }
                        }

                        // SetValue throws ArgumentException when the value's type does not fit the
                        // property.
                        prop.SetValue(loBindeoObjetoNegocio, toValue, null);
                    }
                }
            }
        }

        public static void __BindearControl(this Control toControlBindeo, string tcPropiedadBindeo, Object toObjetoNegocio, string tcPropiedadNegocio)
        {
            if (toObjetoNegocio == null) return;
            // Clearing first leaves the control with this single binding in place of any earlier
            // ones; formattingEnabled is true so values pass through the control's formatting and
            // parsing. A null business object returns earlier and keeps existing bindings.
            toControlBindeo.DataBindings.Clear();
            toControlBindeo.DataBindings.Add(tcPropiedadBindeo, toObjetoNegocio, tcPropiedadNegocio, true);
        }

        /// <summary>
        /// Depth-first search of the whole tree below container: each match is added before the
        /// matches among its own children, and container itself is not included.
        /// </summary>
        public static List<T> __GetControls<T>(this Control container) where T : Control
        {
            List<T> list = new List<T>();
            foreach (Control c in container.Controls)
            {
                if (c is T)
                {
                    list.Add((T)c);
                }

                list.AddRange(__GetControls<T>(c));
            }
            return list;
        }

        /// <summary>
        /// Finds the form to open for a button by the button's runtime class name in the 'objetos'
        /// table, trying the 'comunes' module and then add-ons, and returns the 'final' value of
        /// the first row found or 0.
        /// </summary>
        public static int __Abrir_Formulario_En(this brinoria.objetos.ewbutton toEwbutton)
        {
            int lnFormAbrir = 0;
            var lcNombreFormularioAbrir = toEwbutton.GetType().Name;

            var lcSqlMantes = string.Empty;
            // Exactly one filter is chosen: the first of these global flags, in this order, that
            // converts to true selects its column, and the last column is used when none is true;
            // the trailing ' AND ' lets the class condition be appended.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_standalone"))) lcSqlMantes = "standalone = " + DB.SQLString(true) + " AND ";
            else if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"))) lcSqlMantes = "murano = " + DB.SQLString(true) + " AND ";
            else if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50"))) lcSqlMantes = "S50 =" + DB.SQLString(true) + " AND ";
            else lcSqlMantes = "zallavia =" + DB.SQLString(true) + " AND ";

            //  Se busca el mantenimiento en Comun
            bool lbFinalExistente = false;
            string lcModulo = "comunes";
            DataTable loTable;

            // lnCont starts at -1 so the common module is tried first; each miss advances it until
            // a hit or until it equals the add-on count. With two add-ons the order is comunes,
            // add-on 0, add-on 1, after which the result stays 0.
            int lnCont = -1;
            do
            {
                loTable = new DataTable();
                //  Nos aseguramos de que la tabla tiene estructura
                string cBd = "";
                DB._oAliasDB.TryGetValue(lcModulo.Trim().ToUpper(), out cBd);
                // Any brackets and '].dbo.' suffix are stripped to leave the bare database name
                // for the table-existence check; a missing alias gives an empty name and the
                // module counts as a miss.
                cBd = (cBd ?? "").Replace("[", "").Replace("].dbo.", "");//Si BD contenía los simbolos no encontraba la SQLExisteTabla

                // A module is a hit only if its alias is set, its database has the table, the
                // query succeeds and returns at least one row; only the first row's 'final' is
                // read.
                if (!string.IsNullOrWhiteSpace(cBd) && DB.SQLExisteTabla("objetos", cBd) && DB.SQLExec("Select final From " + DB.SQLDatabase(lcModulo, "objetos") + " Where " + lcSqlMantes + "clase = " + DB.SQLString(lcNombreFormularioAbrir), ref loTable) && loTable.Rows.Count > 0)
                {
                    // Convert.ToInt16 throws OverflowException for values outside -32768 to 32767
                    // even though the result is stored in an int.
                    lnFormAbrir = Convert.ToInt16(loTable.Rows[0]["final"]);
                    lbFinalExistente = true;
                }
                else
                {
                    lnCont++;//Como el primer módulo era el base, se le sumaba 1 desde el inicio pero por ser addons no es necesario
                             //  No existe, buscamos en AddOn's

                    if (lnCont == AddonsController.Instance.AddonsManager.Count())
                    {
                        // Setting the flag here ends the loop without a hit, so lnFormAbrir stays
                        // 0.
                        lbFinalExistente = true;
                    }
                    else
                    {
                        lcModulo = ((Modulo)AddonsController.Instance.AddonsManager.GetAddon(lnCont))._Nombre;
                    }
                }
            } while (lbFinalExistente == false);

            return lnFormAbrir;
        }

        /// <summary>
        /// Same lookup as __Abrir_Formulario_En but against the 'mantes' table by screen name, with
        /// add-ons searched by a for loop that skips virtual add-ons.
        /// </summary>
        public static int __Abrir_Mantenimiento_En(this brinoria.botones.btMante toEwbutton)
        {
            int lnFormAbrir = 0;
            // When no .NET screen name is set, _Form is copied into _NombreManteNet, so the button
            // keeps that name after the call.
            if (string.IsNullOrWhiteSpace(toEwbutton._NombreManteNet) && toEwbutton._Form != null)
                toEwbutton._NombreManteNet = toEwbutton._Form;

            // The name is upper-cased before being compared with the 'pantalla' column.
            var lcNombreFormularioAbrir = toEwbutton._NombreManteNet.ToUpper();
            var lcSqlMantes = string.Empty;

            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_standalone"))) lcSqlMantes = "standalone = " + DB.SQLString(true) + " AND ";
            else if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"))) lcSqlMantes = "murano = " + DB.SQLString(true) + " AND ";
            else if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50"))) lcSqlMantes = "S50 = " + DB.SQLString(true) + " AND ";
            else lcSqlMantes = "zallavia =" + DB.SQLString(true) + " AND ";

            //  Se busca el mantenimiento en Comun
            bool lbFinalExistente = false;
            string lcModulo = "comunes";

            string cBd = "";
            DataTable loTable = new DataTable();
            DB._oAliasDB.TryGetValue(lcModulo.Trim().ToUpper(), out cBd);
            cBd = cBd.Replace("[", "").Replace("].dbo.", "");//Si BD contenía los simbolos no encontraba la SQLExisteTabla
            // The common module is queried once before any add-on; a hit there skips the add-on
            // loop entirely.
            if (DB.SQLExisteTabla("mantes", cBd) && DB.SQLExec("Select final From " + DB.SQLDatabase(lcModulo, "mantes") + " Where " + lcSqlMantes + "pantalla = " + DB.SQLString(lcNombreFormularioAbrir), ref loTable) && loTable.Rows.Count > 0)
            {
                lnFormAbrir = Convert.ToInt16(loTable.Rows[0]["final"]);
                lbFinalExistente = true;
            }

            if (lbFinalExistente == false)
            {
                //  No existe, buscamos en AddOn's

                for (int lnCont = AddonsController.Instance.AddonsManager.Count(), i = 0; i < lnCont; i++)
                {
                    // An add-on is queried only when no virtual add-on shares its name and it has
                    // a non-blank alias; the first add-on in index order that returns a row wins
                    // and the break stops further queries.
                    var loModulo = (Modulo)AddonsController.Instance.AddonsManager.GetAddon(i);
                    //Evitar querys de los virtuales
                    var lbVirtual = AddonsController.Instance.AddonsManager.GetAddonsVirtuales().FirstOrDefault(p => p.Nombre == loModulo._Nombre) != null;

                    if (!lbVirtual)
                    {
                        loTable = new DataTable();
                        lcModulo = loModulo._Nombre;
                        cBd = "";
                        DB._oAliasDB.TryGetValue(lcModulo.Trim().ToUpper(), out cBd);
                        if (!string.IsNullOrWhiteSpace(cBd))
                        {
                            cBd = cBd.Replace("[", "").Replace("].dbo.", "");//Si BD contenía los simbolos no encontraba la SQLExisteTabla

                            if (DB.SQLExisteTabla("mantes", cBd) && DB.SQLExec("Select final From " + DB.SQLDatabase(lcModulo, "mantes") + " Where " + lcSqlMantes + "pantalla = " + DB.SQLString(lcNombreFormularioAbrir), ref loTable) && loTable.Rows.Count > 0)
                            {
                                lnFormAbrir = Convert.ToInt16(loTable.Rows[0]["final"]);
                                lbFinalExistente = true;
                                break;
                            }
                        }
                    }

                }
            }

            // Returns 0 when neither the common module nor any queried add-on has a matching row.
            return lnFormAbrir;
        }

        /// <summary>
        /// Calcula en funcion de la fecha facilitada el trimestr
        /// </summary>
        /// <param name="tfData"></param>
        /// <returns></returns>
        public static int __ObtenerTrimeste(this DateTime tfData)
        {
            // Quarter by calendar months, January to March being 1 up to October to December being
            // 4; unlike __Calcular_Intervalo_Fechas it ignores the configured period start month.
            switch (tfData.Month)
            {
                case 1:
                case 2:
                case 3:
                    return 1;
                case 4:
                case 5:
                case 6:
                    return 2;
                case 7:
                case 8:
                case 9:
                    return 3;
                case 10:
                case 11:
                case 12:
                    return 4;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Computes the start and end of the period of the given kind that contains toFecha after
        /// moving it into the working year; wd_periodoini and wd_periodofin give the answer for the
        /// year and unknown kinds and the fallback when a week or month calculation throws.
        /// </summary>
        public static void __Calcular_Intervalo_Fechas(this DateTime toFecha, eTipoPeriodicidad tePeriodo, out DateTime tdFechaIni, out DateTime tdFechaFin)
        {
            var loPeriodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            var loPeriodoFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
            var lnAño = Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any"));

            // When wl_Parti is true, the date's own year replaces the wc_any year.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Parti")))
            {
                lnAño = toFecha.Year;
            }

            int lnMes = toFecha.Month;


            try
            {
                // toFecha keeps its month and day but takes lnAño as year and loses its time; if
                // the text does not parse, for instance day 29 of month 2 in a year without it,
                // fec is DateTime.MinValue and that becomes toFecha.
                DateTime.TryParse(lnAño.ToString() + "-" + toFecha.Month.ToString() + "-" + toFecha.Day.ToString(), out DateTime fec);
                toFecha = fec;
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }

            System.Globalization.Calendar cal = System.Globalization.CultureInfo.CurrentCulture.Calendar;
            System.Globalization.DateTimeFormatInfo dfi = System.Globalization.DateTimeFormatInfo.CurrentInfo;

            switch (tePeriodo)
            {
                case eTipoPeriodicidad.día:
                    // A day period starts and ends on the same rebuilt toFecha.
                    tdFechaFin = tdFechaIni = toFecha;
                    break;
                case eTipoPeriodicidad.semana:
                    try
                    {
                        // The week number comes from the current culture's week rule and first
                        // day, and FirstDateOfWeekISO8601 turns it into a start date within lnAño.
                        int lnSemanaIso = cal.GetWeekOfYear(toFecha, dfi.CalendarWeekRule, dfi.FirstDayOfWeek);
                        tdFechaIni = FirstDateOfWeekISO8601(lnAño, lnSemanaIso);
                        tdFechaFin = tdFechaIni.AddDays(7);
                    }
                    catch
                    {
                        tdFechaIni = loPeriodoIni;
                        tdFechaFin = loPeriodoFin;
                    }
                    break;
                case eTipoPeriodicidad.mes:
                    try
                    {
                        // The month of the original toFecha in lnAño runs from day 1 to the
                        // calendar's day count, so month 2 ends on day 29 in a leap year and on 28
                        // otherwise.
                        tdFechaIni = new DateTime(lnAño, lnMes, 1);
                        tdFechaFin = new DateTime(lnAño, lnMes, cal.GetDaysInMonth(lnAño, lnMes));
                    }
                    catch
                    {
                        tdFechaIni = loPeriodoIni;
                        tdFechaFin = loPeriodoFin;
                    }
                    break;
                case eTipoPeriodicidad.trimestre:
                    // The first three branches cover quarters that begin at or after the
                    // configured start month without passing December; with a start month of 4,
                    // month 5 falls in the first branch and gives months 4 to 6.
                    if (toFecha.Month >= loPeriodoIni.Month && toFecha.Month < (loPeriodoIni.Month + 3))
                    {
                        tdFechaIni = new DateTime(lnAño, loPeriodoIni.Month, 1);
                        tdFechaFin = tdFechaIni.AddMonths(3).AddDays(-1);
                    }
                    else if (toFecha.Month >= loPeriodoIni.Month + 3 && toFecha.Month < (loPeriodoIni.Month + 6))
                    {
                        tdFechaIni = new DateTime(lnAño, loPeriodoIni.Month + 3, 1);
                        tdFechaFin = tdFechaIni.AddMonths(3).AddDays(-1);
                    }
                    else if (toFecha.Month >= loPeriodoIni.Month + 6 && toFecha.Month < (loPeriodoIni.Month + 9))
                    {
                        tdFechaIni = new DateTime(lnAño, loPeriodoIni.Month + 6, 1);
                        tdFechaFin = tdFechaIni.AddMonths(3).AddDays(-1);
                    }
                    else
                    {
                        // Months are counted from the start month, wrapping at the year end, so
                        // the quarter may begin in the previous year or end in the next one.
                        int lnDespTri = (toFecha.Month - loPeriodoIni.Month + 12) % 12;
                        // Example with a start month of 10 and toFecha in month 2: lnDespTri is (2
                        // - 10 + 12) % 12 = 4 and 4 % 3 = 1, so the start moves back one month to
                        // month 1 and the end is the last day of month 3.
                        tdFechaIni = new DateTime(lnAño, toFecha.Month, 1).AddMonths(-(lnDespTri % 3));
                        tdFechaFin = tdFechaIni.AddMonths(3).AddDays(-1);
                    }
                    break;
                case eTipoPeriodicidad.semestre:
                    if (toFecha.Month >= loPeriodoIni.Month && toFecha.Month < (loPeriodoIni.Month + 6))
                    {
                        tdFechaIni = new DateTime(lnAño, loPeriodoIni.Month, 1);
                        tdFechaFin = tdFechaIni.AddMonths(6).AddDays(-1);
                    }
                    else
                    {
                        int lnDespSem = (toFecha.Month - loPeriodoIni.Month + 12) % 12;
                        // Example with a start month of 7 and toFecha in month 3: lnDespSem is (3
                        // - 7 + 12) % 12 = 8 and 8 % 6 = 2, so the half-year starts in month 1 and
                        // ends on the last day of month 6.
                        tdFechaIni = new DateTime(lnAño, toFecha.Month, 1).AddMonths(-(lnDespSem % 6));
                        tdFechaFin = tdFechaIni.AddMonths(6).AddDays(-1);
                    }
                    break;
                // The year kind returns the configured period unchanged, ignoring toFecha and
                // lnAño.
                case eTipoPeriodicidad.año:
                    tdFechaIni = loPeriodoIni;
                    tdFechaFin = loPeriodoFin;
                    break;
                default:
                    tdFechaIni = loPeriodoIni;
                    tdFechaFin = loPeriodoFin;
                    break;
            }
        }


        /// <summary>
        /// Returns the Monday that starts week tnWeekOfYear of tnYear by finding a reference
        /// Thursday near January 1 and stepping whole weeks from it, then going back three days.
        /// </summary>
        private static DateTime FirstDateOfWeekISO8601(int tnYear, int tnWeekOfYear)
        {
            DateTime jan1 = new DateTime(tnYear, 1, 1);
            // daysOffset ranges from -2 (January 1 on a Saturday) to 4 (on a Sunday), so the
            // Thursday can fall in the previous year.
            int daysOffset = (int)DayOfWeek.Thursday - (int)jan1.DayOfWeek;

            DateTime firstThursday = jan1.AddDays(daysOffset);
            int firstCalWeek = System.Globalization.CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(firstThursday, System.Globalization.CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);

            var weekNum = tnWeekOfYear;
            // When January 1 is a Friday or Saturday, that Thursday belongs to the previous year's
            // last week, so weekNum is not reduced; otherwise it is in week 1 and week n lies n -
            // 1 weeks after it.
            if (firstCalWeek <= 1)
            {
                weekNum -= 1;
            }
            // Examples: January 1 on a Friday gives firstThursday on December 31 and week 1
            // resolves to December 31 + 7 - 3 = January 4; January 1 on a Tuesday gives January 3
            // and week 1 resolves to December 31 of the previous year.
            var result = firstThursday.AddDays(weekNum * 7);
            return result.AddDays(-3);
        }

        /// <summary>
        /// Finds controls whose first binding's data source is exactly of type toTipo and bound to
        /// field tcNombrePropiedad, then reads from the first one the control property that binding
        /// targets, such as Text; with no match it returns an empty string.
        /// </summary>
        public static string __Valor_Binding(this System.Windows.Forms.Form toFom, Type toTipo, string tcNombrePropiedad)
        {
            List<Object> loListaBindeados = new List<object>();

            foreach (Control item in toFom.Controls)
            {
                Buscar_Binding_Recursivamente(item, loListaBindeados, toTipo, tcNombrePropiedad);
            }

            if (loListaBindeados.Count > 0)
            {
                Type oType = loListaBindeados[0].GetType();
                // The lookup includes non-public and static members; a missing property or one
                // that is not a string raises InvalidOperationException instead of returning a
                // value.
                PropertyInfo oProp = oType.GetProperty(((Control)loListaBindeados[0]).DataBindings[0].PropertyName,
                                  BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
                if (oProp == null)
                {
                    throw new InvalidOperationException(string.Format("La propiedad “{0}” no existe en el tipo “{1}”.", ((Control)loListaBindeados[0]).DataBindings[0].PropertyName, oType.FullName));
                }
                if (oProp.PropertyType != typeof(string))
                {
                    throw new InvalidOperationException(string.Format("La propiedad “{0}” del control “{1}” no es de tipo “string”.", ((Control)loListaBindeados[0]).DataBindings[0].PropertyName, oType.FullName));
                }

                return (string)oProp.GetValue(loListaBindeados[0], null);
            }

            return string.Empty;
        }

        /// <summary>
        /// Children are visited before the control itself, so nested matches appear in the list
        /// ahead of their containers.
        /// </summary>
        private static void Buscar_Binding_Recursivamente(Control toControl, List<Object> toListaBindeados, Type toTipo, string tcNombrePropiedad)
        {
            if (toControl.HasChildren)
            {
                foreach (Control item in toControl.Controls)
                {
                    Buscar_Binding_Recursivamente(item, toListaBindeados, toTipo, tcNombrePropiedad);
                }
            }

            if (toControl.DataBindings.Count > 0)
            {
                // The exact runtime type is compared, so a data source of a derived type does not
                // match, and only the first binding of each control is checked.
                if (toControl.DataBindings[0].DataSource.GetType() == toTipo)
                {
                    if (toControl.DataBindings[0].BindingMemberInfo.BindingField == tcNombrePropiedad)
                    {
                        toListaBindeados.Add(toControl);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the control of the first binding for toDataSource whose bound field is
        /// tcNombrePropiedad, or null when there is none.
        /// </summary>
        public static Control __Control_Binding(this System.Windows.Forms.Form toFom, Object toDataSource, string tcNombrePropiedad)
        {
            var x = __GetBinding(toFom, toDataSource, tcNombrePropiedad);

            if (x.Count() > 0)
            {
                return x.First().Control;
            }

            return null;
        }

        public static IEnumerable<Binding> __GetBinding(this Form toForm, Object toDataSource, string tcPropertyName)
        {
            // Indexing the BindingContext with the data source yields that source's binding
            // manager; the filtered Bindings sequence is evaluated lazily.
            return toForm.BindingContext[toDataSource].Bindings.OfType<Binding>().Where(B => B.BindingMemberInfo.BindingField == tcPropertyName);
        }

        /// <summary>
        /// Este método comprueba si el string es de tipo interger o no.
        /// </summary>
        /// <param name="tcCadena">Cadena de la qeu se desea saber si es tipo interger</param>
        /// <returns>true si se puede parsear como interger</returns>
        public static bool __IsNumeric(this string tcCadena)
        {
            bool lbNumero = false;
            int lnValor = 0;

            if (String.IsNullOrWhiteSpace(tcCadena) == false)
            {
                // Uses integer style with the current culture: surrounding whitespace and a
                // leading sign are accepted, while "12.5", "1,000" and values outside the int
                // range give false; null, empty and whitespace return false without parsing.
                lbNumero = Int32.TryParse(tcCadena, out lnValor);
            }

            return lbNumero;
        }

        /// <summary>
        /// Este método comprueba si el string es de tipo decimcal o no.
        /// </summary>
        /// <param name="tcCadena">Cadena de la qeu se desea saber si es tipo decimcal</param>
        /// <returns>true si se puede parsear como decimal</returns>
        public static bool __IsDecimal(this string tcCadena)
        {
            bool lbNumero = false;
            decimal y = 0;

            if (String.IsNullOrWhiteSpace(tcCadena) == false)
            {
                // Number style with the current culture accepts a sign, thousands separators and
                // the culture's decimal separator, so whether "1.5" parses depends on that
                // culture.
                lbNumero = Decimal.TryParse(tcCadena, out y);
            }

            return lbNumero;
        }

        /// <summary>
        /// Este método comprueba si el string puede considerarse como un número.
        /// </summary>
        /// <param name="tcCadena">Cadena de la qeu se desea comprobar.</param>
        /// <returns>true si se puede parsear como número.</returns>
        public static bool __IsNumber(this String tcCadena)
        {
            // Requires one or more ASCII digits and nothing else: "007" passes, "-1" and "1.5"
            // fail, and a null string makes IsMatch throw ArgumentNullException.
            Regex regex = new Regex(@"^[0-9]+$");

            if (regex.IsMatch(tcCadena))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Este metodo comprueba si una cadena considera que es una contraseña segura o no.
        /// </summary>
        /// <param name="tcPassword">Cadena de la que se desea saber si es considerada una password segura o no</param>
        /// <param name="tcError">Variable de salida con los errores que indican porqué no se considera una password segura.</param>
        /// <param name="tnMinLenght">Longitud mínima que ha de tener la password para ser considerada válida. Se usa 0 para no validar este punto.</param>
        /// <param name="tnMaxLenght">Longitud máxima que puede tener la password para ser considerada válida. Se usa 0 para no validar este punto.</param>
        /// <param name="tlSpecialChars">El password no puede tener caracteres especiales</param>
        /// <param name="tlNumericChars">El password ha de contener caracteres numéricos.</param>
        /// <param name="tlUpperChars">El password ha de contener caracteres en mayúsculas.</param>
        /// <param name="tlRepeatedChars">El password no ha de contener caracteres repetidos.</param>
        /// <returns></returns>
        public static bool __IsStrongPassword(this String tcPassword, ref string tcError, int tnMinLenght = 0, int tnMaxLenght = 0, bool tlSpecialChars = true, bool tlNumericChars = true, bool tlUpperChars = true, bool tlRepeatedChars = false)
        {
            bool lbRetorno = false;

            // tcError first collects one message per failed rule; it serves only as a pass/fail
            // flag and is replaced by a summary at the end.
            tcError = string.Empty;

            if ((tnMinLenght > 0 && tcPassword.Length < tnMinLenght) || (tnMaxLenght > 0 && tcPassword.Length > tnMaxLenght))
            {
                tcError += " La contraseña debe tener un mínimo de " + tnMinLenght + " caracteres y un máximo de " + tnMaxLenght + "." + Environment.NewLine;
            }

            // tlSpecialChars true forbids anything that is not a letter or digit, false requires
            // at least one such character; char.IsLetter covers non-ASCII letters, so accented
            // letters do not count as special.
            if (tlSpecialChars)
            {
                if (!tcPassword.All(c => char.IsLetter(c) || char.IsDigit(c)))
                {
                    tcError += " La contraseña no puede contener caracteres especiales." + Environment.NewLine;
                }
            }
            else
            {
                if (tcPassword.All(c => char.IsLetter(c) || char.IsDigit(c)))
                {
                    tcError += " La contraseña debe tener como mínimo un carácter especial." + Environment.NewLine;
                }
            }


            if (tlNumericChars)
            {
                if (!tcPassword.Any(c => char.IsDigit(c)))
                {
                    tcError += " La contraseña debe tener como mínimo un carácter numérico." + Environment.NewLine;
                }
            }

            if (tlUpperChars)
            {
                if (!tcPassword.Any(c => char.IsUpper(c)))
                {
                    tcError += " La contraseña debe tener como mínimo una letra mayúscula." + Environment.NewLine;
                }
            }

            if (tlRepeatedChars)
            {
                // lnRepeticion counts how many times in a row a character repeats its predecessor,
                // reaching 2 at the third identical character, so "aab" passes and "aaab" fails.
                int lnRepeticion = 0;
                char lcActual = '\0';

                foreach (Char c in tcPassword)
                {
                    if (c == lcActual)
                    {
                        ++lnRepeticion;
                    }
                    else
                    {
                        lnRepeticion = 0;
                    }

                    if (lnRepeticion == 2)
                    {
                        tcError += " La contraseña no puede tener un mismo carácter repetido más de 2 veces." + Environment.NewLine;
                    }

                    lcActual = c;
                }
            }

            //Comprobar si la error es vacía, señal que se cumplen las condiciones
            lbRetorno = string.IsNullOrEmpty(tcError);

            //Si la error no está vacía, significa que no se cumplen las condiciones y por lo tanto se usa de salida para indicar errores
            if (!string.IsNullOrEmpty(tcError))
            {
                // On failure the specific messages are discarded and replaced by a list of every
                // rule switched on, not only the failed ones, so any failure under the same
                // settings yields the same text.
                tcError = "La contraseña debe: " + Environment.NewLine;

                if (tnMinLenght > 0 || tnMaxLenght > 0)
                {
                    tcError += "Tener una longitud entre " + tnMinLenght + " y " + tnMaxLenght + " caracteres." + Environment.NewLine;
                }

                //Tiene caracteres especiales?
                if (!tlSpecialChars)
                {
                    tcError += "Usar algún carácter especial." + Environment.NewLine;
                }
                else
                {
                    tcError += "No usar ningún carácter especial." + Environment.NewLine;
                }

                if (tlUpperChars)
                {
                    tcError += "Contener alguna mayúscula." + Environment.NewLine;
                }

                if (tlNumericChars)
                {
                    tcError += "Contener al menos un número." + Environment.NewLine;
                }

                if (tlRepeatedChars)
                {
                    tcError += "No repetir el mismo carácter mas de 2 veces." + Environment.NewLine;
                }
            }

            return lbRetorno;
        }

        /// <summary>
        /// The text is hashed as bytes of the given encoding, so the same text gives different
        /// hashes under UTF-8 and UTF-16.
        /// </summary>
        public static string __GetSHA256(this string tcData, System.Text.Encoding tcEnc)
        {
            byte[] loBytes = tcEnc.GetBytes(tcData);
            SHA256CryptoServiceProvider SHA256 = new SHA256CryptoServiceProvider();
            // BitConverter.ToString yields uppercase hex pairs joined by dashes; removing them
            // leaves 64 uppercase hex characters.
            return BitConverter.ToString(SHA256.ComputeHash(loBytes)).Replace("-", "");
        }

        /// <summary>
        /// Object extension method which converts the object to a dictionary, binding all values
        /// </summary>
        /// <param name="source"></param>
        /// <param name="bindingAttr"></param>
        /// <returns></returns>
        public static IDictionary<string, object> AsDictionary(this object source, BindingFlags bindingAttr = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public)
        {
            // With the default flags only public instance properties declared on the runtime type
            // itself are read, not inherited ones; each value is read once through its getter.
            return source.GetType().GetProperties(bindingAttr).ToDictionary
            (
                propInfo => propInfo.Name,
                propInfo => propInfo.GetValue(source, null)
            );
        }

        /// <summary>
        /// Person p = new Person();
        /// IDictionary&lt;string, object&gt; propertyValues = p.AsDictionary();
        /// var name = propertyValues["Name"];
        /// 
        /// Person somebody = propertyValues.ToObject&lt;Person&gt;();
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>
        /// <returns></returns>
        public static T ToObject<T>(this IDictionary<string, object> source)
            where T : class, new()
        {
            T someObject = new T();
            Type someObjectType = someObject.GetType();

            foreach (KeyValuePair<string, object> item in source)
            {
                // Each key must name a public property of T, matched case-sensitively, with a
                // compatible value type; an unknown key makes GetProperty return null and this
                // line throw.
                someObjectType.GetProperty(item.Key).SetValue(someObject, item.Value, null);
            }

            return someObject;
        }

        /// <summary>
        /// Ordena las columnas de nombre parametrizado al orden en el que se recibe en un arry
        /// </summary>
        /// <param name="table">Objeto a ordenar</param>
        /// <param name="columnNames">Array con el orden que se querrá obtener antes de llamar al método</param>
        public static void SetColumnsOrder(this DataTable table, params String[] columnNames)
        {
            // Each named column is moved in turn to the next index, pushing others along: columns
            // A, B, C with ("C", "A") end as C, A, B, and unnamed columns keep their relative
            // order after the named ones.
            int columnIndex = 0;
            foreach (var columnName in columnNames)
            {
                table.Columns[columnName].SetOrdinal(columnIndex);
                columnIndex++;
            }
        }

        /// <summary>
        /// Deletes a file or whole directory tree after clearing attributes such as read-only that
        /// block deletion; children are removed first because a directory must be empty for a
        /// non-recursive Delete.
        /// </summary>
        public static void DeleteReadOnly(this FileSystemInfo fileSystemInfo)
        {
            try
            {
                var directoryInfo = fileSystemInfo as DirectoryInfo;
                if (directoryInfo != null)
                {
                    foreach (FileSystemInfo childInfo in directoryInfo.GetFileSystemInfos())
                        DeleteReadOnly(childInfo);
                }

                fileSystemInfo.Attributes = FileAttributes.Normal;
                fileSystemInfo.Delete();
            }
            catch (Exception ex)
            {
                // Errors are logged, not thrown; when a child fails, its parent directory is not
                // empty, so the parent's deletion fails and is logged too.
                brinoria.db.DB.Registrar_Error(ex);
            }
        }

        public static bool RemoveItem(this brinoria.objetos.ewcombobox toCombobox, string tcTextItem)
        {
            bool lbEncontrado = false;
            string lcItemValue = string.Empty;

            // Scanning from the end and stopping at the first hit removes only the last item whose
            // text equals tcTextItem exactly, case included; an empty tcTextItem never matches.
            for (int i = toCombobox.Items.Count - 1; i >= 0; i--)
            {
                lcItemValue = Convert.ToString(toCombobox.Items[i]);

                if (!string.IsNullOrEmpty(lcItemValue) && lcItemValue == tcTextItem)
                {
                    toCombobox.Items.RemoveAt(i);
                    lbEncontrado = true;
                    break;
                }
            }

            return lbEncontrado;
        }

        public static bool ObtenerFormatoTexto(this String text)
        {
            if(String.IsNullOrEmpty(text))
                return false;

            // RTF content starts with the '{\rtf' header, so this returns true for RTF text and
            // false for plain text, null or empty.
            if(text.StartsWith(@"{\rtf"))
                return true;
            else
                return false;
        }

        //Eliminación de acentos.
        public static string __RemoveDiacritics(this string tcText)
        {
            // FormD splits accented characters into a base letter plus combining marks, for
            // example 'ó' into 'o' and a combining acute accent.
            string formD = tcText.Normalize(System.Text.NormalizationForm.FormD);
            StringBuilder sb = new StringBuilder();

            foreach (char ch in formD)
            {
                UnicodeCategory uc = CharUnicodeInfo.GetUnicodeCategory(ch);
                // Dropping non-spacing marks and recomposing with FormC turns "canción" into
                // "cancion" and 'ñ' into 'n'; letters without a decomposition, such as 'ø', stay
                // unchanged, and a null input throws.
                if (uc != UnicodeCategory.NonSpacingMark)
                {
                    sb.Append(ch);
                }
            }
            return (sb.ToString().Normalize(System.Text.NormalizationForm.FormC));
        }
    }
}
