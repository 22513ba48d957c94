/*
 * Extends the series maintenance (Letras) for offline use, with the CTRL_LET control table and id
 * 104. Load passes the series' control entry, keyed by code only, to SoloLecturaOffline. Delete
 * refuses any series still assigned to a sucursal in SucurLet. Otherwise it removes the series'
 * SucurLet rows and runs the base delete, and in the Before phase it queues a net delete and
 * clears the control row.
 */
using gardenix.offline.DataAccess;
using gardenix.offline.Negocio.Mantes;
using brinoria.docsven;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.interficies;
using System.Collections.Generic;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtSerieoffline : ManteExtGenerico
    {
        public ManteExtSerieoffline(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA) : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }

        private readonly string tablaExtendida = "CTRL_LET";
        readonly int idTabrel = 104;
        private readonly ewMante mantePrincipal;
        private Letras oLetra;
        public articulosOffline ManteTRelarticulos;

        public ManteExtSerieoffline(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        {

        }
        public ManteExtSerieoffline(FormMante toForm, IManteExtGenericoDA manteExtGenericoDA) : this(manteExtGenericoDA)
        {
            mantePrincipal = toForm._ewMante;
        }
        public override bool _Load()
        {
            var lResult = base._Load();
            if (lResult && _eBeforeAfter == TipoExecute.After)
            {
                // The conditions hold only the code, with no exercise.
                var dictionaryCondiciones = new Dictionary<string, string>
                {
                    { "codigo", _manteExtGenericoDA.SQLString(_Mante._Codigo) }
                };
                var idTabrel_ = new List<string> { _manteExtGenericoDA.SQLString(idTabrel) };
                SoloLecturaOffline(idTabrel_, tablaExtendida, dictionaryCondiciones);

            }
            return lResult;
        }
        public override bool _Delete()
        {

            // The refusal happens in both phases and returns false each time; the user message is
            // set only in the Before phase.
            if (_manteExtGenericoDA.ExisteEnSucurLet(_Mante._Codigo))
            {
                if (_eBeforeAfter == TipoExecute.Before)
                {
                    _Error_Message = "No se puede eliminar la serie porque está incluida en configuración de una sucursal, si quiere eliminar la serie debe desasignar la serie en la sucursal correspondiente";
                }
                return false;
            }
            // Reached only when no SucurLet row references the code. It runs before the state
            // check, so it also runs for new records.
            var deleteData = _manteExtGenericoDA.DeleteFromSucurLet(_Mante._Codigo);

            var lResult = deleteData;
            // For new or code-waiting records, and for an empty code, the method returns true
            // whatever DeleteFromSucurLet returned.
            if (((brinoria.ewbase.ewMante)_Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && ((brinoria.ewbase.ewMante)_Mante)._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (oLetra is null)
                {
                    oLetra = (Letras)_Mante;
                }
                lResult = base._Delete();
                if (!string.IsNullOrEmpty(oLetra._Codigo))
                {
                    #region controlar borrado
                    if (lResult && _eBeforeAfter == TipoExecute.Before && _offlineConfig.CondicionControlMantenimiento(idTabrel))
                    {
                        // The control-table lookup and removal pass empty strings for the extra
                        // key arguments, while the queued net delete still carries cEjercicio.
                        if (_offlineConfig.RevisarTablaControlManten(tablaExtendida, oLetra._Codigo, "", "", ""))
                        {
                            _offlineConfig.InsertDeleteNet("MANTENIMIENTOS", oLetra._DataBase, oLetra._Tabla, 1, cEjercicio,
                                                           " where codigo = " + _manteExtGenericoDA.SQLString(oLetra._Codigo));
                        }
                        _offlineConfig.DeleteTablaControlManten(tablaExtendida, oLetra._Codigo, "codigo", "", "", "");
                    }
                    #endregion controlar borrado
                    return lResult;
                }
            }
            return true;
        }
    }
}
