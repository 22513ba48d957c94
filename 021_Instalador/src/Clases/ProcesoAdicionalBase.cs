using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Instalador.Interfaces;
using static Instalador.Clases.VerificarGrupos;

namespace Instalador.Clases
{
    /// <summary>
    /// Proceso adicional base.
    /// </summary>
    public abstract class ProcesoAdicionalBase : VerificarBase, IProcesoAdicional
    {
        private string _cNombre;
        private string _cVersion;
        private string _cCheckSum;
        private List<Grupo> _oGrupos;
        private bool _lMostraInfoProceso = true;
        private short _nOrden;
        private bool _lProcesoFinal;

        protected int _nVersion;

        public List<Grupo> _Grupos
        {
            get { return _oGrupos; }
            set { _oGrupos = value; }
        }

        public string _Nombre
        {
            get { return _cNombre; }
            set { _cNombre = value; }
        }

        public string _Version
        {
            get { return _cVersion; }
            set { _cVersion = value; }
        }


        public string _CheckSum
        {
            get { return _cCheckSum; }
            set { _cCheckSum = value; }
        }


        public virtual bool _ExecuteProcesFinal(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            return true;
        }

        public bool _MostrarInfoProceso
        {
            get { return _lMostraInfoProceso; }
            set { _lMostraInfoProceso = value; }
        }

        public virtual short _Orden
        {
            get { return _nOrden; }
            set { _nOrden = value; }
        }

        /// <summary>
        /// Proceso que se ejecuta al final del todo del proceso de execución.
        /// </summary>
        public virtual bool _ProcesoFinal
        {
            get { return _lProcesoFinal; }
        }


        /// <summary>
        /// Acción que indica cuando se ejecuta el proceso.
        /// </summary>
        protected AccionProcesoAdicional _oAction = AccionProcesoAdicional.Manual;

        protected ProcesoAdicionalBase()
        {
        }

        /// <summary>
        /// Tipo de proceso adicional.
        /// </summary>
        public abstract TipoProcesoAdicional _TipoProceso { get; }

        /// <summary>
        /// Acción que indica cuando se ejecuta el proceso.
        /// </summary>
        public abstract List<AccionProcesoAdicional> _AccionProcesoAdicional { get; }

        /// <summary>
        /// Descripción del proceso.
        /// </summary>
        public abstract string _Descripcion { get; }

        public abstract bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction);


        /// <summary>
        /// Indica si el proceso se ejecuta siempre.
        /// </summary>
        public abstract bool _EjecutarSiempre { get; }


        #region Metodos utilizados por los procesos adicionales


        /// <summary>
        /// Devuelve la logitud del campo más largo de las tablas que se actualizan en la opción.
        /// </summary>
        protected internal int _GetLongitud(InfoGrupo toInfoGrupo, string tcKeyLen)
        {
            // The first group whose _Comunes contains the company's shared database supplies the
            // fields, and the first field whose upper-cased _KeyLen equals tcKeyLen gives the
            // length. tcKeyLen must be passed in upper case or nothing matches. If no group
            // matches, FirstOrDefault yields null and the following Where throws; if no field
            // matches, the result is 0.
            return _Grupos.Where(loGrupo => loGrupo._Comunes.Contains(toInfoGrupo._ComunesInfo._bd)).Select(loGrupo => loGrupo._Campos).FirstOrDefault().Where(loCampo => loCampo._KeyLen.ToUpper().Equals(tcKeyLen)).Select(loCampo => loCampo._Longitud).FirstOrDefault();
        }


        /// <summary>
        /// Activar en la tabla OPCEMP el opcflag pasado por parámetro.
        /// </summary>
        /// <param name="tcDataBaseGestion">Base de datos de gestión.</param>
        /// <param name="tcDataBaseComunes">Base d edatos de comunes.</param>
        /// <param name="tnCodigo">Código del opcflag a modificar.</param>
        /// <param name="tcVariable">Variable del opcflag a modificar.</param>
        /// <param name="tlValor">Valor a indicar como estado (true | false) </param>
        protected bool _ActivarOpcflag(string tcDataBaseGestion, string tcDataBaseComunes, int tnCodigo, string tcVariable, bool tlValor)
        {
            // A result of 0 means the option was not found, so 0 can never be a valid option code
            // here.
            int lnTipo_Opc = this.ObtenerOpcflag(tcDataBaseComunes, tnCodigo, tcVariable);
            if (lnTipo_Opc == 0)
            {
                NotificarError(String.Format("ERROR No se ha encontrado el opcflag para activar ( {0} {1} )", tnCodigo, tcVariable));
                return false;
            }

            DataTable ltb_Result = new DataTable();
            string lcSql = "SELECT codigo FROM " + DB.SQLDatabaseReal(tcDataBaseGestion, "empresa") + " ";
            DB.SQLExec(lcSql, ref ltb_Result);

            // A failed query and a database with no companies are both reported as an error and
            // stop the step before anything is deleted.
            if (ltb_Result == null || ltb_Result.Rows.Count == 0)
            {
                NotificarError("ERROR No se ha encontrado empresas para activar opcflag. " + Environment.NewLine + DB.Error_Message + ".");
                return false;
            }


            // Every existing row for this option is deleted first and then one row per company is
            // inserted, all in a single batch. Companies that no longer exist therefore lose their
            // row, and rerunning the step produces no duplicates.
            lcSql = "DELETE FROM " + DB.SQLDatabaseReal(tcDataBaseComunes, "OPCEMP") + "   WHERE TIPO_OPC = " + DB.SQLString(lnTipo_Opc) + " ;";
            foreach (DataRow lrEmpresa in ltb_Result.Rows)
            {
                lcSql += "INSERT INTO  " + DB.SQLDatabaseReal(tcDataBaseComunes, "OPCEMP") + " (EMPRESA, TIPO_OPC, ESTADO) VALUES (";
                lcSql += DB.SQLString(Convert.ToString(lrEmpresa["codigo"])) + " , ";
                lcSql += DB.SQLString(lnTipo_Opc) + " , ";
                lcSql += (tlValor ? DB.SQLTrue() : DB.SQLFalse()) + " ); ";
            }

            bool llOk = DB.SQLExec(lcSql);
            if (!llOk)
            {
                NotificarError(string.Format("ERROR Se ha producido un error al activar opcflag ( {0} ) {1}.", lnTipo_Opc, Environment.NewLine + DB.Error_Message));
            }

            Functions._DisposeDatatable(ltb_Result);
            return llOk;
        }

        /// <summary>
        /// Actualiza el collation de la columna indicada en la tabla del Sage.
        /// Si no existe la tabla o la columna no hace nada y devuelve true.
        /// </summary>
        /// <param name="ldtColumns">Datatable que contiene la INFORMATION_SCHEMA.COLUMNS de la bd de origen </param>
        /// <param name="ldtValoresDef">Datatable que contiene la información de los valores del default</param>
        /// <param name="tcTabla">Tabla que actualizar el collation.</param>
        /// <param name="tcColumn">Campo de la tabla que actualizar el collation.</param>
        ///  <param name="tcBd">Base de datos en la que realizar la actualización.</param>
        protected internal bool ActualizarCollationColumn(DataTable ldtColumns, DataTable ldtValoresDef, string tcTabla, string tcColumn, string tcBd)
        {
            string lcCommand = string.Empty;
            // The table and column names are pasted into a DataTable filter expression, so a name
            // containing a single quote breaks the filter.
            var ldrColum = ldtColumns.Select("table_name='" + tcTabla + "' and column_name='" + tcColumn + "'").FirstOrDefault();
            if (ldrColum == null)
            { return true; }//si ya no existe el campo no hace falta pasar el collation

            // The comparison ignores case and surrounding spaces, so a column already using this
            // collation is left untouched.
            if (Convert.ToString(ldrColum["COLLATION_NAME"]).Trim().ToLower() == "modern_spanish_cs_ai")
                return true; //si ya está en el collation adecuado sale

            string lcCollation = "Modern_Spanish_CS_AI";
            string lcNombreConstraint = this.DefinicionConstraint(tcBd, tcTabla, tcColumn);
            string lcLen = Convert.ToString(ldrColum["CHARACTER_MAXIMUM_LENGTH"]);

            // INFORMATION_SCHEMA reports IS_NULLABLE as "YES" or "NO"; the column keeps its
            // current nullability when it is altered.
            string lcNullable = Convert.ToString(ldrColum["IS_NULLABLE"]); lcNullable = (lcNullable.ToLower() == "yes" ? " NULL " : " NOT NULL");
            string lcColumnDefault = Convert.ToString(ldrColum["COLUMN_DEFAULT"]).Trim(); //el default que tiene puesto

            lcCommand = "";
            string lcConstraintSQl = this.ObtenerConstraint(ldtValoresDef, tcTabla, tcColumn);
            // The existing default constraint must be dropped first, because SQL Server refuses
            // ALTER COLUMN on a column that a default constraint depends on.
            if (!string.IsNullOrWhiteSpace(lcConstraintSQl))
                lcCommand = "ALTER TABLE [" + tcBd + "].[dbo].[" + tcTabla + "]  DROP CONSTRAINT [" + lcConstraintSQl + "];" + Environment.NewLine;

            // The column is always redefined as char of its current maximum length, whatever its
            // type was before. For example, a length of 10 with IS_NULLABLE "NO" gives char(10)
            // COLLATE Modern_Spanish_CS_AI NOT NULL.
            lcCommand += "ALTER TABLE [" + tcBd + "].[dbo].[" + tcTabla + "] ALTER COLUMN " + tcColumn + " char(" + lcLen + ") COLLATE " + lcCollation + " " + lcNullable + ";" + Environment.NewLine;
            // The default is then re-added under the standard name from DefinicionConstraint,
            // reusing the text of the old COLUMN_DEFAULT when the column had one.
            if (!string.IsNullOrWhiteSpace(lcColumnDefault))
                lcCommand += "ALTER TABLE [" + tcBd + "].[dbo].[" + tcTabla + "]    ADD CONSTRAINT " + lcNombreConstraint + "  DEFAULT (" + lcColumnDefault + ") FOR [" + tcColumn + "]";
            var llOk = DB.SQLExec(lcCommand);
            if (!llOk)
            { NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso 'ActualizarCollation'." + Environment.NewLine + DB.Error_Message); }
            return llOk;
        }

        /// <summary>
        /// Obtiene el default constraint del campo y si no tiene no hace nada.
        /// </summary>
        /// <param name="ldtValoresDef">Datatable que contiene la información de los valores del default</param>
        /// <param name="tcTabla">Tabla que actualizar el collation.</param>
        /// <param name="tcColumn">Campo de la tabla que actualizar el collation.</param>
        protected internal string ObtenerConstraint(DataTable ldtValoresDef, string tcTabla, string tcColumn)
        {
            var ldrColum = ldtValoresDef.Select("tabla='" + tcTabla + "' and campo='" + tcColumn + "'").FirstOrDefault();
            if (ldrColum == null)
            { return ""; } //si ya no existe el campo no hace falta pasar el collation

            return Convert.ToString(ldrColum["constr_nombre"]);
        }

        /// <summary>
        /// Obtiene la tabla de los valores del default
        /// </summary>
        /// <param name="tcBd">Base de datos</param>
        protected internal DataTable ObtenerValoresDefecto(string tcBd, string tcBdOrigen = "")
        {
            var ldtValoresDef = new DataTable();
            // A failed read or a null table both give back an empty table, so callers can run
            // Select on the result without a null check.
            if (!DB._DbValoresDefectoCampos(tcBd, tcBdOrigen, ref ldtValoresDef) || ldtValoresDef == null)
            {
                return new DataTable();
            }

            return ldtValoresDef;
        }

        /// <summary>
        /// Obtiene la definición con la forma que debería tener el Default constraint
        /// </summary>
        /// <param name="tcBd">Base de datos en la que realizar la actualización.</param>
        /// <param name="tcTabla">Tabla que actualizar el collation.</param>
        /// <param name="tcCampo">Campo de la tabla que actualizar el collation.</param>
        protected internal string DefinicionConstraint(string tcBd, string tcTabla, string tcCampo)
        {
            // Only the field name is lower-cased. For example, database COMU0001, table ARTICULO
            // and field CODIGO give [df__COMU0001__ARTICULO__codigo].
            return "[df__" + tcBd + "__" + tcTabla + "__" + tcCampo.ToLower() + "]";
        }


        /// <summary>
        /// Inserta un registro en la tabla ACTUA.
        /// </summary>
        protected internal bool InsertarActua(string tcDataBaseComunes, string tcEjecutar, string tcComment, int tnTipo)
        {
            string lcColumns = "";
            string lcValues = "";

            //Generamos un código exclusivo para cada nueva instrucción
            string pcCodigoGenerado = this.ObtenerCodigoActua(tcDataBaseComunes);
            lcColumns += "INSERT INTO  " + DB.SQLDatabaseReal(tcDataBaseComunes, "ACTUA") + " (codigo, tipo, fecha, proced, comentario) VALUES (";

            lcValues += DB.SQLString(pcCodigoGenerado) + " , ";
            lcValues += DB.SQLString(tnTipo) + " , ";
            lcValues += DB.SQLString(DateTime.Now) + " , ";
            lcValues += DB.SQLString(tcEjecutar) + " , ";
            lcValues += DB.SQLString(tcComment) + " ); ";

            bool llOk = DB.SQLExec(lcColumns + lcValues);
            if (!llOk)
                NotificarError("ERROR No se ha podido añadir registro en la tabla 'ACTUA'. " + Environment.NewLine + DB.Error_Message + ".");

            return llOk;
        }


        /// <summary>
        /// Devuelve si el clódigo base de datos pasado por parámetros es el COMUNES principal.
        /// </summary>
        /// <param name="tcComunes">Código de Comunes.</param>
        protected internal bool _EsComunesPripal(string tcComunes)
        {
            // The comparison ignores case; if no group is marked as the principal shared database,
            // the null value never matches a non-null code.
            return string.Compare(_ObtenerComunesPripal(), tcComunes, true) == 0;
        }


        /// <summary>
        /// Devuelve el código de base de datos del COMUNES principal.
        /// </summary>
        protected internal string _ObtenerComunesPripal()
        {
            // The principal group is the one whose _pripal is exactly "Si"; if several are marked,
            // the first one wins.
            return (from GrupoDetalle row in Params._GruposDetalle.AsEnumerable()
                    where row._pripal == "Si"
                    select row._comunes).FirstOrDefault();
        }

        protected bool _EjercicioPosicion(InfoGrupo toInfoGrupo, int tnPosicion)
        {
            int lnPosEjer = 0;
            var lcDbEjercicio = toInfoGrupo._EjercicioActual._bd;
            bool llRetorno = false;
            // The position is 1-based and follows the dictionary's enumeration order. If the
            // current year database is not found, the count ends at the total number of entries,
            // so the check below can still pass.
            foreach (KeyValuePair<string, InfoBd> lodEjercicio in toInfoGrupo._dicEjer)
            {
                lnPosEjer++;
                if (string.Compare(lodEjercicio.Value._bd, lcDbEjercicio, true) == 0)
                {
                    break; //llegamos a la base de datos que buscamos
                }
            }

            // The result is true when the year database sits at position tnPosicion or earlier.
            // For example, the 2nd entry with tnPosicion 3 gives true.
            if (lnPosEjer > 0 && lnPosEjer <= tnPosicion)
            {
                llRetorno = true;
            }
            return llRetorno;
        }


        protected bool _EjecutarConsulta(string lcSql, string tcMsg)
        {
            bool llExec = DB.SQLExec(lcSql);
            if (!llExec)
            {
                NotificarProgreso("(ERROR)    " + tcMsg + " " + DB.Error_Message);
            }

            return llExec;
        }

        protected bool _EjecutarConsultaParams(string lcSql, string tcMsg, List<DB.QueryParams> parameters)
        {
            bool llExec = DB.SQLExecParams(lcSql, parameters);
            if (!llExec)
            {
                NotificarProgreso("(ERROR)    " + tcMsg + " " + DB.Error_Message);
            }

            return llExec;
        }


        /// <summary>
        /// Copia el contido de las tablas indicadas, pasadas por parámetro (lstTablas), de la bd de origen a la bd de destino.
        /// </summary>
        /// <param name="loInfoBd">Información de la base de datos a ejecutar el copiado.</param>
        /// <param name="tcBdOrigen">Base de datos origen.</param>
        /// <param name="tcBdDestino">Base de datos destino.</param>
        /// <param name="lstTablas">Lista de tablas a copiar por nombre de tabla.</param>
        protected bool _CopiarTablaContenido(InfoBd loInfoBd, string tcBdOrigen, string tcBdDestino, List<string> lstTablas)
        {
            GestionCopiadoTablas loCopiado = new GestionCopiadoTablas(loInfoBd);
            loCopiado._CopiarContenidoTablas(tcBdOrigen, tcBdDestino, lstTablas, false);
            List<Tabla> lstTablasModificadas = loCopiado._ListaTablas;
            // Tables that had an incident during the copy are left out, so they are not registered
            // as updated in the system table.
            this.RevisarListaTablasCopiadas(loCopiado, ref lstTablasModificadas);

            VerificarTablas loVerificarTablas = new VerificarTablas(); //objeto para registrar en la tabla de system
            loVerificarTablas._UpdateSageSYSTabla(tcBdDestino, lstTablasModificadas);
            loCopiado = null;
            return true;
        }


        /// <summary>
        /// Ejecutar un método del proceso adicional indicado.
        /// </summary>
        /// <param name="toProceso"></param>
        /// <param name="tcNombreMetodo"></param>
        internal protected bool _EjecutarMetodo(ProcesoAdicionalBase toProceso, string tcNombreMetodo, int tnVersion, InfoGrupo toInfoGrupo)
        {
            if (toProceso == null || string.IsNullOrWhiteSpace(tcNombreMetodo))
            { return true; }

            // This exception applies only to this process and method pair. The method runs on that
            // installation type, or when the version is reported as lower; otherwise it is
            // skipped.
            if (toProceso._Nombre == "Version7690" && tcNombreMetodo == "ActualizarTipoTiposIGIC")
            {
                if (Functions._IsDTSZallavia())
                    return true;

                if (tnVersion > 0 &&  Functions._IsVersionLower(tnVersion))
                    return true;

                return false;
            }

            return true;
        }


        /// <summary>
        /// Ejecutar un método del proceso adicional indicado.
        /// </summary>
        internal protected bool _EjecutarMetodo(ProcesoParams toProcesoParams)
        {
            if (toProcesoParams == null || toProcesoParams.Proceso == null || string.IsNullOrWhiteSpace(toProcesoParams.NombreMetodo))
            { return true; }

            // Process and method names are compared as literals, so renaming either one silently
            // turns this check off.
            bool llOk = true;
            // con los Params no se puede comprobar los nombres del proceso y del metodo porque si se da el caso de que se renombra
            // no se ejecuta este codigo por lo que se debería pasar a nivel de programa los nombres fijos de unas constantes
            // o bien meter en ProcesoParams la versión para poder controlar por versión si muestra o oculta el paso de revisión.
            if (toProcesoParams.Proceso._Nombre == "Version7840")
            {
                llOk = EjecutarMetodoVers7840(toProcesoParams);
            }
            return llOk;
        }

        /// <summary>
        /// Devuelve las lista de columnas del tabla pasada por parámetro, a excepción de los internos SYSTEM.
        /// </summary>
        internal protected bool _GetFielsTable(string tcBdOrigen, string tcBdDestino, string tcTabla, List<string> tlsFieldsInternos, ref List<Columna> tlsColumnas, ref string tcColumnas)
        {
            bool llRet = false;
            List<string> lstColumnas = new List<string>();
            tlsColumnas = new List<Columna>();

            DataTable oDatosTabla = new DataTable();
            DataTable oDatosTablaDBDesti = new DataTable();

            // The condition "where 1 = 0" returns no rows but does return the column schema.
            if (!DB.SQLExec("select * from " + DB.SQLDatabaseReal(tcBdOrigen, tcTabla) + " where 1 = 0 ", ref oDatosTabla))
                return llRet;

            //Obtenemos los datos de la tabla en la base de datos de destino para validad si existe los campos que vamos a insertar
            if (!string.IsNullOrWhiteSpace(tcBdDestino))
                if (!DB.SQLExec("select * from " + DB.SQLDatabaseReal(tcBdDestino, tcTabla) + " where 1 = 0 ", ref oDatosTablaDBDesti))
                    return llRet;

            //Recorremos los campos obtenidos de la tabla en origen, y revisamos si existe en destino también para ser añadidos en la importación
            foreach (DataColumn ocampo in oDatosTabla.Columns)
            {
                if (tlsFieldsInternos.Contains(ocampo.ColumnName))
                    continue;

                // When no destination database is given, the destination table has no columns, and
                // every non-internal source column is accepted.
                if (oDatosTablaDBDesti.Columns.Count == 0 || (oDatosTablaDBDesti.Columns.Contains(ocampo.ColumnName) == true))
                {
                    lstColumnas.Add(ocampo.ColumnName);
                    tlsColumnas.Add(new Columna(ocampo.ColumnName, false));
                    // Columns are appended to whatever tcColumnas already holds, in bracketed,
                    // comma-separated form, such as "[a], [b]". The caller must pass it empty to
                    // get only this table's columns.
                    tcColumnas = string.IsNullOrWhiteSpace(tcColumnas) ? "[" + ocampo.ColumnName + "]" : tcColumnas + ", [" + ocampo.ColumnName + "]";
                }
            }
            Functions._DisposeDatatable(oDatosTabla);
            Functions._DisposeDatatable(oDatosTablaDBDesti);

            // The result is false when no shared column remains, even if both queries succeeded.
            return (lstColumnas.Count > 0);
        }

        /// <summary>
        /// This check follows the same position rule as _EjercicioPosicion, but against the given
        /// management database, and it returns false on null or empty input.
        /// </summary>
        protected bool _NumeroEjercicio(InfoGrupo toInfoGrupo, string tcDBGestion, int tnPosicion)
        {
            int lnPosEjer = 0;
            bool llRetorno = false;
            if (string.IsNullOrWhiteSpace(tcDBGestion) || toInfoGrupo == null || toInfoGrupo._dicEjer == null)
                return llRetorno;

            foreach (KeyValuePair<string, InfoBd> lodEjercicio in toInfoGrupo._dicEjer)
            {
                lnPosEjer++;
                if (string.Compare(lodEjercicio.Value._bd, tcDBGestion, true) == 0)
                {
                    break; //llegamos a la base de datos que buscamos
                }
            }

            if (lnPosEjer > 0 && lnPosEjer <= tnPosicion)
            {
                llRetorno = true;
            }
            return llRetorno;
        }

        /// <summary>
        /// Revisa la lista de tablas modificadas y quita las tablas que se ha detectado algún error.
        /// </summary>
        /// <param name="loClase">Clase de verificación que ha modificado las tablas.</param>
        /// <param name="lstTablas">Lista de tablas que se han modificado.</param>
        private void RevisarListaTablasCopiadas(VerificarBase loClase, ref List<Tabla> lstTablas)
        {
            if (lstTablas == null || !lstTablas.Any() || loClase._Incidencias == null || loClase._Incidencias.Count == 0)
                return;

            try
            {
                // Table names are matched ignoring case, and only the first match is removed for
                // each incident.
                foreach (var lcTabla in loClase._Incidencias.Select(loIncidencia => loIncidencia._Tabla))
                {
                    var ltTabla = lstTablas.Where(a => string.Compare(a._Tabla, lcTabla, true) == 0).FirstOrDefault();
                    if (ltTabla != null)
                    {
                        lstTablas.Remove(ltTabla);
                    }
                }
            }
            catch (Exception loError)
            {
                NotificarError("Se ha producido una incidencia al actualizar las tablas modificadas (" + loError.Message + ")");
                // On any failure the list is emptied, so no table is registered at all rather than
                // a partly checked list.
                lstTablas = new List<Tabla>();
            }
        }




        /// <summary>
        /// Obtiene el valor de código del opcflag en la tabla opcemp de comunes según los parámetros pasados por parámetro.
        /// </summary>
        /// <param name="tcDataBaseComunes">Base de datos del COMUNES</param>
        /// <param name="tnCodigo">Código del opcflag</param>
        /// <param name="tcVariable">Variable del opcflag</param>
        private int ObtenerOpcflag(string tcDataBaseComunes, int tnCodigo, string tcVariable)
        {
            int lnCodigo = 0;
            DataTable ltb_Result = new DataTable();

            // An empty variable makes the search go by code; otherwise the code is ignored and the
            // search goes by variable.
            string lcWhere = string.IsNullOrWhiteSpace(tcVariable) ? " codigo = " + tnCodigo.ToString() + " " : " variable = " + DB.SQLString(tcVariable);

            DB.SQLExec("SELECT codigo FROM " + DB.SQLDatabaseReal(tcDataBaseComunes, "OPCFLAG") + " where " + lcWhere + " ", ref ltb_Result);
            if ((ltb_Result != null) && (ltb_Result.Rows.Count > 0))
            {
                // Convert.ToInt16 overflows for codes above 32767, and only the first row is used.
                lnCodigo = Convert.ToInt16(ltb_Result.Rows[0]["codigo"]);
            }

            Functions._DisposeDatatable(ltb_Result);
            return lnCodigo;
        }


        /// <summary>
        /// Obtiene un código para la tabla actua en la base de datos de comunes.
        /// </summary>
        /// <param name="tcDataBaseComunes">Base de datos del COMUNES</param>
        private string ObtenerCodigoActua(string tcDataBaseComunes)
        {
            DataTable ltbActua = new DataTable();
            string lcCode = "000";
            string lcCodeCheck = String.Empty;

            // Only numeric codes are considered. When the table has none, or the query fails,
            // "000" is returned.
            if (DB.SQLExec("SELECT distinct codigo from " + DB.SQLDatabaseReal(tcDataBaseComunes, "ACTUA") + " where ISNUMERIC(codigo) = 1 ", ref ltbActua) &&
                ltbActua != null && ltbActua.Rows.Count > 0)
            {
                // This returns the lowest free code from 001 to 999. If all of them are taken, it
                // falls back to "000".
                for (int lnNumChar = 1; lnNumChar < 1000; lnNumChar++)
                {
                    // Each candidate is zero-padded to 3 digits; for example, 7 becomes "007". The
                    // filter compares the value numerically, so the padding does not affect the
                    // match.
                    lcCodeCheck = string.Concat(Enumerable.Repeat("0", 3 - lnNumChar.ToString().Trim().Length)) + lnNumChar;
                    if (ltbActua.Select("codigo = " + lcCodeCheck).Count() == 0)
                    {
                        lcCode = lcCodeCheck;
                        break;
                    }
                }
            }
            return lcCode;
        }

        /// <summary>
        /// Ejecutar un método del proceso adicional versión 7840.
        /// </summary>
        /// <param name="toProcesoParams"></param>
        private bool EjecutarMetodoVers7840(ProcesoParams toProcesoParams)
        {
            if (toProcesoParams.NombreMetodo == "DiscontinuarComunidadSage")
            {
                if (Functions._IsDTSZallavia())
                    return true;

                // The method is skipped on that installation type, or when the version is reported
                // as higher; otherwise it runs.
                if (toProcesoParams.NumVersion > 0 && Functions._IsVersionCDUpper(toProcesoParams.NumVersion))
                    return true;


                return false;
            }

            return true;
        }

        #endregion Metodos utilizados por los procesos adicionales
    }
}
