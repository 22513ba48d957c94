/*
 * Loads, saves and deletes the configuration row whose variable is IDDESPACHO, in the VARIABLE
 * table of the PORTALCLI._NombreAddOn database, and holds its valor as _IdDespacho. The
 * constructor calls _Load at once, so a new instance already carries the stored value; callers
 * change _IdDespacho and then call _Save to write it. Each operation returns a bool and reports
 * details through _MensajeError. _Load and _Delete overwrite that message with DB.Error_Message,
 * while _Save appends exception text to it.
 */
using brinoria.db;
using brinoria.functions;
using System;
using System.Data;
using System.Text;

namespace gardenix.portalcli.Negocio.Clases
{
    /// <summary>
    /// Clase para gestionar la tabla PORTALCLI!VARIABLE.
    /// 
    /// Esta tabla guarda los datos necesarios para la conexión a la BBDD del servidor Central
    /// </summary>
    public class CfgConnect
    {
        private string _cBD = PORTALCLI._NombreAddOn; // Siempre va a ser la del AddOn 
        private string _cTabla = "VARIABLE";
        private string _cVariable = "IDDESPACHO";
        private string _cIdDespacho = "";
        private string _cMensajeError = "";
        public string _IdDespacho { get { return _cIdDespacho; } set { _cIdDespacho = value; } }
        public string _MensajeError { get { return _cMensajeError; } set { _cMensajeError = value; } }

        public CfgConnect()
        {
            _Load();
        }

        public bool _Load()
        {
            DataTable loTabla = new DataTable();
            bool Resultado = DB.SQLExec("SELECT tipo, variable, valor " + Environment.NewLine +
                                        "FROM " + DB.SQLDatabase(_cBD, _cTabla) + Environment.NewLine +
                                        "WHERE variable = " + DB.SQLString(_cVariable), ref loTabla);

            // When no row matches, _cIdDespacho keeps its current value (empty on a fresh
            // instance). The return value reflects only whether the query ran.
            if ((loTabla != null) && (loTabla.Rows.Count > 0))
            {
                _cIdDespacho = Convert.ToString(loTabla.Rows[0]["valor"]).Trim();
            }

            // The table is disposed before the result is checked, so it is released on both the
            // success and failure paths.
            FUNCTIONS._DisposeDatatable(loTabla);

            if (!Resultado)
            {
                _cMensajeError = DB.Error_Message;
            }

            return Resultado;
        }

        public bool _Save()
        {
            StringBuilder loCadenaSQL = new StringBuilder();

            bool Retorno = true;

            string lcIdDespacho = _cIdDespacho;

            string lcTipo = "C"; // Caracter

            try
            {
                // One batch inserts the row with tipo C when the variable is missing and otherwise
                // updates only valor. Repeated saves therefore do not add a second row, and tipo
                // is written only on insert.
                loCadenaSQL.Append("IF NOT EXISTS(SELECT * FROM " + DB.SQLDatabase(_cBD, _cTabla) + @"
                                                   WHERE variable = " + DB.SQLString(_cVariable) + @")
                                       INSERT INTO " + DB.SQLDatabase(_cBD, _cTabla) + @" 
                                           (tipo, variable, valor)
                                       VALUES 
                                           (" + DB.SQLString(lcTipo) + ", " + DB.SQLString(_cVariable) + ", " + DB.SQLString(lcIdDespacho) + @");
                                    ELSE
                                        UPDATE " + DB.SQLDatabase(_cBD, _cTabla) + @" 
                                            SET valor = " + DB.SQLString(lcIdDespacho) + @"
                                            WHERE variable = " + DB.SQLString(_cVariable) + "; ");

                Retorno = DB.SQLExec(loCadenaSQL.ToString());
            }
            catch (Exception ex)
            {
                // Any exception while building or running the batch is logged and turned into
                // false. Its message is appended to any earlier message instead of replacing it.
                DB.Registrar_Error(ex);
                Retorno = false;
                _cMensajeError += ex.Message;
            }

            return Retorno;
        }

        public bool _Delete()
        {
            // Deletes only rows for the IDDESPACHO variable; other variables in the same table are
            // left in place.
            bool Retorno = DB.SQLExec("DELETE FROM " + DB.SQLDatabase(_cBD, _cTabla) +
                            " WHERE variable = " + DB.SQLString(_cVariable));

            if (!Retorno)
            {
                _cMensajeError = DB.Error_Message;
            }

            return Retorno;
        }
    }
}
