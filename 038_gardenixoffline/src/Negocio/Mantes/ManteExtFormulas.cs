/*
 * Extends formula maintenance for offline work. After a successful load it applies read-only rules
 * keyed by company and article. When an editable record is being edited under the control
 * condition, it runs deletion control and, if that sets bControlBorrados, records the line numbers
 * present at load. After a save, GestionarLineasBorradas compares that record with the current
 * lines and queues one network delete for each line that is gone. On delete in the Before phase it
 * may queue a delete of the whole formula and then removes its control entry. listaLineasFormula
 * links _Load to _Save, so removed lines are found only if a load of the record came first.
 */
using CallaBex.S50.Addons;
using CallaBex.S50.DataAccess;
using brinoria.ewbase;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

/// <summary>
/// Extensión del mantenimiento de Fórmulas
/// </summary>
namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtFormulas : ManteExtGenerico
    {
        /// <inheritdoc/>
        public ManteExtFormulas(brinoria.interficies.IMante _mantePrincipal, DataAccess.IManteExtGenericoDA manteExtGenericoDA) : this(manteExtGenericoDA)
        {
            this._Mante = _mantePrincipal;

            dynamic addonLotes = AddonsController.Instance.AddonsManager.GetAddon("LOTES");
            if (addonLotes != null && addonLotes._Assembly != null)
            {
            }
        }

        /// <summary>
        /// Tabla control
        /// </summary>
        readonly string tablaExtendida = "CTRL_FORMU";

        /// <summary>
        /// IdTabrel del mantenimiento
        /// </summary>
        readonly int idTabrel = 267; // FORMULAS
                 

        /// <summary>
        /// Lista de las líneas iniciales en la conexión local
        /// </summary>
        BindingList<int> listaLineasFormula = new BindingList<int>();
        /// <inheritdoc/>        
        public ManteExtFormulas(DataAccess.IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        {

        }

        public override bool _Load()
        {
            var result = base._Load();
            if (result && _eBeforeAfter == TipoExecute.After)
            {
                var condicionesBBDD = new Dictionary<string, string>
                {
                    { "empresa", _manteExtGenericoDA.SQLString(((brinoria.interficies.IFormula)_Mante)._Empresa) },
                    { "articulo", _manteExtGenericoDA.SQLString(((brinoria.interficies.IFormula)_Mante)._Articulo) },
                };
                SoloLecturaOffline(new List<string> { _manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, condicionesBBDD);

                // This runs after SoloLecturaOffline and skips records flagged read-only, so line
                // tracking applies only to existing formulas open for editing.
                if (((brinoria.interficies.IFormula)_Mante)._Estado == ewMante._EstadosMantenimiento.EditandoRegistro && !bSoloLectura)
                {
                    if (_offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        // The same idTabrel and company/article conditions as the read-only check
                        // decide whether deletion control is enabled.
                        ControlBorradosOffline(new List<string> { _manteExtGenericoDA.SQLString(idTabrel) }, tablaExtendida, condicionesBBDD);
                        if (bControlBorrados)
                        {
                            listaLineasFormula.Clear();
                            // Lines are read through dynamic, and each item's _Linia gives its
                            // line number.
                            foreach (var linea in ((dynamic)((brinoria.interficies.IFormula)_Mante).Lineas)._Items)
                            {
                                listaLineasFormula.Add(linea._Linia);
                            }
                        }
                    }
                }
            }
            return result;
        }
        public override bool _Save()
        {
            var result = base._Save();
            // In the Before phase the base result decides whether the save goes ahead.
            // Removed lines are handled only after the save, once the final lines are known.
            if (_eBeforeAfter == TipoExecute.Before)
            {
                return result;
            }
                        
            // Removed-line handling runs only in the After phase and only for formulas with an
            // article.
            if (!string.IsNullOrEmpty(((brinoria.interficies.IFormula)_Mante)._Articulo))
            {
                GestionarLineasBorradas();
            }           
            return result;
        }
        public override bool _Delete()
        {
            var result = true;
            if (((brinoria.ewbase.ewMante)_Mante)._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo
                && ((brinoria.ewbase.ewMante)_Mante)._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo)
            {                
                result = base._Delete();
                if (!string.IsNullOrEmpty(((brinoria.interficies.IFormula)_Mante)._Articulo))
                {
                    if (_eBeforeAfter == TipoExecute.Before && _offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        var condicionesBBDD = new Dictionary<string, string>
                        {
                            { "empresa", ((brinoria.interficies.IFormula)_Mante)._Empresa },
                            { "articulo", ((brinoria.interficies.IFormula)_Mante)._Articulo },
                        };
                        // When the control table matches company and article, a delete for the
                        // ARTICULO group is queued on the formula's table, filtered on empresa and
                        // on formula equal to the article.
                        if (_offlineConfig.RevisarTablaControl(tablaExtendida, condicionesBBDD))
                        {
                            _offlineConfig.InsertDeleteNet("ARTICULO", ((brinoria.interficies.IFormula)_Mante)._DataBase, ((brinoria.interficies.IFormula)_Mante)._Tabla, 1, cEjercicio, " where empresa = " +
                                _manteExtGenericoDA.SQLString(((brinoria.interficies.IFormula)_Mante)._Empresa) +
                                " AND formula = " + _manteExtGenericoDA.SQLString(((brinoria.interficies.IFormula)_Mante)._Articulo));
                        }
                        // The control entry for this article and company is removed whether or not
                        // a delete was queued.
                        _offlineConfig.DeleteTablaControlManten(tablaExtendida, ((brinoria.interficies.IFormula)_Mante)._Articulo, "articulo", "", "empresa", ((brinoria.interficies.IFormula)_Mante)._Empresa);
                    }
                    return result;
                }
            }
            // Records still being created and formulas without an article end here with true.
            return true;
        }

        /// <summary>
        /// Registra el borrado de las líneas de la fórmula que ya no existen
        /// </summary>
        private void GestionarLineasBorradas()
        {
            var listaFinalLineas = GetLineasFinales();
            // bControlBorrados comes from the last _Load, and when it is off nothing is queued.
            if (bControlBorrados)
            {
                var tablaBorrado = "ARTICULO";
                var randomId = _offlineConfig.GenerarRandomId();
                var orden = _offlineConfig.GetNewOrdenDeleteNet(tablaBorrado);
                foreach (int item in listaLineasFormula)
                {
                    if (!listaFinalLineas.Contains(item))
                    {
                        var condicion = string.Format(" WHERE empresa = {0} AND linia = {1} AND formula = {2}",
                            _manteExtGenericoDA.SQLString(((brinoria.interficies.IFormula)_Mante)._Empresa),
                            item,
                            _manteExtGenericoDA.SQLString(((brinoria.interficies.IFormula)_Mante)._Articulo));
                        // Each delete targets D_FORMUL under LOTES with a condition on company,
                        // line number and article as formula.
                        _offlineConfig.InsertDeleteNet(randomId, tablaBorrado, "LOTES", "D_FORMUL", 0, orden, cEjercicio, condicion);
                        // Incrementing gives each queued delete its own rising order within the
                        // batch.
                        orden += 1;
                    }
                }
            }

        }        

        /// <summary>
        /// Reads the current line numbers the same way _Load does, so the two lists can be compared
        /// number by number.
        /// </summary>
        private List<int> GetLineasFinales()
        {
            var lista = new List<int>();
            foreach (var linea in ((dynamic)((brinoria.interficies.IFormula)_Mante).Lineas)._Items)
            {
                lista.Add(linea._Linia);
            }
            return lista;
        }
    }
}
