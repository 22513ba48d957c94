/*
 * Maps the fields of one business table to letter-coded columns of an imported row, and reads or
 * writes typed values in that row. The constructor loads the PLINTER_D and PLINTER_D1 rows for a
 * template code. It then loads field metadata (ids, rules, defaults and owning table) from the
 * common CAMPOS table and from the virtual-field table. A caller sets the current row with
 * SetDataRow and then calls the getValue overloads. These turn a field name into an id through
 * ids, the id into a column code through nombreColumna, and the code into an array index through
 * posicionColumna. When a field has no column, the default passed in is returned; virtual ids in
 * two numeric ranges find their column through relation ids linking the two template tables.
 */
using brinoria.db;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace gardenix.idatos.Negocio.Clases
{
    /// <summary>
    /// Clase que sirve para centralizar los mecanismos de obtención de datos de las columnas.
    /// </summary>
    public class ImportManager
    {
        #region Propiedades
        /// <summary>
        /// Id of the table row found by LoadFields(string); it keeps its previous value (0 on a new
        /// instance) when that lookup does not return exactly one row.
        /// </summary>
        public int ID;

        /// <summary>
        /// Import in progress; CheckCode filters the shared code table by its idTablaNegocio.
        /// </summary>
        public ImportacionBase Importando;
        #endregion

        #region Variables
        /// <summary>
        /// Template rows from PLINTER_D for the template code; COLUMNA gives a column code, and
        /// ID_RELA links a row to PLINTER_D1 rows through their ID_D.
        /// </summary>
        public DataTable ldPlid_D = null;

        /// <summary>
        /// Template rows from PLINTER_D1 for the template code, used as the indirect path from a
        /// field id (IDCAMPO) or virtual id (IDTABLA) to a PLINTER_D column.
        /// </summary>
        public DataTable ldPlid_D1 = null;

        public DataTable ldPlid_D2 = null;

        /// <summary>
        /// Row read by the getValue overloads and getValueExt; it is null until SetDataRow is
        /// called, so a read that finds a mapped column before then throws.
        /// </summary>
        public DataRow filaCSV = null;

        /// <summary>
        /// Items added by AddItem, keyed by field name; each item points back to this manager.
        /// </summary>
        public Dictionary<string, actItem> campos;

        /// <summary>
        /// Field name to field id; a real field from CAMPOS keeps its id over a virtual field with
        /// the same name.
        /// </summary>
        public Dictionary<string, int> ids;

        /// <summary>
        /// Field id to its trimmed rule text, which may be empty, for real and virtual fields
        /// alike.
        /// </summary>
        public Dictionary<int, string> reglas;

        /// <summary>
        /// Field id to the default value stored in the field metadata.
        /// </summary>
        public Dictionary<int, string> valdefs;

        /// <summary>
        /// Field id to the default value from template rows whose idcampo differs from idtabla; the
        /// first row for each field wins.
        /// </summary>
        public Dictionary<int, string> valdefsD;

        public Dictionary<int, string> valdefsD1;

        public Dictionary<int, string> valdefsD2;

        /// <summary>
        /// Field id to the id of the table that defines it.
        /// </summary>
        public Dictionary<int, int> idTablas;

        public Dictionary<int, int> entidad;

        /// <summary>
        /// Template code, used again by VirtualValDef(int, int) to filter PLINTER_D2.
        /// </summary>
        public string codigo;
        #endregion

        #region Constructores
        /// <summary>
        /// The template is loaded before the field metadata. filterD and filterD1 are SQL
        /// conditions appended with AND to the PLINTER_D and PLINTER_D1 queries. LoadFields fills
        /// reglas, valdefs and idTablas with Add, so a real and a virtual field sharing an id make
        /// construction throw.
        /// </summary>
        public ImportManager(ImportacionBase imp, string codigoGuia, string table, string filterD = "", string filterD1 = "")
        {
            codigo = codigoGuia;
            Importando = imp;
            campos = new Dictionary<string, actItem>();
            ids = new Dictionary<string, int>();
            reglas = new Dictionary<int, string>();
            valdefs = new Dictionary<int, string>();
            valdefsD = new Dictionary<int, string>();
            idTablas = new Dictionary<int, int>();
            entidad = new Dictionary<int, int>();
            ldPlid_D = new DataTable();
            ldPlid_D1 = new DataTable();
            LoadGuia(codigoGuia, filterD, filterD1);
            LoadFields(table);
            
        }

        /// <summary>
        /// Cargar los metadatos asociados a una tabla.
        /// </summary>
        /// <param name="table"></param>
        public void LoadFields(string table, string BBDD = EW.BASEDATOS.GESTION, bool importables = true)
        {
            DataTable dl = new DataTable();
            
            // These two table names are looked up under a different database from the one passed
            // in; every other name keeps BBDD.
            switch (table)
            {
                case "PARTINVE":
                    BBDD = EW.BASEDATOS.AMORTIZA;
                    break;
                case "MODREFEC":
                    BBDD = EW.BASEDATOS.COMUNES;
                    break;
                default:
                    break;
            }

            DB.SQLExec("SELECT id FROM " + DB.SQLDatabase(EW.BASEDATOS.COMUNES, EW.TABLAS.TABLAS) + " WHERE BASEDATOS = " + DB.SQLString(BBDD) + " AND TABLA = " + DB.SQLString(table), ref dl);
            // Fields load only on a single match; no match or several matches leave ID and the
            // dictionaries unchanged.
            if (dl.Rows.Count == 1)
            {
                ID = Convert.ToInt32(dl.Rows[0]["ID"]);
                LoadFields(ID ,importables);
            }
        }

        /// <summary>
        /// Returns the trimmed val_def of the first PLINTER_D row for the field id that has a
        /// non-empty default, or an empty string. The query is not limited to the current template
        /// code and has no ORDER BY, so with several rows the database decides which one comes
        /// first. The local table hides the field of the same name.
        /// </summary>
        public string VirtualValDef(int idVirtual)
        {
            string valorVirtual = string.Empty;
            DataTable ldPlid_D1 = new DataTable();
            DB.SQLExec("SELECT val_def FROM " + DB.SQLDatabase(EW.BASEDATOS.IDATOS, EW.TABLAS.IDATOS.PLINTER_D) + " WHERE " +
                        " VAL_DEF != '' AND " +
                        "IDCAMPO = " + idVirtual.ToString(), ref ldPlid_D1);
            if (ldPlid_D1.Rows.Count > 0)
            {
                valorVirtual = ldPlid_D1.Rows[0]["val_def"].ToString().Trim();
            }
            return valorVirtual;
        }

        /// <summary>
        /// For the current template, returns the PLINTER_D2 defaults of a virtual field keyed by
        /// ID_D, limited to the relation ids that PLINTER_D rows give for idCampo. The result is an
        /// empty dictionary when idCampo has no PLINTER_D rows or no PLINTER_D2 row matches.
        /// </summary>
        public Dictionary<string, string> VirtualValDef(int idCampo, int idVirtual)
        {
            string reglaRelacion = string.Empty;
            Dictionary<string, string> valor = new Dictionary<string, string>();
            DataTable ldPlid_RULE = new DataTable();
            DB.SQLExec("SELECT ID_RELA FROM " + DB.SQLDatabase(EW.BASEDATOS.IDATOS, EW.TABLAS.IDATOS.PLINTER_D) + " WHERE " +
                        "IDCAMPO = " + idCampo.ToString(), ref ldPlid_RULE);
            if (ldPlid_RULE.Rows.Count > 0)
            {
                foreach (DataRow item in ldPlid_RULE.Rows)
                {
                    reglaRelacion += DB.SQLString(item["ID_RELA"].ToString().Trim()) + ", ";
                }
                // Drops the last ", " and wraps the list in parentheses, so relation ids 3 and 7
                // give "( q3, q7)", where q3 and q7 are the quoted ids, ready for the IN clause.
                reglaRelacion = "( " + reglaRelacion.Substring(0, reglaRelacion.Length - 2) + ")";
            }
            if (string.IsNullOrEmpty(reglaRelacion)) return valor;
            // The same DataTable receives the second query, so it is cleared first.
            ldPlid_RULE.Clear();
            DB.SQLExec("SELECT val_def, ID_D FROM " + DB.SQLDatabase(EW.BASEDATOS.IDATOS, EW.TABLAS.IDATOS.PLINTER_D2) + " WHERE " +
                "CODIGO=" + DB.SQLString(codigo) + " AND " +
                "IDCAMPO = " + DB.SQLString(idVirtual) + " AND " +
                "ID_D IN " + reglaRelacion + " ORDER BY val_def", ref ldPlid_RULE);
            if (ldPlid_RULE.Rows.Count > 0)
            {
                foreach (DataRow item in ldPlid_RULE.Rows)
                {
                    // Add throws if two PLINTER_D2 rows share an ID_D.
                    valor.Add(item["ID_D"].ToString().Trim(), item["val_def"].ToString().Trim());
                }
            }


            return valor;
        }

        /// <summary>
        /// Loads real fields from CAMPOS and virtual fields from CAMPOS_VIR for one table into the
        /// lookup dictionaries. Calling it twice for the same table throws on the duplicate keys.
        /// </summary>
        public void LoadFields(int idTabla , bool importables = true)
        {
            DataTable dlColumnas = new DataTable();
            DB.SQLExec("SELECT idtabla, idcampo, campo, reglas, val_def \r\n FROM " + DB.SQLDatabase(EW.BASEDATOS.COMUNES, EW.TABLAS.CAMPOS) + " WHERE " +
                       "  IDTABLA = " + idTabla.ToString(), ref dlColumnas);

            DataTable dlColumnasV = new DataTable();
            DB.SQLExec("SELECT idtabla, idcampo, campo, reglas, val_def \r\n FROM " + DB.SQLDatabase(EW.BASEDATOS.IDATOS, EW.TABLAS.IDATOS.CAMPOS_VIR) + " WHERE " +
                       "  IDTABLA = " + idTabla.ToString(), ref dlColumnasV);

            foreach (DataRow item in dlColumnas.Rows)
            {
                int idTablaCampo = Convert.ToInt32(item["idtabla"]);
                int idCampo = Convert.ToInt32(item["idcampo"]);
                string campo = Convert.ToString(item["campo"]).Trim();
                string reglas = Convert.ToString(item["reglas"]).Trim();
                string val_def = Convert.ToString(item["val_def"]).Trim();

                ids.Add(campo, idCampo);
                this.reglas.Add(idCampo, reglas);
                this.valdefs.Add(idCampo, val_def);
                this.idTablas.Add(idCampo, idTablaCampo);
            }

            foreach (DataRow item in dlColumnasV.Rows)
            {
                int idTablaCampoVirtual = Convert.ToInt32(item["idtabla"]);
                int idCampoVirtual = Convert.ToInt32(item["idcampo"]);
                string campoVirtual = Convert.ToString(item["campo"]).Trim();
                string reglasVirtual = Convert.ToString(item["reglas"]).Trim();
                string val_defVirtual = Convert.ToString(item["val_def"]).Trim();

                // A virtual field whose name is already taken keeps the earlier id in ids, but
                // still gets rule, default and table entries under its own id.
                if (!ids.ContainsKey(campoVirtual))
                {
                    ids.Add(campoVirtual, idCampoVirtual);
                } 

                this.reglas.Add(idCampoVirtual, reglasVirtual);
                this.valdefs.Add(idCampoVirtual, val_defVirtual);
                this.idTablas.Add(idCampoVirtual, idTablaCampoVirtual);
            }
        }

        /// <summary>
        /// Asigna los datos de Idatos_V1_PLINTER_D y Idatos_V1_PLINTER_D1 según se haya asignado el codigo de plantilla.
        /// </summary>
        /// <param name="codigoGuia">Código de plantilla a utilizar</param>
        private void LoadGuia(string codigoGuia, string filterD = "", string filterD1 = "")
        {
            // filterD is appended unchanged as an extra SQL condition.
            string sql = "SELECT * FROM " + DB.SQLDatabase(EW.BASEDATOS.IDATOS, EW.TABLAS.IDATOS.PLINTER_D) + " WHERE " +
                "CODIGO = " + DB.SQLString(codigoGuia);
            if (!string.IsNullOrEmpty(filterD))sql += " AND " + filterD;
            DB.SQLExec(sql, ref ldPlid_D);
            if (ldPlid_D.Rows.Count > 0)
            {
                foreach (DataRow item in ldPlid_D.Rows)
                {
                    int idCampo  = Convert.ToInt32(item["idcampo"]);
                    int idTabla = Convert.ToInt32(item["idtabla"]);

                    // Rows whose idcampo equals idtabla are left out of valdefsD.
                    if (idCampo != idTabla)
                    {
                        string val_def = Convert.ToString(item["val_def"]).Trim();

                        if (!this.valdefsD.ContainsKey(idCampo))
                        {
                            this.valdefsD.Add(idCampo, val_def);
                        }
                    }
                }
            }

            // PLINTER_D1 rows are kept whole; nombreColumna and getValue(string, int, string)
            // search them later.
            sql = "SELECT * FROM " + DB.SQLDatabase(EW.BASEDATOS.IDATOS, EW.TABLAS.IDATOS.PLINTER_D1) + " WHERE " +
                "CODIGO = " + DB.SQLString(codigoGuia);
            if (!string.IsNullOrEmpty(filterD1)) sql += " AND " + filterD1;
            DB.SQLExec(sql, ref ldPlid_D1);

            if (ldPlid_D1.Rows.Count > 0)
            {
                foreach (DataRow item in ldPlid_D1.Rows)
                {
                    int idCampo = Convert.ToInt32(item["idcampo"]);
                    int idTabla = Convert.ToInt32(item["idtabla"]);
                }
            }
        }

        #endregion Constructores

        /// <summary>
        /// Devuelve un valor value que puede ser de tipo string, decimal, bool o DateTime, nulo o no.
        /// </summary>
        /// <param name="nombreCampo"></param>
        /// <returns></returns>
        public string getValue(string nombreCampo, string def)
        {
            // Throws KeyNotFoundException for an unknown field name. When the field maps to a
            // column, the trimmed cell text replaces def; otherwise def is returned unchanged.
            int idCampo = ids[nombreCampo];
            string nombreColumna = this.nombreColumna(idCampo);
            if (!string.IsNullOrEmpty(nombreColumna))
            {
                int pos = posicionColumna(nombreColumna);
                def = filaCSV.ItemArray[pos].ToString().Trim();
            }
            return def;
        }

        /// <summary>
        /// Appends one entry per mapped column, in the order given by nombreColumna(int,
        /// List&lt;string&gt;). The boxed cell is cast directly, so T must match the stored type
        /// exactly (a text cell needs string), or InvalidCastException is thrown. A field with no
        /// mapping leaves def unchanged.
        /// </summary>
        public void getValue<T>(int idCampo, List<T> def)
        {
            List<string> nombreColumnas = new List<string>();
            nombreColumna(idCampo, nombreColumnas);

            if (nombreColumnas != null)
            {
                foreach (var nombreColumna in nombreColumnas)
                {
                    int pos = posicionColumna(nombreColumna);
                    object valorEnColumna = filaCSV.ItemArray[pos];
                    def.Add((T)valorEnColumna);
                }
            }
        }

        /// <summary>
        /// Same as the id overload, after looking the name up in ids.
        /// </summary>
        public void getValue<T>(string nombreCampo, List<T> def)
        {
            int idCampo = ids[nombreCampo];
            List<string> nombreColumnas = new List<string>();
            nombreColumna(idCampo, nombreColumnas);

            if (nombreColumnas != null)
            {
                foreach (var nombreColumna in nombreColumnas)
                {
                    int pos = posicionColumna(nombreColumna);
                    object valorEnColumna = filaCSV.ItemArray[pos];
                    def.Add((T)valorEnColumna);
                }
            }
        }

        /// <summary>
        /// Converts the raw cell with Convert.ChangeType, so a cell that cannot become T throws
        /// instead of falling back to def.
        /// </summary>
        public T getValue<T>(string nombreCampo, T def)
        {
            int idCampo = ids[nombreCampo];
            string nombreColumna = this.nombreColumna(idCampo);
            if (!string.IsNullOrEmpty(nombreColumna))
            {
                int pos = posicionColumna(nombreColumna);
                def = (T)Convert.ChangeType(filaCSV.ItemArray[pos], typeof(T));
            }
            return def;
        }

        /// <summary>
        /// Converts the raw cell directly, so an empty text cell throws FormatException, whereas
        /// getValue(int, int) reads it as 0.
        /// </summary>
        public int getValue(string nombreCampo, int def)
        {
            int idCampo = ids[nombreCampo];
            string nombreColumna = this.nombreColumna(idCampo);
            if (!string.IsNullOrEmpty(nombreColumna))
            {
                int pos = posicionColumna(nombreColumna);
                def = Convert.ToInt32(filaCSV.ItemArray[pos]);
            }
            return def;
        }

        /// <summary>
        /// Name lookup followed by the id overload, where an empty cell reads as 0.
        /// </summary>
        public decimal getValue(string nombreCampo, decimal def)
        {
            int idCampo = ids[nombreCampo];
            def = getValue(idCampo, def);
            return def;
        }

        /// <summary>
        /// Takes a column code directly, without the field mapping, and reads an empty cell as
        /// zero; an empty column code returns def.
        /// </summary>
        public decimal getValueExt(string nombreDeColumna, decimal def)
        {
            if (!string.IsNullOrEmpty(nombreDeColumna))
            {
                int pos = posicionColumna(nombreDeColumna);
                string valor = filaCSV.ItemArray[pos].ToString();

                if (string.IsNullOrEmpty(valor)) valor = "0.0";
                def = Convert.ToDecimal(valor);
            }

            return def;
        }

        public bool getValue(string nombreCampo, bool def)
        {
            int idCampo = ids[nombreCampo];
            def = getValue(idCampo, def);
            return def;
        }

        /// <summary>
        /// An empty name uses field id 0. When dt is null the fallback is the current time, so an
        /// unmapped field returns DateTime.Now.
        /// </summary>
        public DateTime getValue(string nombreCampo, DateTime? dt = null)
        {
            int idCampo = 0;
            if (!(string.IsNullOrEmpty(nombreCampo))) idCampo = ids[nombreCampo];
            DateTime def = dt ?? DateTime.Now;
            def = getValue(idCampo, (DateTime?)def);
            return def;
        }

        /// <summary>
        /// Unlike the other overloads, def is replaced by the metadata default whenever PLINTER_D1
        /// has no row for the field, and valdefs throws if the field id has no entry. Otherwise the
        /// column comes from nombreColumna(idCampo, idVirtual), and def survives only when no
        /// column is found.
        /// </summary>
        public string getValue(string nombreCampo, int idVirtual, string def = "")
        {
            int idCampo = 0;
            if (!(string.IsNullOrEmpty(nombreCampo))) idCampo = ids[nombreCampo];
            string nombreColumna = string.Empty;
            if (ldPlid_D1.AsEnumerable().Where(F => Convert.ToInt32(F["IDCAMPO"]) == idCampo).ToList().Count == 0)
            {
                def = valdefs[idCampo];
            }
            else
            {
                nombreColumna = this.nombreColumna(idCampo, idVirtual);
                if (!string.IsNullOrEmpty(nombreColumna))
                {
                    var pos = posicionColumna(nombreColumna);
                    def = filaCSV.ItemArray[pos].ToString().Trim();
                }
            }
            return def;
        }

        /// <summary>
        /// Writes def into the current row at the resolved column, so later reads of the same row
        /// see it; an unresolved column leaves the row untouched.
        /// </summary>
        public void setValue(string nombreCampo, int idVirtual, string def)
        {
            int idCampo = 0;
            if (!(string.IsNullOrEmpty(nombreCampo))) idCampo = ids[nombreCampo];
            string nombreColumna = this.nombreColumna(idCampo, idVirtual);
            if (!string.IsNullOrEmpty(nombreColumna))
            {
                var pos = posicionColumna(nombreColumna);
                filaCSV[pos] = def;
            }
        }

        /// <summary>
        /// Whitespace-only cells read as 0, e.g. "  " gives 0 and " 12" gives 12.
        /// </summary>
        public int getValue(string nombreCampo, int idVirtual, int def = 0)
        {
            int idCampo = 0;
            if (!(string.IsNullOrEmpty(nombreCampo))) idCampo = ids[nombreCampo];
            string nombreColumna = this.nombreColumna(idCampo, idVirtual);
            if (!string.IsNullOrEmpty(nombreColumna))
            {
                int pos = posicionColumna(nombreColumna);
                string valor = filaCSV.ItemArray[pos].ToString();
                if (string.IsNullOrWhiteSpace(valor)) valor = "0"; 
                def = Convert.ToInt32(valor);
            }
            return def;
        }

        /// <summary>
        /// Same handling as the int overload; the decimal text is parsed with the current culture.
        /// </summary>
        public decimal getValue(string nombreCampo, int idVirtual, decimal def = 0)
        {
            int idCampo = 0;
            if (!(string.IsNullOrEmpty(nombreCampo))) idCampo = ids[nombreCampo];
            string nombreColumna = this.nombreColumna(idCampo, idVirtual);
            if (!string.IsNullOrEmpty(nombreColumna))
            {
                int pos = posicionColumna(nombreColumna);
                string valor = filaCSV.ItemArray[pos].ToString();
                if (string.IsNullOrWhiteSpace(valor)) valor = "0"; 
                def = Convert.ToDecimal(valor);
            }
            return def;
        }

        /// <summary>
        /// Convert.ToBoolean is applied to the raw cell, so a text cell must read True or False in
        /// any letter case, and an empty text cell throws.
        /// </summary>
        public bool getValue(string nombreCampo, int idVirtual, bool def = default)
        {
            int idCampo = 0;
            if (!(string.IsNullOrEmpty(nombreCampo))) idCampo = ids[nombreCampo];
            string nombreColumna = this.nombreColumna(idCampo, idVirtual);
            if (!string.IsNullOrEmpty(nombreColumna))
            {
                int pos = posicionColumna(nombreColumna);
                def = Convert.ToBoolean(filaCSV.ItemArray[pos]);
            }
            return def;
        }

        /// <summary>
        /// The DateTime.Now fallback is chosen before the lookup; a mapped text cell is parsed with
        /// the current culture's date rules.
        /// </summary>
        public DateTime getValue(string nombreCampo, int idVirtual, DateTime? dt = null)
        {
            int idCampo = 0;
            if (!(string.IsNullOrEmpty(nombreCampo))) idCampo = ids[nombreCampo];
            DateTime def = dt ?? DateTime.Now;
            string nombreColumna = this.nombreColumna(idCampo, idVirtual);
            if (!string.IsNullOrEmpty(nombreColumna))
            {
                int pos = posicionColumna(nombreColumna);
                def = Convert.ToDateTime(filaCSV.ItemArray[pos]);
            }
            return def;
        }

        /// <summary>
        /// Uses idVirtual 0, so the column is searched in PLINTER_D by IDCAMPO first and then
        /// through the PLINTER_D1 relation.
        /// </summary>
        public string getValue(int idCampo, string def = "")
        {
            string value = def;
            string nombreColumna = this.nombreColumna(idCampo);
            if (!string.IsNullOrEmpty(nombreColumna))
            {
                int pos = posicionColumna(nombreColumna);
                value = filaCSV.ItemArray[pos].ToString().Trim();
            }
            return value;
        }

        /// <summary>
        /// An empty cell becomes "0.0" before conversion, which gives 0.
        /// </summary>
        public decimal getValue(int idCampo, decimal def = 0)
        {
            decimal value = def;
            string nombreColumna = this.nombreColumna(idCampo);
            if (!string.IsNullOrEmpty(nombreColumna))
            {
                int pos = posicionColumna(nombreColumna);
                string valor = filaCSV.ItemArray[pos].ToString();
                if (string.IsNullOrEmpty(valor)) valor = "0.0";
                value = Convert.ToDecimal(valor);
            }
            return value;
        }

        /// <summary>
        /// An empty cell reads as 0, but whitespace-only text throws here, unlike the virtual
        /// overload.
        /// </summary>
        public int getValue(int idCampo, int def = 0)
        {
            int value = def;
            string nombreColumna = this.nombreColumna(idCampo);
            if (!string.IsNullOrEmpty(nombreColumna))
            {
                int pos = posicionColumna(nombreColumna);
                string valor = filaCSV.ItemArray[pos].ToString();
                if (string.IsNullOrEmpty(valor)) valor = "0";
                value = Convert.ToInt32(valor);
            }
            return value;
        }

        public bool getValue(int idCampo, bool def = default)
        {
            bool value = def;
            string nombreColumna = this.nombreColumna(idCampo);
            if (!string.IsNullOrEmpty(nombreColumna))
            {
                int pos = posicionColumna(nombreColumna);
                value = Convert.ToBoolean(filaCSV.ItemArray[pos]);
            }
            return value;
        }

        /// <summary>
        /// Returns the current time when dt is null and the field has no column.
        /// </summary>
        public DateTime getValue(int idCampo, DateTime? dt)
        {
            string nombreColumna = this.nombreColumna(idCampo);
            DateTime value = dt ?? DateTime.Now;
            if (!string.IsNullOrEmpty(nombreColumna))
            {
                int pos = posicionColumna(nombreColumna);
                value = Convert.ToDateTime(filaCSV.ItemArray[pos]);
            }
            return value;
        }

        /// <summary>
        /// Searches the shared code table for a row of the current business table whose proposed
        /// code and name equal the trimmed arguments. Returns that row's assigned code, or null
        /// when nothing matches; both arguments must be non-null.
        /// </summary>
        public string CheckCode(string codigoPropuesto, string nombrePropuesto)
        {
            return
            ImportacionBase.dtCodigos.AsEnumerable()
            .Where(
                g => g.Field<int>("idtabla") == Importando.idTablaNegocio
                && g.Field<string>("idpropuesto") == codigoPropuesto.Trim()
                && g.Field<string>("nombrepropuesto") == nombrePropuesto.Trim())
            .Select(g => g.Field<string>("idasignado")).FirstOrDefault();
        }

        /// <summary>
        /// True for every field loaded by LoadFields, even when its rule text is empty.
        /// </summary>
        public bool tieneRegla(int idCampo)
        {
            return (reglas.ContainsKey(idCampo));
        }

        /// <summary>
        /// Obtiene la regla aplicable para el campo especificado por su nombre.
        /// Solo tiene sentido si la importación tiene CAMPO en Plinter.
        /// </summary>
        /// <param name="nombreCampo"></param>
        /// <returns></returns>
        public string Regla(string nombreCampo)
        {
            // Throws KeyNotFoundException for an unknown name, whereas the id overload returns an
            // empty string.
            return Regla(ids[nombreCampo]);
        }
        
        /// <summary>
        /// Obtiene la regla aplicable para el campo especificado por su ID.
        /// Solo tiene sentido si la importación tiene CAMPO en Plinter.
        /// </summary>
        /// <param name="idCampo"></param>
        /// <returns></returns>
        public string Regla(int idCampo)
        {
            string value = string.Empty;
            if (tieneRegla(idCampo))
            {
                value = reglas[idCampo];
            }
            return value;
        }


        /// <summary>
        /// Obtiene el valor por defecto aplicable para el campo especificado por su nombre.
        /// </summary>
        /// <param name="nombreCampo"></param>
        /// <returns></returns>
        public string Val_def(string nombreCampo)
        {
            // Throws KeyNotFoundException for an unknown name, whereas the id overload returns an
            // empty string.
            return Val_def(ids[nombreCampo]);
        }

        /// <summary>
        /// Obtiene el valor por defecto aplicable para el campo especificado por su ID.
        /// </summary>
        /// <param name="idCampo"></param>
        /// <returns></returns>
        public string Val_def(int idCampo)
        {
            string value = string.Empty;
            if (valdefs.ContainsKey(idCampo))
            {
                value = valdefs[idCampo];
            }
            return value;
        }

        /// <summary>
        /// Devuelve el valor de una columna especificada por su nombre.
        /// </summary>
        /// <param name="nombreColumna"></param>
        /// <param name="fila"></param>
        /// <returns></returns>
        public string getValue(string nombreColumna, DataRow fila)
        {
            // Reads from the row passed in rather than the current row; an empty column code
            // returns an empty string.
            string value = string.Empty;
            if (!string.IsNullOrEmpty(nombreColumna))
            {
                int pos = posicionColumna(nombreColumna);
                value = fila.ItemArray[pos].ToString().Trim();
            }
            return value;
        }

        /// <summary>
        /// Resolves a field to a column code. With idVirtual 0, the first PLINTER_D row for the
        /// field gives COLUMNA directly. Failing that, the first PLINTER_D1 row for the field gives
        /// an ID_D, and the PLINTER_D row whose ID_RELA equals it gives COLUMNA. An empty string
        /// means no mapping.
        /// </summary>
        public string nombreColumna(int idCampo, int idVirtual = 0)
        {
            string nombreColumna = string.Empty;

            if (idVirtual != 0)
            {
                // Ids 60000 to 69999 select the PLINTER_D1 row whose IDTABLA is the virtual id and
                // whose IDCAMPO is the field, then follow its ID_D to PLINTER_D. First() throws if
                // no PLINTER_D row carries that relation id.
                if (idVirtual >= 60000 && idVirtual < 70000)
                {
                    DataRow plid_d = ldPlid_D1.Rows.Cast<DataRow>().Where(F => Convert.ToInt32(F["IDTABLA"]) == idVirtual && Convert.ToInt32(F["IDCAMPO"]) == idCampo).FirstOrDefault();
                    if (plid_d != null)
                    {
                        var id_d = plid_d["ID_D"].ToString().Trim();
                        nombreColumna = ldPlid_D.Rows.Cast<DataRow>().Where(F => Convert.ToString(F["ID_RELA"]).Trim() == id_d).First()["COLUMNA"].ToString().Trim();
                    }
                }
                else if (idVirtual >= 50000 && idVirtual < 60000)
                {
                    // Ids 50000 to 59999 look for a PLINTER_D row whose IDCAMPO is the virtual id.
                    // When PLINTER_D1 has rows for the field, that row's ID_RELA must also be
                    // among their ID_D values, compared untrimmed here; otherwise the first row
                    // for the virtual id is taken.
                    DataRow l = null;
                    List<DataRow> listaVirtual = ldPlid_D1.AsEnumerable().Where(F => Convert.ToInt32(F["IDCAMPO"]) == idCampo).ToList();

                    if (listaVirtual.Count == 0)
                    {
                        l = ldPlid_D.AsEnumerable().Where(F => Convert.ToInt32(F["IDCAMPO"]) == idVirtual ).FirstOrDefault();
                    }
                    else
                    {
                        var ids = listaVirtual.Select(f => f["ID_D"].ToString()).ToList();

                        l = ldPlid_D.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == idVirtual && ids.Contains(Convert.ToString(F["ID_RELA"]))).FirstOrDefault();
                    }

                    if (l != null)
                    {
                        return l["COLUMNA"].ToString().Trim();
                    }
                    return "";
                 
                    
                }
                else
                {
                    // Any other non-zero virtual id maps to no column.
                    return "";
                }
            }
            else
            {
                DataRow l = ldPlid_D.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == idCampo).FirstOrDefault();
                if (l == null)
                {
                    l =  ldPlid_D1.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == idCampo).FirstOrDefault();
                    if(l != null)
                    {
                        string id_d = l["ID_D"].ToString().Trim();
                        // First() throws when no PLINTER_D row has the relation id.
                        nombreColumna = ldPlid_D.Rows.OfType<DataRow>().Where(
                                                                                F => Convert.ToString(F["ID_RELA"]).Trim() == id_d
                                                                           ).First()["COLUMNA"].ToString().Trim();
                    }
                }
                else
                {
                    nombreColumna = l["COLUMNA"].ToString().Trim();
                }
            }
            return nombreColumna;
        }

        /// <summary>
        /// Appends every column mapped to the field: all PLINTER_D rows with that IDCAMPO, or, when
        /// there are none, one column per PLINTER_D1 row reached through its ID_D. A field with
        /// neither adds nothing.
        /// </summary>
        public void nombreColumna(int idCampo, List<string> def)
        {
            string nombreColumna = string.Empty;
            DataRow[] l = ldPlid_D.AsEnumerable().Where(F => Convert.ToInt32(F["IDCAMPO"]) == idCampo).ToArray();
            if (l == null || l.Count() == 0)
            {
                l = ldPlid_D1.AsEnumerable().Where(F => Convert.ToInt32(F["IDCAMPO"]) == idCampo).ToArray();
                if (l != null && l.Count() > 0)
                {
                    foreach (var row in l)
                    {
                        string id_d = row["ID_D"].ToString().Trim();
                        def.Add(ldPlid_D.Rows.OfType<DataRow>().Where(
                                                                                F => Convert.ToString(F["ID_RELA"]).Trim() == id_d
                                                                           ).First()["COLUMNA"].ToString().Trim());
                    }
                    return;
                }
            }
            else
            {
                foreach (var item in l)
                {
                    def.Add(item["COLUMNA"].ToString().Trim());
                } 
            }            
        }

        public bool existeColumna(string nombreColumna)
        {
            return false;
        }

        /// <summary>
        /// Devuelve la posición en número Int en el array de columnas de una fila del DataRow en base al nombre de columna.
        /// </summary>
        /// <param name="nombreColumna"></param>
        /// <returns></returns>
        public int posicionColumna(string nombreColumna)
        {
            int pos = 0;

            // A single-character code counts letters from A, e.g. "A" gives 0 and "D" gives 3. An
            // empty code or a longer whitespace-only code gives 0, and a null code throws.
            if (nombreColumna.Length == 1)
            {
                pos = System.Text.Encoding.ASCII.GetBytes(nombreColumna)[0] - 65;
            }
            else if(!string.IsNullOrWhiteSpace(nombreColumna))
            {
                // Two-character names are read as a digit followed by a letter. For example, "1B"
                // gives 26*1 + (66-65) = 27. A non-digit first character throws.
                int cols = Convert.ToInt32(nombreColumna.Substring(0,1));
                int d2 = (System.Text.Encoding.ASCII.GetBytes("Z")[0] - 64) * cols;
                // Only the first two characters are read; anything after them is ignored.
                int dx = d2 + (System.Text.Encoding.ASCII.GetBytes(nombreColumna)[1] - 65);
                pos = dx;
            }
            return pos;
        }

        /// <summary>
        /// Throws if the field name was already added.
        /// </summary>
        public void AddItem(string field, int id)
        {
            actItem item = new actItem(id);
            item.itemMgr = this;
            campos.Add(field, item);
        }

        /// <summary>
        /// True when the template code, together with filterD, matched no PLINTER_D row.
        /// </summary>
        public bool Empty()
        {
            return ldPlid_D.Rows.Count == 0;
        }

        public bool EmptyPlinterD1()
        {
            return ldPlid_D1.Rows.Count == 0;
        }

        /// <summary>
        /// Must be called before reading values; it replaces the row used by every getValue
        /// overload except the one that takes a DataRow.
        /// </summary>
        public void SetDataRow(DataRow dr)
        {
            filaCSV = dr;
        }

        /// <summary>
        /// Keeps the view's underlying row, so setValue writes into the table behind the view.
        /// </summary>
        public void SetDataRow(DataRowView dr)
        {
            filaCSV = dr.Row;
        }

        /// <summary>
        /// Counts rows whose text in campo equals valor after trimming and upper-casing, e.g. " ab"
        /// matches "AB"; a null cell makes Trim throw.
        /// </summary>
        public int Count(DataTable dt,string campo, string valor)
        {
            return dt.Rows.OfType<DataRow>()
            .Where(dr => dr.Field<string>(campo).Trim().ToUpper() == valor.Trim().ToUpper()).Count();
        }
    }
}
