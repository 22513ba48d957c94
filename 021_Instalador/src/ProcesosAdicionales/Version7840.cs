/*
 * Runs the post-install update steps for version 7840 against a group's common database and its
 * fiscal-year databases. _Execute stores the group and action and then dispatches on the action.
 * The common-database action runs two steps, looked up by method name through reflection. The
 * management and addon actions do nothing and report success. Before each step runs,
 * _EjecutarMetodo is asked whether the step applies, and the outcome is reported through
 * NotificarProgreso.
 */
using Instalador.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Instalador.ProcesosAdicionales
{
    /// <summary>
    /// Proceso de inicio de versión v78.40
    /// </summary>
    public class Version7840 : ProcesoAdicionalBase
    {
        #region Variables de trabajo

        /// <summary>
        /// Group being processed. _Execute sets it, and the database-name properties and both steps
        /// read it, so it is null until _Execute has run.
        /// </summary>
        private InfoGrupo _oInfoGrupo;

        private string _cDataBaseGestionDestino
        {
            get
            {
                return _oInfoGrupo._EjercicioActual._bd;
            }
        }

        /// <summary>
        /// Name of the group's common database. The step deletes and the module lookup target it,
        /// and the addon cleanup compares it with each group's _comunes.
        /// </summary>
        private string _cDataBaseComunesDestino
        {
            get
            {
                return _oInfoGrupo._ComunesInfo._bd;
            }
        }

        #endregion

        #region Propiedades

        public override string _Descripcion
        {
            get
            {
                return "Procesos actualización versión 7840";
            }
        }

        public override bool _EjecutarSiempre
        {
            get { return false; }
        }

        public override TipoProcesoAdicional _TipoProceso
        {
            get { return TipoProcesoAdicional.PostProceso; }
        }

        /// <summary>
        /// Builds a new list on each read. Every listed action has a branch in _Execute, but only
        /// Comunes does any work.
        /// </summary>
        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                List<AccionProcesoAdicional> _lAcciones = new List<AccionProcesoAdicional>();
                _lAcciones.Add(AccionProcesoAdicional.Gestion);
                _lAcciones.Add(AccionProcesoAdicional.Comunes);
                _lAcciones.Add(AccionProcesoAdicional.Addon);
                return _lAcciones;
            }
        }

        #endregion

        #region Constructor

        public Version7840()
        {
            _nVersion = 7840;
        }

        #endregion

        #region Métodos públicos

        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            _oInfoGrupo = toInfoGrupo;
            _oAction = toAction;

            // Starts false, so an action with no branch below returns false.
            bool _lContinuar = false;
            switch (_oAction)
            {
                case AccionProcesoAdicional.Comunes:
                    _lContinuar = ExecuteProcesosComunes();
                    break;
                case AccionProcesoAdicional.Gestion:
                    _lContinuar = ExecuteProcesosGestion();
                    break;
                case AccionProcesoAdicional.Addon:
                    _lContinuar = ExecuteProcesosAddon();
                    break;
            }

            return _lContinuar;
        }

        #endregion

        #region Métodos privados

        private bool ExecuteProcesosComunes()
        {
            // Returns the result of Execute. A failed subprocess does not stop the others.
            bool _lContinuar = true;
            // Keys are the text shown after 'Proceso actualizacion' in progress messages. Values
            // are private method names found by reflection, and nameof keeps them matched to the
            // methods.
            Dictionary<string, string> _dicProcesos = new Dictionary<string, string>();
            _dicProcesos.Add(" de discontinuar Comunidad Sage", nameof(DiscontinuarComunidadSage));
            _dicProcesos.Add(" de eliminar ecommerce y preventa", nameof(EliminarModulosSDI));
            _lContinuar = Execute(_dicProcesos);
            return _lContinuar;
        }

        private bool ExecuteProcesosGestion()
        {
            bool _lContinuar = true;
            return _lContinuar;
        }

        private bool ExecuteProcesosAddon()
        {
            bool _lContinuar = true;
            return _lContinuar;
        }

        private bool Execute(Dictionary<string, string> toDictProcesos)
        {
            bool _lOk = true;
            Type _tType = this.GetType();
            foreach (KeyValuePair<string, string> _sProceso in toDictProcesos)
            {
                try
                {
                    // The step's method name, version and group go to _EjecutarMetodo. It decides
                    // whether the step runs or is reported as not needed.
                    ProcesoParams _oProcesoParams = new ProcesoParams(this, _sProceso.Value, _nVersion, _oInfoGrupo);
                    if (_EjecutarMetodo(_oProcesoParams))
                    {
                        // Looked up as a private instance method. Invoke gets no arguments, which
                        // matches the parameterless step methods below.
                        var _mMehod = _tType.GetMethod(_sProceso.Value, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                        _mMehod?.Invoke(this, null);
                        NotificarProgreso("   El subproceso 'Proceso actualizacion " + _sProceso.Key + "' se ha ejecutado correctamente.");
                    }
                    else
                    {
                        NotificarProgreso("   El subproceso 'Proceso actualizacion " + _sProceso.Key + "' no es necesario ejecutarlo.");
                    }
                }
                catch (Exception _oEx)
                {
                    // Marks the overall result as failed but keeps looping, so later steps still
                    // run. The error text names the step by its key.
                    _lOk = false;
                    NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso 'Proceso actualización " + _sProceso.Key + "'." + Environment.NewLine + _oEx.Message);
                }
            }
            return _lOk;
        }

        private bool DiscontinuarComunidadSage()
        {
            string _cSql = string.Empty;
            string _cDataBaseEjercicio = "";
            List<Clases.DB.QueryParams> _lVal = new List<Clases.DB.QueryParams>();
            // The value is uppercase and the queries compare it against UPPER of the column, so
            // rows match in any case; for example, 'Mayorist' is deleted too.
            _lVal.Add(new Clases.DB.QueryParams("@Modulo", "MAYORIST", SqlDbType.NVarChar));

            // The same @Modulo list serves both common-database deletes: the module's rows in PRGS
            // and its own row in MODULOS.
            _cSql = "DELETE FROM " + Clases.DB.SQLDatabaseReal(_cDataBaseComunesDestino, "PRGS") + " WHERE UPPER(modulo) = @Modulo;";
            _EjecutarConsultaParams(_cSql, "Error al eliminiar de la tabla PRGS", _lVal);
            _cSql = "DELETE FROM " + Clases.DB.SQLDatabaseReal(_cDataBaseComunesDestino, "MODULOS") + " WHERE UPPER(nombre) = @Modulo;";
            _EjecutarConsultaParams(_cSql, "Error al eliminiar de la tabla MODULOS", _lVal);

            // A fresh list carries the second value for the per-year deletes.
            _lVal = new List<Clases.DB.QueryParams>();
            _lVal.Add(new Clases.DB.QueryParams("@Modulo", "COMUNIDAD", SqlDbType.NVarChar));

            // Repeats the MENUS and PROGRAMS deletes in every fiscal-year database of the group.
            // Each database name is trimmed before the qualified table name is built.
            foreach (KeyValuePair<string, Clases.InfoBd> _oEjer in _oInfoGrupo._dicEjer)
            {
                _cDataBaseEjercicio = _oEjer.Value._bd.Trim();

                _cSql = "DELETE FROM " + Clases.DB.SQLDatabaseReal(_cDataBaseEjercicio, "MENUS") + " WHERE UPPER(modulo) = @Modulo;";
                _EjecutarConsultaParams(_cSql, "Error al eliminiar de la tabla MENUS", _lVal);
                _cSql = "DELETE FROM " + Clases.DB.SQLDatabaseReal(_cDataBaseEjercicio, "PROGRAMS") + " WHERE UPPER(nombre) = @Modulo;";
                _EjecutarConsultaParams(_cSql, "Error al eliminiar de la tabla PROGRAMS", _lVal);
            }

            return true;
        }

        private bool EliminarModulosSDI()
        {
            DataTable _dt = new DataTable();
            // Matches exact names only, unlike the UPPER comparisons in DiscontinuarComunidadSage.
            // The values are quoted through SQLString rather than passed as parameters.
            Clases.DB.SQLExec("SELECT * FROM " + Clases.DB.SQLDatabaseReal(_cDataBaseComunesDestino, "MODULOS") + " WHERE nombre = " + Clases.DB.SQLString("ECOMMERCE") + " OR nombre = " + Clases.DB.SQLString("PREVENTA"), ref _dt);
            // Guards against a null table as well as an empty result. With no matching rows,
            // nothing is changed.
            if (_dt != null && _dt.Rows.Count > 0)
            {
                foreach (DataRow _dr in _dt.Rows)
                {
                    // Trimmed name, later lower-cased for the addon keys; for example, 'ECOMMERCE
                    // ' becomes 'ecommerce'.
                    var _cModulo = Convert.ToString(_dr["nombre"]).Trim();
                    var _cConex = Convert.ToString(_dr["nom_conex"]).Trim();
                    // Deletes using the untrimmed value read from the row.
                    Clases.DB.SQLExec("DELETE FROM " + Clases.DB.SQLDatabaseReal(_cDataBaseComunesDestino, "MODULOS") + " WHERE nombre = " + Clases.DB.SQLString(_dr["nombre"]));
                    // Passes the row's trimmed nom_conex value to _DBRemove, over a new connection
                    // built from Clases.DB.Conexion.
                    Clases.DB._DBRemove(new SqlConnection(Clases.DB.Conexion), Convert.ToString(_cConex).Trim());
                    foreach (GrupoDetalle _oDet in Params._GruposDetalle)
                    {
                        //Eliminamos el ECOMMERCE y el PREVENTA de la lista de grupos
                        if (_oDet._comunes == _cDataBaseComunesDestino && (_oDet._dicAddons.ContainsKey(_cModulo.ToLower()) && _oDet._addons.ContainsKey(_cModulo.ToLower())))
                        {
                            _oDet._dicAddons.Remove(_cModulo.ToLower());
                            _oDet._addons.Remove(_cModulo.ToLower());
                            _oDet._numaddons -= 1;
                        }
                    }
                }
            }
            return true;
        }

        #endregion
    }
}
