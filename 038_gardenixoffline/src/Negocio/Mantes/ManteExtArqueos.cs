/*
 * Hooks the undo of an ArqueoTpv (_DesArquear) to keep offline control data in step. In the Before
 * phase it records the reposiciones and retiros affected by the arqueo number for the current
 * company. In the After phase it passes those maps back to the data-access layer, clears them, and
 * runs the private _Delete. _Delete queues a delete for the TPV ARQUEOS table when CTRL_ARQUE
 * holds the document, then removes its control row. The maps carry state between the phases, so
 * Before must run first. Two public helpers expose the control-table check and the priority
 * condition for relation 131.
 */
using gardenix.offline.DataAccess;
using gardenix.offline.Negocio.Clases;
using brinoria.@global;
using brinoria.interficies;
using brinoria.tpv;
using System;
using System.Collections.Generic;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtArqueos : brinoria.ewbase._ExtensionArqueoTpv
    {
        private IExtensionArqueosDA _extensionArqueosDA = null;
        private readonly string tablaExtendida = "CTRL_ARQUE";
        private readonly int idTabrel = 131;
        /// <summary>
        /// Exercise and company are read from global variables once, when the instance is built.
        /// </summary>
        private readonly string cEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        private readonly string cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        private OfflineConfig _offlineConfig = brinoria.@global.DependencyInjection.DependencyInjector.Instance.Retrieve<OfflineConfig>();
        /// <summary>
        /// Filled in the Before phase of _DesArquear and emptied in the After phase.
        /// </summary>
        private Dictionary<string, string> reposicionesOriginales = new Dictionary<string, string>();
        private Dictionary<string, string> retirosOriginales = new Dictionary<string, string>();

        /// <summary>
        /// Leaves _extensionArqueosDA null, so _DesArquear needs the other constructor.
        /// </summary>
        public ManteExtArqueos(){}
        
        public ManteExtArqueos(IExtensionArqueosDA extensionArqueosDA)
        {
            _extensionArqueosDA = extensionArqueosDA;
        }

        /// <summary>
        /// Runs only from the After phase of _DesArquear. It always returns true.
        /// </summary>
        private bool _Delete()
        {
            string clave = "TPVCONARQUEO";
            Dictionary<string, object> filtros = new Dictionary<string, object>
            {
                { "empresa", cEmpresa },
                { "ejercicio", cEjercicio },
                { "numero", ((ArqueoTpv)this._Documento)._Numero }
            };

            if (_offlineConfig.RevisarTablaControl(tablaExtendida, filtros))
            {
                // Empresa and ejercicio pass through SQLString, while numero is inserted into the
                // string as it stands.
                string whereParams = String.Format(" where empresa = {0} and ejercicio = {1} and numero = {2}",
                    _offlineConfig.SQLString(cEmpresa),
                    _offlineConfig.SQLString(cEjercicio),
                    ((ArqueoTpv)this._Documento)._Numero);
                _offlineConfig.InsertDeleteNet(clave, "TPV", "ARQUEOS", 2, cEjercicio, whereParams);
            }

            List<OfflineConfig.CamposFiltro> filtrosControl = new List<OfflineConfig.CamposFiltro>()
            {
                new OfflineConfig.CamposFiltro(){campo = "empresa", valor = cEmpresa },
                new OfflineConfig.CamposFiltro(){campo = "ejercicio", valor = cEjercicio },
                new OfflineConfig.CamposFiltro(){campo = "numero", valor = ((ArqueoTpv)this._Documento)._Numero}
            };

            // The control row is removed whether or not RevisarTablaControl found it.
            _offlineConfig.DeleteTablaControlManten(tablaExtendida, filtrosControl);

            return true;
        }

        /// <summary>
        /// Asks the control table about the given filters; the caller chooses the filters.
        /// </summary>
        public bool _Validar_Solo_Lectura(Dictionary<string, object> filtros)
        {
            return _offlineConfig.RevisarTablaControl(tablaExtendida, filtros);
        }
        /// <summary>
        /// Asks the document-priority condition for relation 131, with the id passed through
        /// SQLString.
        /// </summary>
        public bool _ControlBorrados()
        {
            return _offlineConfig.CondicionPrioridadDocumentos(new List<string> { _offlineConfig.SQLString(idTabrel) });
        }

        public override bool _DesArquear()
        {
            if (this._eBeforeAfter == TipoExecute.After)
            {
                // Hands back the maps captured before the undo, clears them so a later undo starts
                // empty, and only then removes the control data.
                _extensionArqueosDA.ActualizarControlReposiciones(this.reposicionesOriginales);
                _extensionArqueosDA.ActualizarControlRetiros(this.retirosOriginales);
                this.reposicionesOriginales.Clear();
                this.retirosOriginales.Clear();
                _Delete();
            }
            else
            {
                // Runs before the undo, while the affected reposiciones and retiros can still be
                // found by arqueo number.
                reposicionesOriginales = _extensionArqueosDA.GetReposicionesAfectadas(((ArqueoTpv)this._Documento)._Numero, cEmpresa);
                retirosOriginales = _extensionArqueosDA.GetRetirosAfectados(((ArqueoTpv)this._Documento)._Numero, cEmpresa);
            }
            return true;
        }
    }
}
