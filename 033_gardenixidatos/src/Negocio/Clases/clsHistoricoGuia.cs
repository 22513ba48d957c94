/*
 * Keeps one import history entry for a guide: a code plus a line number, the user, date, mode,
 * file, row counts, result and incident text. _Load fills the fields from a DataRow. _Save first
 * archives the imported file under the server data folder, then inserts or updates the row keyed
 * by code and line. LoadHistorico returns every entry for a guide in line order. GetMaxLinea gives
 * the next free line number, so callers usually call it to set _Linea before calling _Save on a
 * new entry.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.IO;

using brinoria.db;
using brinoria.ewbase;

namespace gardenix.idatos.Negocio.Clases
{
    /// <summary>
    /// Clase con todos los datos de la tabla Historich de guia para poder manejarla facilmente
    /// </summary>
    public class clsHistoricoGuia
    {
        // VARIABLES
        public int _Resultado { get; set; }
        public string _Usuario { get; set; } = string.Empty;
        public string _Codigo { get; set; } = string.Empty;
        public DateTime _Fecha { get; set; } = DateTime.Now;
        public int _Linea { get; set; }
        public int _Modo { get; set; }
        /// <summary>
        /// Before _Save this may hold a full path to the source file. After a successful archive
        /// copy it holds only the archived file name, with no folder.
        /// </summary>
        public string _Fichero { get; set; } = string.Empty;
        public int _Filas { get; set; }
        public int _Importados { get; set; }
        public int _Actualizados { get; set; }
        public object _ResultadoImagen { get; set; }
        public string _Incidencia { get; set; } = string.Empty;

        public clsHistoricoGuia()
        {
            
        }

        /// <summary>
        /// Función de carga de los datos de la clase
        /// </summary>
        /// <param name="ldr"></param>
        /// <returns></returns>
        public bool _Load(DataRow ldr)
        {
            // Convert.ToInt32 throws if any numeric column or fecha is DBNull, while the
            // Convert.ToString columns become empty strings. Column names differ from the field
            // names, for example numfilas maps to _Filas and registrimp maps to _Importados.
            _Resultado      = Convert.ToInt32(ldr["resultado"]);
            _Usuario        = Convert.ToString(ldr["usuario"]);
            _Codigo         = Convert.ToString(ldr["codigo"]);
            _Linea          = Convert.ToInt32(ldr["linea"]);
            _Fecha          = Convert.ToDateTime(ldr["fecha"]);
            _Modo           = Convert.ToInt32(ldr["modo"]);
            _Fichero        = Convert.ToString(ldr["fichero"]);
            _Filas          = Convert.ToInt32(ldr["numfilas"]);
            _Importados     = Convert.ToInt32(ldr["registrimp"]);
            _Actualizados   = Convert.ToInt32(ldr["registract"]);
            _Incidencia     = Convert.ToString(ldr["incidencia"]);

            // Always true once every conversion succeeds, because a failed conversion throws
            // instead of returning false.
            return true;
        }

        /// <summary>
        /// Función que guarda los datos de la clase
        /// </summary>
        /// <returns></returns>
        public bool _Save()
        {
            DataTable dt = null;
            string sSql = string.Empty;

            // GUARDO FICHERO SI EXISTE  
            if (System.IO.File.Exists(_Fichero))
            {
                // Only the server root is lowercased. The group code and guide code appended below
                // keep their case.
                string cRutaDatos = (DB._GetVariable("wc_iniservidor")).ToString().ToLower();
                // The result is <root>\MODULOS\IDATOS\GUIAS\<group>\<guide code>\IMPORTACION, so
                // each guide keeps its own import archive per company group.
                cRutaDatos = Path.Combine(cRutaDatos, "MODULOS", "IDATOS", "GUIAS", GrupoEmpresa._CodigoGrupoActual(), _Codigo, "IMPORTACION");

                if (!Directory.Exists(cRutaDatos))
                {
                    Directory.CreateDirectory(cRutaDatos);
                }

                // GENERAR NOMBRE ARCHIVO
                string cNombreArchivo = Path.GetFileName(_Fichero);
                string cFicheroNuevo = Path.Combine(cRutaDatos, cNombreArchivo);

                // The first choice is the original name. An existing file with that name is never
                // overwritten.
                if (!System.IO.File.Exists(cFicheroNuevo))
                {
                    System.IO.File.Copy(_Fichero, cFicheroNuevo);

                    _Fichero = cNombreArchivo;
                }
                else
                {
                    // Generamos un nombre con índice
                    string cBaseNombre = Path.GetFileNameWithoutExtension(_Fichero);
                    string cExtension = Path.GetExtension(_Fichero);

                    string cNombreLocal = string.Empty;

                    // For datos.xlsx the loop tries datos_1.xlsx, then datos_2.xlsx, and so on,
                    // and copies to the first name that is free. If all 9999 names are taken,
                    // nothing is copied and _Fichero keeps the original full path.
                    for (int i = 1; i < 10000; i++)
                    {
                        cNombreLocal = $"{cBaseNombre}_{i}{cExtension}";
                        cFicheroNuevo = Path.Combine(cRutaDatos, cNombreLocal);

                        if (!System.IO.File.Exists(cFicheroNuevo))
                        {
                            System.IO.File.Copy(_Fichero, cFicheroNuevo);

                            // The stored name is the indexed one, because that is the name the
                            // file has in the archive folder.
                            _Fichero = cNombreLocal;
                            
                            break;
                        }
                    }
                }
            }

            dt = new DataTable();

            // Code plus line identifies a history row. This lookup decides between UPDATE and
            // INSERT, so calling _Save twice with the same pair rewrites the row instead of
            // duplicating it.
            sSql = "SELECT codigo, linea FROM " + DB.SQLDatabase("IDATOS", "HISTORIC_C") + " WHERE codigo = " + DB.SQLString(this._Codigo) + " AND linea = " + DB.SQLString(this._Linea);
            DB.SQLExec(sSql, ref dt);

            // dt is passed by ref, so this also covers the call leaving it null, which is then
            // treated as a new row.
            if (dt != null && dt.Rows.Count > 0)
            {
                // Code and line are left out of the SET list because they are the key that the
                // WHERE clause matches on.
                sSql = "UPDATE " + DB.SQLDatabase("IDATOS", "HISTORIC_C") + " SET usuario = " + DB.SQLString(this._Usuario) +
                                                          ",  fecha  = " + DB.SQLString(this._Fecha) +
                                                          ",  modo = " + DB.SQLString(this._Modo) +
                                                          ",  fichero = " + DB.SQLString(this._Fichero) +
                                                          ",  numfilas = " + DB.SQLString(this._Filas) +
                                                          ",  registrimp = " + DB.SQLString(this._Importados) +
                                                          ",  registract = " + DB.SQLString(this._Actualizados) +
                                                          ",  resultado = " + DB.SQLString(this._Resultado) +
                                                          ",  incidencia = " + DB.SQLString(this._Incidencia) +
                                                " WHERE codigo = " + DB.SQLString(this._Codigo) + " AND linea = " + DB.SQLString(this._Linea);
            }
            else
            {
                sSql = "INSERT INTO " + DB.SQLDatabase("IDATOS", "HISTORIC_C") + " (codigo, linea, usuario, fecha, modo, fichero, numfilas, registrimp, registract, resultado, incidencia) " +
                        "VALUES (" + DB.SQLString(this._Codigo) + ", " + DB.SQLString(this._Linea) + ", " + DB.SQLString(this._Usuario) + ", " + DB.SQLString(this._Fecha) + ", " + DB.SQLString(this._Modo) + ", " +
                            "" + DB.SQLString(this._Fichero) + ", " + DB.SQLString(this._Filas) + ", " + DB.SQLString(this._Importados) + ", " + DB.SQLString(this._Actualizados) + ", " + DB.SQLString(this._Resultado) + "," + DB.SQLString(this._Incidencia) + ")";
            }

            // The file copy has already happened before this point, so a false result from the
            // write leaves the archived file in place without a history row.
            return DB.SQLExec(sSql);
        }

        /// <summary>
        /// Función que recupera todos los registros del histórico de guia
        /// </summary>
        /// <param name="cCodigoGuia"></param>
        /// <returns></returns>
        public DataTable LoadHistorico(string cCodigoGuia)
        {
            string sSql = string.Empty;
            DataTable dt = new DataTable();

            // Returns every column, so the rows can be passed straight to _Load.
            sSql = "SELECT * FROM " + DB.SQLDatabase("IDATOS", "HISTORIC_C") + " WHERE codigo = " + DB.SQLString(cCodigoGuia) + " ORDER BY linea";
            DB.SQLExec(sSql, ref dt);

            return dt;
        }

        /// <summary>
        /// Función que recupera el máximo número de línea para los históricos
        /// </summary>
        /// <returns></returns>
        public Int32 GetMaxLinea()
        {
            Int32 nLinea = 0;
            string sSql = string.Empty;
            DataTable dt = new DataTable();

            // MONTAMOS LA SQL DE SELECT
            sSql = " SELECT LINEA FROM " + DB.SQLDatabase("IDATOS", "HISTORIC_C");
            // With an empty or whitespace _Codigo there is no filter, and the maximum is taken
            // across all guides.
            if (!string.IsNullOrWhiteSpace(this._Codigo))
                sSql += " WHERE CODIGO = " + DB.SQLString(this._Codigo);
            sSql += " ORDER BY LINEA DESC ";

            DB.SQLExec(sSql, ref dt);

            // OBTENGO EL ULTIMO REGISTRO
            if (dt.Rows.Count > 0) // CARGO DATOS DE CADA LÍNEA
                nLinea = Convert.ToInt32(dt.Rows[0]["LINEA"]);

            return nLinea + 1;
        }
    }
}
