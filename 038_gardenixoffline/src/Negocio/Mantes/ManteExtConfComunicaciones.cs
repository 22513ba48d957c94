/*
 * Extends the maintenance of a ConfComOffline record held in _Mante. Loading adds nothing to the
 * base load. Deleting a stored record runs the base delete and then, in the After phase, calls
 * InsertDeleteNet for MULTCONF matching on idconf. No control condition or control-table check
 * applies.
 */
using gardenix.offline.DataAccess;
using brinoria.interficies;
using brinoria.cliente;
using static brinoria.ewbase.ewMante;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtConfComunicaciones : ManteExtGenerico
    {
        /// <summary>
        /// Set from _Mante on the first delete past the state check and reused afterwards.
        /// </summary>
        private ConfComOffline oConfCom;

        public ManteExtConfComunicaciones(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA) : this(manteExtGenericoDA)
        {
            this._Mante = _mantePrincipal;
        }

        public ManteExtConfComunicaciones(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        {

        }

        public override bool _Load()
        {
            return base._Load();
        }

        public override bool _Delete()
        {
            bool borrar = true;
            if (((ConfComOffline)this._Mante)._Estado != _EstadosMantenimiento.EntrandoNuevo && ((ConfComOffline)this._Mante)._Estado != _EstadosMantenimiento.EsperandoCodigo)
            {
                if (oConfCom == null)
                {
                    oConfCom = (ConfComOffline)this._Mante;
                }

                borrar = base._Delete();

                // The code only gates the call and the return of the base result; the filter uses
                // _IdConf instead.
                if (!string.IsNullOrEmpty(oConfCom._Codigo))
                {
                    if (_eBeforeAfter == TipoExecute.After)
                    {
                            // _IdConf is placed by string.Format without SQLString, so an IdConf
                            // of 7 gives " WHERE idconf = 7".
                            _offlineConfig.InsertDeleteNet("MULTCONF", oConfCom._DataBase, oConfCom._Tabla, 1, this.cEjercicio, string.Format(" WHERE idconf = {0}", oConfCom._IdConf));
                    }
                    return borrar;
                }
            }
            return true;
        }
    }
}
