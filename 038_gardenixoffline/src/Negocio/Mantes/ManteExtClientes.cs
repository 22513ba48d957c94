/*
 * Extends the client maintenance so that offline changes are tracked in the CTRL_CLI control table
 * and the client's offline risk is recomputed. Load passes the client's control entry to
 * SoloLecturaOffline and keeps a reference to the client's deliveries. Save prepares initial
 * records in its Before phase; in its After phase it checks detail deletions, runs the base save
 * and recalculates risk. Delete queues a net delete and clears the control row in its Before
 * phase. Save and Delete skip records that are still being entered or waiting for a code.
 */
using gardenix.offline.DataAccess;
using gardenix.offline.Negocio.Clases;
using brinoria.cliente;
using brinoria.empresa;
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;

using System;
using System.Collections.Generic;


namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtClientes : ManteExtGenerico, IModuloLimiteCredito, IDisposable
    {
        /// <summary>
        /// Binds to a running maintenance, which must be a Cliente or the cast throws, and builds
        /// its ConfManteClientes at once.
        /// </summary>
        public ManteExtClientes(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA) : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
            oCliente = (Cliente)_Mante;
            cnf = new ConfManteClientes(oCliente);
        }

        private readonly string tablaExtendida = "CTRL_CLI";
        readonly int idTabrel = 47;
        /// <summary>
        /// True when the OFFLINE module is active and wl_TipoOffline is false; evaluated once, when
        /// the instance is created.
        /// </summary>
        readonly bool _lEsSucursalOffline = Convert.ToBoolean(EW_GLOBAL._ModuloActivo("OFFLINE")) && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_TipoOffline"));

        private Cliente oCliente;
        private ConfManteClientes cnf;
        /// <summary>
        /// Starts as an empty EntregasCliente and is replaced by the client's own deliveries
        /// relation once a code is loaded; Dispose drops it.
        /// </summary>
        private Cliente.EntregasCliente detalle = new Cliente.EntregasCliente();
        public ManteExtClientes(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        {
        }

        public override bool _Load()
        {
            var lResult = base._Load();
            if (lResult && _eBeforeAfter == TipoExecute.After)
            {
                var dictionaryCondiciones = new Dictionary<string, string>
                {
                    { "ejercicio", _manteExtGenericoDA.SQLString(cEjercicio) },
                    { "codigo", _manteExtGenericoDA.SQLString(_Mante._Codigo) }
                };
                var idTabrel_ = new List<string> { _manteExtGenericoDA.SQLString(idTabrel) };
                SoloLecturaOffline(idTabrel_, tablaExtendida, dictionaryCondiciones);
            }

            //Importar Clientes
            if (!string.IsNullOrEmpty(_Mante._Codigo))
            {
                // Runs in both phases, and even when the base load failed, as long as the
                // maintenance has a code.
                detalle = ((Cliente)_Mante)._TRelEntregas;
            }

            return lResult;
        }

        /// <summary>
        /// Returns true unless the base save fails in the After phase. The base save is never
        /// called in the Before phase, nor for records that are new, waiting for a code or without
        /// a record.
        /// </summary>
        public override bool _Save()
        {
            var lResultSaveData = true;

            #region if para cuando Estado Eliminar o Eliminar Previo Limpiar Conexiones OFfline state none...
            if (((brinoria.ewbase.ewMante)_Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo
                && ((brinoria.ewbase.ewMante)_Mante)._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo
                && ((brinoria.ewbase.ewMante)_Mante)._Estado != ewMante._EstadosMantenimiento.SinRegistro)
            {
                if (oCliente is null)
                {
                    oCliente = (Cliente)_Mante;
                    cnf = new ConfManteClientes(oCliente);
                }

                if (_eBeforeAfter == TipoExecute.Before)
                {
                    //ACONDICIONA LOS valores VACÍOs por SPACIO
                    cnf.RegistrosIniciales();
                }


                if (_eBeforeAfter == TipoExecute.After)
                {
                    //más comprobaciones para la eliminación
                    cnf.ComprobacionesEliminacionDetalles();
                    // The base save runs only after ComprobacionesEliminacionDetalles. Risk is
                    // then recomputed for the current company and client, whatever the save
                    // returned.
                    lResultSaveData = base._Save();
                    _offlineConfig._RecalcularRiesgoClienteOffline(EW_GLOBAL._GetVariable("wc_empresa").ToString(), oCliente._Codigo);
                }

            }
            #endregion
            return lResultSaveData;
        }

        /// <summary>
        /// After the state check and the base delete, the Before phase uses the CTRL_CLI row to
        /// queue a net delete of CLIENTES and then removes that row. Risk is recalculated in every
        /// Before phase with a code, even when id 47 fails CondicionControlMantenimiento.
        /// </summary>
        public override bool _Delete()
        {
            var lResult = true;
            #region if para cuando Estado Eliminar o Eliminar Previo Limpiar Conexiones OFfline state none...
            if (((brinoria.ewbase.ewMante)_Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && ((brinoria.ewbase.ewMante)_Mante)._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (oCliente is null)
                {
                    oCliente = (Cliente)_Mante;
                }
                lResult = base._Delete();
                if (!string.IsNullOrEmpty(oCliente._Codigo))
                {
                    #region controlar borrado

                    if (_eBeforeAfter == TipoExecute.Before)
                    {
                        if (_offlineConfig.CondicionControlMantenimiento(idTabrel))
                        {
                            //VERIFICAR SI YA EXISTIA ANTES DE LA ELIMINACIÓN
                            //EN CASO AFIRMATIVO, DEBEREMOS ENVIARLO Y ESTABLECERLO COMO BORRADO.
                            //EN CASO NEGATIVO, RESULTA DEL TODO INRELEVANTE.

                            //Importar Clientes debemos borrar el Ctrl_Cli

                            #region elimina controles de borrado del cliente

                            if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, oCliente._Codigo, cEjercicio))
                            {
                                _offlineConfig.InsertDeleteNet("CLIENTES", oCliente._DataBase, oCliente._Tabla, 1, cEjercicio,
                                                               " Where codigo = " + _manteExtGenericoDA.SQLString(oCliente._Codigo));
                            }
                            _offlineConfig.DeleteTablaControlManten(tablaExtendida, oCliente._Codigo, "codigo", cEjercicio);
                            #endregion
                        }

                        _offlineConfig._RecalcularRiesgoClienteOffline(EW_GLOBAL._GetVariable("wc_empresa").ToString(), oCliente._Codigo);
                    }

                    #endregion controlar borrado
                    // Returns the base delete result; new, code-waiting or codeless records yield
                    // true instead.
                    return lResult;
                }
            }
            #endregion
            return true;
        }

        /// <summary>
        /// Returns null for any company, client or limit type passed in.
        /// </summary>
        public decimal? _CalcularTipoLimiteCredito(string tcEmpresa, string tcCliente, TipoLimiteCredito tipo)
        {
            return null;
        }

        /// <summary>
        /// Reads column tcCampo from RIESGO in the GESTION database for the row matching EMPRESA
        /// and CODIGO; a null result converts to 0.
        /// </summary>
        private decimal ObtenerDatosTablaRiesgo(string tcEmpresa, string tcCliente, string tcCampo)
        {
            string[] lakeys = { "EMPRESA", "CODIGO" };
            object[] lavalues = { tcEmpresa, tcCliente };
            return Convert.ToDecimal(_manteExtGenericoDA.SQLValor("RIESGO", lakeys, lavalues, tcCampo, "GESTION"));
        }

        #region ... Dispose ...
        /// <summary>
        /// The finalizer runs the same Dispose, which only clears a managed reference.
        /// </summary>
        ~ManteExtClientes()
        {
            Dispose();
        }

        private bool disposed = false;

        /// <summary>
        /// The disposed flag makes this idempotent: a second call returns at once.
        /// </summary>
        public void Dispose()
        {
            if (disposed)
            {
                return;
            }

            if (detalle != null)
            {
                detalle = null;
            }

            disposed = true;
        }
        #endregion
    }
}
