/*
 * Keeps one user's saved option list for one screen, stored as a serialized table string in the
 * USROPCPANT table under the usuario and pantalla key. _Load(DataRow) fills the fields from a row
 * and rebuilds the option list by deserializing the opgenerado column, while _Load() looks up the
 * row for the current _Usuario and _Pantalla and passes the first match to it. _Save turns
 * _Opciones back into a string and runs one update-or-insert statement against each database from
 * ObtenerGruposEmpresa, and _Delete runs a delete the same way. Both need _Usuario and _Pantalla
 * set first and append each database's error to _ErrorMessage. UserMessageBoxOpcion is a plain
 * holder of an answer, a selection flag and a dialog result.
 */
using brinoria.db;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace brinoria.ewbase.Clases
{
    public class UserGenerales : brinoria.interficies.IUserGenerales
    {
        /// <summary>
        /// Created on first read by the _Opciones getter, replaced by _Load(DataRow) and
        /// _CargarOpciones, and serialized by _Save.
        /// </summary>
        BindingList<UserGeneralesOpcion> _oOpciones;
         bool _lDeleted = false;
         bool _lModified = false;
        string _cUsuario = "";
        string _cPantalla = "";
        string _cOpcionesJSON = "";
        string _cErrorMessage = "";

        public string _Usuario { get => _cUsuario; set => _cUsuario = value; }
        public string _Pantalla { get => _cPantalla; set => _cPantalla = value; }
        public string _OpcionesJSON { get => _cOpcionesJSON; set => _cOpcionesJSON = value; }
        /// <summary>
        /// The getter never returns null: the first read creates an empty list and stores it, so
        /// later reads get the same instance until the setter or a load replaces it.
        /// </summary>
        public BindingList<UserGeneralesOpcion> _Opciones { get => _oOpciones == null ? _oOpciones = new BindingList<UserGeneralesOpcion>() : _oOpciones; set => _oOpciones = value; }
        public bool _Deleted { get => _lDeleted; set => _lDeleted = value; }
        public bool _Modified { get => _lModified; set => _lModified = value; }
        public string _ErrorMessage { get => _cErrorMessage; set => _cErrorMessage = value; }

        public UserGenerales() { }
        public UserGenerales(DataRow toRowMsg)
        {
            this._Load(toRowMsg);
        }
        /// <summary>
        /// Expects usuario, pantalla and opgenerado columns and always returns true; a DBNull
        /// opgenerado becomes an empty string, which deserializes to an empty option list.
        /// </summary>
        public bool _Load(DataRow toRowMsg)
        {
            _cUsuario = Convert.ToString(toRowMsg["usuario"]);
            _cPantalla = Convert.ToString(toRowMsg["pantalla"]);
            _cOpcionesJSON = Convert.ToString(toRowMsg["opgenerado"]);
            _lDeleted = false;
            _lModified = false;
            _oOpciones = DeserializeOpciones(_cOpcionesJSON);
                
            return true;
        }
        /// <summary>
        /// Uses the current user and screen fields as the key, so set them before calling; it
        /// returns false and leaves every field unchanged when no row matches.
        /// </summary>
        public bool _Load()
        {
            DataTable table = new DataTable();
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("COMUNES", "USROPCPANT") + " WHERE usuario = " + DB.SQLString(this._cUsuario) + " AND pantalla = " + DB.SQLString(this._cPantalla), ref table);
            if (table != null && table.Rows.Count > 0)
            {
                DataRow row = table.Rows[0];
                this._Load(row);
                return true;
            }
            return false;
        }
        public bool _Save()
        {
            bool resultado = true;
            List<string> loDatabases = new List<string>();
            System.Text.StringBuilder strSQLSentence = new System.Text.StringBuilder();

            // Rebuilds the stored string from the current list before the SQL is built; a null or
            // empty list gives an empty string.
            _cOpcionesJSON = this.SerializeOpciones(this._oOpciones);

            // The same statement is run once against each database in this list.
            loDatabases = this.ObtenerGruposEmpresa();
            // IF EXISTS chooses UPDATE for an existing usuario and pantalla pair and INSERT
            // otherwise, so repeated saves keep a single row per pair in each database.
            strSQLSentence.Append(@"
                            IF EXISTS(SELECT * FROM COMUNES!USROPCPANT
                                      WHERE usuario = " + DB.SQLString(this._cUsuario) + " AND pantalla = " + DB.SQLString(this._cPantalla) + @")
                                UPDATE COMUNES!USROPCPANT 
                                    SET opgenerado = " + DB.SQLString(this._cOpcionesJSON) + @", MODIFIED = GETDATE()
                                WHERE usuario = " + DB.SQLString(this._cUsuario) + " AND pantalla = " + DB.SQLString(this._cPantalla) + @"
                            ELSE
                                INSERT INTO COMUNES!USROPCPANT 
                                    (usuario, pantalla, opgenerado, modified) 
                                VALUES(" + DB.SQLString(this._cUsuario) + ", " + DB.SQLString(this._cPantalla) + ", " + DB.SQLString(this._cOpcionesJSON) + @", GETDATE())
                                ;"
            );

            // A failure in one database sets the result to false and appends its error, but the
            // results from the remaining databases are still checked; _ErrorMessage is not cleared
            // here, so errors pile up across calls.
            foreach (var resultado_SQLExec in DB.SQLExec(strSQLSentence.ToString(), loDatabases))
            {
                if (!resultado_SQLExec.Resultado)
                {
                    resultado = false;
                    this._ErrorMessage += resultado_SQLExec.Error;
                }
            }
            return resultado;

        }
        /// <summary>
        /// Removes the row for this user and screen from every database in the group list; the
        /// in-memory fields and _Deleted stay as they were.
        /// </summary>
        public bool _Delete()
        {
            bool resultado = true;
            List<string> loDatabases = new List<string>();
            System.Text.StringBuilder strSQLSentence = new System.Text.StringBuilder();
            loDatabases = this.ObtenerGruposEmpresa();
            strSQLSentence.Append(@"
                            DELETE FROM COMUNES!USROPCPANT 
                            WHERE usuario = " + DB.SQLString(this._cUsuario) + " AND pantalla = " + DB.SQLString(this._cPantalla) + @"
                        ;"
            );
            foreach (var resultado_SQLExec in DB.SQLExec(strSQLSentence.ToString(), loDatabases))
            {
                if (!resultado_SQLExec.Resultado)
                {
                    resultado = false;
                    this._ErrorMessage += resultado_SQLExec.Error;
                }
            }
            return resultado;

        }

        /// <summary>
        /// Replaces the whole option list with one trimmed text and value pair per dictionary
        /// entry, in the dictionary's enumeration order.
        /// </summary>
        public void _CargarOpciones(Dictionary<string, string> toDiccionarioRespuestas, string toDialogResult)
        {
            BindingList<UserGeneralesOpcion> laOpciones = new BindingList<UserGeneralesOpcion>();
            foreach (var item in toDiccionarioRespuestas)
            {
                UserGeneralesOpcion loUserGeneralesOpcion = new UserGeneralesOpcion();
                loUserGeneralesOpcion._Texto= item.Key.ToString().Trim();
                loUserGeneralesOpcion._Valor = item.Value.ToString().Trim();
                laOpciones.Add(loUserGeneralesOpcion);

            }
            this._Opciones = laOpciones;
        }

        /// <summary>
        /// When the current user has no id (null, empty or whitespace), only entries equal to the
        /// current group are kept, so groups A, B and C with B current give just B.
        /// </summary>
        private List<string> ObtenerGruposEmpresa()
        {
            string lcGrupoActual,
                    lcGruposConNombre,
                    lcGruposSinNombre;
            List<string> laGruposSinNombre = new List<string>();
            GrupoempTools._Obtener_Numero_Grupos(out lcGrupoActual, out lcGruposConNombre, out laGruposSinNombre);
            if (string.IsNullOrWhiteSpace(brinoria.usuario.Usuario._This._IdUsuario))
            {
                laGruposSinNombre = laGruposSinNombre.AsEnumerable().Where(grupo => grupo == lcGrupoActual).ToList();
            }
            return laGruposSinNombre;
        }

        /// <summary>
        /// Blank input returns an empty list without parsing; otherwise each row's texto and valor
        /// become one option in row order, and the temporary table is disposed afterwards.
        /// </summary>
        internal BindingList<UserGeneralesOpcion> DeserializeOpciones(string tcOpcionesJSON)
        {
            BindingList<UserGeneralesOpcion> loOpciones = new BindingList<UserGeneralesOpcion>();
            if (!string.IsNullOrWhiteSpace(tcOpcionesJSON))
            {
                DataTable loOpcionesTable = brinoria.functions.FUNCTIONS.DeserializeStringToTable(tcOpcionesJSON);
                foreach (DataRow rowOpcion in loOpcionesTable.Rows)
                {
                    UserGeneralesOpcion loUserGeneralesOpcion = new UserGeneralesOpcion();
                    loUserGeneralesOpcion._Texto = Convert.ToString(rowOpcion["texto"]);
                    loUserGeneralesOpcion._Valor = Convert.ToString(rowOpcion["valor"]);
                    loOpciones.Add(loUserGeneralesOpcion);
                }
                brinoria.functions.FUNCTIONS._DisposeDatatable(loOpcionesTable);
            }
            return loOpciones;
        }

        /// <summary>
        /// Mirrors DeserializeOpciones by building a texto and valor table with one row per option
        /// and serializing it; a null or empty list returns an empty string, which loads back as an
        /// empty list.
        /// </summary>
        public string SerializeOpciones(BindingList<UserGeneralesOpcion> toOpciones)
        {
            string coResultado = "";
            if (toOpciones != null && toOpciones.Count > 0)
            {
                DataTable loTableResultados = new DataTable();
                loTableResultados.Columns.Add("texto", typeof(string));
                loTableResultados.Columns.Add("valor", typeof(string));
                foreach (UserGeneralesOpcion rowOpcion in toOpciones)
                {
                    DataRow drResultados = loTableResultados.NewRow();
                    drResultados["texto"] = rowOpcion._Texto;
                    drResultados["valor"] = rowOpcion._Valor;
                    loTableResultados.Rows.Add(drResultados);
                }
                coResultado = brinoria.functions.FUNCTIONS.SerializeTableToString(loTableResultados);
                brinoria.functions.FUNCTIONS._DisposeDatatable(loTableResultados);
            }
            return coResultado;
        }
    }

    public class UserMessageBoxOpcion
    {
        string _cRespuesta = "";
        bool _lSel = false;
        string _cDialogResult = "";


        public string _Respuesta { get => _cRespuesta; set => _cRespuesta = value; }
        public bool _Sel { get => _lSel; set => _lSel = value; }
        public string _DialogResult { get => _cDialogResult ; set => _cDialogResult = value; }
    }
}
