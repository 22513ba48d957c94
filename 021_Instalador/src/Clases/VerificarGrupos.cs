/*
 * Builds the list of company groups to install over, and checks who owns the databases. Problems
 * are recorded as Incidencia entries in _Incidencias rather than thrown. _Grupos drives the flow:
 * it validates _ComunesPripal and reads the groups either from GRUPOSEMP or from
 * Params._GruposDetalle, depending on the application type. It then loads each group's field
 * widths as Campo objects, fills in missing principal lengths from the ClassLongitud list, and
 * merges groups whose width fingerprint and table metadata match. Loading widths can rewrite the
 * predet flag in a comunes database's ejercici table when no row is flagged.
 * _VerificarGruposBaseDatos is a separate check that warns about databases whose owner login
 * differs from the one named in its query.
 */
using System.Collections.Generic;
using System.Data;
using System;
using System.Linq;
using System.Web.Script.Serialization;

namespace Instalador.Clases
{
    public class VerificarGrupos
    {
        /// <summary>
        /// Cache behind _Longitudes; a null or empty list means it has not been loaded yet.
        /// </summary>
        private List<ClasesInstalar.CampoLongitud> _lstLongitudes;

        private List<ClasesInstalar.CampoLongitud> _Longitudes
        {
            get
            {
                // Loaded on first read. Because an empty result also triggers a load, a catalogue
                // that loads nothing is queried again on every access.
                if (_lstLongitudes == null || _lstLongitudes.Count == 0)
                {
                    ClasesInstalar.ClassLongitud objLongitud = new ClasesInstalar.ClassLongitud();
                    objLongitud._CargarLongitudes();
                    _lstLongitudes = objLongitud._Longitudes;
                }
                return _lstLongitudes;
            }
        }

        /// <summary>
        /// Connection name of the main comunes database. ValidarComunesPrincipal requires exactly 8
        /// characters, and ConsultarGrupos takes the last four as the group code.
        /// </summary>
        public string _ComunesPripal = "";
        /// <summary>
        /// Problems found by the last run. _Grupos clears it at the start, so callers must read it
        /// after each call.
        /// </summary>
        public List<Incidencia> _Incidencias = new List<Incidencia>();

        public VerificarGrupos()
        {
        }
        ~VerificarGrupos()
        {
            if (_Incidencias == null) { return; }
            _Incidencias.Clear();
        }

        /// <summary>
        /// Returns null when _ComunesPripal is invalid or the GRUPOSEMP query returns no rows. The
        /// other source returns an empty list when nothing is found, so callers must check for
        /// null, for an empty list and for _Incidencias.
        /// </summary>
        public List<Grupo> _Grupos()
        {
            _Incidencias.Clear();

            if (!ValidarComunesPrincipal()) { return null; }

            List<Grupo> lstGrupos = ConsultarGruposGeneral();

            if (lstGrupos != null && lstGrupos.Count > 0)
            {
                // Widths must be loaded before grouping, because _ClaveAgrupacion hashes _Campos
                // and caches the hash on its first read.
                BuscarAnchosGrupo(lstGrupos);
                lstGrupos = AgruparGruposMismosAnchos(lstGrupos);
            }

            return lstGrupos;
        }

        public void _VerificarGruposBaseDatos()
        {
            // The check applies only to the application type tested here; every other type returns
            // without doing anything.
            if (Params._TipoAplicacionActualizacion != TipoAplicacionActualizacion.Sage50)
            {
                return;
            }

            List<string> lstBdOwner = ObtenerBdOwner();

            if (lstBdOwner == null || lstBdOwner.Count == 0) { return; }

            string lcMensaje = string.Empty;

            // With a single name the sentence is singular. With [a, b, c] the loop below appends A
            // and B and stops at the last element, giving "El owner de las bases de datos A, B y
            // C".
            if (lstBdOwner.Count == 1)
            {
                lcMensaje = "El owner de la base de datos " + lstBdOwner.First().ToUpper();
            }
            else
            {
                string lcUltimo = lstBdOwner.Last();
                foreach (string lcBD in lstBdOwner)
                {
                    if (lcBD == lcUltimo)
                    {
                        break;
                    }
                    lcMensaje = lcMensaje + (!string.IsNullOrWhiteSpace(lcMensaje) ? ", " : "") + lcBD.ToUpper();
                }
                lcMensaje = "El owner de las bases de datos " + lcMensaje + " y " + lcUltimo.ToUpper();
            }

            lcMensaje = lcMensaje + " no es correcto. " + Environment.NewLine + Environment.NewLine + "Revíselo para el correcto funcionamiento de la aplicación.";

            // In automatic mode the warning is only logged; otherwise it is both shown and logged.
            if (!Params._Automatic)
            {
                Functions._MessageBox(lcMensaje, "Comprobación bases de datos", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }

            Functions._SaveLog(Params._LogFile, lcMensaje, false, true, eTiposAviso.Aviso);
        }

        /// <summary>
        /// Collects the first ejercicio connection of each group detail, lowercased, trimmed and
        /// quoted, into an IN list. It then asks sys.databases which of those databases have an
        /// owner login other than the literal in the query, sorted by name.
        /// </summary>
        private List<string> ObtenerBdOwner()
        {
            List<string> lstBdOwner = new List<string>();

            string lcBdEjercicios = string.Empty;
            foreach (GrupoDetalle loGrupoDetalle in Params._GruposDetalle)
            {
                // The first entry is preceded by a space and later ones by a comma. Each detail
                // must have at least one ejercicio row, since Rows[0] is read.
                lcBdEjercicios += string.IsNullOrWhiteSpace(lcBdEjercicios) ? " " : ", ";
                lcBdEjercicios += DB.SQLString((Convert.ToString(loGrupoDetalle._ejercicios.Rows[0]["conexion"])).ToLower().Trim());
            }

            // With no group details there is nothing to check, so an empty list is returned and
            // the caller exits quietly.
            if (string.IsNullOrWhiteSpace(lcBdEjercicios)) { return lstBdOwner; }

            lcBdEjercicios = "(" + lcBdEjercicios + ")";

            DataTable ldtBdOwner = new DataTable();
            DB.SQLExec(@"
                             SELECT name FROM sys.databases 
                             WHERE LOWER(NAME) in " + lcBdEjercicios + " and LOWER(suser_sname( owner_sid ))!='sage50' order by name ", ref ldtBdOwner);

            if (ldtBdOwner != null && ldtBdOwner.Rows.Count > 0)
            {
                lstBdOwner = ldtBdOwner.AsEnumerable().Select(x => x.Field<string>("name")).ToList();
            }

            Functions._DisposeDatatable(ldtBdOwner);

            return lstBdOwner;
        }

        private List<Grupo> ConsultarGruposGeneral()
        {
            // The application type decides the source: the GRUPOSEMP table for the type tested
            // here, Params._GruposDetalle otherwise.
            if (Params._TipoAplicacionActualizacion == TipoAplicacionActualizacion.Sage50)
            {
                return ConsultarGrupos();
            }
            return ConsultarGruposEW();
        }

        private List<Grupo> ConsultarGrupos()
        {
            DataTable ltdtGruposEmp = new DataTable();

            List<Grupo> lstGrupos = null;

            // ValidarComunesPrincipal has already ensured 8 characters, so Substring(4, 4) stays
            // in range. For "ABCD1234" the code is "1234", matching the "COMU" plus code form that
            // ConexionComunes builds.
            string lcCodigoComunesPrinc = _ComunesPripal.Substring(4, 4);

            DB.SQLExec(@"SELECT codigo, nombre, pripal, codpripal " + Environment.NewLine +
                       " FROM " + DB.SQLDatabase("ZALLAVIASYS", "GRUPOSEMP") + Environment.NewLine +
                       " WHERE codpripal = " + DB.SQLString(lcCodigoComunesPrinc) + Environment.NewLine +
                       " ORDER BY codigo", ref ltdtGruposEmp);

            // Only groups whose COMU database exists are kept. An empty query result leaves
            // lstGrupos null and records an incidence with the last database error.
            if (ltdtGruposEmp != null && ltdtGruposEmp.Rows.Count > 0)
            {
                lstGrupos = GruposExistentes(ltdtGruposEmp);
            }
            else
            {
                _Incidencias.Add(new Incidencia("No se ha podido consultar los grupos de empresa." + Environment.NewLine + DB.Error_Message));
            }

            Functions._DisposeDatatable(ltdtGruposEmp);

            return lstGrupos;
        }

        /// <summary>
        /// Keeps a detail only when the database COMU plus its _codigo exists, and each kept group
        /// starts with that detail's _comunes name. An empty result adds an incidence but still
        /// returns the empty list.
        /// </summary>
        private List<Grupo> ConsultarGruposEW()
        {
            List<Grupo> lstGrupos = new List<Grupo>();

            if (Params._GruposDetalle == null)
            {
                _Incidencias.Add(new Incidencia("No se ha podido consultar los grupos de empresa." + Environment.NewLine + DB.Error_Message));
                return lstGrupos;
            }

            foreach (GrupoDetalle loGrupoDetalle in Params._GruposDetalle)
            {
                if (ExisteDatabase(loGrupoDetalle._codigo))
                {
                    lstGrupos.Add(new Grupo(loGrupoDetalle._comunes));
                }
            }

            if (lstGrupos.Count == 0)
            {
                _Incidencias.Add(new Incidencia("No se ha podido consultar los grupos de empresa." + Environment.NewLine + DB.Error_Message));
            }

            return lstGrupos;
        }

        /// <summary>
        /// Each row whose codigo maps to an existing database becomes a Grupo holding "COMU" +
        /// codigo, in the codigo order of the query.
        /// </summary>
        private List<Grupo> GruposExistentes(DataTable tdtGruposEmp)
        {
            List<Grupo> lstGrupos = new List<Grupo>();

            tdtGruposEmp.AsEnumerable()
                        .Where(row => ExisteDatabase(Convert.ToString(row["codigo"])))
                        .ToList()
                        .ForEach(row =>
            {
                lstGrupos.Add(new Grupo(ConexionComunes(Convert.ToString(row["codigo"]))));
            });

            return lstGrupos;
        }

        /// <summary>
        /// Runs one width query per group. A failure is recorded and the loop goes on, leaving that
        /// group's _Campos empty.
        /// </summary>
        private void BuscarAnchosGrupo(List<Grupo> tlstGrupos)
        {
            tlstGrupos.AsEnumerable()
                             .ToList()
                             .ForEach(gru =>
            {
                ConsultarAnchosGrupo(gru);
            });
        }

        /// <summary>
        /// Each group is compared only with the first kept group sharing its _ClaveAgrupacion. If
        /// their tables also match, it adds its first comunes name to that group and is dropped;
        /// otherwise it is kept as a new entry. For A, B, C where A and C share a key and tables,
        /// the result is [A with C's name, B].
        /// </summary>
        private List<Grupo> AgruparGruposMismosAnchos(List<Grupo> tlstGrupos)
        {
            List<Grupo> lstGruposFinal = new List<Grupo>();

            //Se comparan los grupos para agruparlos si los campos son iguales
            foreach (Grupo loGrupo in tlstGrupos)
            {
                // Groups arriving here come straight from the queries, so each holds exactly one
                // name.
                string lcGrupoOrigen = loGrupo._Comunes[0];
                List<Grupo> lstGrupoClaveFinal = lstGruposFinal.AsEnumerable()
                                                                .Where(g => g._ClaveAgrupacion == loGrupo._ClaveAgrupacion)
                                                                .ToList();

                if (lstGrupoClaveFinal != null && lstGrupoClaveFinal.Count > 0
                    && !ExisteDiferenciasTablas(lstGrupoClaveFinal[0], loGrupo))
                {
                    lstGrupoClaveFinal[0]._Comunes.Add(lcGrupoOrigen);
                }
                else
                {
                    lstGruposFinal.Add(loGrupo);
                }
            }

            return lstGruposFinal;
        }

        private bool ExisteDiferenciasTablas(Grupo toGrupoOrigen, Grupo toGrupoDestino)
        {
            // In a total update table differences are ignored, so groups with the same key always
            // merge.
            if (Params._TipoActualizacion == TipoActualizacion.Total)
            {
                return false;
            }

            string lcComunesOrigen = toGrupoOrigen._Comunes[0].ToUpper();
            string lcComunesDestino = toGrupoDestino._Comunes[0].ToUpper();

            // Compares the two comunes databases first, then their first ejercicio connections
            // from Params._GruposDetalle. That second step is skipped when either connection is
            // not found there.
            if (ExisteDiferenciasTablasSql(lcComunesOrigen, lcComunesDestino))
            {
                return true;
            }

            string lcBdOrigen = Params._GruposDetalle.AsEnumerable().Where(x => x._comunes.ToUpper() == lcComunesOrigen)
                                            .Select(y => y._ejercicios.Rows[0]["conexion"].ToString()).FirstOrDefault();

            string lcBdDestino = Params._GruposDetalle.AsEnumerable().Where(x => x._comunes.ToUpper() == lcComunesDestino)
                                                    .Select(y => y._ejercicios.Rows[0]["conexion"].ToString()).FirstOrDefault();

            if (!string.IsNullOrWhiteSpace(lcBdOrigen) &&
                !string.IsNullOrWhiteSpace(lcBdDestino) &&
                ExisteDiferenciasTablasSql(lcBdOrigen.Trim(), lcBdDestino.Trim()))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reports whether any table listed in acttables for the origin is missing for the
        /// destination, or differs in ESTRUCTURA, INDICES or CONTENIDO. The left join makes a
        /// missing destination row show up as a null b.tabla, and names are compared upper-cased.
        /// Only origin tables are checked, so tables present only for the destination do not count.
        /// </summary>
        private bool ExisteDiferenciasTablasSql(string tcBdOrigen, string tcBdDestino)
        {
            string lcSQL = $@"select a.tabla from {DB.SQLDatabase("ZALLAVIASYS", "acttables")} a
                              left join {DB.SQLDatabase("ZALLAVIASYS", "acttables")} b on a.tabla = b.tabla and upper(b.dbreal) = {DB.SQLString(tcBdDestino).ToUpper()}
                              WHERE upper(a.dbreal) = {DB.SQLString(tcBdOrigen).ToUpper()} and 
                                    (b.tabla is null or a.ESTRUCTURA != b.ESTRUCTURA or a.INDICES != b.INDICES or a.CONTENIDO != b.CONTENIDO)";

            DataTable ltdtTablas = new DataTable();
            DB.SQLExec(lcSQL, ref ltdtTablas);

            bool llExistenTablas = ltdtTablas != null && ltdtTablas.Rows.Count > 0;

            Functions._DisposeDatatable(ltdtTablas);

            return llExistenTablas;
        }

        /// <summary>
        /// Returns the connection of the ejercicio flagged predet. If none is flagged, it first
        /// flags every ejercicio whose period covers the date from DB.SQLGetDateTime; if still
        /// none, it flags those with the highest [any]. Both steps write to the database, and an
        /// empty result means even that found nothing.
        /// </summary>
        private string ObtenerEjercicioPredeterminado(string tcComunes)
        {
            if (string.IsNullOrWhiteSpace(ConexionEjercicioPredeterminado(tcComunes)))
            {
                ActivarEjercicioPredeterminado(tcComunes);
                if (string.IsNullOrWhiteSpace(ConexionEjercicioPredeterminado(tcComunes)))
                {
                    ActivarEjercicioPredeterminadoUltimo(tcComunes);
                }
            }
            return ConexionEjercicioPredeterminado(tcComunes);
        }

        private string ConexionEjercicioPredeterminado(string tcComunes)
        {
            string lcConexion = string.Empty;

            DataTable ldtEjercicios = new DataTable();

            DB.SQLExec(@"SELECT conexion " + Environment.NewLine +
                       " FROM " + DB.SQLDatabaseReal(tcComunes, "ejercici") + Environment.NewLine +
                       " WHERE predet = " + DB.SQLTrue()
                       , ref ldtEjercicios);

            if (ldtEjercicios != null && ldtEjercicios.Rows.Count > 0)
            {
                // If several rows are flagged, the first one returned is used. Trailing spaces are
                // removed because the value is used as a database name.
                lcConexion = Convert.ToString(ldtEjercicios.Rows[0]["conexion"]).TrimEnd();
            }

            Functions._DisposeDatatable(ldtEjercicios);

            return lcConexion;
        }

        private void ActivarEjercicioPredeterminado(string tcComunes)
        {
            // ToShortDateString drops the time part before the value is compared with periodoini
            // and periodofin.
            List<DB.QueryParams> lstParams = new List<DB.QueryParams>()
            {
                new DB.QueryParams("@fecha", DB.SQLGetDateTime().ToShortDateString(), SqlDbType.DateTime)
            };

            DB.SQLExecParams(@"update " + DB.SQLDatabaseReal(tcComunes, "ejercici") + $@" set predet = {DB.SQLTrue()}
                              WHERE periodoini <= @fecha and periodofin >= @fecha", lstParams);
        }

        private void ActivarEjercicioPredeterminadoUltimo(string tcComunes)
        {
            List<DB.QueryParams> lstParams = new List<DB.QueryParams>();

            // Flags every row sharing the greatest [any] value; the parameter list is empty
            // because the statement needs none.
            DB.SQLExecParams(@"update " + DB.SQLDatabaseReal(tcComunes, "ejercici") + $@" set predet = {DB.SQLTrue()}
                                WHERE [any] = 
                                    (SELECT TOP 1 [any]
                                    FROM {DB.SQLDatabaseReal(tcComunes, "ejercici")}
                                    order by [any] desc)", lstParams);
        }

        /// <summary>
        /// Loads widths for the group's first comunes database. Config rows with db COMUNES are
        /// matched against that database's own columns, and rows with db GESTION against the
        /// default ejercicio database, using a case- and accent-insensitive collation. Without a
        /// default ejercicio nothing is loaded and an incidence is added.
        /// </summary>
        private void ConsultarAnchosGrupo(Grupo toGrupo)
        {
            string lcComunes = toGrupo._Comunes[0].ToLower();

            DataTable ltdtComunesAnchos = new DataTable();

            string lcConexionDefectoComunes = ObtenerEjercicioPredeterminado(lcComunes);

            if (string.IsNullOrWhiteSpace(lcConexionDefectoComunes))
            {
                _Incidencias.Add(new Incidencia("No existe un ejercicio predeterminado para el COMUNES: " + lcComunes + "."));
                return;
            }

            DB.SQLExec(@"SELECT c.clave, c.db AS dbalias, LOWER(c.fichero) AS tabla, c.nombre AS nombrecampo, c.principal AS principal, a.CHARACTER_MAXIMUM_LENGTH AS longitud " + Environment.NewLine +
                       " FROM " + DB.SQLDatabaseReal(lcComunes, "config") + " c " + Environment.NewLine +
                       " INNER JOIN [" + lcComunes + "].INFORMATION_SCHEMA.COLUMNS a on a.TABLE_NAME collate Modern_Spanish_CI_AI = c.fichero and a.COLUMN_NAME collate Modern_Spanish_CI_AI = c.nombre " + Environment.NewLine +
                       " WHERE c.db = " + DB.SQLString("COMUNES") + Environment.NewLine +
                       " UNION ALL SELECT c.clave, c.db AS dbalias, LOWER(c.fichero) AS tabla, c.nombre AS nombrecampo, c.principal AS principal, a.CHARACTER_MAXIMUM_LENGTH AS longitud " + Environment.NewLine +
                       " FROM " + DB.SQLDatabaseReal(lcComunes, "config") + " c " + Environment.NewLine +
                       " INNER JOIN [" + lcConexionDefectoComunes + "].INFORMATION_SCHEMA.COLUMNS a on a.TABLE_NAME collate Modern_Spanish_CI_AI = c.fichero and a.COLUMN_NAME collate Modern_Spanish_CI_AI = c.nombre " + Environment.NewLine +
                       " WHERE c.db = " + DB.SQLString("GESTION"), ref ltdtComunesAnchos);

            if (ltdtComunesAnchos != null && ltdtComunesAnchos.Rows.Count > 0)
            {
                ltdtComunesAnchos.AsEnumerable()
                                 .ToList()
                                 .ForEach(row =>
            {
                // Each row becomes a Campo; lengths or principal values that cannot be read become
                // negative markers.
                toGrupo._Campos.Add(new Campo(row));
            });

                // Missing principal lengths are filled only when no field carries a negative
                // marker, so a group with errors keeps just its raw fields, and its key reflects
                // only those.
                if (!ExisteErroresAnchos(toGrupo, lcComunes))
                {
                    RevisarLongitudes(toGrupo);
                }
            }
            else
            {
                _Incidencias.Add(new Incidencia("No se ha podido consultar el ancho de los campos del COMUNES: " + lcComunes + "."));
            }

            Functions._DisposeDatatable(ltdtComunesAnchos);
        }

        /// <summary>
        /// Adds one incidence per field with a negative _Longitud and returns true if there is at
        /// least one. A value of -1 means no readable character length: a non-character column, or
        /// the -1 that INFORMATION_SCHEMA reports for max types. Any other negative value (-2)
        /// means principal could not be read as a boolean.
        /// </summary>
        private bool ExisteErroresAnchos(Grupo toGrupo, string tcComunes)
        {
            string lcIncidencia = string.Empty;
            bool llExisteErrores = false;

            List<Campo> lstCampos = toGrupo._Campos.Where(x => x._Longitud < 0)
                                                    .Select(y => y)
                                                    .ToList();

            if (lstCampos != null && lstCampos.Any())
            {
                foreach (Campo loLongitud in lstCampos)
                {

                    lcIncidencia = "En la base de datos " + tcComunes + ", el campo " + loLongitud._NombreCampo.ToUpper()
                        + " de la tabla " + loLongitud._Tabla.ToUpper();

                    if (loLongitud._Longitud == -1)
                    {
                        lcIncidencia += " tiene una longitud incorrecta o el tipo de campo es incorrecto.";
                    }
                    else
                    {
                        lcIncidencia += " tiene un valor incorrecto en el campo PRINCIPAL de la tabla CONFIG de la base de datos COMUNES.";
                    }

                    _Incidencias.Add(new Incidencia(lcIncidencia));

                    llExisteErrores = true;
                }
            }

            return llExisteErrores;
        }

        /// <summary>
        /// Runs the same width query as ConsultarAnchosGrupo, but for an add-on database. Only
        /// principal rows are read, all matched against the add-on's own columns, and
        /// RevisarLongitudes runs without first checking for negative markers. Fields are appended
        /// to the given group, so its key changes only if it has not been read yet.
        /// </summary>
        public void ConsultarAnchosAddon(Grupo toGrupo, string tcBdAddon)
        {
            DataTable ltdtAddonAnchos = new DataTable();

            DB.SQLExec(@"SELECT c.clave, c.db AS dbalias, LOWER(c.fichero) AS tabla, c.nombre AS nombrecampo, c.principal AS principal, a.CHARACTER_MAXIMUM_LENGTH AS longitud " + Environment.NewLine +
                       "FROM " + DB.SQLDatabaseReal(tcBdAddon, "config") + " c " + Environment.NewLine +
                       "INNER JOIN [" + tcBdAddon + "].INFORMATION_SCHEMA.COLUMNS a on a.TABLE_NAME collate Modern_Spanish_CI_AI = c.fichero and a.COLUMN_NAME collate Modern_Spanish_CI_AI = c.nombre " + Environment.NewLine +
                       "WHERE c.principal = " + DB.SQLTrue(), ref ltdtAddonAnchos);

            if (ltdtAddonAnchos != null && ltdtAddonAnchos.Rows.Count > 0)
            {
                ltdtAddonAnchos.AsEnumerable()
                                 .ToList()
                                 .ForEach(row =>
                                 {
                                     toGrupo._Campos.Add(new Campo(row));
                                 });

                RevisarLongitudes(toGrupo);
            }
            else
            {
                _Incidencias.Add(new Incidencia("No se ha podido consultar el ancho de los campos del ADD-ON: " + tcBdAddon + "."));
            }

            Functions._DisposeDatatable(ltdtAddonAnchos);
        }

        /// <summary>
        /// For each catalogue entry, looks for a principal field with key LEN_ plus Clave, compared
        /// case-insensitively. If there is none, it appends a principal Campo with the largest
        /// length among fields sharing that key. Example: non-principal fields of 10 and 15 give a
        /// new principal of 15.
        /// </summary>
        public void RevisarLongitudes(Grupo toGrupo)
        {
            if (_Longitudes == null)
            {
                return;
            }

            foreach (ClasesInstalar.CampoLongitud loLongitud in _Longitudes)
            {
                string lcClave = "LEN_" + loLongitud.Clave;

                if (toGrupo._Campos.AsEnumerable()
                                  .Where(x => string.Compare(x._KeyLen, lcClave, true) == 0 && x._Principal)
                                  .Count() == 0)
                {
                    //Si no existe el campo principal se toma la longitud del resto de campos con la misma clave
                    int lnLongitudMax = toGrupo._Campos.AsEnumerable()
                                                       .Where(x => string.Compare(x._KeyLen, lcClave, true) == 0)
                                                       .OrderByDescending(y => y._Longitud)
                                                       .Select(z => z._Longitud)
                                                       .FirstOrDefault();

                    // FirstOrDefault returns 0 for an empty sequence, so 0 means no field has this
                    // key, and the catalogue's Len is used instead.
                    lnLongitudMax = lnLongitudMax == 0 ? loLongitud.Len : lnLongitudMax;

                    //Se añade el campo con esa longitud
                    toGrupo._Campos.Add(new Campo(lcClave, lnLongitudMax));
                }
            }
        }

        private bool ExisteDatabase(string tcCodigoComunes)
        {
            // Databases are named COMU plus the code, so the code must be passed without that
            // prefix.
            return DB._SQLDatabaseExist(ConexionComunes(tcCodigoComunes));
        }

        private string ConexionComunes(string tcCodigoComunes)
        {
            return "COMU" + tcCodigoComunes;
        }

        private bool ValidarComunesPrincipal()
        {
            if (string.IsNullOrWhiteSpace(_ComunesPripal))
            {
                _Incidencias.Add(new Incidencia("Es necesario indicar la conexión del comunes principal." + Environment.NewLine + DB.Error_Message));
                return false;
            }

            // Exactly 8 characters are required because ConsultarGrupos reads the group code from
            // positions 4 to 7.
            if (_ComunesPripal.Length != 8)
            {
                _Incidencias.Add(new Incidencia("Ancho no válido para la conexión del comunes principal." + Environment.NewLine + DB.Error_Message));
                return false;
            }
            return true;
        }

        /// <summary>
        /// One configured field width. A length of -1 or -2 marks a row that could not be read
        /// correctly, which ExisteErroresAnchos reports.
        /// </summary>
        public class Campo
        {
            public string _DBAlias = "";
            public string _Tabla = "";
            public string _NombreCampo = "";
            public int _Longitud = 0;
            public string _KeyLen = "";
            public bool _Principal = false;

            public Campo()
            {
            }

            /// <summary>
            /// Synthetic principal entry added by RevisarLongitudes; only the key and length carry
            /// meaning.
            /// </summary>
            public Campo(string tcKey, int tnLong)
            {
                _DBAlias = "";
                _Tabla = "";
                _NombreCampo = "";
                _Longitud = tnLong;
                _KeyLen = tcKey;
                _Principal = true;
            }

            public Campo(DataRow tdrCampo)
            {
                int lnLongitud=0;
                bool llPrincipal = false;;

                _DBAlias = Convert.ToString(tdrCampo["dbalias"]).TrimEnd();
                _Tabla = Convert.ToString(tdrCampo["tabla"]).TrimEnd();
                _NombreCampo = Convert.ToString(tdrCampo["nombrecampo"]).TrimEnd();

                // A null length reads as an empty string, fails the parse and becomes -1.
                if (int.TryParse(tdrCampo["longitud"].ToString(), out lnLongitud))
                {
                    _Longitud = Convert.ToInt16(tdrCampo["longitud"]);
                }
                else
                {
                    _Longitud = -1;
                }

                // The LEN_ prefix makes these keys comparable with the ones RevisarLongitudes
                // builds from the catalogue.
                _KeyLen = "LEN_" + Convert.ToString(tdrCampo["clave"]).TrimEnd();

                // A bit column gives "True" or "False" and parses. Any other value sets the length
                // to -2, overriding the length read above, and leaves _Principal false.
                if (bool.TryParse(tdrCampo["principal"].ToString(), out llPrincipal))
                {
                    _Principal = Convert.ToBoolean(tdrCampo["principal"]);
                }
                else
                {
                    _Longitud = -2;
                }
            }
        }

        public class Grupo
        {
            /// <summary>
            /// SHA1 of the JSON of _Campos, computed on first read and then cached. Fields added
            /// later do not change it, and the same fields in a different order give a different
            /// key.
            /// </summary>
            public string _ClaveAgrupacion
            {
                get
                {
                    if (string.IsNullOrEmpty(_cClaveAgrupacion))
                    {
                        ClaveAgrupacion();
                    }
                    return _cClaveAgrupacion;
                }
            }
            private string _cClaveAgrupacion = string.Empty;
            public List<string> _Comunes = new List<string>();
            public List<Campo> _Campos = new List<Campo>();
            public Dictionary<string, string> _Bds = new Dictionary<string, string>();
            public List<GrupoTabla> _BdsTablas = new List<GrupoTabla>();

            public Grupo() { }

            public Grupo(string tcCodigoComunes)
            {
                _Comunes.Add(tcCodigoComunes);
            }

            private void ClaveAgrupacion()
            {
                if (string.IsNullOrWhiteSpace(_cClaveAgrupacion))
                {
                    string lcCadenaCampos = new JavaScriptSerializer().Serialize(_Campos);
                    _cClaveAgrupacion = Functions._SHA1(lcCadenaCampos);
                }
            }
        }

        public class GrupoTabla
        {
            public string _bd = string.Empty;
            public List<Tabla> _lstTablas = new List<Tabla>();

            public GrupoTabla() { }

            public GrupoTabla(string tcBd, List<Tabla> lstTablas)
            {
                _bd = tcBd;
                _lstTablas = lstTablas;
            }
        }
    }
}
