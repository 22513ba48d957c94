/*
 * Holds one row of the PLINTER_D2 table, identified by codigo, id_d, id_d1 and guid_id, and reads,
 * writes and deletes it through the DB helper. Setting a different _IdCampo queries the field
 * tables and overwrites _IdTabla and _ValDef with what it finds. Setting _ValDef turns any value
 * containing "wl_" into ".T." or ".F.". _Save first checks whether the row exists under the
 * four-column key and then issues either an UPDATE or an INSERT.
 */
using System;
using System.Linq;
using System.Data;
using brinoria.db;
using brinoria.functions;
using gardenix.idatos.Negocio.Interficies;

namespace gardenix.idatos.Negocio.Clases
{
    /// <summary>
    /// Línea de la tabla PLINTER_D2.
    /// </summary>
    public class plinter_d2 : ILineaPlinterD2
    {
        // Variables globales privadas
        private Int32 _nIdTabla;
        private Int32 _nIdCampo;
        private String _cCodigo = String.Empty;
        private String _cId_d = String.Empty;
        private String _cId_d1 = String.Empty;        
        /// <summary>
        /// Each new instance gets its own upper-case GUID, so a line that is never loaded is saved
        /// as a new row; _Load replaces it with the stored value.
        /// </summary>
        private String _cGuid_id = Guid.NewGuid().ToString().ToUpper();
        private String _cValDef = String.Empty;
        

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public plinter_d2() { }

        public string _Codigo
        {
            get { return _cCodigo; }
            set { _cCodigo = value; }
        }

        public string _Id_d
        {
            get { return _cId_d; }
            set { _cId_d = value; }
        }

        public string _Id_d1
        {
            get { return _cId_d1; }
            set { _cId_d1 = value; }
        }
        public string _Guid_id
        {
            get { return _cGuid_id; }
            set { _cGuid_id = value; }
        }

        public int _IdTabla
        {
            get { return _nIdTabla; }
            set { _nIdTabla = value; }
        }
        public int _IdCampo
        {
            get { return _nIdCampo; }
            // The lookup runs only when the value changes. On a fresh object _nIdCampo is 0, so
            // assigning 5 queries the field tables, while assigning 0 does not.
            set
            {
                // Recuperaremos la propiedad de la tabla.
                if (_nIdCampo != value)
                {
                    asignarPropiedades(value);
                }
                // The field is assigned after the lookup, so asignarPropiedades still sees the old
                // value in _nIdCampo.
                _nIdCampo = value;
            }
        }

        public string _ValDef
        {
            get { return _cValDef; }
            set 
            {
                // Contains is called on value, so null cannot be assigned here.
                if (value.Contains("wl_"))
                {
                    bool bExiste = false;

                    // The evaluator starts from false, and only its boolean result is kept, stored
                    // as ".T." or ".F.".
                    bExiste = FUNCTIONS._EvaluarCondicionFinal(value, bExiste, string.Empty);

                    _cValDef = bExiste == true ? ".T." : ".F.";
                }

                else _cValDef = value; 
            }
        }


        /// <summary>
        /// Obtiene la tabla y el valor por defecto del campo indicado
        /// </summary>
        /// <param name="value"></param>
        private void asignarPropiedades(Int32 value)
        {
            DataTable dtResult = new DataTable();

            // Obtenemos los valores del idcampo
            DB.SQLExec("SELECT  idtabla, val_def " + 
                       "FROM " + DB.SQLDatabase("COMUNES", "CAMPOS") + " " +
                       "WHERE idcampo = " + DB.SQLString(value) + " " +
                       "UNION ALL " +
                       "SELECT  idtabla, val_def " +
                       "FROM " + DB.SQLDatabase("IDATOS", "CAMPOS_VIR") + " " +
                       "WHERE idcampo = " + DB.SQLString(value) + " ", ref dtResult);

            // Only the first returned row is used. When nothing matches, _IdTabla and _ValDef keep
            // their current values.
            if (dtResult != null && dtResult.Rows.Count > 0)
            {
                _IdTabla = Convert.ToInt32(dtResult.Rows[0]["idtabla"]);
                // This assignment goes through the _ValDef setter, so a default containing "wl_"
                // is stored as ".T." or ".F.".
                _ValDef = Convert.ToString(dtResult.Rows[0]["val_def"]).Trim();
            }
        }

        /// <summary>
        /// Carga la línea a partir de una fila de datos
        /// </summary>
        public bool _Load(DataRow ldr)
        {
            // Nothing sets lResult to false, so loading reports success unless a conversion
            // throws.
            bool lResult = true;

            this._Codigo = Convert.ToString(ldr["codigo"]);
            this._Id_d = Convert.ToString(ldr["id_d"]);
            this._Id_d1 = Convert.ToString(ldr["id_d1"]);
            this._IdTabla = Convert.ToInt32(ldr["idtabla"]);
            // This is assigned after idtabla, so a changed idcampo can replace the row's idtabla
            // with the looked-up one.
            this._IdCampo = Convert.ToInt32(ldr["idcampo"]);
            // This is assigned after idcampo, so the row's own val_def overrides the default found
            // by the lookup.
            this._ValDef = Convert.ToString(ldr["val_def"]).Trim();
            // The stored GUID replaces the one generated by the constructor, so later saves and
            // deletes target this row.
            this._Guid_id = Convert.ToString(ldr["guid_id"]);

            return lResult;
        }

        /// <summary>
        /// Guarda y/o actualiza la línea de la tabla
        /// </summary>
        public bool _Save()
        {
            DataTable dtResult = new DataTable();
            // The same four-column key selects the row here and in the UPDATE and DELETE.
            string cSQL = "SELECT codigo FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D2") + " WHERE codigo = " + DB.SQLString(this._Codigo) + " " +
                                          "AND id_d = " + DB.SQLString(this._Id_d) + " " +
                                          "AND id_d1 = " + DB.SQLString(this._Id_d1) + " " +                                          
                                          "AND guid_id = " + DB.SQLString(this._Guid_id);

            DB.SQLExec(cSQL, ref dtResult);

            // Existe
            if (dtResult != null && dtResult.Rows.Count > 0)
            {
                // Only idtabla, idcampo and val_def are updated; the key columns stay unchanged.
                cSQL = "UPDATE " + DB.SQLDatabase("IDATOS", "PLINTER_D2") + " SET " +
                       "idtabla = " + DB.SQLString(this._IdTabla) + ", ";
                cSQL += " idcampo = " + DB.SQLString(this._IdCampo) + ", ";
                cSQL += " val_def = " + DB.SQLString(this._ValDef) + " ";
                cSQL += "WHERE codigo = " + DB.SQLString(this._Codigo) + " " +
                        "AND id_d = " + DB.SQLString(this._Id_d) + " " +
                        "AND id_d1 = " + DB.SQLString(this._Id_d1) + " " +                        
                        "AND guid_id = " + DB.SQLString(this._Guid_id);
            }
            // No existe
            else
                cSQL = "INSERT INTO " + DB.SQLDatabase("IDATOS", "PLINTER_D2") + " " +
                       "(codigo, id_d, id_d1, idtabla, idcampo, val_def, guid_id) " +                       
                       "VALUES (" + DB.SQLString(this._Codigo) + ", " +
                                  DB.SQLString(this._Id_d) + ", " +
                                  DB.SQLString(this._Id_d1) + ", " +                                  
                                  DB.SQLString(this._IdTabla) + ", " +
                                  DB.SQLString(this._IdCampo) + ", " +
                                  DB.SQLString(this._ValDef) + ", " +
                                  DB.SQLString(this._Guid_id) + ")";

            // The return value is whatever DB.SQLExec reports for the UPDATE or INSERT.
            return DB.SQLExec(cSQL);
        }

        /// <summary>
        /// Borra la línea de la tabla
        /// </summary>
        public bool _Delete()
        {
            // Borramos la línea
            return DB.SQLExec("DELETE FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D2") + " " +
                              "WHERE codigo = " + DB.SQLString(this._Codigo) + " " +
                              "AND id_d = " + DB.SQLString(this._Id_d) + " " +
                              "AND id_d1 = " + DB.SQLString(this._Id_d1) + " " +                              
                              "AND guid_id = " + DB.SQLString(this._Guid_id));
        }
    }
}
