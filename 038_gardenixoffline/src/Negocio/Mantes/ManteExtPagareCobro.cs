/*
 * Recalculates the offline client risk around deletes and saves of PagareCobro records. In the
 * After phase, both _Delete and _Save call _RecalcularRiesgoClienteOffline with the record's
 * company and client before delegating to the base method. The base result is returned unchanged
 * in both phases.
 */
using brinoria.cliente;
using brinoria.interficies;
using gardenix.offline.DataAccess;
using brinoria.contabilidad;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtPagareCobro : ManteExtGenerico
    {
        public ManteExtPagareCobro(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA)
            : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }


        public ManteExtPagareCobro(IManteExtGenericoDA manteExtGenericoDA)
            : base(manteExtGenericoDA)
        {

        }

        public override bool _Delete()
        {
            // The recalculation uses the company and client of the record still attached, and
            // happens before base._Delete is called.
            if (_eBeforeAfter == TipoExecute.After)
            {
                _offlineConfig._RecalcularRiesgoClienteOffline(((PagareCobro)this._Mante)._Empresa, ((PagareCobro)this._Mante)._Cliente);

            }

            bool _Esdelete = base._Delete();

            return _Esdelete;
        }

        public override bool _Save()
        {
            // The recalculation runs only in the After phase; the Before phase goes straight to
            // base._Save.
            if (_eBeforeAfter == TipoExecute.After)
            {
                _offlineConfig._RecalcularRiesgoClienteOffline(((PagareCobro)this._Mante)._Empresa, ((PagareCobro)this._Mante)._Cliente);

            }

            bool _Esalta = base._Save();

            return _Esalta;
        }
    }
}
