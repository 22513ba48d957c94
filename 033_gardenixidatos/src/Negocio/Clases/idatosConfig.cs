/*
 * Reads and transforms the field and table definitions used to configure data imports, and
 * converts the module's stored configuration objects to and from XML text. Most lookups take a
 * tipo code or a table id, turn a tipo into a table id with _ObtenerTabla, and build UNION queries
 * over the common field catalogue (COMUNES.CAMPOS/TABLAS) and the module's virtual catalogue
 * (IDATOS.CAMPOS_VIR/TABLAS_VIR). Several of them then pass the rows to _RevisarDefiniciones,
 * which replaces display names with the texts in IDATOS.INTER_DESC. All helpers are static and
 * share no state except the testMode and msgboxMessage fields, which route message boxes into a
 * string so tests can read them. The only instance members are the constructor, which sets the
 * database name, and the _Load override.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;
using brinoria.global;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace gardenix.idatos.Negocio.Clases
{
    //--------------------------------------------------------------------------------------------------
    public class idatosConfig : ConfigModulo
    {
        /// <summary>
        /// Sets _DataBase to "idatos" after the base constructor has run, so this value replaces
        /// any name the base constructor assigned.
        /// </summary>
        public idatosConfig()
            : base()
        {
            _DataBase = "idatos";
        }

        // Tests only.
        public static bool testMode = false;
        /// <summary>
        /// Holds the text of the most recent _MessageBox call made while testMode is true. Each
        /// call clears it first, so outside test mode it stays empty.
        /// </summary>
        public static string msgboxMessage = string.Empty;
        /// <summary>
        /// Hides the base method of the same signature. When testMode is false the call is
        /// forwarded to FUNCTIONS._MessageBox. When testMode is true no box is shown, only the
        /// message text is stored, and dlgResult is ignored.
        /// </summary>
        public static new void _MessageBox(string lcMessage, MessageBoxButtons msgBtns, MessageBoxIcon msgIcon, MessageBoxDefaultButton dftBtn, DialogResult dlgResult)
        {
            msgboxMessage = string.Empty;
            if (!testMode)
                FUNCTIONS._MessageBox(lcMessage, msgBtns, msgIcon, dftBtn, dlgResult);
            else
                msgboxMessage = lcMessage;
        }
        /// <summary>
        /// Same routing as the overload above, for the message-and-title form. In test mode the
        /// title, buttons and icon are discarded and only msg is kept.
        /// </summary>
        public static new void _MessageBox(string msg, string title, MessageBoxButtons msgbtns, MessageBoxIcon msgbIcon)
        {
            msgboxMessage = string.Empty;
            if (!testMode)
                FUNCTIONS._MessageBox(msg, title, msgbtns, msgbIcon);
            else
                msgboxMessage = msg;
        }

        // CSVConfig.
        public static CSVConfig _DeserializeCSVConfig(string tcBackupConfig)
        {
            CSVConfig loCSVConfig = null;

            // XmlSerializer expects the XML layout that _SerializeCSVConfig produces, so a string
            // saved by that method reads back here. XML that is malformed or has a different root
            // makes Deserialize throw InvalidOperationException, which propagates to the caller.
            XmlSerializer lxmlSerializer = new XmlSerializer(typeof(CSVConfig));
            using (TextReader reader = new StringReader(tcBackupConfig))
            {
                loCSVConfig = (CSVConfig)lxmlSerializer.Deserialize(reader);
            }

            return loCSVConfig;
        }

        public static string _SerializeCSVConfig(CSVConfig toBackupConfig)
        {
            string sSerializedObject = string.Empty;

            // Uses the runtime type of the argument rather than typeof(CSVConfig), so a derived
            // instance is written with its own members. A null argument fails at GetType().
            XmlSerializer lxmlSerializer = new XmlSerializer(toBackupConfig.GetType());
            using (StringWriter textWriter = new StringWriter())
            {
                lxmlSerializer.Serialize(textWriter, toBackupConfig);
                sSerializedObject = textWriter.ToString();
            }
            return sSerializedObject;
        }

        // Plinter_c_Config.
        public static Plinter_c_Config _DeserializePlinter_c(string tcBackup)
        {
            Plinter_c_Config loPlinter = null;

            // Reads back the XML written by _SerializePlinter_c. Invalid XML throws rather than
            // returning null.
            XmlSerializer lxmlSerializer = new XmlSerializer(typeof(Plinter_c_Config));
            using (TextReader reader = new StringReader(tcBackup))
            {
                loPlinter = (Plinter_c_Config)lxmlSerializer.Deserialize(reader);
            }

            return loPlinter;
        }

        public static string _SerializePlinter_c(Plinter_c_Config toBackup)
        {
            string sSerializedObject = string.Empty;

            // Serializes the runtime type of the object into an in-memory string, which is the
            // form _DeserializePlinter_c accepts.
            XmlSerializer lxmlSerializer = new XmlSerializer(toBackup.GetType());
            using (StringWriter textWriter = new StringWriter())
            {
                lxmlSerializer.Serialize(textWriter, toBackup);
                sSerializedObject = textWriter.ToString();
            }
            return sSerializedObject;
        }

        // Plinter_d_Config.
        public static List<Plinter_d_Config> _DeserializePlinter_d(string tcBackup)
        {
            List<Plinter_d_Config> loPlinter = null;

            // Deserializes a whole list in one pass. The XML must have the list-shaped root that
            // XmlSerializer writes for List<Plinter_d_Config>, which is what _SerializePlinter_d
            // emits.
            XmlSerializer lxmlSerializer = new XmlSerializer(typeof(List<Plinter_d_Config>));
            using (TextReader reader = new StringReader(tcBackup))
            {
                loPlinter = (List<Plinter_d_Config>)lxmlSerializer.Deserialize(reader);
            }

            return loPlinter;
        }

        public static string _SerializePlinter_d(List<Plinter_d_Config> toBackup)
        {
            string sSerializedObject = string.Empty;

            // The list's own type is used, so the output root matches what _DeserializePlinter_d
            // expects. An empty list produces an empty root element and reads back as an empty
            // list.
            XmlSerializer lxmlSerializer = new XmlSerializer(toBackup.GetType());
            using (StringWriter textWriter = new StringWriter())
            {
                lxmlSerializer.Serialize(textWriter, toBackup);
                sSerializedObject = textWriter.ToString();
            }
            return sSerializedObject;
        }

        // Plinter_d1_Config.
        public static List<Plinter_d1_Config> _DeserializePlinter_d1(string tcBackup)
        {
            List<Plinter_d1_Config> loPlinter = null;

            // Counterpart of _SerializePlinter_d1, with the same list-root format and the same
            // exception behaviour on bad input.
            XmlSerializer lxmlSerializer = new XmlSerializer(typeof(List<Plinter_d1_Config>));
            using (TextReader reader = new StringReader(tcBackup))
            {
                loPlinter = (List<Plinter_d1_Config>)lxmlSerializer.Deserialize(reader);
            }

            return loPlinter;
        }

        public static string _SerializePlinter_d1(List<Plinter_d1_Config> toBackup)
        {
            string sSerializedObject = string.Empty;

            // Writes the full list as a single XML document string.
            XmlSerializer lxmlSerializer = new XmlSerializer(toBackup.GetType());
            using (StringWriter textWriter = new StringWriter())
            {
                lxmlSerializer.Serialize(textWriter, toBackup);
                sSerializedObject = textWriter.ToString();
            }
            return sSerializedObject;
        }

        // Plinter_d2_Config.
        public static List<Plinter_d2_Config> _DeserializePlinter_d2(string tcBackup)
        {
            List<Plinter_d2_Config> loPlinter = null;

            // Counterpart of _SerializePlinter_d2. Malformed input throws.
            XmlSerializer lxmlSerializer = new XmlSerializer(typeof(List<Plinter_d2_Config>));
            using (TextReader reader = new StringReader(tcBackup))
            {
                loPlinter = (List<Plinter_d2_Config>)lxmlSerializer.Deserialize(reader);
            }

            return loPlinter;
        }

        public static string _SerializePlinter_d2(List<Plinter_d2_Config> toBackup)
        {
            string sSerializedObject = string.Empty;

            // Serializes the list using its runtime type, giving the format _DeserializePlinter_d2
            // reads.
            XmlSerializer lxmlSerializer = new XmlSerializer(toBackup.GetType());
            using (StringWriter textWriter = new StringWriter())
            {
                lxmlSerializer.Serialize(textWriter, toBackup);
                sSerializedObject = textWriter.ToString();
            }
            return sSerializedObject;
        }

        // CAMPOS.
        public static DataTable _ObtenerCampos(int tnTipo)
        {
            DataTable loDatos = new DataTable();
            string c = string.Empty;

            // Converts the import tipo into the main table id, for example tipo 1 gives 107. An
            // unknown tipo gives 0, so every branch below then filters on table 0.
            int tnTabla = _ObtenerTabla(tnTipo);

            // Four branches are combined. Branches 1 and 2 return importable fields of the table
            // from the common and virtual catalogues, both with tipo 0. Branches 3 and 4 return
            // importable related tables (tipo_tabla 2) whose id_pri is this table, from the
            // virtual catalogue (tipo 1) and the common catalogue (tipo 2). For table rows,
            // idcampo and idtabla both hold the related table's id and tabla is 1.
            c += "SELECT CONVERT(int, idcampo) as idcampo, RTRIM(nombre) as nombre, "
                + "base, cast(0 as bit) as tabla, idtabla, orden, 0 as tipo, clave "
                + "FROM " + DB.SQLDatabase("COMUNES", "CAMPOS") + " "
                + "WHERE idtabla = " + DB.SQLString(tnTabla, 0, ' ') + " "
                + "AND importable = 1 "
                + "UNION ALL "

                + "SELECT CONVERT(int, idcampo) as idcampo, RTRIM(nombre) as nombre, "
                + "cast(0 as bit) as base, cast(0 as bit) as tabla, idtabla, orden, 0 as tipo, cast(0 as bit) as clave "
                + "FROM " + DB.SQLDatabase("IDATOS", "CAMPOS_VIR") + " "
                + "WHERE idtabla = " + DB.SQLString(tnTabla, 0, ' ') + " "
                + "AND importable = 1 "
                + "UNION ALL "

                + "SELECT CONVERT(int, id) as idcampo, nombre as nombre, "
                + "cast(0 as bit) as base, cast(1 as bit) as tabla, id as idtabla, 0 as orden, 1 as tipo, cast(0 as bit) as clave "
                + "FROM " + DB.SQLDatabase("IDATOS", "TABLAS_VIR") + " "
                + "WHERE id_pri = " + DB.SQLString(tnTabla, 0, ' ') + " "
                + "AND importable = 1 "
                + "AND tipo_tabla = 2 "
                + "UNION ALL "

                + "SELECT CONVERT(int, id) as idcampo, nombre as nombre, "
                + "cast(0 as bit) as base, cast(1 as bit) as tabla, id as idtabla, 0 as orden, 2 as tipo, cast(0 as bit) as clave "
                + "FROM " + DB.SQLDatabase("COMUNES", "TABLAS") + " "
                + "WHERE id_pri = " + DB.SQLString(tnTabla, 0, ' ') + " "
                + "AND importable = 1 "
                + "AND tipo_tabla = 2 ";

            DB.SQLExec(c, ref loDatos);

            // Must run before sorting, because it rewrites nombre using the tabla flag and the
            // idcampo value selected above.
            idatosConfig._RevisarDefiniciones(loDatos);

            // Setting DefaultView.Sort does not reorder the table's rows, so ToTable is used to
            // copy the rows in sorted order. Fields (tipo 0) come first, then virtual related
            // tables, then common related tables, each group by table and then by orden.
            loDatos.DefaultView.Sort = " tipo ASC, idtabla ASC, orden ASC ";
            loDatos = loDatos.DefaultView.ToTable();

            return loDatos;
        }

        /// <summary>
        /// Changes the rows in place. The table must have tabla, idcampo and nombre columns. The
        /// whole INTER_DESC table is read on every call.
        /// </summary>
        public static void _RevisarDefiniciones(DataTable ldtCampos)
        {
            DataTable ldtDescripcion = new DataTable();

            DB.SQLExec("SELECT * " +
                        "FROM " + DB.SQLDatabase("IDATOS", "INTER_DESC") + " ", ref ldtDescripcion);

            DataRow[] foundRows;
            foreach (DataRow dr in ldtCampos.Rows)
            {
                if (Convert.ToBoolean(dr["tabla"]))
                {
                    // For a table row, idcampo holds the table id, so it is matched against the
                    // idtabla column of the description table. Field rows are matched against
                    // idcampo instead.
                    foundRows = ldtDescripcion.Select("idtabla = '" + dr["idcampo"]?.ToString() + "'");
                    // When several description rows match, only the first one is used. When none
                    // match, the catalogue name is kept.
                    if ((foundRows.ToList()).Count > 0)
                        dr["nombre"] = foundRows[0]["nombre"].ToString();
                }
                else
                {
                    // Field rows are looked up by idcampo. A missing description leaves nombre
                    // unchanged.
                    foundRows = ldtDescripcion.Select("idcampo = '" + dr["idcampo"]?.ToString() + "'");
                    if ((foundRows.ToList()).Count > 0)
                        dr["nombre"] = foundRows[0]["nombre"].ToString();
                }

                // Configuración contenido del campo.
                if (Convert.ToString(dr["nombre"]).Contains("{0}"))
                    dr["nombre"] = dr["nombre"].ToString().Replace("{0}", EW_GLOBAL._GetVariable("wc_iva").ToString());
            }
        }

        /// <summary>
        /// With tnTabla 0 no filter is added, so every field of COMUNES.CAMPOS is returned.
        /// Otherwise the result covers the table and the tables linked to it in TABLAS_VIR, from
        /// both catalogues.
        /// </summary>
        public static DataTable _ObtenerDatoDetallado(int tnTabla = 0)
        {
            DataTable ldtTablas = new DataTable();
            DataTable loDatos = new DataTable();
            string lcSQL = string.Empty;

            lcSQL = "SELECT CONVERT(int, idcampo) as idcampo, RTRIM(nombre) as nombre, idtabla, orden, 0 as tipo, cast(0 as bit) as tabla ";
            lcSQL += "FROM " + DB.SQLDatabase("COMUNES", "CAMPOS") + " a ";

            if (tnTabla != 0)
            {
                // Collects the idtabla values of importable, named virtual tables whose id equals
                // tnTabla. Each one widens the field filter below with an extra OR term.
                DB.SQLExec(
                    " SELECT idtabla " +
                    " FROM " + DB.SQLDatabase("IDATOS", "TABLAS_VIR") + " " +
                    " WHERE nombre != '' " +
                    " AND importable = 1 " +
                    " AND id = " + DB.SQLString(tnTabla, 0, ' '), ref ldtTablas);

                lcSQL += "WHERE idcampo != 0 ";
                lcSQL += "AND nombre != '' ";
                lcSQL += "AND importable = 1 ";
                // Opens a parenthesised OR list so that the extra tables do not escape the AND
                // conditions. For example, tnTabla 5 with one linked idtabla 60 gives "(idtabla =
                // 5 OR idtabla = 60)".
                lcSQL += "AND (idtabla = " + DB.SQLString(tnTabla, 0, ' ') + " ";

                foreach (DataRow dr in ldtTablas.Rows)
                    lcSQL += "OR idtabla = " + DB.SQLString(dr["idtabla"], 0, ' ') + " ";

                lcSQL += ") ";

                lcSQL += "UNION ALL ";
                // Virtual fields are tagged tipo 1, while common fields are tagged tipo 0.
                lcSQL += "SELECT CONVERT(int, idcampo) as idcampo, nombre as nombre, idtabla, orden, 1 as tipo, cast(0 as bit) as tabla ";
                lcSQL += "FROM " + DB.SQLDatabase("IDATOS", "CAMPOS_VIR") + " ";
                lcSQL += "WHERE idcampo != 0 ";
                lcSQL += "AND nombre != '' ";
                lcSQL += "AND importable = 1 ";

                // Same table list as in the first branch, so both catalogues cover the same
                // tables.
                lcSQL += "AND (idtabla = " + DB.SQLString(tnTabla, 0, ' ') + " ";

                foreach (DataRow dr in ldtTablas.Rows)
                    lcSQL += "OR idtabla = " + DB.SQLString(dr["idtabla"], 0, ' ') + " ";

                lcSQL += ") ";
            }
            // Outside the parentheses, this ORDER BY sorts the combined result. It also works in
            // the tnTabla 0 case, where there is only one SELECT.
            lcSQL += "ORDER BY tipo, idtabla, orden ";

            DB.SQLExec(lcSQL, ref loDatos);
            idatosConfig._RevisarDefiniciones(loDatos);

            // An empty result still gets a blank row with idcampo 0. When no table was given, a
            // second row with idcampo -1 and the text "SIN DETALLE" is added, so callers always
            // receive at least one row.
            if (loDatos.Rows.Count == 0)
            {
                DataRow dr = loDatos.NewRow();
                dr["idcampo"] = 0;
                dr["nombre"] = "";
                loDatos.Rows.Add(dr);

                if (tnTabla == 0)
                {
                    dr = loDatos.NewRow();
                    dr["idcampo"] = -1;
                    dr["nombre"] = "SIN DETALLE";
                    loDatos.Rows.Add(dr);
                }
            }

            return loDatos;
        }

        /// <summary>
        /// Returns only the fields marked base = 1 for the table, from both catalogues. Names are
        /// not passed through _RevisarDefiniciones, so they are the raw catalogue names.
        /// </summary>
        public static DataTable _ObtenerCamposBase(int tnTabla)
        {
            DataTable loDatos = new DataTable();

            string c = string.Empty;
            c += "SELECT idcampo, nombre "
                + "FROM " + DB.SQLDatabase("COMUNES", "CAMPOS") + " "
                + "WHERE importable = 1 "
                + "AND base = 1 "
                + "AND idcampo != 0 "
                + "AND idtabla = " + DB.SQLString(tnTabla, 0, ' ') + " "
                + "UNION ALL "
                + "SELECT idcampo, nombre "
                + "FROM " + DB.SQLDatabase("IDATOS", "CAMPOS_VIR") + " "
                + "WHERE importable = 1 "
                + "AND base = 1 "
                + "AND idcampo != 0 "
                + "AND idtabla = " + DB.SQLString(tnTabla, 0, ' ') + " ";

            DB.SQLExec(c, ref loDatos);

            return loDatos;
        }

        /// <summary>
        /// Collects the juntar value of every importable field with a non-empty juntar. The fields
        /// come from the table, from its related common tables, and from its virtual related
        /// tables.
        /// </summary>
        public static DataTable _ObtenerCamposJuntar(int tnTabla)
        {
            DataTable loDatos = new DataTable();
            DataTable loDatosTablas = new DataTable();
            string c = string.Empty;

            // Loads the common related tables (tipo_tabla 2) of tnTabla. Their ids extend the OR
            // lists of the first two SELECT branches.
            DB.SQLExec(" SELECT id, nombre "
                + "FROM " + DB.SQLDatabase("COMUNES", "TABLAS") + " "
                + "WHERE tipo_tabla = 2 "
                + "AND importable = 1 "
                + "AND id_pri = " + DB.SQLString(tnTabla, 0, ' '), ref loDatosTablas);

            // Table 356 is not linked through id_pri for these two tables, so it is added by hand
            // and its fields are included in both OR lists.
            if (tnTabla == 107 || tnTabla == 60)
            {
                // Inmuebles y clientes tienen dos relaciones que consumen datos de 356.
                DataRow dr = loDatosTablas.NewRow();
                dr["id"] = "356";
                dr["nombre"] = "Mantenimiento de referencias catastrales de inmuebles";
                loDatosTablas.Rows.Add(dr);
            }

            c = "SELECT idcampo, juntar ";
            c += "FROM " + DB.SQLDatabase("COMUNES", "CAMPOS") + " ";
            c += "WHERE importable = 1 ";
            c += "AND juntar != '' ";
            c += "AND idcampo != 0 ";
            c += "AND (idtabla = " + DB.SQLString(tnTabla, 0, ' ') + " ";

            // Each related common table adds one "OR idtabla = id" term. With tnTabla 107 and no
            // other related tables, the list becomes "(idtabla = 107 OR idtabla = 356)".
            foreach (DataRow dr in loDatosTablas.Rows)
                c += "OR idtabla = " + DB.SQLString(dr["id"], 0, ' ') + " ";

            c += ") ";

            c += "UNION ALL ";
            c += "SELECT idcampo, juntar ";
            c += "FROM " + DB.SQLDatabase("IDATOS", "CAMPOS_VIR") + " ";
            c += "WHERE importable = 1 ";
            c += "AND juntar != '' ";
            c += "AND idcampo != 0 ";
            c += "AND (idtabla = " + DB.SQLString(tnTabla, 0, ' ') + " ";

            foreach (DataRow dr in loDatosTablas.Rows)
                c += "OR idtabla = " + DB.SQLString(dr["id"], 0, ' ') + " ";

            c += ") ";

            // The query is reused for the third branch. The first two branches' SQL text is
            // already built at this point, so whatever this call leaves in loDatosTablas affects
            // only the branch added after it. Unlike the first query, it does not filter on
            // importable or tipo_tabla.
            DB.SQLExec(" SELECT id, nombre "
                + "FROM " + DB.SQLDatabase("IDATOS", "TABLAS_VIR") + " "
                + "WHERE id_pri = " + DB.SQLString(tnTabla, 0, ' '), ref loDatosTablas);

            c += "UNION ALL ";
            c += "SELECT idcampo, juntar ";
            c += "FROM " + DB.SQLDatabase("IDATOS", "CAMPOS_VIR") + " ";
            c += "WHERE importable = 1 ";
            c += "AND juntar != '' ";
            c += "AND idcampo != 0 ";
            c += "AND (idtabla = " + DB.SQLString(tnTabla, 0, ' ') + " ";

            // The OR list of the third branch is taken from loDatosTablas as it stands after the
            // TABLAS_VIR query above.
            foreach (DataRow dr in loDatosTablas.Rows)
                c += "OR idtabla = " + DB.SQLString(dr["id"], 0, ' ') + " ";

            c += ") ";

            DB.SQLExec(c, ref loDatos);

            return loDatos;
        }

        /// <summary>
        /// Returns the idcampo and campo_ad of each importable field of the table whose campo_ad is
        /// non-empty, from both catalogues.
        /// </summary>
        public static DataTable _ObtenerCamposAdicionales(int tnTabla)
        {
            DataTable loDatos = new DataTable();

            string c = string.Empty;
            c += "SELECT idcampo, campo_ad "
                + "FROM " + DB.SQLDatabase("COMUNES", "CAMPOS") + " "
                + "WHERE importable = 1 "
                + "AND campo_ad != '' "
                + "AND idcampo != 0 "
                + "AND idtabla = " + DB.SQLString(tnTabla, 0, ' ') + " "
                + "UNION ALL "
                + "SELECT idcampo, campo_ad "
                + "FROM " + DB.SQLDatabase("IDATOS", "CAMPOS_VIR") + " "
                + "WHERE importable = 1 "
                + "AND campo_ad != '' "
                + "AND idcampo != 0 "
                + "AND idtabla = " + DB.SQLString(tnTabla, 0, ' ') + " ";

            DB.SQLExec(c, ref loDatos);

            return loDatos;
        }

        /// <summary>
        /// Same as _ObtenerCamposAdicionales, but filtered by one field id instead of by table.
        /// </summary>
        public static DataTable _ObtenerCamposAdicionalesCampo(int tnIdCampo)
        {
            DataTable loDatos = new DataTable();

            string c = string.Empty;
            c += "SELECT idcampo, campo_ad "
                + "FROM " + DB.SQLDatabase("COMUNES", "CAMPOS") + " "
                + "WHERE importable = 1 "
                + "AND campo_ad != '' "
                + "AND idcampo = " + DB.SQLString(tnIdCampo, 0, ' ') + " "
                + "UNION ALL "
                + "SELECT idcampo, campo_ad "
                + "FROM " + DB.SQLDatabase("IDATOS", "CAMPOS_VIR") + " "
                + "WHERE importable = 1 "
                + "AND campo_ad != '' "
                + "AND idcampo = " + DB.SQLString(tnIdCampo, 0, ' ') + " ";

            DB.SQLExec(c, ref loDatos);

            return loDatos;
        }

        /// <summary>
        /// The result has one row for each id listed in the field's contrario column.
        /// nombre_contrario holds the revised name of that field. The rows read from the database
        /// are only used as the source of these ids.
        /// </summary>
        public static DataTable _ObtenerCamposContrarioCampo(int tnIdCampo)
        {
            DataTable loDatos = new DataTable();

            string c = string.Empty;
            // Source rows are marked borrar = 1, so the filter at the end of the method removes
            // them and leaves only the rows built in the loop.
            c += "SELECT idcampo, contrario, cast(1 as bit) as borrar, '' as nombre_contrario "
                + "FROM " + DB.SQLDatabase("COMUNES", "CAMPOS") + " "
                + "WHERE importable = 1 "
                + "AND contrario != '' "
                + "AND idcampo = " + DB.SQLString(tnIdCampo, 0, ' ') + " "
                + "UNION ALL "
                + "SELECT idcampo, contrario, cast(1 as bit) as borrar, '' as nombre_contrario "
                + "FROM " + DB.SQLDatabase("IDATOS", "CAMPOS_VIR") + " "
                + "WHERE importable = 1 "
                + "AND contrario != '' "
                + "AND idcampo = " + DB.SQLString(tnIdCampo, 0, ' ') + " ";

            DB.SQLExec(c, ref loDatos);

            if (loDatos != null && loDatos.Rows.Count > 0)
            {
                string[] contraries;
                List<int> contrariosTratados = new List<int>();
                foreach (DataRow dr in loDatos.Rows)
                {
                    // contrario holds a comma-separated list of field ids, for example "12, 15".
                    // Each part is trimmed and converted with Convert.ToInt32, which throws
                    // FormatException on text that is not numeric.
                    contraries = Convert.ToString(dr["contrario"]).Split(",".ToCharArray());

                    for (int i = 0; i < contraries.Length; i++)
                        contrariosTratados.Add(Convert.ToInt32(contraries[i].Trim()));
                }

                // If the field appears in both catalogues, ids from both rows are collected, so
                // the same contrario can produce more than one row.
                foreach (int Contrario in contrariosTratados)
                {
                    DataRow dr = loDatos.NewRow();
                    dr["idCampo"] = tnIdCampo;
                    dr["contrario"] = Contrario;
                    dr["borrar"] = false;
                    // Each name costs one query through _ObtenerNombreCampo, which also applies
                    // the INTER_DESC overrides.
                    dr["nombre_contrario"] = idatosConfig._ObtenerNombreCampo(Contrario);
                    loDatos.Rows.Add(dr);
                }

                // Borrar los campos asociados si asi se ha determinado.
                loDatos =
                    (from g in loDatos.AsEnumerable()
                     where (g.Field<bool>("borrar")) == false
                     select g).__CopyToDataTable<DataRow>();
            }
            return loDatos;
        }

        /// <summary>
        /// For a given field, builds the list of values it can take. With tnIdCampo 0 it instead
        /// returns every distinct default value used in the catalogues and in PLINTER_D.
        /// </summary>
        public static DataTable _ObtenerValoresDefecto(int tnIdCampo = 0)
        {
            DataTable loDatos = new DataTable();
            DataTable ldtValores = new DataTable();
            string c = string.Empty;

            if (tnIdCampo != 0)
            {
                c = "SELECT idcampo, campo, val_def, valores, idtabla ";
                c += "FROM " + DB.SQLDatabase("COMUNES", "CAMPOS") + " ";
                c += "WHERE importable = 1 ";
                c += "AND valores != '' ";
                c += "AND idcampo = " + DB.SQLString(tnIdCampo, 0, ' ') + " ";
                c += "UNION ALL ";
                c += "SELECT idcampo, campo, val_def, valores, idtabla ";
                c += "FROM " + DB.SQLDatabase("IDATOS", "CAMPOS_VIR") + " ";
                c += "WHERE importable = 1 ";
                c += "AND valores != '' ";
                c += "AND idcampo = " + DB.SQLString(tnIdCampo, 0, ' ') + " ";
                DB.SQLExec(c, ref ldtValores);

                // Only processed when exactly one definition is found. With zero rows, or with the
                // field in both catalogues, an empty table with no columns is returned.
                if (ldtValores != null && ldtValores.Rows.Count == 1)
                {
                    string lcValues = Convert.ToString(ldtValores.Rows[0]["valores"]);
                    string LcGetNew = string.Empty;
                    int lnStartPosition = 0;
                    int lnEndPosition = 0;
                    int lnDot = 0;

                    // A valores string containing both brackets describes a lookup in another
                    // table. Without them it is a fixed list of "value description" pairs.
                    if (lcValues.Contains<char>('[') && lcValues.Contains<char>(']'))
                    {
                        // Seleccionado nueva o nuevo, guardamos el valor a informar posteriormente.
                        if (lcValues.Contains("NUEVO"))
                            LcGetNew = "NUEVO";
                        // Checked after NUEVO, so a string containing both markers ends up with
                        // NUEVA.
                        if (lcValues.Contains("NUEVA"))
                            LcGetNew = "NUEVA";

                        // selección multiple de registros.
                        lnStartPosition = lcValues.IndexOf('[');
                        // Only the first '[' and the first ']' are used. If ']' comes before '[',
                        // nothing is loaded and the result stays an empty table without columns.
                        lnEndPosition = lcValues.IndexOf(']');
                        if (lnEndPosition > lnStartPosition)
                        {
                            // buscamos el nombre de la tabla de comunes.
                            string[] lcValuesSplit = lcValues.Substring(lnStartPosition + 1, lnEndPosition - lnStartPosition - 1).Split(new char[] { ';' });
                            string c_comunes_valor_comma = string.Empty;
                            string c_comunes = string.Empty;
                            c = "Select ";

                            for (int i = 0; i < lcValuesSplit.Length; i++)
                            {
                                c += c_comunes_valor_comma + lcValuesSplit[i].Trim();
                                if (string.IsNullOrWhiteSpace(c_comunes_valor_comma))
                                {
                                    c_comunes_valor_comma = " as valor ,";
                                    // Only the first column is inspected for the table name, using
                                    // the text before its first '.'. In "T.COD" that is T. If that
                                    // column has no dot, no table is known and no query is run.
                                    lnDot = lcValuesSplit[i].IndexOf('.');

                                    // Primer campo, preparamos el nombre de la tabla para hacer el select único.
                                    if (lnDot > 0)
                                        c_comunes = lcValuesSplit[i].Substring(0, lnDot);
                                }
                            }
                            c += " as nombre";

                            // cargamos los valores de la tabla principal.
                            if (!string.IsNullOrWhiteSpace(c_comunes))
                            {
                                DataTable ldtComunes = new DataTable();
                                // Finds which database holds the table according to
                                // COMUNES.TABLAS. If the table is not registered there, the query
                                // falls back to COMUNES.
                                DB.SQLExec("SELECT BASEDATOS FROM " + DB.SQLDatabase("COMUNES", "TABLAS") + " WHERE TABLA = " + DB.SQLString(c_comunes), ref ldtComunes);
                                string lcPrincipal = "COMUNES";
                                if (ldtComunes.Rows.Count > 0)
                                    lcPrincipal = ldtComunes.Rows[0]["BASEDATOS"].ToString().Trim();

                                c += " From " + DB.SQLDatabase(lcPrincipal, c_comunes);
                                DB.SQLExec(c, ref loDatos);

                                // Añadimos el nuevo registro en la combo.
                                if (!string.IsNullOrWhiteSpace(LcGetNew))
                                {
                                    // Appends the NUEVO or NUEVA marker as an extra choice,
                                    // writing it to both the valor and codigo columns.
                                    DataRow loFilaNueva = loDatos.NewRow();
                                    loFilaNueva["valor"] = LcGetNew;
                                    loFilaNueva["codigo"] = LcGetNew;
                                    loDatos.Rows.Add(loFilaNueva);
                                }
                            }
                        }
                    }
                    else
                    {
                        // selección valor a valor.
                        loDatos.Columns.Add("valor", typeof(string));
                        loDatos.Columns.Add("nombre", typeof(string));

                        // Each comma item is trimmed and split at its first space. For "S Sí, N
                        // No" this gives the rows (S, Sí) and (N, No).
                        string[] lcNewValues = lcValues.Split(',');
                        for (int i = 0; i < lcNewValues.Length; i++)
                        {
                            lnDot = Convert.ToString(lcNewValues[i]).Trim().IndexOf(' ');
                            DataRow loFila = loDatos.NewRow();
                            loFila["valor"] = Convert.ToString(lcNewValues[i]).Trim().Substring(0, lnDot);
                            loFila["nombre"] = Convert.ToString(lcNewValues[i]).Trim().Substring(lnDot + 1);
                            loDatos.Rows.Add(loFila);
                        }
                    }
                }
            }
            else
            {
                // cargar valores de todos los campos (proceso Importar).
                c = "SELECT DISTINCT val_def ";
                c += "FROM " + DB.SQLDatabase("COMUNES", "CAMPOS") + " ";
                c += "WHERE importable = 1 ";
                c += "AND val_def != '' ";
                c += "UNION ";
                c += "SELECT DISTINCT val_def ";
                c += "FROM " + DB.SQLDatabase("IDATOS", "CAMPOS_VIR") + " ";
                c += "WHERE importable = 1 ";
                c += "AND val_def != '' ";
                c += "UNION ";
                c += "SELECT DISTINCT val_def ";
                c += "FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D") + " ";
                c += "WHERE val_def != '' ";
                DB.SQLExec(c, ref ldtValores);

                loDatos.Columns.Add("valor", typeof(string));
                loDatos.Columns.Add("nombre", typeof(string));

                foreach (DataRow dr in ldtValores.Rows)
                {
                    DataRow loFila = loDatos.NewRow();
                    loFila["valor"] = Convert.ToString(dr["val_def"]).Trim();
                    loFila["nombre"] = Convert.ToString(dr["val_def"]).Trim();
                    loDatos.Rows.Add(loFila);
                }
            }
            return loDatos;
        }

        /// <summary>
        /// Looks the id up in both catalogues and applies the INTER_DESC override. It returns the
        /// first row's name trimmed, or an empty string when the id is unknown.
        /// </summary>
        public static string _ObtenerNombreCampo(int tnCampo)
        {
            DataTable loDatos = new DataTable();

            string c = string.Empty;
            c += "SELECT idcampo, nombre, cast(0 as bit) as tabla "
                + "FROM " + DB.SQLDatabase("COMUNES", "CAMPOS") + " "
                + "WHERE idcampo = " + DB.SQLString(tnCampo, 0, ' ') + " "
                + "UNION ALL "
                + "SELECT idcampo, nombre, cast(0 as bit) as tabla "
                + "FROM " + DB.SQLDatabase("IDATOS", "CAMPOS_VIR") + " "
                + "WHERE idcampo = " + DB.SQLString(tnCampo, 0, ' ') + " ";

            DB.SQLExec(c, ref loDatos);

            _RevisarDefiniciones(loDatos);

            if (loDatos.Rows.Count > 0)
                return Convert.ToString(loDatos.Rows[0]["nombre"]).Trim();
            else
                return String.Empty;
        }

        /// <summary>
        /// Returns a description of a field's database type. A virtual field takes precedence and
        /// is resolved from its tipo_dato expression. Otherwise the field's own table and column
        /// are looked up through COMUNES.CAMPOS joined to COMUNES.TABLAS.
        /// </summary>
        public static string _ObtenerTipoDatoCampo(int tnCampo)
        {
            DataTable loDatos = new DataTable();

            string lcBasedatos = "GESTION";
            string lcTabla = string.Empty;
            string lcCampo = string.Empty;

            // Field 818 gets a fixed answer before any query is made.
            if (tnCampo == 818)
                return "Numérico (20,2)";

            // Revisar tabla de campos virtuales.
            DB.SQLExec("SELECT idcampo, tipo_dato "
                + "FROM " + DB.SQLDatabase("IDATOS", "CAMPOS_VIR") + " "
                + "WHERE idcampo = " + DB.SQLString(tnCampo, 0, ' ') + " ", ref loDatos);

            // Hay detalle en campos virtuales.
            if (loDatos.Rows.Count > 0)
            {
                // tipo_dato is expected in the form "[TABLE.FIELD]" or a '+'-joined series of
                // them. Brackets are stripped before splitting.
                string lcComponentes = Convert.ToString(loDatos.Rows[0]["tipo_dato"]).Trim();

                // quitamos corchetes
                lcComponentes = lcComponentes.Replace("[", "").Replace("]", "");

                // separamos valores por + (preparado para múltiples campos)
                string[] lcResultadoMulti = lcComponentes.Split(new char[] { '+' });

                // Campo Único, continuamos con valido.
                // 2025/06/19 -> Posibilidad de seleccionar varios campos concatenados
                if (lcResultadoMulti.Length == 1)
                {
                    // seleccionamos BD, tabla, campo
                    string[] lcResultado = lcResultadoMulti[0].Split(new char[] { '.' });
                    // Only a single "TABLE.FIELD" with exactly one dot is resolved. Other shapes
                    // fall through to the empty result below.
                    if (lcResultado.Length == 2)
                    {
                        lcTabla = lcResultado[0];
                        lcCampo = lcResultado[1];
                        // The database defaults to GESTION. The listed tables are redirected to
                        // AMORTIZA, COMUNES or LOTES before the type lookup.
                        switch (lcTabla)
                        {
                            case "TABLA_AM":
                            case "PI_SECUN": lcBasedatos = "AMORTIZA"; break;
                            case "TALLAS": lcBasedatos = "COMUNES"; break;
                            case "COLORES": lcBasedatos = "COMUNES"; break;
                            case "FPAG_GIR": lcBasedatos = "COMUNES"; break;
                            case "ARTLOT": lcBasedatos = "LOTES"; break;
                        }
                        // hemos localizado tipo en tabla de campos virtuales
                        return DB.SQLTipoCampoExtended(lcBasedatos, lcTabla, lcCampo);
                    }
                }
                // 2025/06/19 -> 3 campos automaticos de cabecera IBAN, explicitamos el tamaño de su concatenación.
                else
                {
                    // Concatenated expressions are resolved only for these three IBAN pairs, which
                    // all report a fixed "Carácter (54)". Any other combination returns an empty
                    // string.
                    switch (lcComponentes)
                    {
                        case "BANC_CUE.IBAN+BANC_CUE.CUENTAIBAN":
                            return "Carácter (54)";
                        case "BANC_CLI.IBAN+BANC_CLI.CUENTAIBAN":
                            return "Carácter (54)";
                        case "BANC_PRO.IBAN+BANC_PRO.CUENTAIBAN":
                            return "Carácter (54)";
                    }
                }
                // Once a virtual definition exists, the method returns here even when it could not
                // be resolved, and never falls back to the common catalogue.
                return string.Empty;
            }

            // no hay registro en campos virtuales, consultamos definiciones del campo en campos.
            DB.SQLExec("SELECT a.idcampo, a.campo, b.basedatos, b.tabla  "
                + "FROM " + DB.SQLDatabase("COMUNES", "CAMPOS") + " a "
                + "INNER JOIN" + DB.SQLDatabase("COMUNES", "TABLAS") + " b ON a.idtabla = b.id "
                + "WHERE a.idcampo = " + DB.SQLString(tnCampo, 0, ' ') + " ", ref loDatos);

            // Detalle encontrado del campo en tablas y campos base, retornamos los detalles del campo
            if (loDatos.Rows.Count > 0)
            {
                // Trailing spaces are removed from the database, table and column names before
                // they are passed to DB.SQLTipoCampoExtended.
                lcBasedatos = loDatos.Rows[0]["basedatos"].ToString().TrimEnd();
                lcTabla = loDatos.Rows[0]["tabla"].ToString().TrimEnd();
                lcCampo = loDatos.Rows[0]["campo"].ToString().TrimEnd();
                return DB.SQLTipoCampoExtended(lcBasedatos, lcTabla, lcCampo);
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the full definition row of an importable field from whichever catalogue contains
        /// it, with its name revised. Virtual fields always report clave as 0.
        /// </summary>
        public static DataTable _ObtenerPropiedades(int tnCampo)
        {
            DataTable loDatos = new DataTable();

            string c = string.Empty;
            c += "SELECT idtabla, campo, nombre, importable, idmante, campo_ad, juntar, contrario, idcampo, "
                + "base, reglas, val_def, valores, repetir, nodetall, cast(0 as bit) as tabla, clave "
                + "FROM " + DB.SQLDatabase("COMUNES", "CAMPOS") + " "
                + "WHERE idcampo = " + DB.SQLString(tnCampo, 0, ' ') + " "
                + "AND importable = 1 "
                + "UNION ALL "
                + "SELECT idtabla, campo, nombre, importable, idmante, campo_ad, juntar, contrario, idcampo, "
                + "base, reglas, val_def, valores, repetir, nodetall, cast(0 as bit) as tabla, cast(0 as bit) as clave  "
                + "FROM " + DB.SQLDatabase("IDATOS", "CAMPOS_VIR") + " "
                + "WHERE idcampo = " + DB.SQLString(tnCampo, 0, ' ') + " "
                + "AND importable = 1 ";

            DB.SQLExec(c, ref loDatos);

            _RevisarDefiniciones(loDatos);

            return loDatos;
        }

        /// <summary>
        /// Reads the description for this field and table pair from IDATOS.CAMPOS_AUT. It returns
        /// the first match trimmed, or an empty string when there is none.
        /// </summary>
        public static string _ObtenerDescripcionCampo(int tnTabla, int tnCampo)
        {
            DataTable loDatos = new DataTable();

            string c = string.Empty;
            c = "SELECT idcampo, idtabla, descripcion ";
            c += "FROM " + DB.SQLDatabase("IDATOS", "CAMPOS_AUT") + " ";
            c += "WHERE idcampo = " + DB.SQLString(tnCampo, 0, ' ') + "  ";
            c += "AND idtabla = " + DB.SQLString(tnTabla, 0, ' ') + " ";

            DB.SQLExec(c, ref loDatos);

            if (loDatos.Rows.Count > 0)
                return Convert.ToString(loDatos.Rows[0]["descripcion"]).Trim();

            return String.Empty;
        }

        /// <summary>
        /// Maps an import tipo to its main table id. Tipos 6, 7 and 8 share table 122, and any tipo
        /// not listed returns 0.
        /// </summary>
        public static int _ObtenerTabla(int tnTipo)
        {
            switch (tnTipo)
            {
                case 0:
                    return 68;  // fpago
                case 1:
                    return 107; // inmuebles
                case 2:
                    return 60;  // clientes
                case 3:
                    return 22;  // fras3
                case 4:
                    return 28;  // preclien
                case 5:
                    return 55;  // factu
                case 6:         // plinter d
                case 7:
                case 8:
                    return 122;
                case 9:
                    return 1558; // coloniza
                case 10:
                    return 20; // fras
                case 11:
                    return 195; // naf valoraciones
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Only tipo 9 has an associated table. Every other tipo returns 0.
        /// </summary>
        public static int _ObtenerTablaAsociada(int tnTipo)
        {
            switch (tnTipo)
            {
                case 9:
                    return 356; // mantenimiento clientes ref.catastrales
                default:
                    return 0;
            }
        }

        public static bool _ExisteCampoAyudaLogico(int tntipo)
        {
            // The list is rebuilt on each call and holds 24 ids. The method returns true only when
            // the argument is one of them.
            List<int> lcampos = new List<int> { 55, 220, 239, 1384, 2986, 50029, 225, 233, 309, 311, 313, 8298, 545, 2624, 551, 352, 365, 1273, 5552, 5549, 8707, 8711, 50054, 50056 };
            return lcampos.Contains(tntipo);
        }

        public override bool _Load()
        {
            // The base load runs first. The company configuration option is then hidden whatever
            // the base result was, and that result is returned unchanged.
            bool lResult = base._Load();
            IDATOS._Get_Objeto_iDatos()._VisibleConfiguracionEmpresa = false;
            return lResult;
        }
    }

}
