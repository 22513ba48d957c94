/*
 * Describes one company group, meaning its COMU common database: the constructor immediately
 * queries that database for its fiscal years (EJERCICI), its add-on modules (MODULOS) and the
 * number of config rows, and caches the results in public fields. Building an instance therefore
 * needs a working connection through DB. ObtenerAddonsTabla is the shared module query, used with
 * an empty condition by the constructor and with a name filter by _AddAddon. _AddAddon and
 * _ExisteAddon both work on _addons, which maps a lower-cased, trimmed module name to its
 * lower-cased connection name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Instalador.Clases
{
    public class GrupoDetalle
    {

        private List<string> _oEjercicios = new List<string>();
        public List<string> Ejercicios
        {
            get
            {
                return _oEjercicios;
            }
        }

        public string _comunes { get; set; }
        public string _codigo { get; set; }
        public string _nombre { get; set; }
        public string _pripal { get; set; }
        public string _numejer { get; set; }
        public string _ejermin { get; set; }
        public string _ejermax { get; set; }
        public DataTable _ejercicios { get; set; }
        public int _numaddons { get; set; }

        public string _empresa { get; set; }
        public string _ruta { get; set; }

        /// <summary>
        /// Saber los addons que hay que instalar del cliente
        /// </summary>
        public List<ClassAddon> _addonsInstalar { get; set; }
        public int _registrosConfig { get; set; }

        /// <summary>
        /// Guardar los addons del cliente
        /// </summary>
        public Dictionary<string, string> _addons;

        /// <summary>
        /// Falls back to "GESTION" when the group has no years; otherwise it is replaced by the
        /// newest year's connection and then used to resolve _empresa.
        /// </summary>
        private string lcConexEjer = "GESTION";
        /// <summary>
        /// Guardar los addons de las bases de datos
        /// </summary>
        public Dictionary<string, DB._ModuloSchema> _dicAddons = new Dictionary<string, DB._ModuloSchema>();
        /// <summary>
        /// Guardar los addons de las bases de datos para los nuevos clientes
        /// </summary>
        public Dictionary<string, DB._ModuloSchema> _dicAddonsInicial = new Dictionary<string, DB._ModuloSchema>();

        public GrupoDetalle()
        {
        }
        public GrupoDetalle(string tcCodigo, string tcNombre, bool tlPripal, string tcRuta = "", string tcComunes = "")
        {
            this._codigo = tcCodigo;
            this._nombre = tcNombre;
            this._pripal = tlPripal ? "Si" : "";
            // An empty tcComunes derives the database name from the code, e.g. tcCodigo "0001"
            // gives "COMU0001".
            this._comunes = string.IsNullOrEmpty(tcComunes) ? "COMU" + tcCodigo : tcComunes;
            this._ejercicios = new DataTable();
            this._ruta = tcRuta;

            #region Ejercicios
            // Sorting by [Any] descending puts the latest year in Rows[0], which the connection
            // lookup below relies on.
            string lcSQLSentence = "select * from " + DB.SQLDatabaseReal(this._comunes, "EJERCICI") + " order by [Any] desc";
            DataTable tdtDatos = new DataTable();
            DB.SQLExec(lcSQLSentence, ref tdtDatos);

            if (tdtDatos != null && tdtDatos.Rows.Count > 0)
            {
                this._numejer = Convert.ToString(tdtDatos.Rows.Count);
                // Min and max are computed over [Any], e.g. years 2021, 2022 and 2023 give
                // _ejermin "2021" and _ejermax "2023", both kept as strings.
                this._ejermin = Convert.ToString(tdtDatos.Compute("min([Any])", string.Empty)).Trim();
                this._ejermax = Convert.ToString(tdtDatos.Compute("max([Any])", string.Empty)).Trim();
                this._ejercicios = tdtDatos;

                // Converting to int before sorting keeps numeric order, newest first, while the
                // stored values are the trimmed strings.
                _oEjercicios = (from loRow in tdtDatos.AsEnumerable()
                                orderby Convert.ToInt32(loRow["Any"]) descending
                                select Convert.ToString(loRow["Any"]).Trim()).ToList();

                lcConexEjer = Convert.ToString(tdtDatos.Rows[0]["conexion"]).Trim();
            }
            #endregion

            // These are reset before the module query, so a group without modules ends with a
            // count of 0 and empty maps.
            this._numaddons = 0;
            this._addons = new Dictionary<string, string>();
            this._dicAddonsInicial = new Dictionary<string, DB._ModuloSchema>();
            tdtDatos = new DataTable();
            if (ObtenerAddonsTabla("", ref tdtDatos))
            {
                // This counts returned rows before any de-duplication by name.
                this._numaddons = tdtDatos.Rows.Count;
                foreach (DataRow lrwrow in tdtDatos.Rows)
                {
                    // Keys are lower-cased and trimmed; with duplicate names only the first row,
                    // in the query's nombre order, is kept.
                    if (!this._dicAddonsInicial.ContainsKey(lrwrow["nombre"].ToString().ToLower().Trim()))
                    {
                        // The first constructor argument keeps the name's original case, and the
                        // last argument is always an empty string.
                        this._dicAddonsInicial.Add(lrwrow["nombre"].ToString().ToLower().Trim(), new DB._ModuloSchema(
                                      Convert.ToString(lrwrow["nombre"]).Trim(),
                                      Convert.ToString(lrwrow["nombre2"]).Trim(),
                                      Convert.ToString(lrwrow["nom_conex"]).Trim(),
                                      Convert.ToBoolean(lrwrow["instalado"]),
                                      Convert.ToBoolean(lrwrow["visible"]),
                                      Convert.ToBoolean(lrwrow["activo"]),
                                      Convert.ToInt16(lrwrow["solucion"]),
                                      Convert.ToInt16(lrwrow["smallprof"]),
                                      Convert.ToString(lrwrow["libreria"]).Trim(),
                                      Convert.ToString(lrwrow["clase"]).Trim(),
                                      Convert.ToInt16(lrwrow["tipo"]),
                                      "")
                                  );
                    }
                    if (!this._addons.ContainsKey(lrwrow["nombre"].ToString().ToLower().Trim()))
                    {
                        this._addons.Add(lrwrow["nombre"].ToString().ToLower().Trim(), lrwrow["nom_conex"].ToString().ToLower().Trim());
                    }
                }
            }

            // The company is resolved from the newest year's connection, or from "GESTION" when
            // EJERCICI returned no rows.
            this._empresa = main_s50._ObtenerEmpresa(lcConexEjer);

            // _registrosConfig keeps its default of 0 when this count query returns nothing.
            string lcComandoSQL = "select count(*) as num from " + DB.SQLDatabaseReal(this._comunes, "config");
            tdtDatos = new DataTable();
            DB.SQLExec(lcComandoSQL, ref tdtDatos);
            if (tdtDatos != null && tdtDatos.Rows.Count > 0)
            {
                _registrosConfig = Convert.ToInt32(tdtDatos.Rows[0]["num"]);
            }

            // tdtDatos now refers to the count table, while the years table is still referenced by
            // _ejercicios.
            Functions._DisposeDatatable(tdtDatos);
        }

        /// <summary>
        /// Añadir un addon a la lista Add-ons de clientes
        /// </summary>
        /// <param name="tcAddon"></param>
        /// <returns></returns>
        public bool _AddAddon(string tcAddon)
        {
            // A blank name is rejected before any lookup or query.
            if (string.IsNullOrWhiteSpace(tcAddon))
            {
                return false;
            }
            string lcBdAddon = string.Empty;
            // An add-on that is already known returns true without touching the database.
            if (this._addons.TryGetValue(tcAddon.ToLower().Trim(), out lcBdAddon))
            {
                return true;
            }
            bool llOk = false;
            DataTable tdtModulos = new DataTable();
            // The name is upper-cased and quoted by DB.SQLString into an extra " and nombre = ..."
            // fragment, which ObtenerAddonsTabla appends after its own WHERE.
            if (ObtenerAddonsTabla(" and nombre = " + DB.SQLString(tcAddon.ToUpper().Trim(), 0, ' ', false) + " ", ref tdtModulos))
            {
                foreach (DataRow rw in tdtModulos.Rows)
                {
                    // Only the first matching row is added, then the loop exits.
                    this._addons.Add(rw["nombre"].ToString().ToLower().Trim(), rw["nom_conex"].ToString().ToLower().Trim());
                    break;
                }
                llOk = true;
            }
            // The count is recomputed as the number of distinct keys in _addons, unlike the
            // constructor, which counts query rows.
            this._numaddons = this._addons.Where(x => true).AsEnumerable().Count();
            return llOk;
        }

        /// <summary>
        /// Matches keys case-insensitively and writes the connection name, or an empty string, into
        /// tcBdAddon; a module whose stored connection is blank counts as absent.
        /// </summary>
        public bool _ExisteAddon(string tcAddon, ref string tcBdAddon)
        {
            if (this._addons == null)
            {
                return false;
            }

            tcBdAddon = this._addons.Where(x => string.Compare(x.Key, tcAddon, true) == 0).Select(y => y.Value).FirstOrDefault() ?? string.Empty;
            return !string.IsNullOrWhiteSpace(tcBdAddon);
        }

        /// <summary>
        /// Obtener la lista de Add-ons de la base de datos del cliente (COMUxxxx) --> MODULOS
        /// </summary>
        /// <param name="tcCondicion"></param>
        /// <param name="tdtModulos"></param>
        /// <returns></returns>
        private bool ObtenerAddonsTabla(string tcCondicion, ref DataTable tdtModulos)
        {
            string lcSQLSentence = string.Empty;
            tdtModulos = new DataTable();

            // Both column lists produce the same names; the second forces visible and instalado to
            // true and solucion and smallprof to 0, so the constructor's conversions work for
            // either application type.
            if (Params._TipoAplicacionActualizacion == TipoAplicacionActualizacion.Sage50)
            {
                lcSQLSentence = "SELECT nombre, nombre2, nom_conex, activo, tipo, visible, instalado, libreria, clase, solucion, smallprof ";
            }
            else
            {
                lcSQLSentence = "SELECT nombre, nombre2, nom_conex, activo, tipo, " + DB.SQLTrue() + " as visible, " + DB.SQLTrue() + " as instalado, libreria, clase, 0 as solucion, 0 as smallprof ";
            }

            // EWTOOLS is always excluded, and tcCondicion must begin with " and " because it is
            // concatenated directly after that filter.
            lcSQLSentence += "FROM " + DB.SQLDatabaseReal(this._comunes, "MODULOS") + " WHERE nombre != 'EWTOOLS' " + tcCondicion + " ORDER BY nombre ";

            DB.SQLExec(lcSQLSentence, ref tdtModulos);
            // The method returns true only when at least one module row came back; the table is
            // still handed back through the ref parameter when it is empty.
            if (tdtModulos != null && tdtModulos.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

    }
}
