/*
 * Extends the payment-method maintenance for offline work. After a successful load, and only when
 * the TPV module is active, it asks the base class to apply offline read-only rules for the
 * record's code against the CTRL_FCOB control table. On delete of an existing record, in the
 * Before phase and when the control condition for idTabrel holds, it may queue a network delete of
 * the record and then removes its control-table entry. Each override runs the base implementation
 * first and then acts by phase (_eBeforeAfter). The maintenance object must be set through the
 * two-argument constructor first, because both overrides cast it to FormasCobro.
 */
using brinoria.@global;
using brinoria.interficies;
using brinoria.tpv;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlClient;
using System.Xml.XPath;

/// <summary>
/// Extensión del mantenimiento de Forma de Cobro
/// </summary>
namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtFormasCobro : ManteExtGenerico
    {
        /// <summary>
        /// Filled from _Mante on the first delete of an existing record and reused by later
        /// deletes.
        /// </summary>
        private brinoria.tpv.FormasCobro oFormaCobro;
        private readonly bool bTPVExtra;

        /// <inheritdoc/>
        public ManteExtFormasCobro(brinoria.interficies.IMante _mantePrincipal, DataAccess.IManteExtGenericoDA manteExtGenericoDA) : this(manteExtGenericoDA)
        {
            // The chained constructor has already run at this point, so the base class is built
            // before _Mante is assigned.
            this._Mante = _mantePrincipal;
        }

        /// <summary>
        /// Tabla control
        /// </summary>
        readonly string tablaExtendida = "CTRL_FCOB";

        /// <summary>
        /// IdTabrel del mantenimiento
        /// </summary>
        readonly int idTabrel = 92; // FORMAS COBRO            

        /// <inheritdoc/>        
        public ManteExtFormasCobro(DataAccess.IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        {
            // The module check runs once per instance, and its result gates the read-only logic in
            // _Load.
            bTPVExtra = EW_GLOBAL._ModuloActivo("TPV");
        }

        public override bool _Load()
        {
            var result = base._Load();
            // Read-only rules apply only after a successful load, in the After phase, with TPV
            // active.
            if (result && _eBeforeAfter == TipoExecute.After && bTPVExtra)
            {
                var condicionesBBDD = new Dictionary<string, string>
                {
                    { "codigo", _manteExtGenericoDA.SQLString(((brinoria.tpv.FormasCobro)_Mante)._Codigo) },
                };               
                SoloLecturaOffline(new List<string> { _manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, condicionesBBDD);                
            }
            return result;
        }
        public override bool _Delete()
        {
            var result = true;
            // Records still being created (EntrandoNuevo, EsperandoCodigo) skip the base delete
            // and all control handling.
            if (((brinoria.ewbase.ewMante)_Mante)._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo
                && ((brinoria.ewbase.ewMante)_Mante)._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (oFormaCobro == null)
                {
                    oFormaCobro = (brinoria.tpv.FormasCobro)_Mante;
                }
                result = base._Delete();
                if (!string.IsNullOrEmpty(oFormaCobro._Codigo))
                {                    
                    if (_eBeforeAfter == TipoExecute.Before && _offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        // When the control table reports this code, a delete for the
                        // MANTENIMIENTOS group is queued on the record's database and table,
                        // filtered on codigo with the code quoted by SQLString.
                        if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, oFormaCobro._Codigo, "", "", ""))
                        {
                            _offlineConfig.InsertDeleteNet("MANTENIMIENTOS", oFormaCobro._DataBase, oFormaCobro._Tabla, 1, cEjercicio, " where codigo = " +
                                    _manteExtGenericoDA.SQLString(oFormaCobro._Codigo));
                        }
                        // The control entry is removed whether or not a network delete was queued.
                        _offlineConfig.DeleteTablaControlManten(tablaExtendida, oFormaCobro._Codigo, "codigo", "", "", "");                        
                    }                    
                    return result;
                }
            }
            // Records still being created and records with an empty code end here with true.
            return true;
        }
    }
}
