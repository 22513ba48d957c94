/*
 * Loads recipient data from an Excel, CSV, XML or JSON file and checks that its columns are mapped
 * well enough to import. The caller first sets _TipoFichero, which fixes the allowed extensions.
 * _ValidarFichero then checks the path, creates the subclass for that format, and hands it this
 * object's ImportarDatos, so both share one table and one list of columns. A file whose path does
 * not start with "c:" is first copied to the temp folder, read from there, and the copy is removed
 * afterwards. _ValidarImportacion later checks the column mapping against the parent entity.
 */
using brinoria.functions;
using brinoria.interficies;
using CallaBex.S50.Comunicados.Visual.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace CallaBex.S50.Comunicados.Negocio.Clases
{
    
    /// <summary>
    /// Works both as the coordinator the caller uses and as the base of the per-format readers,
    /// which override _ValidarBefore and _LoadFichero.
    /// </summary>
    public class ImportarDestinatariosBase
    {

        #region "0.-Propiedades"

        /// <summary>
        /// Allowed extensions in lower case. The list starts empty and only the _TipoFichero setter
        /// fills it, so _TipoFichero must be assigned before _ValidarFichero, even for the default
        /// excel type; otherwise every file is rejected.
        /// </summary>
        private List<string> _listaExt = new List<string>();

        /// <summary>
        /// Path of the temp copy made by cargaFicheroLocal, or empty when no copy was made; only
        /// then does EliminarFicheroLocal delete anything.
        /// </summary>
        private string _FicheroLocal = string.Empty;

        /// <summary>
        /// Reason for the last failed check, filled by the validation methods and by the format
        /// readers.
        /// </summary>
        public string _Mensaje_Error = string.Empty;

        /// <summary>
        /// The six file fields a user maps; _ValidarImportacion expects one _dicCampos entry per
        /// member.
        /// </summary>
        public enum _ColumnaUsuario
        {
            clave,
            email,
            direccion,
            poblacion,
            cpostal,
            provincia
        }

        /// <summary>
        /// Reader for the chosen format, created by ObtenerClase during ValidacionesBase.
        /// </summary>
        private ImportarDestinatariosBase _oFuente;

        public ImportarDatos _ImportarDatos
        {
            get { return _oImportarDatos; }
            set { _oImportarDatos = value; }
        }
        private ImportarDatos _oImportarDatos = new ImportarDatos();

        public brinoria.interficies.IEntidadConDestinatarios _oEntidad { get; set; }

        /// <summary>
        /// Each assignment rebuilds the extension list, so a file with extension ".CSV" passes for
        /// the csv type once it is lower-cased.
        /// </summary>
        public brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos _TipoFichero
        {
            get { return _eTipoFichero; }
            set
            {
                _eTipoFichero = value;
                _listaExt.Clear();
                switch (_TipoFichero)
                {
                    case brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos.excel:
                        _listaExt.Add(".xls");
                        _listaExt.Add(".xlsx");
                        break;
                    case brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos.csv:
                        _listaExt.Add(".txt");
                        _listaExt.Add(".csv");
                        break;
                    case brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos.xml:
                        _listaExt.Add(".xml");
                        break;
                    case brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos.json:
                        _listaExt.Add(".json");
                        break;
                    default:
                        break;
                }
            }
        }
        private brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos _eTipoFichero = brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos.excel;

        #endregion

        #region "1.-Constructor"
        public ImportarDestinatariosBase()
        {
        }

        public ImportarDestinatariosBase(brinoria.interficies.IEntidadConDestinatarios toEntidad)
        {
            _oEntidad = toEntidad;
        }
        #endregion

        #region "2.-Metodos Virtuales"

        /// <summary>
        /// Este metodo nos servira para generar un datatable con las cabeceras del fichero, importante que la primera linea sea vacia
        /// en caso de que no queramos leer una cabecera real.
        /// </summary>
        /// <returns>Boolean en función de si se ha llevado a cabo correctamente la necesidad de realizar el datatable</returns>
        public virtual bool _LoadFichero()
        {
            return true;

        }
        public virtual bool _ValidarBefore()
        {
            return true;
        }

        #endregion

        #region "3.-Metodos Globales"

        /// <summary>
        /// Checks the column mapping and the loaded rows, stopping at the first problem and writing
        /// its reason to _Mensaje_Error.
        /// </summary>
        public bool _ValidarImportacion()
        {
            // Six entries are required, one per _ColumnaUsuario member, before any of them is read
            // by key.
            if (_ImportarDatos._dicCampos == null || _ImportarDatos._dicCampos.Count != 6)
            {
                _Mensaje_Error = "Es necesario configurar los campos de la importación.";
                return false;
            }

            if (string.IsNullOrWhiteSpace(_ImportarDatos._dicCampos[_ColumnaUsuario.clave]))
            {
                _Mensaje_Error ="Es necesario indicar la columna del fichero que actúa como campo clave.";
                return false;
            }
            // For a Comunicado, the send type decides what is needed: EMail requires the email
            // column, and any other type requires all four address columns. The entity is then
            // cast to Comunicados.
            if (_oEntidad._TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
            {
                if (((Comunicados)_oEntidad)._TipoEnvio == TipoEnvioComunicados.EMail)
                {
                    if (string.IsNullOrWhiteSpace(_ImportarDatos._dicCampos[_ColumnaUsuario.email]))
                    {
                        _Mensaje_Error = "Es necesario indicar la columna del fichero que contiene la dirección email.";
                        return false;
                    }
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(_ImportarDatos._dicCampos[_ColumnaUsuario.direccion])
                        || string.IsNullOrWhiteSpace(_ImportarDatos._dicCampos[_ColumnaUsuario.poblacion])
                        || string.IsNullOrWhiteSpace(_ImportarDatos._dicCampos[_ColumnaUsuario.provincia])
                        || string.IsNullOrWhiteSpace(_ImportarDatos._dicCampos[_ColumnaUsuario.cpostal]))
                    {
                        _Mensaje_Error = "Es necesario indicar las columnas del fichero que contienen la dirección, c.postal, población y provincia.";
                        return false;
                    }
                }
            }
            else
            {
                // For other parents, either an email column or all four of direccion, poblacion,
                // provincia and cpostal are enough; for example, email blank with cpostal also
                // blank fails.
                if (string.IsNullOrWhiteSpace(_ImportarDatos._dicCampos[_ColumnaUsuario.email]))
                {
                    if ( string.IsNullOrWhiteSpace(_ImportarDatos._dicCampos[_ColumnaUsuario.direccion])
                        || string.IsNullOrWhiteSpace(_ImportarDatos._dicCampos[_ColumnaUsuario.poblacion])
                        || string.IsNullOrWhiteSpace(_ImportarDatos._dicCampos[_ColumnaUsuario.provincia])
                        || string.IsNullOrWhiteSpace(_ImportarDatos._dicCampos[_ColumnaUsuario.cpostal]))
                    {
                        _Mensaje_Error = "Es necesario indicar las columnas del fichero que actúan como clave y como email, o las columnas que actúan como clave, columna para dirección, para c.postal, para población y para provincia.";
                        return false;
                    }
                }
            }

           
            // Needs at least one row in the shared table that the reader filled.
            if (_ImportarDatos._dtInfo == null || _ImportarDatos._dtInfo.Rows.Count== 0)
            {
                _Mensaje_Error = "No hay datos para importar.";
                return false;
            }
            return true;
        }
        #endregion

        #region "4.-Metodos Privados"

        /// <summary>
        /// Returns true once the file passes the checks, loads through the format reader, and
        /// yields at least one row and one column. The column names are then stored in _campos.
        /// </summary>
        public bool _ValidarFichero(string tcFichero, string tcSeparador ="")
        {
            _ImportarDatos._Fichero = tcFichero;
            _ImportarDatos._Separador = tcSeparador;
            _ImportarDatos._campos.Clear();

            if (!ValidacionesBase())
            {
                return false;
            }
            // Returns always true; when a copy succeeded, _ImportarDatos._Fichero now points at
            // the temp copy that the reader will open.
            cargaFicheroLocal();

            if (!this._oFuente._LoadFichero())
            {
                // Uses the reader's own message when it gives one, otherwise a generic text.
                this._Mensaje_Error = string.IsNullOrWhiteSpace(this._oFuente._Mensaje_Error) ? "Se ha producido un error al obtener los datos del fichero" : this._oFuente._Mensaje_Error;
                return false;
            }


            // Because ValidacionesBase gave the reader this same ImportarDatos, these checks read
            // the table that _ValidarImportacion will use later.
            if (this._oFuente._ImportarDatos._dtInfo == null || this._oFuente._ImportarDatos._dtInfo.Rows.Count == 0 || this._oFuente._ImportarDatos._dtInfo.Columns.Count == 0)
            {
                this._Mensaje_Error = string.IsNullOrWhiteSpace(this._Mensaje_Error) ? "No se han podido recuperar los títulos de los campos." : this._Mensaje_Error;
                return false;
            }

            // An empty entry goes first, ahead of the column names; _Show removes it after a
            // successful import.
            this._ImportarDatos._campos.Add("");
            foreach (DataColumn column in this._oFuente._ImportarDatos._dtInfo.Columns)
            {
                this._ImportarDatos._campos.Add(column.ColumnName);
            }
            // Restores the path the user chose, replacing the temp path, before the copy is
            // deleted.
            this._ImportarDatos._Fichero = tcFichero;
            EliminarFicheroLocal();
            return true;
        }

        /// <summary>
        /// Opens the import dialog modally. After a successful import, if the leading empty entry
        /// from _ValidarFichero is still first, it is removed.
        /// </summary>
        public void _Show()
        {
            new frmComunicaImportar(this)._ShowDialog();
            if (_ImportarDatos._ImportadoOk  && _ImportarDatos._campos.First() == "")
            {
                _ImportarDatos._campos.RemoveAt(0);
            }
        }


        /// <summary>
        /// Checks the path, existence and extension, then creates the reader. The table is reset to
        /// null and the column list is renewed before the reader's _ValidarBefore runs.
        /// </summary>
        private bool ValidacionesBase()
        {
            if (string.IsNullOrEmpty(this._ImportarDatos._Fichero))
            {
                _Mensaje_Error = "Debe seleccionar un fichero para realizar la importación.";
                return false;
            }
            if (!File.Exists(this._ImportarDatos._Fichero))
            {
                _Mensaje_Error = "El fichero introducido no existe.";
                return false;
            }
            if (!_listaExt.Contains(Path.GetExtension(this._ImportarDatos._Fichero).ToLower()))
            {
                _Mensaje_Error = "El fichero seleccionado no tiene la extensión correcta.";
                return false;
            }

            // A null reader here comes only from a format with no case in ObtenerClase.
            this._oFuente = this.ObtenerClase();
            if (this._oFuente == null)
            {
                _Mensaje_Error = "El fichero seleccionado no tiene el formato correcto.";
                return false;
            }

            this._ImportarDatos._dtInfo = null;
            this._ImportarDatos._campos = new List<string>();
            // Hands the reader this object's data holder, so whatever the reader loads is visible
            // here without being copied back.
            this._oFuente._ImportarDatos = this._ImportarDatos;
            if (!this._oFuente._ValidarBefore() )
            {
                this._Mensaje_Error = this._oFuente._Mensaje_Error;
                return false;
            }

            return true;
        }
   
        /// <summary>
        /// Picks the reader from _TipoFichero; any other type gives null.
        /// </summary>
        private ImportarDestinatariosBase ObtenerClase()
        {
            ImportarDestinatariosBase oRes = null;

            switch (_TipoFichero)
            {
                case brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos.csv:
                    oRes = new ImportarDestinatariosCSV();
                    break;
                case brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos.excel:
                    oRes = new ImportarDestinatariosExcel();
                    break;
                case brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos.xml:
                    oRes = new ImportarDestinatariosXml();
                    break;
                case brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos.json:
                    oRes = new ImportarDestinatariosJson();
                    break;
                default:
                    break;
            }
            return oRes;
        }


        private bool cargaFicheroLocal()
        {

            string cRutaFichero = this._ImportarDatos._Fichero;
            _FicheroLocal = string.Empty;
            // A path that does not start with "c:" (case-insensitive, leading spaces ignored) is
            // copied locally. If the copy fails, the original path and an empty _FicheroLocal are
            // kept.
            if (!string.IsNullOrWhiteSpace(cRutaFichero) && cRutaFichero.Trim().ToLower().Substring(0, 2) != "c:" && copiarFicheroALocal(ref cRutaFichero))
            {
                this._ImportarDatos._Fichero = cRutaFichero;
                _FicheroLocal = cRutaFichero;
            }
            return true;
        }
        private void EliminarFicheroLocal()
        {
            if (!string.IsNullOrWhiteSpace(_FicheroLocal) && File.Exists(_FicheroLocal))
            {
                FUNCTIONS._EliminarFichero(_FicheroLocal);
            }
        }
        /// <summary>
        /// Copies the file into the temp folder under the same file name, overwriting any earlier
        /// copy, and points the argument at the copy. Any exception gives false and leaves the
        /// argument unchanged.
        /// </summary>
        private bool copiarFicheroALocal(ref string tcRutaFichero)
        {
            bool result = true;
            try
            {
                string cRutaLocal = Path.Combine(Path.GetTempPath(), Path.GetFileName(tcRutaFichero));
                File.Copy(tcRutaFichero, cRutaLocal, true);
                tcRutaFichero = cRutaLocal;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;


        }
        #endregion

    }
    /// <summary>
    /// Shared state of one import: the chosen file and separator, the loaded table, the column
    /// names offered for mapping, the field-to-column mapping, and the success flag read by _Show.
    /// </summary>
    public class ImportarDatos
    {
        public string _Fichero { get; set; } = "";


        public bool _ImportadoOk { get; set; }
        public DataTable _dtInfo = new DataTable();
        public string _Separador { get; set; } = "";

        public Dictionary<ImportarDestinatariosBase._ColumnaUsuario, string> _dicCampos = new Dictionary<ImportarDestinatariosBase._ColumnaUsuario, string>();
        public List<string> _campos = new List<string>();
    }
}
