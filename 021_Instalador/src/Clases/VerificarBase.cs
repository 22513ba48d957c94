/*
 * Shared base for installer checks: it holds the comunes code, the source and target paths and the
 * update type, collects incidences, and raises error and progress events to subscribers. Helpers
 * read files from the install version folder, parse them as JSON lists and add column defaults
 * with T-SQL. Each helper reports its own failures through NotificarError, which records an
 * Incidencia and raises _Error, and then returns an empty or false result rather than rethrowing.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Instalador.Clases
{
    public class VerificarBase
    {
        public string _Comunes = "";
        public string _RutaOrigen = "";
        public string _RutaDestino = "";
        public TipoActualizacion _TipoActualizacion;
        /// <summary>
        /// Every NotificarError call appends here, whether or not anyone handles _Error.
        /// </summary>
        public List<Incidencia> _Incidencias = new List<Incidencia>();
        public event Delegar_Error _Error;

        public event Delegar_Progreso _Progreso;

        public VerificarBase()
        {
        }

        /// <summary>
        /// The finalizer only empties the incidence list.
        /// </summary>
        ~VerificarBase()
        {
            List<Incidencia> incidencias = _Incidencias;
            if (incidencias == null)
            {
                return;
            }

            incidencias.Clear();
        }

        /// <summary>
        /// The base version does nothing and returns false.
        /// </summary>
        public virtual bool _UpdateSageSYS()
        {
            return false;
        }

        protected internal void NotificarError(string tcError)
        {
            this.NotificarError(tcError, "");
        }

        protected internal void NotificarError(string tcError, string tcTabla)
        {
            // Activator picks the (string, Exception) constructor, so the new exception carries
            // tcError as its message and the blank oException as its inner exception. The
            // incidence is stored before the subscriber check, so it is kept even when nobody
            // listens.
            Exception oException = new Exception();
            _Incidencias.Add(new Incidencia(tcError, tcTabla));
            Exception ex = (Exception)Activator.CreateInstance(oException.GetType(), tcError, oException);
            if (_Error == null)
            {
                return;
            }

            this._Error(ex);
        }

        /// <summary>
        /// A call with only a message binds to this overload rather than to the one with optional
        /// parameters.
        /// </summary>
        protected internal void NotificarProgreso(string tcProgreso)
        {
            if (_Progreso == null)
            {
                return;
            }

            this._Progreso(new ProgresoEventArgs(tcProgreso));
        }

        protected internal void NotificarProgreso(string tcProgreso, bool tlError = false, int tnTpc = 0, bool tlGuardarLog = true, int tnTpcMax = 0, bool tlMostrarBarra = true)
        {
            if (_Progreso == null)
            {
                return;
            }

            this._Progreso(new ProgresoEventArgs(tcProgreso, tlError, tnTpc, tlGuardarLog, tnTpcMax, tlMostrarBarra));
        }

        /// <summary>
        /// Constraint names are built as df__db__table__field in lower case; e.g. table ACTTABLES,
        /// field dbreal gives df__zallaviasys__acttables__dbreal. Re-adding an existing name fails.
        /// </summary>
        protected internal bool DBDefaultlValues(string tcTabla, string tcField, string tcDefaultValue, string tcDB = "ZALLAVIASYS")
        {
            // The database name is upper-case in the ALTER TABLE target and lower-case in the
            // constraint name. The field is upper-cased only in the FOR clause, and tcDefaultValue
            // is inserted as raw SQL, which is why callers pass "''".
            string lower = tcTabla.ToLower();
            string upper = tcDB.ToUpper();
            bool flag = DB.SQLExec("ALTER TABLE [" + upper + "].[dbo].[" + lower + "] ADD  CONSTRAINT [df__" + upper.ToLower() + "__" + lower + "__" + tcField + "]  DEFAULT (" + tcDefaultValue + ") FOR [" + tcField.ToUpper() + "]");
            if (!flag)
            {
                // The failure is recorded here together with DB.Error_Message.
                this.NotificarError("Se ha producido un error al actualizar el valor por defecto del campo " + tcField + " de la tabla " + lower + " de la base de datos " + tcDB + "." + Environment.NewLine + DB.Error_Message);
            }
            return flag;
        }

        protected internal string FileReadAllText(string tcFile, eTipoEncoding tnEncoding = eTipoEncoding.SinEncoding)
        {
            string cFilePath = string.Empty;
            if (string.IsNullOrWhiteSpace(tcFile))
            {
                this.NotificarError("No se ha especificado el fichero a leer.");
                return "";
            }
            else {
 // Only the install path plus "version" is lower-cased, and tcFile keeps its case. For example,
 // C:\App and Data.json give c:\app\version\Data.json.
 cFilePath = Path.Combine(Path.Combine(Params._Rutainstall, "version").ToLower(), tcFile);
}
            if (!File.Exists(cFilePath))
            {
                this.NotificarError("No se ha encontrado el fichero " + tcFile + ".");
                return "";
            }
            else {
 string lcResult = string.Empty;
            try
            {
                if (tnEncoding == eTipoEncoding.UTF8)
                {
                    lcResult = File.ReadAllText(cFilePath, System.Text.Encoding.UTF8);
                }
                else
                {
                    // Any value other than UTF8 and zero is turned into an encoding name from its
                    // enum description. A zero value or a blank description falls back to
                    // File.ReadAllText, which reads UTF-8 and honours a byte-order mark.
                    string lcEncoding = tnEncoding != 0 ? Functions._GetEnumDescription(tnEncoding) : "";
                    if (!string.IsNullOrWhiteSpace(lcEncoding))
                    {
                        using (StreamReader oReader = new StreamReader(cFilePath, System.Text.Encoding.GetEncoding(lcEncoding)))
                        {
                            lcResult = oReader.ReadToEnd();
                        }
                    }
                    else
                    {
                        lcResult = File.ReadAllText(cFilePath);
                    }
                }
                // Empty or whitespace-only content is reported but still returned.
                if (string.IsNullOrWhiteSpace(lcResult))
                {
                    this.NotificarError("El fichero " + tcFile + " no tiene contenido.");
                }
            }
            catch (Exception ex)
            {
                // Read errors, including an unknown encoding name, are reported, and an empty
                // string is returned.
                this.NotificarError("Se ha producido un error al abrir el fichero " + tcFile + "." + Environment.NewLine + ex.Message);
            }
            return lcResult; }
        }

        protected internal List<T> Deserialize<T>(string tcFileJSON, eTipoEncoding tnEncoding = eTipoEncoding.SinEncoding)
        {
            string tcCadenaJSON = this.FileReadAllText(tcFileJSON, tnEncoding);
            // tcFileJSON is passed on only for use in error text.
            return this.DeserializeFile<T>(tcFileJSON, tcCadenaJSON);
        }

        protected internal List<T> Deserialize<T>(string tcFileJSON, string tcCadenaJSON)
        {
            return this.DeserializeFile<T>(tcFileJSON, tcCadenaJSON);
        }

        private List<T> DeserializeFile<T>(string tcFileJSON, string tcCadenaJSON)
        {
            List<T> lcResult = new List<T>();
            try
            {
                // If parsing throws, the error is reported and the empty list created above is
                // returned.
                lcResult = new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<List<T>>(tcCadenaJSON);
            }
            catch (Exception ex)
            {
                this.NotificarError("El fichero " + tcFileJSON + " no contiene información válida." + Environment.NewLine + ex.Message);
            }
            return lcResult;
        }

        public delegate void Delegar_Error(Exception exception);

        public delegate void Delegar_Progreso(ProgresoEventArgs progreso);
    }
}
