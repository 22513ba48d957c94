/*
 * Tracks the TUEFID ART_REG rows tied to a company so that rows which disappear between load and
 * save are logged for deletion. In the After phase, _Load snapshots the guid_id values for the
 * company code and creates a delete-net id. In the After phase, _Save reads the values again and
 * logs one ARTICULO delete-net entry for each guid that is gone. Both steps run only when the
 * company has the TUEFID addon.
 */
using gardenix.offline.DataAccess;
using brinoria.interficies;
using System.Collections.Generic;
using System.Data;
using empresa = brinoria.empresa;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtEmpresa_Offline : ManteExtGenerico
    {
        public ManteExtEmpresa_Offline(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA) 
            : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }
        /// <summary>
        /// Guid snapshot from the last load or save; _Save compares against it, so it must have
        /// been filled by _Load first.
        /// </summary>
        private List<string> lisArt_Reg = new List<string>();
        /// <summary>
        /// Shared by every entry this instance logs; it stays empty until a load with the addon has
        /// run.
        /// </summary>
        protected internal string _DeleteNetID = string.Empty;
        public ManteExtEmpresa_Offline(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        { }

        public override bool _Load()
        {
            bool load = base._Load();
            if (load && this._eBeforeAfter == TipoExecute.After)
            {
                // Without the addon, the snapshot stays empty, so a later save finds nothing to
                // log.
                if (((empresa.Empresa)_Mante)._Addons.ContainsKey("TUEFID"))
                {
                    lisArt_Reg = new List<string>();
                    _DeleteNetID = _offlineConfig.GenerarRandomId();
                    foreach (DataRow oRow in _offlineConfig.GetOriginals("TUEFID", "ART_REG", "guid_id", "empresa = " + _manteExtGenericoDA.SQLString(((empresa.Empresa)_Mante)._Codigo) + " ").Rows)
                    {
                        lisArt_Reg.Add(oRow["guid_id"].ToString());
                    }
                }
            }
            
            return load;
        }

        public override bool _Save()
        {
            bool bGuardado = base._Save();
            // In the Before phase the base result is dropped and true is returned.
            if (this._eBeforeAfter == TipoExecute.Before)
                return true;
            
            if (((empresa.Empresa)_Mante)._Addons.ContainsKey("TUEFID"))
            {
                List<string> lisArt_Reg_after = new List<string>();
                foreach (DataRow oRow in _offlineConfig.GetOriginals("TUEFID", "ART_REG", "guid_id", "empresa = " + _manteExtGenericoDA.SQLString(((empresa.Empresa)_Mante)._Codigo) + " ").Rows)
                {
                    lisArt_Reg_after.Add(oRow["guid_id"].ToString());
                }
                // Orders rise per logged guid. For example, if this returns 5 and two guids
                // vanished, they are logged with 5 and 6.
                int orden = _offlineConfig.GetNewOrdenDeleteNet("ARTICULO");
                foreach (string sGuid in lisArt_Reg)
                {
                    if (!lisArt_Reg_after.Contains(sGuid))
                    {
                        var sWhere = " Where guid_id = " + _manteExtGenericoDA.SQLString(sGuid) + " ";
                        _offlineConfig.InsertDeleteNet(_DeleteNetID, "ARTICULO", "TUEFID", "ART_REG", 0, orden, cEjercicio, sWhere);
                        orden++;
                    }
                }
                // Replacing the snapshot stops a second save from logging the same guids again.
                lisArt_Reg = lisArt_Reg_after;
            }
            return bGuardado;
        }
    }
}
