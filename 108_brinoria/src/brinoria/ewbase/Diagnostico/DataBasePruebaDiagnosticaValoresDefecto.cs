/*
 * Checks the databases returned by the data-access layer for default-value and primary-key
 * constraints, renames the ones it can map to a generated name, and reports one overall result.
 * Ejecutar prepares the shared helper. ComprobarBaseDatosValoreDefecto then loops over the
 * databases, storing each name in _NomBd before asking the data-access layer which constraints to
 * process. It hands those rows to ComprobarBaseDatosValoreDefecto_Actualizar, which resets two
 * lazily loaded lookup tables so they reload for the current database, builds each new name and
 * runs sp_rename. Progress is reported through the base class with a counter shared by all these
 * steps.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Data;
using brinoria.DiagnosticoAutomatico;
using brinoria.DiagnosticoAutomatico.Diagnosticos;
using brinoria.functions;
using brinoria.@global;
using brinoria.db;
using brinoria.ewbase.DataAccess;


namespace brinoria.ewbase.Diagnostico
{
    public class DataBasePruebaDiagnosticaValoresDefecto : PruebaDiagnostica
    {
        /// <summary>
        /// Name of the database being processed, set once per loop iteration. It is read by the
        /// cached table getters, the name builders and the rename statement, so it must be assigned
        /// before any of them run.
        /// </summary>
        private string _NomBd = string.Empty;

        private DataBasePruebaDiagnosticaBase _oPruebaBase;
        /// <summary>
        /// Created on first access and reused for the whole run, so the groups loaded in Ejecutar
        /// stay available when the helper is passed to the data-access calls.
        /// </summary>
        private DataBasePruebaDiagnosticaBase _PruebaBase
        {
            get
            {
                if (_oPruebaBase == null)
                {
                    _oPruebaBase = new DataBasePruebaDiagnosticaBase();
                }
                return _oPruebaBase;
            }
        }

        private DataTable _ldtValDefecto = null;
        /// <summary>
        /// Default constraints per column of _NomBd, fetched only when the cache is null or has no
        /// rows. Rows are read by the columns tabla, constr_nombre and campo.
        /// </summary>
        private DataTable _dtValDefecto
        {
            get
            {
                if (_ldtValDefecto == null || _ldtValDefecto.Rows.Count == 0)
                {
                    db.DB._DbValoresDefectoCampos(_NomBd, ref _ldtValDefecto);
                }
                return _ldtValDefecto;
            }
        }

        private DataTable _ldtClaves = null;
        /// <summary>
        /// Same caching rule, for the key columns of each index. Rows are read by the columns
        /// tabla, indice and columna.
        /// </summary>
        private DataTable _dtClaves
        {
            get
            {
                if (_ldtClaves == null || _ldtClaves.Rows.Count == 0)
                {
                    db.DB._DbIndicesCampos(_NomBd, ref _ldtClaves);
                }
                return _ldtClaves;
            }
        }

        /// <summary>
        /// The maximum is the number of databases. The count starts at -1 so that the first
        /// ActuaProgress call reports 0.
        /// </summary>
        private int _ProgressMax = 0;
        private int _ProgresCont = 0;
        
        /// <summary>
        /// Initialized here and assigned again by either constructor, so the instance that is used
        /// is the one the constructor chose.
        /// </summary>
        IPruebaDiagnosticaDA accesoDatos = new PruebaDiagnosticaDA();

        public DataBasePruebaDiagnosticaValoresDefecto()
            : base(TipoCategoriaPruebaDiagnostica.Basededatos, "Validación de las restricciones en las bases de datos", "Comprueba que las restricciones de los campos de cada una de las tablas de todas las bases de datos sean correctas.")
        {
            accesoDatos = new PruebaDiagnosticaDA();
        }

        /// <summary>
        /// Accepts any IPruebaDiagnosticaDA, so the list of databases and the per-database check
        /// can be supplied from outside.
        /// </summary>
        public DataBasePruebaDiagnosticaValoresDefecto(IPruebaDiagnosticaDA toAccesoDatos)
            : base(TipoCategoriaPruebaDiagnostica.Basededatos, "Validación de las restricciones en las bases de datos", "Comprueba que las restricciones de los campos de cada una de las tablas de todas las bases de datos sean correctas.")
        {
            accesoDatos = toAccesoDatos;
        }

        [ExcludeFromCodeCoverage]
        public override IEnumerable<IResultadoPruebaDiagnostica> Ejecutar()
        {
            List<IResultadoPruebaDiagnostica> lstResultados = new List<IResultadoPruebaDiagnostica>();

            // Groups must be loaded before the helper is passed to ObtenerBasesDatos.
            _PruebaBase._CargarGrupos();
            _PruebaBase._NombreResult = "Comprobación de las restricciones en las bases de datos";

            lstResultados.AddRange(ComprobarBaseDatosValoreDefecto());

            return lstResultados;
        }

        /// <summary>
        /// Comprueba si hay tablas con problemas en los valores por defecto
        /// </summary>
        private IEnumerable<IResultadoPruebaDiagnostica> ComprobarBaseDatosValoreDefecto()
        {
            string lcResultado = string.Empty;
            bool lbChange = false;
            TipoResultadoPruebaDiagnostica loTipoResultado = TipoResultadoPruebaDiagnostica.Correcto;
            ResultadoPruebaDiagnostica loresultado = default(ResultadoPruebaDiagnostica);

            List<InfoGrupos> lstInfoGrupos = accesoDatos.ObtenerBasesDatos(_PruebaBase);

            // With 3 databases the counter reports 0 for the opening message and then 1, 2 and 3
            // for the databases. It is then set to 2 and bumped to 3 for the closing message.
            _ProgressMax = lstInfoGrupos.Count;
            _ProgresCont = -1;
            ActuaProgress("Comprobar restricciones en bases de datos");

            //Recorremos las distintas bases de datos
            foreach (InfoGrupos loInfoGroup in lstInfoGrupos)
            {
                // A new table for each database, filled by reference by the data-access check.
                DataTable tdtDefecto = new DataTable();
                _NomBd = loInfoGroup._Bd;

                ActuaProgress("Comprobar restricciones en bases de datos ("+ loInfoGroup._Grupo + " - " + _NomBd + ")");
                
                // Any database for which the check returns true turns the final result into a
                // Warning. Its rows are then renamed inside that database.
                if (accesoDatos.ComprobarBaseDatosValoreDefecto_Bd(_PruebaBase, _NomBd, ref tdtDefecto))
                {
                    lbChange = true;
                    ComprobarBaseDatosValoreDefecto_Actualizar(tdtDefecto);
                }  
            }

            if (lbChange)
            {
                lcResultado = "Se han encontrado restricciones incorrectas y se han actualizado.";
                loTipoResultado = TipoResultadoPruebaDiagnostica.Warning;
            }
            else
            {
                lcResultado = "No se han encontrado restricciones incorrectas.";
                loTipoResultado = TipoResultadoPruebaDiagnostica.Correcto;
            }

            loresultado = _PruebaBase._CrearResultado(lcResultado, loTipoResultado, "");

            // Makes the final progress call land on _ProgressMax whatever count was reached.
            _ProgresCont = _ProgressMax - 1;
            ActuaProgress("Prueba finalizada");

            return new List<IResultadoPruebaDiagnostica> { loresultado };
        }

        /// <summary>
        /// Comprueba si una Base de Datos tiene algún valor por defecto incorrecto
        /// </summary>
        private bool ComprobarBaseDatosValoreDefecto_Bd(ref DataTable tdtDefecto)
        {
            int lnLonNombreBd = _NomBd.Length;
            string tcSql = "";
            string lcBdId = _NomBd.Replace("]", "]]");
            string lcBdLit = _NomBd.Replace("'", "''");
            tdtDefecto = new DataTable();

            tcSql = string.Format(@"
                             SELECT obj.name, obj.object_id, obj.type, obj.parent_object_id, tab.name as tabla 
                             FROM [{0}].sys.objects obj 
                             INNER JOIN [{1}].sys.tables tab on tab.object_id = obj.parent_object_id
                             WHERE (obj.TYPE = 'D' OR obj.TYPE = 'PK') AND 
                                   (UPPER(LEFT(obj.NAME, 4)) <> 'PK__' OR UPPER(LEFT(obj.NAME, 4 + {2})) <> 'PK__{3}') AND 
                                   (UPPER(LEFT(obj.NAME, 4)) <> 'DF__' OR UPPER(LEFT(obj.NAME, 4  + {4})) <> 'DF__{5}') 
                                    ORDER BY obj.PARENT_OBJECT_ID"
                             , lcBdId, lcBdId,
                             lnLonNombreBd, lcBdLit,
                             lnLonNombreBd, lcBdLit);

            return _oPruebaBase._EjecutarConsulta(tcSql, ref tdtDefecto);
        }

        /// <summary>
        /// Picks a new name for each row by its type ("D" for a default, "PK" for a primary key)
        /// and ignores any other type. Each non-empty name is applied with sp_rename inside _NomBd.
        /// Always returns true.
        /// </summary>
        private bool ComprobarBaseDatosValoreDefecto_Actualizar(DataTable ldtDefecto)
        {
            // Resetting both caches to empty tables makes the getters reload them for the current
            // database on first use, instead of reusing the previous database's rows.
            _ldtValDefecto = new DataTable();
            _ldtClaves = new DataTable();

            string tcNewName = string.Empty;
            string tcSql = string.Empty;
            
            foreach (DataRow dr in ldtDefecto.Rows)
            {
                string tcType = Convert.ToString(dr["type"]).ToUpper().Trim();
                string tcConstr = Convert.ToString(dr["name"]).Trim();
                string tcTabla = Convert.ToString(dr["tabla"]).Trim();

                // Cleared for each row, so a name built for the previous constraint is not reused
                // when this one gets none.
                tcNewName = string.Empty;
                if (tcType == "D")
                {
                    ComprobarBaseDatosValoreDefecto_Indice(tcTabla, tcConstr, ref tcNewName);
                }
                else if (tcType == "PK")
                {
                    ComprobarBaseDatosValoreDefecto_Primay(tcTabla, tcConstr, ref tcNewName);
                }

                if (!string.IsNullOrWhiteSpace(tcNewName))
                {
                    // The database name is bracket-quoted with ] doubled, and both object names
                    // are single-quoted with ' doubled, so those characters stay inside their
                    // literals.
                    tcSql = "use [" + _NomBd.Replace("]", "]]") + "];";
                    tcSql += " exec sp_rename '" + tcConstr.Replace("'", "''") + "', '" + tcNewName.Replace("'", "''") + "', 'object'";

                    db.DB.SQLExec(tcSql);
                }
            }
            
            // Releases both lookup tables once every row has been handled.
            FUNCTIONS._DisposeDatatable(_ldtValDefecto);
            FUNCTIONS._DisposeDatatable(_ldtClaves);
            return true;
        }

        /// <summary>
        /// Comprueba si la constraint de campo de tabla tiene un nombre incorrecto
        /// </summary>
        private void ComprobarBaseDatosValoreDefecto_Indice(string tcTabla, string tcConstraint, ref string tcNewConstraint)
        {
            // An empty name means no rename. The name stays empty when the defaults table is null
            // or no row matches both table and constraint exactly (case-sensitive); only the first
            // match is used.
            tcNewConstraint = string.Empty;
            if (_dtValDefecto == null) return;

            DataRow drfinded = _dtValDefecto
                        .AsEnumerable()
                        .Where(x => x.Field<string>("tabla") == tcTabla && x.Field<string>("constr_nombre") == tcConstraint)
                        .FirstOrDefault();
            if (drfinded != null)
            {
                string tcCampo = Convert.ToString(drfinded["campo"]).ToLower().Trim();
                // For example, field Nombre of table Clientes in database Emp01 gives
                // "df__emp01__clientes__nombre".
                tcNewConstraint = DefinicionConstraint("df", _NomBd, tcTabla, tcCampo);
            }
        }

        private void ComprobarBaseDatosValoreDefecto_Primay(string tcTabla, string tcConstraint, ref string tcNewConstraint)
        {
            tcNewConstraint = string.Empty;
            if (_dtClaves == null) return;

            // Single quotes are doubled for the DataTable filter expression. Each matching row is
            // one column of the key, lower-cased and trimmed.
            string lcWhere = "tabla='" + tcTabla.Replace("'", "''") + "' and indice ='" + tcConstraint.Replace("'", "''") + "'";
            DataRow[] drfinded = _dtClaves.Select(lcWhere, "tabla, indice asc");
            List<string> lstCampos = new List<string>();

            if (drfinded != null)
            {
                foreach (DataRow dr in drfinded)
                {
                    lstCampos.Add(Convert.ToString(dr["columna"]).ToLower().Trim());
                }

                tcNewConstraint = DefinicionClave(_NomBd, tcTabla, lstCampos);
            }
        }

        private string DefinicionConstraint(string tcTipo, string tcBd, string tcTabla, string tcCampo)
        {
            // Joins type, database, table and field, all lower-cased, with double underscores.
            return tcTipo.ToLower() + "__" + tcBd.ToLower() + "__" + tcTabla.ToLower() + "__" + tcCampo.ToLower();
        }

        private string DefinicionClave(string tcBd, string tcTabla, List<string> ListCampos)
        {
            string lcAux = "";
            foreach (string cCampo in ListCampos)
            {
                // For key columns ["codigo", "id"] this gives "cod" + "id" = "codid", and so
                // "pk__emp01__clientes__codid". Columns shorter than three characters are used
                // whole, and their order follows the rows passed in.
                lcAux = lcAux + (cCampo.Length >= 3 ? cCampo.Substring(0, 3) : cCampo);
            }
            return DefinicionConstraint("pk", tcBd, tcTabla, lcAux);
        }

        /// <summary>
        /// Actualiza el progress.
        /// </summary>
        /// <param name="tcMsg"></param>
        private void ActuaProgress(string tcMsg)
        {
            // The count is incremented before reporting, so the value shown includes this step.
            _ProgresCont += 1;
            base._ActuaProgress(_ProgresCont, _ProgressMax, tcMsg);
        }
    }
}
