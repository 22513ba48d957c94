/*
 * Holds the description of one field: its table, column name, caption, import flags, rules and
 * default values. An instance is filled either from a DataRow the caller already has or by its id.
 * Loading by id queries the COMUNES.CAMPOS table and the IDATOS.CAMPOS_VIR table together. Both
 * paths end in LoadRow, which copies fourteen columns into the properties and trims the text ones.
 * The remaining properties are never read from the database and keep their initial values unless a
 * caller sets them.
 */
using System;
using System.Data;
using brinoria.db;
using brinoria.functions;

namespace gardenix.idatos.Negocio.Clases
{
    public class campos
    {
        #region Propiedades
        /// <summary>
        /// Of the 21 properties, LoadRow fills 14. _Vista, _Idmant, _Listados, _Id_rela, _Created,
        /// _Modified and _Es_visible are not filled and keep these initial values.
        /// </summary>
        private int _iIdtabla = 0;

        public int _Idtabla
        {
            get { return _iIdtabla; }
            set { _iIdtabla = value; }
        }

        private string _sCampo = "";

        public string _Campo
        {
            get { return _sCampo; }
            set { _sCampo = value; }
        }

        private string _sNombre = "";

        public string _Nombre
        {
            get { return _sNombre; }
            set { _sNombre = value; }
        }

        private bool _bVista = false;

        public bool _Vista
        {
            get { return _bVista; }
            set { _bVista = value; }
        }

        /// <summary>
        /// _Idmant is a separate property from _Idmante. LoadRow fills only _Idmante, so _Idmant
        /// stays 0.
        /// </summary>
        private int _iIdmant = 0;

        public int _Idmant
        {
            get { return _iIdmant; }
            set { _iIdmant = value; }
        }

        private bool _bListados = false;

        public bool _Listados
        {
            get { return _bListados; }
            set { _bListados = value; }
        }

        private bool _bImportable = false;

        public bool _Importable
        {
            get { return _bImportable; }
            set { _bImportable = value; }
        }

        private string _sId_rela = "";

        public string _Id_rela
        {
            get { return _sId_rela; }
            set { _sId_rela = value; }
        }

        private DateTime _dCreated = DateTime.MinValue;

        public DateTime _Created
        {
            get { return _dCreated; }
            set { _dCreated = value; }
        }

        private DateTime _dModified = DateTime.MinValue;

        public DateTime _Modified
        {
            get { return _dModified; }
            set { _dModified = value; }
        }

        private int _iIdmante = 0;

        public int _Idmante
        {
            get { return _iIdmante; }
            set { _iIdmante = value; }
        }

        private string _sCampo_ad = "";

        public string _Campo_ad
        {
            get { return _sCampo_ad; }
            set { _sCampo_ad = value; }
        }

        private string _sJuntar = "";

        public string _Juntar
        {
            get { return _sJuntar; }
            set { _sJuntar = value; }
        }

        private string _sContrario = "";

        public string _Contrario
        {
            get { return _sContrario; }
            set { _sContrario = value; }
        }

        private bool _bEs_visible = false;

        public bool _Es_visible
        {
            get { return _bEs_visible; }
            set { _bEs_visible = value; }
        }

        private int _iIdcampo = 0;

        public int _Idcampo
        {
            get { return _iIdcampo; }
            set { _iIdcampo = value; }
        }

        private bool _bBase = false;

        public bool _Base
        {
            get { return _bBase; }
            set { _bBase = value; }
        }

        private string _sReglas = "";

        public string _Reglas
        {
            get { return _sReglas; }
            set { _sReglas = value; }
        }

        private string _sVal_def = "";

        public string _Val_def
        {
            get { return _sVal_def; }
            set { _sVal_def = value; }
        }

        private string _sValores = "";

        public string _Valores
        {
            get { return _sValores; }
            set { _sValores = value; }
        }

        private bool _bClave = false;

        public bool _Clave
        {
            get { return _bClave; }
            set { _bClave = value; }
        }
        #endregion

        #region Constructores

        /// <summary>
        /// The row must contain every one of the 14 columns LoadRow reads, or the DataRow indexer
        /// throws ArgumentException.
        /// </summary>
        public campos(DataRow ldr)
        {
            LoadRow(ldr);
        }
        #endregion

        #region Métodos
        /// <summary>
        /// DBNull in an int or bool column makes Convert.ToInt32 or Convert.ToBoolean throw
        /// InvalidCastException. DBNull in a text column becomes an empty string through
        /// Convert.ToString.
        /// </summary>
        public void LoadRow(DataRow ldr)
        {
            this._Idtabla = Convert.ToInt32(ldr["idtabla"]);
            this._Campo = Convert.ToString(ldr["campo"]).Trim();
            this._Nombre = Convert.ToString(ldr["nombre"]).Trim();
            this._Importable = Convert.ToBoolean(ldr["importable"]);
            this._Idmante = Convert.ToInt32(ldr["idmante"]);
            this._Campo_ad = Convert.ToString(ldr["campo_ad"]).Trim();
            this._Juntar = Convert.ToString(ldr["juntar"]).Trim();
            this._Contrario = Convert.ToString(ldr["contrario"]).Trim();
            this._Idcampo = Convert.ToInt32(ldr["idcampo"]);
            this._Base = Convert.ToBoolean(ldr["base"]);
            this._Reglas = Convert.ToString(ldr["reglas"]).Trim();
            this._Val_def = Convert.ToString(ldr["val_def"]).Trim();
            this._Valores = Convert.ToString(ldr["valores"]).Trim();
            this._Clave = Convert.ToBoolean(ldr["clave"]);
        }

        /// <summary>
        /// Loads the field by id. When nothing matches or the query fails, every property keeps its
        /// default, so _Campo stays empty and _Idcampo stays 0.
        /// </summary>
        public campos(int idcampo)
        {
            // These assignments repeat the field initializers for the text and date fields. The
            // int and bool fields rely on their initializers alone.
            this._sCampo = "";
            this._sNombre = "";
            this._sId_rela = "";
            this._dCreated = DateTime.MinValue;
            this._dModified = DateTime.MinValue;
            this._sCampo_ad = "";
            this._sJuntar = "";
            this._sContrario = "";
            this._sReglas = "";
            this._sVal_def = "";
            this._sValores = "";
            DataTable poDataTable = new DataTable();
            string strsql = string.Empty;
            // CAMPOS_VIR rows get a constant false clave so that both halves of the UNION ALL
            // return the same 14 columns in the same order.
            strsql =
                "SELECT  idtabla, campo, nombre, importable, idmante, campo_ad, juntar, contrario, idcampo, base, reglas, val_def, valores, clave " +
                "FROM " + DB.SQLDatabase("COMUNES", "CAMPOS") + " " +
                "WHERE idcampo = " + DB.SQLString(idcampo) + " " +
                "UNION ALL " +
                "SELECT  idtabla, campo, nombre, importable, idmante, campo_ad, juntar, contrario, idcampo, base, reglas, val_def, valores, cast(0 as bit) as clave " +
                "FROM " + DB.SQLDatabase("IDATOS", "CAMPOS_VIR") + " " +
                "WHERE idcampo = " + DB.SQLString(idcampo) + " ";
            // If both tables hold the id, only Rows[0] is loaded. Without an ORDER BY, the order
            // of the two halves is not fixed.
            if (DB.SQLExec(strsql, ref poDataTable) && poDataTable != null && poDataTable.Rows.Count > 0)
            {
                LoadRow(poDataTable.Rows[0]);
            }
        }
        #endregion
    }
}
