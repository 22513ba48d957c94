/*
 * Turns a listing's filter and option dictionaries into SQL WHERE fragments, typed option values
 * and saved-configuration XML, and pushes values onto the on-screen filter and option controls.
 * The _Filtro_* builders read keys made from a filter name plus the suffixes "Lista", "Desde",
 * "Hasta" and "Unico". The _Opcion_* readers fall back to a caller default and log missing keys
 * through ControlOpcionesExistentes. _SerializeDictionary2XML writes lists as comma-joined
 * strings, which is the same form the list branches split on ','. The instance control
 * dictionaries start empty and are filled by _SetDefaultValues before the parameterless
 * _ModificarControl* overloads can do anything.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;

using brinoria.db;
using brinoria.ewbase.Clases;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.reports;
namespace brinoria.listados.Clases
{
    public partial class Listados:
        IListados,
        brinoria.interficies.IProgresoObservable<brinoria.ewbase.ProgresoProceso>,
        System.ICloneable,
        IObserver<brinoria.ewbase.Clases.ValoresEstablecidos>,
        System.IDisposable
    {
        #region METODOS

        /// <summary>
        /// Builds one date condition from toFiltros. A "Lista" key takes priority and the range
        /// keys are then never read. Otherwise "Unico" wins over the range, and a range whose two
        /// ends are equal collapses to an equality. Example: FechaDesde = FechaHasta = the same
        /// day, alias "a", field "fecha", default And gives " And a.fecha = " plus that day's
        /// DB.SQLString literal. The result is empty when no key applies.
        /// </summary>
        protected string _Filtro_Fecha(Dictionary<string, object> toFiltros, string teFiltro, string tcAlias, string tcCampo, 
                Listados._Operador_Condicional teOperador = Listados._Operador_Condicional.And)
        {
            string lcFiltro = String.Empty;
            bool llFiltroDesde = false;
            bool llFiltroHasta = false;
            bool llFiltroÚnico = false;

            DateTime? ldFiltroDesde = null;
            DateTime? ldFiltroHasta = null;
            DateTime? ldFiltroÚnico = null;
            DateTime? ldValorLista = null;

            string lcCampoAlias = String.Empty;
            object loValor = null;

            tcAlias = tcAlias.Trim();
            tcCampo = tcCampo.Trim();

            if (String.IsNullOrWhiteSpace(tcAlias))
            {
                lcCampoAlias = "";
            }
            else
            {
                lcCampoAlias = tcAlias + ".";
            }

            // TryGetValue sets loValor to null when the key is absent, so each lookup in this
            // method stands alone whatever value the previous lookup left.
            toFiltros.TryGetValue(teFiltro + "Lista", out loValor);
            if (loValor != null)
            {
                List<String> llLista;
                // A list can be stored as a comma-joined string, as _SerializeDictionary2XML
                // writes it, or as a List<String>. Any other type fails the cast. An empty list
                // produces no condition and still blocks the range branch.
                if (loValor is string)
                {
                    llLista = new List<string>(loValor.ToString().Split(','));
                }
                else
                {
                    llLista = (List<String>)loValor;
                }
                if (llLista.Count > 0)
                {
                    lcFiltro = lcCampoAlias + tcCampo + " IN (";
                    int i = 0;
                    foreach (String value in llLista)
                    {
                        i++;
                        ldValorLista = Convert.ToDateTime(value);
                        // Each item goes through Convert.ToDateTime and DB.SQLString, so items
                        // must be parseable dates. The counter closes the IN list with ")" after
                        // the last item and puts "," between the others.
                        lcFiltro += brinoria.db.DB.SQLString(ldValorLista, 0, ' ', false);
                        if (llLista.Count == i)
                        {
                            lcFiltro += ")";
                        }
                        else
                        {
                            lcFiltro += ",";
                        }
                    }
                }   
            }
            else
            {
                // Desde and Hasta are read independently, so one end of a range may be present
                // without the other.
                toFiltros.TryGetValue(teFiltro + "Desde", out loValor);
                if (loValor != null)
                {
                    ldFiltroDesde = Convert.ToDateTime(loValor);
                    llFiltroDesde = true;
                }

                loValor = null;
                toFiltros.TryGetValue(teFiltro + "Hasta", out loValor);
                if (loValor != null)
                {
                    ldFiltroHasta = Convert.ToDateTime(loValor);
                    loValor = null;
                    llFiltroHasta = true;
                }

                // A blank "Unico" value counts as absent and falls through to the range checks.
                toFiltros.TryGetValue(teFiltro + "Unico", out loValor);
                if (loValor != null && !String.IsNullOrWhiteSpace(loValor.ToString()))
                {
                    ldFiltroÚnico = Convert.ToDateTime(loValor);
                    loValor = null;
                    llFiltroÚnico = true;
                }
                else if (llFiltroDesde & llFiltroHasta && ldFiltroDesde == ldFiltroHasta)
                {
                    // Desde equal to Hasta is turned into a single-date match, so the condition
                    // becomes "= x" rather than ">= x AND <= x".
                    ldFiltroÚnico = ldFiltroDesde;
                    llFiltroÚnico = true;
                }
                else if (EnWidget)
                {
                    // Widget mode applies only to the "Fecha" filter and only when neither Unico
                    // nor an equal range was chosen. Any missing end is then filled from the
                    // session period globals wd_periodoini and wd_periodofin, so a widget always
                    // gets a bounded date range.
                    if (teFiltro == Listados._Tipo_Filtro_Fecha.Fecha.ToString())
                    {
                        if (ldFiltroDesde == null)
                        {
                            ldFiltroDesde = Convert.ToDateTime(brinoria.@global.EW_GLOBAL._GetVariable("wd_periodoini"));
                            llFiltroDesde = true; // Debemos incluir el filtro Desde
                        }

                        if (ldFiltroHasta == null)
                        {
                            ldFiltroHasta = Convert.ToDateTime(brinoria.@global.EW_GLOBAL._GetVariable("wd_periodofin"));
                            llFiltroHasta = true; // Debemos incluir el filtro Hasta
                        }

                        llFiltroÚnico = false; // El filtro Unico es redundante en los widgets, ya que si se selecciona mes concreto el Desde/Hasta ya representa ese mes.
                    }
                }

                // Precedence is equality first, then the one or two range bounds.
                if (llFiltroÚnico)
                {
                    lcFiltro = lcCampoAlias + tcCampo + " = " + brinoria.db.DB.SQLString(ldFiltroÚnico, 0, ' ', false);
                }
                else if (llFiltroDesde | llFiltroHasta)
                {
                    if (llFiltroDesde)
                    {
                        lcFiltro = lcCampoAlias + tcCampo + " >= " + brinoria.db.DB.SQLString(ldFiltroDesde, 0, ' ', false);
                    }
                    if (llFiltroHasta)
                    {
                        if (llFiltroDesde)
                        {
                            lcFiltro = lcFiltro + " AND " + lcCampoAlias + tcCampo + " <= " + brinoria.db.DB.SQLString(ldFiltroHasta, 0, ' ', false);
                        }
                        else
                        {
                            // With only Hasta, lcFiltro is still empty here, so the result is just
                            // "campo <= x" with no leading AND.
                            lcFiltro = lcFiltro + lcCampoAlias + tcCampo + " <= " + brinoria.db.DB.SQLString(ldFiltroHasta, 0, ' ', false);
                        }
                    }
                }
            }

            // The connector is added only to a non-empty condition, so callers can append the
            // result straight onto an existing WHERE clause. None returns the bare condition.
            if (!String.IsNullOrWhiteSpace(lcFiltro))
            {
                switch (teOperador)
                {
                    case Listados._Operador_Condicional.None:
                        break;
                    case Listados._Operador_Condicional.And:
                        lcFiltro = " And " + lcFiltro;
                        break;
                    case Listados._Operador_Condicional.Or:
                        lcFiltro = " Or " + lcFiltro;
                        break;
                }
            }

            return lcFiltro;
        }

        /// <summary>
        /// Convenience overload for callers that do not need the currency setting; the DivisaConfig
        /// value is read and discarded.
        /// </summary>
        public void _GetConfigurationOpciones(int tnId, ref string lcOpciones)
        {
            string lcDivisaConfig = "";
            this._GetConfigurationOpciones(tnId, ref lcOpciones, ref lcDivisaConfig);
        }
        /// <summary>
        /// Loads the saved configuration tnId through _GetListUserC with the Mostrar type. It
        /// parses the XML in the "configuracion" column of the first row and copies the text of the
        /// Opciones and DivisaConfig elements into the ref arguments. Either argument keeps its
        /// incoming value when its element is absent or the lookup returns false.
        /// </summary>
        public void _GetConfigurationOpciones(int tnId, ref string lcOpciones, ref string lcDivisaConfig)
        {
            DataTable loTabla = new DataTable();
            if (this._GetListUserC(Listados.TiposConfiguraciones.Mostrar, ref loTabla, tnId))
            {
                // Only the first returned row is used; the method assumes a successful lookup
                // yields at least one row.
                XElement xdoc = XElement.Parse(Convert.ToString(loTabla.Rows[0]["configuracion"]));
                if (xdoc.Element("Opciones") != null)
                {
                    lcOpciones = xdoc.Element("Opciones").Value;
                }
                if (xdoc.Element("DivisaConfig") != null)
                {
                    lcDivisaConfig = xdoc.Element("DivisaConfig").Value;
                }
            }
        }

        /// <summary>
        /// Reads a single date from this._Filtros. The caller's default is returned when the key is
        /// missing, null or an empty string; any other value must be convertible by
        /// Convert.ToDateTime.
        /// </summary>
        protected DateTime? _Filtro_Fecha(String tcFiltro, DateTime? tdValor_Opcion = null)
        {
            object loValor = null;
            this._Filtros.TryGetValue(tcFiltro, out loValor);

            if (loValor != null && loValor.ToString() != "")
            {
                tdValor_Opcion = Convert.ToDateTime(loValor);
                loValor = null;
            }
            return tdValor_Opcion;
        }
        /// <summary>
        /// Loads a saved presentation by name and validates its first row. When nothing is found
        /// this returns true, because lcMessageValidate is never assigned on that path.
        /// </summary>
        public bool _ValidateConfiguration(string tcSelectedConf)
        {
            string lcMessageValidate = "";
            DataTable ldtTableConfigFromData = new DataTable();
            
            if (this._GetUserPresentacion(ref ldtTableConfigFromData, tcSelectedConf) && ldtTableConfigFromData.Rows.Count > 0)
            {
                return this._ValidateConfiguration(ldtTableConfigFromData.Rows[0]);
            }
            else return String.IsNullOrEmpty(lcMessageValidate);
        }
        /// <summary>
        /// A configuration applies only if the ReportFile stored in its XML matches this listing's
        /// _ReportFile. A missing ReportFile element compares as an empty string.
        /// </summary>
        public bool _ValidateConfiguration(DataRow toSelectedConf)
        {
            string lcMessageValidate = "";
            DataTable ldtTableConfig = new DataTable();

            if (toSelectedConf.Table.Columns.Contains("configuracion"))
            {
                XElement  xdoc = XElement.Parse(toSelectedConf["configuracion"].ToString());
                string lcReportFile = xdoc.Element("ReportFile") != null ? xdoc.Element("ReportFile").Value : string.Empty;
                // The message quotes the configuration's trimmed "nombre" column, so the row must
                // have that column whenever it fails the match.
                lcMessageValidate = lcReportFile == this._ReportFile ? string.Empty :
                    string.Format("La configuración \"{0}\" no se puede aplicar ya que se realizó con otras opciones de configuración.", toSelectedConf["nombre"].ToString().Trim());
                // _Error_Message is overwritten on both outcomes, and cleared on a match. It is
                // left untouched only when the row has no "configuracion" column, in which case
                // the method returns true.
                _Error_Message = lcMessageValidate;
            }
            
            return String.IsNullOrEmpty(lcMessageValidate);
        } 

        /// <summary>
        /// Uses the enum member's name as the key prefix, then defers to the string overload.
        /// </summary>
        protected string _Filtro_Decimal(Dictionary<String, object> toFiltros, Listados._Tipo_Filtro_Decimal teFiltro, string tcAlias, string tcCampo, Listados._Operador_Condicional teOperador = Listados._Operador_Condicional.And)
        {
            return _Filtro_Decimal(toFiltros, teFiltro.ToString(), tcAlias, tcCampo, teOperador);
        }
        /// <summary>
        /// Decimal counterpart of the date builder, with the same key suffixes, precedence and
        /// connector handling. It has no widget defaults. Example: ImporteDesde 10 with no Hasta,
        /// alias empty, field "total" gives " And total &gt;= " plus the DB.SQLString literal of
        /// 10.
        /// </summary>
        protected string _Filtro_Decimal(Dictionary<String, object> toFiltros, string teFiltro, string tcAlias, string tcCampo, Listados._Operador_Condicional teOperador = Listados._Operador_Condicional.And)
        {
            bool llFiltroÚnico = false;
            bool llFiltroDesde = false;
            bool llFiltroHasta = false;

            string lcFiltro = String.Empty;
            string lcCampoAlias = String.Empty;

            decimal ldFiltroDesde = 0;
            decimal ldFiltroHasta = 0;
            decimal ldFiltroÚnico = 0;
            object loValor = null;

            tcAlias = tcAlias.Trim();
            tcCampo = tcCampo.Trim();

            if (String.IsNullOrWhiteSpace(tcAlias))
            {
                lcCampoAlias = "";
            }
            else
            {
                lcCampoAlias = tcAlias + ".";
            }

            // As in the date version, a list may arrive as a comma-joined string. Items are
            // inserted into the IN clause verbatim, without SQLString formatting.
            toFiltros.TryGetValue(teFiltro + "Lista", out loValor);
            if (loValor != null)
            {
                // A comma-joined string is split with no trimming, so "1, 2" yields the item " 2".
                // Any type other than string or List<String> fails the cast.
                List<String> llLista = loValor is string ? new List<string>(loValor.ToString().Split(',')) : (List<String>)loValor;
                if (llLista.Count > 0)
                {
                    lcFiltro = lcCampoAlias + tcCampo + " IN (";
                    int i = 0;
                    foreach (String value in llLista)
                    {
                        i++;
                        lcFiltro += value;
                        if (llLista.Count == i)
                        {
                            lcFiltro += ")";
                        }
                        else
                        {
                            lcFiltro += ",";
                        }
                    }
                }
            }
            else
            {
                toFiltros.TryGetValue(teFiltro + "Desde", out loValor);
                if (loValor != null)
                {
                    // The decimals start at 0, so the presence flags and not the values record
                    // whether a bound was given; a real bound of 0 still counts.
                    ldFiltroDesde = Convert.ToDecimal(loValor);
                    loValor = null;
                    llFiltroDesde = true;
                }

                toFiltros.TryGetValue(teFiltro + "Hasta", out loValor);
                if (loValor != null)
                {
                    ldFiltroHasta = Convert.ToDecimal(loValor);
                    loValor = null;
                    llFiltroHasta = true;
                }

                // Whitespace-only "Unico" values are treated as absent.
                toFiltros.TryGetValue(teFiltro + "Unico", out loValor);
                if (loValor != null && loValor.ToString().Trim().Length > 0)
                {
                    ldFiltroÚnico = Convert.ToDecimal(loValor);
                    loValor = null;
                    llFiltroÚnico = true;
                }
                else if (llFiltroDesde & llFiltroHasta && ldFiltroDesde == ldFiltroHasta)
                {
                    ldFiltroÚnico = ldFiltroDesde;
                    llFiltroÚnico = true;
                }

                if (llFiltroÚnico)
                {
                    lcFiltro = lcCampoAlias + tcCampo + " = " + brinoria.db.DB.SQLString(ldFiltroÚnico, 0, ' ', false);
                }
                else if (llFiltroDesde | llFiltroHasta)
                {
                    if (llFiltroDesde)
                    {
                        lcFiltro = lcCampoAlias + tcCampo + " >= " + brinoria.db.DB.SQLString(ldFiltroDesde, 0, ' ', false);
                    }
                    if (llFiltroHasta)
                    {
                        if (llFiltroDesde)
                        {
                            lcFiltro = lcFiltro + " AND " + lcCampoAlias + tcCampo + " <= " + brinoria.db.DB.SQLString(ldFiltroHasta, 0, ' ', false);
                        }
                        else
                        {
                            lcFiltro = lcFiltro + lcCampoAlias + tcCampo + " <= " + brinoria.db.DB.SQLString(ldFiltroHasta, 0, ' ', false);
                        }
                    }
                }
            }

            if (!String.IsNullOrWhiteSpace(lcFiltro))
            {
                switch (teOperador)
                {
                    case Listados._Operador_Condicional.None:
                        break;
                    case Listados._Operador_Condicional.And:
                        lcFiltro = " And " + lcFiltro;
                        break;
                    case Listados._Operador_Condicional.Or:
                        lcFiltro = " Or " + lcFiltro;
                        break;
                }
            }

            return lcFiltro;
        }

        /// <summary>
        /// Reads one decimal from this._Filtros, falling back to the caller's default when the key
        /// is missing. Any present value must be convertible by Convert.ToDecimal.
        /// </summary>
        protected decimal _Filtro_Decimal(String tcFiltro, decimal tnValor_Opcion = 0)
        {
            object loValor = null;
            this._Filtros.TryGetValue(tcFiltro, out loValor);

            if (loValor != null)
            {
                tnValor_Opcion = Convert.ToDecimal(loValor);
                loValor = null;
            }
            return tnValor_Opcion;
        }



        /// <summary>
        /// Restricts rows to the session's customer delegations. The result always starts with "
        /// AND ", and a dot is always added after tcAlias, even an empty one. It is empty when the
        /// global list is empty.
        /// </summary>
        protected string _Filtro_Cliente_Delegacion(string tcAlias)
        {
            string filtro = string.Empty;
            string lcCampoAlias = string.Empty;

            lcCampoAlias = tcAlias + ".";

            string delegacioList = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_delegcli_list"));

            if (!string.IsNullOrEmpty(delegacioList))
            {
                // The global's text is placed verbatim after "in", so it must already be a
                // parenthesised SQL list for the fragment to be valid.
                filtro += " AND " + lcCampoAlias + "delegerp in " + delegacioList;
            }
            return filtro;
        }

        /// <summary>
        /// Reads a filter as text from this._Filtros. Unlike the _Opcion_* readers, a missing key
        /// here triggers no missing-option diagnostic.
        /// </summary>
        protected String _Filtro_String(String tcFiltro, String tcValor_Opcion = "")
        {
            object loValor = null;
            this._Filtros.TryGetValue(tcFiltro, out loValor);

            if (loValor != null)
            {
                tcValor_Opcion = Convert.ToString(loValor);
                loValor = null;
            }
            return tcValor_Opcion;
        }


        /// <summary>
        /// Reads an integer option. The null-conditional leaves loValor null when _Opciones itself
        /// is null, so the default is returned and the diagnostic runs.
        /// </summary>
        protected int _Opcion_Entero(String tcFiltro, int tnValor_Opcion = 0)
        {
            object loValor = null;
            this._Opciones?.TryGetValue(tcFiltro, out loValor);
            if (loValor != null)
            {
                // On a parse failure int.TryParse writes 0 into the out argument, so an
                // unparseable value returns 0 rather than the caller's default.
                int.TryParse(loValor.ToString(), out tnValor_Opcion);
                loValor = null;
            }
            else
            {
                ControlOpcionesExistentes(tcFiltro);
            }
            return tnValor_Opcion;
        }

        /// <summary>
        /// Diagnostic for an option key that was asked for but not found. It never affects the
        /// caller's result, because every exception, including a null from DB.SQLValor, is
        /// swallowed by the empty catch.
        /// </summary>
        private void ControlOpcionesExistentes(string tcFiltro)
        {
            try
            {
                // A non-widget listing with a name just logs the missing key. Only widgets and
                // unnamed listings go on to the table lookup below.
                if (!_EnWidget && !string.IsNullOrWhiteSpace(_Nombre))
                {
                    DB.Registrar_Error(new Exception((!string.IsNullOrWhiteSpace(_Nombre) ? _Nombre : "") + " (" + this._Pantalla + ") " + Environment.NewLine + "No se ha encontrado la opción " + tcFiltro + " en el diccionario de opciones."));
                    return;
                }

                // miro si la clase está registrada en LISTADOS de la pantalla "COMUNES"
                string lcPromerModulo = DB.SQLValor("LISTADOS", "CLASE", this.GetType().FullName, "PANTALLA", "COMUNES").ToString().TrimEnd();

                // por si acaso, si no fuera asi
                if (string.IsNullOrWhiteSpace(lcPromerModulo))
                {
                    // recorro los modulos e intento localizar la pantalla
                    foreach (KeyValuePair<string, DB._ModuloSchema> kvp in DB._dicCacheModulos)
                    {
                        // Modules are only queried when their connection has a LISTADOS table. The
                        // loop stops at the first module that registers this class.
                        if (DB.SQLExisteTabla("LISTADOS", kvp.Value._Nom_Conex))
                        {
                            lcPromerModulo = DB.SQLValor("LISTADOS", "CLASE", this.GetType().FullName, "PANTALLA", kvp.Key).ToString().TrimEnd();
                            // si he localizado el 1er modulo termino de buscar
                            if (!string.IsNullOrWhiteSpace(lcPromerModulo))
                            {
                                break;
                            }
                        }
                    }
                }
                // After the early return above, this branch is reached only by an unnamed,
                // non-widget listing. It opens a hidden FormListado for the found module and
                // checks that instance's option dictionary for the key.
                if (!string.IsNullOrWhiteSpace(lcPromerModulo) && !_EnWidget)
                {
                    using (FormListado loForm = new FormListado(lcPromerModulo, false, false))
                    {
                        // The form's visual controls must be converted into _Filtros and _Opciones
                        // objects before _Opciones can be checked for the key.
                        loForm._Listado._ConvertVisualFiltersOptionsToObjects(loForm._Filtros, loForm._Opciones);

                        // controlo si la opcion de opciones existe
                        if (loForm._Listado._Opciones == null || !loForm._Listado._Opciones.ContainsKey(tcFiltro))
                        {
                            DB.Registrar_Error(new Exception(loForm._Listado._Nombre + " (" + lcPromerModulo + ") " + Environment.NewLine + "No se ha encontrado la opción " + tcFiltro + " en el diccionario de opciones."));
                        }
                    }
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Decimal option reader with the same fallback and diagnostic as _Opcion_Entero. Here
        /// _Opciones is dereferenced directly, so it must not be null. An unparseable value returns
        /// 0.
        /// </summary>
        protected decimal _Opcion_Decimal(String tcFiltro, decimal tnValor_Opcion = 0)
        {
            object loValor = null;
            this._Opciones.TryGetValue(tcFiltro, out loValor);

            if (loValor != null)
            {
                decimal.TryParse(loValor.ToString(), out tnValor_Opcion);
                loValor = null;
            }
            else
            {
                ControlOpcionesExistentes(tcFiltro);
            }
            return tnValor_Opcion;
        }
        /// <summary>
        /// Reads a boolean option. Stored strings "1" and "0" are mapped to "True" and "False"
        /// first. Other values go to Convert.ToBoolean, which accepts bools and "true"/"false" text
        /// in any case and throws on anything else. _Opciones must not be null.
        /// </summary>
        protected bool _Opcion_Logico(String tcFiltro, bool tlValor_Opcion = false)
        {
            object loValor = null;
            this._Opciones.TryGetValue(tcFiltro, out loValor);
            if (loValor != null)
            {
                if (loValor is string && loValor.ToString() == "1")
                {
                    loValor = "True";
                }
                else if (loValor is string && loValor.ToString() == "0")
                {
                    loValor = "False";
                }
                tlValor_Opcion = Convert.ToBoolean(loValor);
                loValor = null;
            }
            else
            {
                ControlOpcionesExistentes(tcFiltro);
            }
            return tlValor_Opcion;
        }
        /// <summary>
        /// Returns the option as text via Convert.ToString, or the caller's default plus a
        /// diagnostic when the key is missing.
        /// </summary>
        protected String _Opcion_String(String tcFiltro, String tcValor_Opcion = "")
        {
            object loValor = null;
            this._Opciones.TryGetValue(tcFiltro, out loValor);

            if (loValor != null)
            {
                tcValor_Opcion = Convert.ToString(loValor);
                loValor = null;
            }
            else
            {
                ControlOpcionesExistentes(tcFiltro);
            }
            return tcValor_Opcion;
        }
        /// <summary>
        /// Reads a list option. Only int and string element types are looked up; any other T
        /// returns null at once, with no lookup and no diagnostic.
        /// </summary>
        protected List<T> _Opcion_List<T>(String tcFiltro)
        {
            object loValor;
            List<T> llValor_Opcion = null;

            if (typeof(T) == typeof(int))
            {
                // sufijo de filtros de lista de enteros
                if (!tcFiltro.EndsWith("indices"))
                {
                    // Integer lists are stored under the key plus "indices". For example "Series"
                    // is looked up as "Seriesindices", and a key already ending in "indices" is
                    // left unchanged.
                    tcFiltro += "indices";
                }
            }
            else if (typeof(T) != typeof(string))
            {
                // si no es ni string ni entero no existe en el diccionario, no perdemos el tiempo
                return llValor_Opcion;
            }

            this._Opciones.TryGetValue(tcFiltro, out loValor);

            if (loValor != null)
            {
                // The stored object must be exactly a List<T>; a comma-joined string stored under
                // the same key fails this cast.
                llValor_Opcion = (List<T>)loValor;
                loValor = null;
            }
            else
            {
                ControlOpcionesExistentes(tcFiltro);
            }
            return llValor_Opcion;
        }
        /// <summary>
        /// Converts a filter dictionary into XML for a saved configuration. Each value is flattened
        /// to one string, entries holding session defaults are dropped, and the remaining key/value
        /// pairs are written as a serialized List&lt;DataItem&gt;.
        /// </summary>
        private string _SerializeDictionary2XML(Dictionary<String, object> tlData)
        {
            List<DataItem> llDic = new List<DataItem>(tlData.Count);
            string lcFinal = string.Empty;

            //Recorremos el diccionario y quitamos los campos que no se pueden serializa, y también los que tienen que tener valores por defecto 
            foreach (string ccKey in tlData.Keys)
            {
                // The type is matched by its full name, so only List<string> is joined with
                // commas. Other lists fall to ToString. The comma join is what the "Lista"
                // branches of the filter builders split again.
                if (tlData[ccKey].GetType().ToString() == "System.Collections.Generic.List`1[System.String]")
                {
                    List<string> ccList = (List<string>)tlData[ccKey];
                    lcFinal = string.Join(",", ccList.ToArray());
                }
                else
                {
                    lcFinal = tlData[ccKey].ToString();
                }

                if (this._SerializeCheckFiltro(ccKey, lcFinal))
                {
                    llDic.Add(new DataItem(ccKey, lcFinal));
                }
            }

            XmlSerializer loSerializer = new XmlSerializer(typeof(List<DataItem>));
            StringWriter loString = new StringWriter();            
            XmlSerializerNamespaces loNamespaces = new XmlSerializerNamespaces();
            // Registering an empty prefix and namespace stops XmlSerializer from writing its
            // default xsi/xsd namespace declarations on the root element.
            loNamespaces.Add("", "");
            loSerializer.Serialize(loString, llDic, loNamespaces);
            return loString.ToString();
        }
        /// <summary>
        /// Returns false for entries that merely repeat the session defaults, so a saved
        /// configuration does not pin them. Those entries are EjercicioUnico equal to wc_any, and
        /// FechaDesde or FechaHasta equal to the session period start or end.
        /// </summary>
        private bool _SerializeCheckFiltro(string tcKey, string tcContent)
        {
            bool llRetorno = true;

            // The guards test this._Filtros, not the dictionary being serialized. The comparisons
            // are plain string equality, so dates only match when they were stringified with
            // _CustomFormatDate.
            if (_Filtros.ContainsKey(Listados._Tipo_Filtro_Fecha.Ejercicio.ToString() + "Unico"))
            {
                if (tcKey == Listados._Tipo_Filtro_Fecha.Ejercicio.ToString() + "Unico" && brinoria.@global.EW_GLOBAL._GetVariable("wc_any").ToString() == tcContent)
                {
                    llRetorno = false;
                }
            }

            if (_Filtros.ContainsKey(Listados._Tipo_Filtro_Fecha.Fecha.ToString() + "Desde"))
            {
                if (tcKey == Listados._Tipo_Filtro_Fecha.Fecha.ToString() + "Desde")
                {
                    if (Convert.ToDateTime(brinoria.@global.EW_GLOBAL._GetVariable("wd_periodoini")).ToString(brinoria.@global.EW_GLOBAL._CustomFormatDate) == tcContent)
                    {
                        llRetorno = false;
                    }
                }
            }

            if (_Filtros.ContainsKey(Listados._Tipo_Filtro_Fecha.Fecha.ToString() + "Hasta"))
            {
                if (tcKey == Listados._Tipo_Filtro_Fecha.Fecha.ToString() + "Hasta")
                {
                    if (Convert.ToDateTime(brinoria.@global.EW_GLOBAL._GetVariable("wd_periodofin")).ToString(brinoria.@global.EW_GLOBAL._CustomFormatDate) == tcContent)
                    {
                        llRetorno = false;
                    }
                }
            }

            return llRetorno;
        }

        /// <summary>
        /// Adds or replaces the report-header filter for tcKey; the last call for a key wins. The
        /// type defaults to Especial.
        /// </summary>
        protected void _AddFilterReport(string tcKey, string tcValue, FilterReport.TypeFilter tcType = FilterReport.TypeFilter.Especial)
        {
            FilterReport _Filter = new FilterReport();
            _Filter._TypeFilter = tcType;
            _Filter._Key = tcKey;
            _Filter._Value = tcValue;

            if (_FiltrosReport.ContainsKey(tcKey))
            {
                _FiltrosReport[tcKey] = _Filter;
                return;
            }
            _FiltrosReport.Add(tcKey, _Filter);
        }

        /// <summary>
        /// Sets one property on a named option control from the given dictionary. It returns false
        /// for an empty or null dictionary or an unknown control name, and true whenever the
        /// control is found, even if the property is missing or setting it failed.
        /// </summary>
        protected virtual bool _ModificarControlOpciones(Dictionary<string, object> toDictControlsOpciones, string tcNombreControl, string tcNombrePropiedad, object toValor, bool tlAvisar = false)
        {
            if (toDictControlsOpciones == null || toDictControlsOpciones.Count == 0)
            {
                return false;
            }
            if (toDictControlsOpciones.ContainsKey(tcNombreControl))
            {
                establecerPropiedadControlVisual(toDictControlsOpciones[tcNombreControl] as Control, tcNombrePropiedad, toValor);
            }
            else
            {
                // The warning box appears only when the caller asks for it and a debugger is
                // attached, so end users never see it.
                if (tlAvisar && Debugger.IsAttached)
                {
                    functions.FUNCTIONS._MessageBox("No existe el control de opciones '" + tcNombreControl + "' del listado. "
                    + Environment.NewLine + Environment.NewLine + "Revise las opciones.",
                                           "Control de opciones del listado",
                                           MessageBoxButtons.OK,
                                           MessageBoxIcon.Exclamation);

                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Filter-control twin of the method above, with the same return rules and debugger-only
        /// warning.
        /// </summary>
        protected virtual bool _ModificarControlFiltros(Dictionary<string, object> toDictControlsFiltros, string tcNombreControl, string tcNombrePropiedad, object toValor, bool tlAvisar = false)
        {
            if (toDictControlsFiltros == null || toDictControlsFiltros.Count == 0)
            {
                return false;
            }
            if (toDictControlsFiltros.ContainsKey(tcNombreControl))
            {
                establecerPropiedadControlVisual(toDictControlsFiltros[tcNombreControl] as Control, tcNombrePropiedad, toValor);
            }
            else
            {
                if (tlAvisar && Debugger.IsAttached)
                {

                    functions.FUNCTIONS._MessageBox("No existe el filtro '" + tcNombreControl + "' en el listado. "
                    + Environment.NewLine + Environment.NewLine + "Revise los filtros.",
                                              "Control de filtros del listado",
                                              MessageBoxButtons.OK,
                                              MessageBoxIcon.Exclamation);

                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uses the instance option-control dictionary, which stays empty until _SetDefaultValues
        /// fills it; until then this call does nothing. Unknown names are ignored without any
        /// report.
        /// </summary>
        protected virtual void _ModificarControlOpciones(string tcNombreControl, string tcNombrePropiedad, object toValor)
        {
            if (this.diccionarioControlesOpciones == null || this.diccionarioControlesOpciones.Count == 0)
            {
                return;
            }
            if (this.diccionarioControlesOpciones.ContainsKey(tcNombreControl))
            {
                establecerPropiedadControlVisual(this.diccionarioControlesOpciones[tcNombreControl] as Control, tcNombrePropiedad, toValor);
            }
        }
        /// <summary>
        /// Same as the option overload but for the instance filter-control dictionary.
        /// </summary>
        protected virtual void _ModificarControlFiltros(string tcNombreControl, string tcNombrePropiedad, object toValor)
        {
            if (this.diccionarioControlesFiltros == null || this.diccionarioControlesFiltros.Count == 0)
            {
                return;
            }
            if (this.diccionarioControlesFiltros.ContainsKey(tcNombreControl))
            {
                establecerPropiedadControlVisual(this.diccionarioControlesFiltros[tcNombreControl] as Control, tcNombrePropiedad, toValor);
            }
        }

        /// <summary>
        /// Sets a public instance property by name through reflection. A dictionary entry that is
        /// not a Control arrives as null and is skipped. A missing or read-only property is ignored
        /// without any report.
        /// </summary>
        private void establecerPropiedadControlVisual(Control toControl, string tcNombrePropiedad, object toValor)
        {
            if (toControl == null)
            {
                return;
            }

            try
            {
                PropertyInfo loInfo = toControl.GetType().GetProperty(tcNombrePropiedad, BindingFlags.Instance | BindingFlags.Public);
                if (loInfo != null && loInfo.CanWrite)
                {
                    loInfo.SetValue(toControl, toValor, null);
                    
                }
            }
            catch (Exception loError)
            {
                // SetValue errors, such as a value of the wrong type, are logged rather than
                // thrown, so a bad assignment never interrupts the caller.
                DB.Registrar_Error(loError);
            }         
        }

        /// <summary>
        /// Decides whether navigation to screen teForm is allowed. It is always allowed when
        /// wl_ConceptosFacturables is set. Otherwise, when _Solucion is 1 or wn_AsesorContable is
        /// positive, the listed commercial and logistics screens are refused. Every other case
        /// returns true.
        /// </summary>
        private bool _NavegarSoloConta(Pantalla teForm)
        {
            bool llValidar = true;

            if (Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_ConceptosFacturables")))
            {
                return true;
            }

            int lnAsesorContable = Convert.ToInt32(brinoria.@global.EW_GLOBAL._GetVariable("wn_AsesorContable"));
            if (brinoria.@global.EW_GLOBAL._Solucion == 1 || lnAsesorContable > 0)
            {
                switch (teForm)
                {
                    case Pantalla.AlbaVen:
                    case Pantalla.Pediven:
                    case Pantalla.Clientes:
                    case Pantalla.Articulo:
                    case Pantalla.Vendedor:
                    case Pantalla.Factuven:
                    case Pantalla.AlbaTras:
                    case Pantalla.AlbaRegu:
                    case Pantalla.Regulari:
                    case Pantalla.SolicitudMaterial:
                    case Pantalla.Ticket:
                    case Pantalla.Reposicion:
                    case Pantalla.Retiro:
                    case Pantalla.Serie:
                    case Pantalla.Vale:
                    case Pantalla.CobrosVarios:
                    case Pantalla.PagosVarios:
                    case Pantalla.CobrosPrevision:
                    case Pantalla.EntregasAlbaranes:
                    case Pantalla.EntregasPedidos:
                    case Pantalla.CobrosCaja:
                    case Pantalla.PreciosArticulo:
                    case Pantalla.Presupuestos:
                    case Pantalla.Depositos:
                    case Pantalla.DepoCom:
                    case Pantalla.Pedicom:
                    case Pantalla.Proveedores:
                    case Pantalla.AlbaCom:
                    case Pantalla.FactuCom:
                    case Pantalla.Propuestas:
                    case Pantalla.ClientePotencial:
                    case Pantalla.StockInicial:
                    case Pantalla.Familia:
                    case Pantalla.Produccion:
                    case Pantalla.Transformacion:
                        llValidar = false;
                        break;
                }
            }
            return llValidar;
        }

        /// <summary>
        /// Base hook that adopts the caller's control dictionaries only if the instance ones are
        /// still empty, so existing ones are never replaced. Both instance dictionaries must be
        /// non-null, since Count is read directly.
        /// </summary>
        public virtual void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            System.Diagnostics.Trace.WriteLineIf(Debugger.IsAttached, "Listados => SetDefaultValues (Virtual)");
            // Si los diccionarios de "controles" están vacíos, le damos los valores,
            // con los parámetros de entrada, que suelen ser los controles de la pantalla
            // que devuelve el gestor
            if (this.diccionarioControlesFiltros.Count <= 0 && toControlsFiltros != null)
            {
                this.diccionarioControlesFiltros = toControlsFiltros;
            }
            if (this.diccionarioControlesOpciones.Count <= 0 && toControlsOpciones != null)
            {
                this.diccionarioControlesOpciones = toControlsOpciones;
            }
        }

        /// <summary>
        /// Empty virtual hook; the base class does nothing when the screen is refreshed.
        /// </summary>
        public virtual void _RefreshScreen(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {

        }
        #endregion METODOS
    }


}
