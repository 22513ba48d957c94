/*
 * Supplies bindable lists for a communication-status view, and only _source is ever filled with
 * branch records. Instance lazily creates one shared object whose constructor calls _Load. _Load
 * returns at once outside an executable run. Otherwise it reads the TIPOOFFLINE variable and, when
 * that equals CENTRAL, loads branches through a unit of work that is disposed after the call.
 */
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using System.ComponentModel;
using gardenix.offline.DataAccess.UnitOfWork;
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Repository;

namespace gardenix.offline.Negocio.Clases
{
    public class EstadoComunicaBizRule
    {

        private static EstadoComunicaBizRule _instance;

        public BindingList<SucursalesDto> _source = new BindingList<SucursalesDto>();

        public BindingList<SucurletDto> _sourceSeries = new BindingList<SucurletDto>();

        public BindingList<SucuralmDto> _sourceAlmacenes = new BindingList<SucuralmDto>();

        public BindingList<SucurcajaDto> _sourceCajas = new BindingList<SucurcajaDto>();

        public EstadoComunicaBizRule()
        {
            _Load();
        }

        public static EstadoComunicaBizRule Instance
        {
            get
            {
                // The lazy check takes no lock, and the constructor is public, so other instances
                // besides the shared one can exist.
                if (_instance == null)
                {
                    _instance = new EstadoComunicaBizRule();
                }
                return _instance;
            }
        }

        public bool _Save()
        {
            return true;
        }

        public bool _Delete()
        {
            return true;
        }

        /// <summary>
        /// Removes the row at index from _source and always returns true; a negative index removes
        /// nothing. A call with no argument binds to the parameterless _Delete instead of this one.
        /// </summary>
        public bool _Delete(int index = -1)
        {
            bool bRe = true;
            string sKey = string.Empty;

            if (index >= 0)
            {
                sKey = _source[index].CODIGO;
                _source.RemoveAt(index);
            }
            return bRe;
        }

        public void _Load()
        {
            if (!EW_GLOBAL._EsEjecutable)
            {
                return;
            }
            string confpais = DependencyInjector.Instance.Retrieve<OfflineConfig>().GetValorVariable(EnumVariables.TIPOOFFLINE, 0);
            if (confpais == "CENTRAL")
            {
                using (IOfflineUnitOfWork Unit = DependencyInjector.Instance.Retrieve<IOfflineUnitOfWork>())
                {
                    // Assigns a new list rather than refilling the old one, so controls bound to
                    // the earlier _source instance do not see the loaded rows.
                    _source = new BindingList<SucursalesDto>(Unit.SucursalesRepository.GetSucursales());
                }
            }
        }
    }
}
