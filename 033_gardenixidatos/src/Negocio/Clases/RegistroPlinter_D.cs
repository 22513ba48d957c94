/*
 * Builds, from one PLINTER_D data row, a record that pulls in its related PLINTER_D1 and
 * PLINTER_D2 rows and a campos object for its field. The RegistroPlinter_D constructor copies the
 * row's columns and builds campos from idcampo. It then passes id_rela and that campos' _Idmante
 * to the D1 and D2 constructors. Each of those runs its own query, keeps the first matching row
 * and, for a nonzero id, loads that table's base fields from CAMPOS and CAMPOS_VIR. Afterwards the
 * field object may be swapped for one built from the D1 row's field id.
 */
using System;
using System.Data;
using brinoria.db;

namespace gardenix.idatos.Negocio.Clases
{
    public class RegistroPlinter_D
    {
        /// <summary>
        /// Loaded from the procesado column in the constructor; the public setter lets it change
        /// afterwards.
        /// </summary>
        private bool _Procesado = false;
        private string _sCodigo = "";
        private int _iLinea = 0;
        private string _sColumna = "";
        private int _iIdtabla = 0;
        private int _iIdcampo = 0;
        private bool _bAuto = false;
        private bool _bDetalle = false;
        private bool _bInf_adi = false;
        private string _sVal_def = "";
        private string _sGuid_id = "";
        private string _s_Id_rela = "";

        /// <summary>
        /// May be replaced at the end of the constructor, so it can describe the D1 row's field
        /// rather than this row's idcampo.
        /// </summary>
        public campos datosCampo;
        public RegistroPlinter_D1 datosD1;
        public RegistroPlinter_D2 datosD2;
        #region PROPIEDADES
        public bool Procesado
        {
            get { return _Procesado; }
            set { _Procesado = value; }
        }
        public string _Codigo
        {
            get { return _sCodigo; }
            set { _sCodigo = value; }
        }
        public int _Linea
        {
            get { return _iLinea; }
            set { _iLinea = value; }
        }
        public string _Columna
        {
            get { return _sColumna; }
            set { _sColumna = value; }
        }
        public int _Idtabla
        {
            get { return _iIdtabla; }
            set { _iIdtabla = value; }
        }
        public int _Idcampo
        {
            get { return _iIdcampo; }
            set { _iIdcampo = value; }
        }
        public bool _Auto
        {
            get { return _bAuto; }
            set { _bAuto = value; }
        }
        public bool _Detalle
        {
            get { return _bDetalle; }
            set { _bDetalle = value; }
        }
        public bool _Inf_adi
        {
            get { return _bInf_adi; }
            set { _bInf_adi = value; }
        }
        public string _Val_def
        {
            get { return _sVal_def; }
            set { _sVal_def = value; }
        }
        public string _Guid_id
        {
            get { return _sGuid_id; }
            set { _sGuid_id = value; }
        }
        public string _Id_rela
        {
            get { return _s_Id_rela; }
            set { _s_Id_rela = value; }
        }
        #endregion
        /// <summary>
        /// Every typed column must be present and non-null, because Convert.ToInt32 and
        /// Convert.ToBoolean throw on DBNull. The string columns go through ToString, which turns
        /// DBNull into an empty string before Trim.
        /// </summary>
        public RegistroPlinter_D(DataRow rowPlinterD)
        {
            _Columna = rowPlinterD["columna"].ToString().Trim();
            _Idtabla = Convert.ToInt32(rowPlinterD["idtabla"]);
            _Idcampo = Convert.ToInt32(rowPlinterD["idcampo"]);
            _Auto = Convert.ToBoolean(rowPlinterD["auto"]);
            _Detalle = Convert.ToBoolean(rowPlinterD["detalle"]);
            _Inf_adi = Convert.ToBoolean(rowPlinterD["inf_adi"]);
            _Val_def = rowPlinterD["val_def"].ToString().Trim();
            _Guid_id = rowPlinterD["guid_id"].ToString().Trim();
            _Id_rela = rowPlinterD["id_rela"].ToString().Trim();
            Procesado = Convert.ToBoolean(rowPlinterD["procesado"]);
            datosCampo = new campos(_Idcampo);
            // D1 and D2 are both looked up by id_rela against their id_d column. They receive the
            // _Idmante of the campos built from idcampo, taken before any replacement below, and a
            // value of 0 skips loading their associated fields.
            datosD1 = new RegistroPlinter_D1(_Id_rela, datosCampo._Idmante);
            datosD2 = new RegistroPlinter_D2(_Id_rela, datosCampo._Idmante);
            // Detail case: take idtabla = idcampo = 57 with auto false and detalle true; the field
            // info is rebuilt from D1's idcampo. This must follow the D1 lookup, and if no D1 row
            // matched, D1's _Idcampo is still 0.
            if (!_Auto && _Idtabla == _Idcampo && _Detalle)
            {
                datosCampo = new campos(datosD1._Idcampo);
            }
        }
    }
    /// <summary>
    /// Holds one PLINTER_D1 row found by id_d. Its properties keep their defaults (empty strings,
    /// zero, false) when no row matches.
    /// </summary>
    public class RegistroPlinter_D1
    {
        //iDatos.PLINTER_D1
        private string _sCodigo = "";
        private string _sId_d = "";
        private int _iIdtabla = 0;
        private int _iIdcampo = 0;
        private bool _bAuto = false;
        private bool _bInf_adi = false;
        private string _sVal_def = "";
        private string _sId_rela = "";

        /// <summary>
        /// Null until the constructor loads it for a nonzero idMante.
        /// </summary>
        DataTable dtCamposAsociados;
        #region PROPIEDADES
        public string _Codigo
        {
            get { return _sCodigo; }
            set { _sCodigo = value; }
        }
        public string _Id_d
        {
            get { return _sId_d; }
            set { _sId_d = value; }
        }
        public int _Idtabla
        {
            get { return _iIdtabla; }
            set { _iIdtabla = value; }
        }
        public int _Idcampo
        {
            get { return _iIdcampo; }
            set { _iIdcampo = value; }
        }
        public bool _Auto
        {
            get { return _bAuto; }
            set { _bAuto = value; }
        }
        public bool _Inf_adi
        {
            get { return _bInf_adi; }
            set { _bInf_adi = value; }
        }
        public string _Val_def
        {
            get { return _sVal_def; }
            set { _sVal_def = value; }
        }
        public string _Id_rela
        {
            get { return _sId_rela; }
            set { _sId_rela = value; }
        }
        #endregion
        public RegistroPlinter_D1() { }

        /// <summary>
        /// Copies one row's columns into the properties. idtabla, idcampo and inf_adi must be
        /// non-null or the Convert calls throw, while DBNull string columns become empty strings.
        /// </summary>
        public void LoadDatos(DataRow rowPlinterD)
        {
            _Codigo = rowPlinterD["codigo"].ToString().Trim();
            _Id_d = Convert.ToString(rowPlinterD["id_d"]);
            _Idtabla = Convert.ToInt32(rowPlinterD["idtabla"]);
            _Idcampo = Convert.ToInt32(rowPlinterD["idcampo"]);
            _Inf_adi = Convert.ToBoolean(rowPlinterD["inf_adi"]);
            _Val_def = rowPlinterD["val_def"].ToString().Trim();
            _Id_rela = rowPlinterD["ID_RELA"].ToString().Trim();
        }
        /// <summary>
        /// Runs the query first and loads only the first returned row, so any further PLINTER_D1
        /// rows sharing this id_d are ignored.
        /// </summary>
        public RegistroPlinter_D1(string guid, int idMante)
        {
            _sCodigo = "";
            _sId_d = "";
            _sVal_def = "";
            _sId_rela = "";
            DataTable dtPlinterD1 = new DataTable();
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D1")
                        + " WHERE id_d = " + DB.SQLString(guid),
                        ref dtPlinterD1);
            // The null check covers SQLExec leaving the table null through the ref parameter.
            if (dtPlinterD1 != null && dtPlinterD1.Rows.Count > 0)
            {
                LoadDatos(dtPlinterD1.Rows[0]);
            }
            if (idMante != 0)
            {
                dtCamposAsociados = LoadCamposAsociados(idMante);
            }
        }
        /// <summary>
        /// Gathers the base=1 fields for the given table id from CAMPOS, then appends those from
        /// CAMPOS_VIR with clave forced to false. UNION ALL keeps a row that appears in both
        /// sources, and both selects list the same columns in the same order so the union lines up.
        /// </summary>
        private DataTable LoadCamposAsociados(int idTabla)
        {
            DataTable dtCampos = new DataTable();
            DB.SQLExec("SELECT  idtabla, campo, nombre, importable, idmante, campo_ad, juntar, contrario, idcampo, base, reglas, val_def, valores, clave "
                        + "FROM " + DB.SQLDatabase("COMUNES", "CAMPOS") + " "
                        + "WHERE idtabla = " + DB.SQLString(idTabla) + " and base=1 "
                        + "UNION ALL "
                        + "SELECT  idtabla, campo, nombre, importable, idmante, campo_ad, juntar, contrario, idcampo, base, reglas, val_def, valores, cast(0 as bit) as clave "
                        + "FROM " + DB.SQLDatabase("IDATOS", "CAMPOS_VIR") + " "
                        + "WHERE idtabla = " + DB.SQLString(idTabla) + " and base=1 "
                        ,
                        ref dtCampos);
            return dtCampos;
        }
    }
    /// <summary>
    /// Mirrors RegistroPlinter_D1 for PLINTER_D2 rows, with an id_d1 column and guid_id in place of
    /// auto, inf_adi and id_rela.
    /// </summary>
    public class RegistroPlinter_D2
    {
        //iDatos.PLINTER_D2
        private string _sCodigo = "";
        private string _sId_d = "";
        private string _sId_d1 = "";
        private int _iIdtabla = 0;
        private int _iIdcampo = 0;
        private string _sVal_def = "";
        private string _sGuid_id = "";

        DataTable dtCamposAsociados;
        #region PROPIEDADES
        public string _Codigo
        {
            get { return _sCodigo; }
            set { _sCodigo = value; }
        }
        public string _Id_d
        {
            get { return _sId_d; }
            set { _sId_d = value; }
        }
        public string _Id_d1
        {
            get { return _sId_d1; }
            set { _sId_d1 = value; }
        }
        public int _Idtabla
        {
            get { return _iIdtabla; }
            set { _iIdtabla = value; }
        }
        public int _Idcampo
        {
            get { return _iIdcampo; }
            set { _iIdcampo = value; }
        }
        public string _Val_def
        {
            get { return _sVal_def; }
            set { _sVal_def = value; }
        }
        public string _Guid_id
        {
            get { return _sGuid_id; }
            set { _sGuid_id = value; }
        }
        #endregion
        public RegistroPlinter_D2() { }

        /// <summary>
        /// Same contract as D1's loader: idtabla and idcampo must be non-null, and DBNull string
        /// columns become empty strings.
        /// </summary>
        public void LoadDatos(DataRow rowPlinterD)
        {
            _Codigo = rowPlinterD["codigo"].ToString().Trim();
            _Id_d = Convert.ToString(rowPlinterD["id_d"]);
            _Id_d1 = Convert.ToString(rowPlinterD["id_d1"]);
            _Idtabla = Convert.ToInt32(rowPlinterD["idtabla"]);
            _Idcampo = Convert.ToInt32(rowPlinterD["idcampo"]);
            _Val_def = rowPlinterD["val_def"].ToString().Trim();
            _Guid_id = rowPlinterD["guid_id"].ToString().Trim();
        }
        /// <summary>
        /// Looks up PLINTER_D2 by id_d and keeps only the first row; with no match the cleared
        /// defaults remain.
        /// </summary>
        public RegistroPlinter_D2(string guid, int idMante)
        {
            _sCodigo = "";
            _sId_d = "";
            _sId_d1 = "";
            _sVal_def = "";
            _sGuid_id = "";
            DataTable dtPlinterD1 = new DataTable();
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D2")
                       + " WHERE id_d = " + DB.SQLString(guid),
                       ref dtPlinterD1);
            if (dtPlinterD1 != null && dtPlinterD1.Rows.Count > 0)
            {
                LoadDatos(dtPlinterD1.Rows[0]);
            }
            if (idMante != 0)
            {
                dtCamposAsociados = LoadCamposAsociados(idMante);
            }
        }
        /// <summary>
        /// Same query as in RegistroPlinter_D1, so a change to the field list has to be made in
        /// both classes.
        /// </summary>
        private DataTable LoadCamposAsociados(int idTabla)
        {
            DataTable dtCampos = new DataTable();
            DB.SQLExec("SELECT  idtabla, campo, nombre, importable, idmante, campo_ad, juntar, contrario, idcampo, base, reglas, val_def, valores, clave "
                        + "FROM " + DB.SQLDatabase("COMUNES", "CAMPOS") + " "
                        + "WHERE idtabla = " + DB.SQLString(idTabla) + " and base=1 "
                        + "UNION ALL "
                        + "SELECT  idtabla, campo, nombre, importable, idmante, campo_ad, juntar, contrario, idcampo, base, reglas, val_def, valores, cast(0 as bit) as clave "
                        + "FROM " + DB.SQLDatabase("IDATOS", "CAMPOS_VIR") + " "
                        + "WHERE idtabla = " + DB.SQLString(idTabla) + " and base=1 "
                        ,
                        ref dtCampos);
            return dtCampos;
        }
    }
}
