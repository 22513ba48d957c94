/*
 * Holds the excluded-company settings and moves them between the variable store and the empexclu
 * table. _Load reads the role-specific flags chosen by the TIPOOFFLINE variable, fills source from
 * the repository and keeps a separate copy in sourceLast. Edits happen on source, and _Delete
 * removes rows from it in memory only. _Save writes the flags back and replaces the whole table
 * with the companies in source. The constructor runs Init, which sets the _offlineConfig that both
 * _Load and _Save read.
 */
namespace gardenix.offline.Negocio.Clases
{
    using System.Collections.Generic;
    using System.Data;
    using gardenix.offline.DataAccess.Model;
    using gardenix.offline.DataAccess.UnitOfWork;
    using brinoria.@global.DependencyInjection;

    public class offlineEmpExcluBizRule
    {
        /// <summary>
        /// This is the shared instance created on first access to Instance; the public constructor
        /// still allows separate instances with their own state.
        /// </summary>
        static offlineEmpExcluBizRule _instance;
        public DataTable dt = new DataTable();
        public System.ComponentModel.BindingList<DataAccess.Dto.EmpexcluDto> source = new System.ComponentModel.BindingList<DataAccess.Dto.EmpexcluDto>();
        /// <summary>
        /// _Load fills this with new DTOs that copy each Empresa, so later edits to rows in source
        /// do not change it.
        /// </summary>
        public System.ComponentModel.BindingList<DataAccess.Dto.EmpexcluDto> sourceLast;
        string _Empresa = "";
        string _Nombre = "";
        bool _ArticuloSucursal = false;
        OfflineConfig _offlineConfig;
        bool _EnviarImagenes = false;
        bool _Delete_Cen_Mant = false;
        bool _Delete_Cen_Doc = false;
        bool _Delete_Suc_Mant = false;
        bool _Delete_Suc_Doc = false;

        public offlineEmpExcluBizRule()
        {
            Init();
        }

        public static offlineEmpExcluBizRule Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new offlineEmpExcluBizRule();
                }

                return _instance;
            }
        }


        public string Empresa
        {
            get { return _Empresa; }
            set { _Empresa = value; }
        }

        public string Nombre
        {
            get { return _Nombre; }
            set { _Nombre = value; }
        }


        public bool ArticuloSucursal
        {
            get
            {
                return this._ArticuloSucursal;
            }
            set
            {
                this._ArticuloSucursal = value;
            }
        }

        public bool EnviarImagenes
        {
            get
            {
                return this._EnviarImagenes;
            }
            set
            {
                this._EnviarImagenes = value;
            }
        }

        public bool Delete_Cen_Mant
        {
            get
            {
                return this._Delete_Cen_Mant;
            }
            set
            {
                this._Delete_Cen_Mant = value;
            }
        }
        public bool Delete_Cen_Doc
        {
            get
            {
                return this._Delete_Cen_Doc;
            }
            set
            {
                this._Delete_Cen_Doc = value;
            }
        }
        public bool Delete_Suc_Mant
        {
            get
            {
                return this._Delete_Suc_Mant;
            }
            set
            {
                this._Delete_Suc_Mant = value;
            }
        }
        public bool Delete_Suc_Doc
        {
            get
            {
                return this._Delete_Suc_Doc;
            }
            set
            {
                this._Delete_Suc_Doc = value;
            }
        }




        public void Init()
        {

            this._offlineConfig = DependencyInjector.Instance.Retrieve<OfflineConfig>();
        }

        /// <summary>
        /// Always returns true; failures from the configuration store or the repository surface as
        /// exceptions rather than as a false result.
        /// </summary>
        public bool _Save()
        {
            bool _ResultOk = true;

            //Si es central entonces guardo las lineas en la variable
            if (_offlineConfig.GetValorVariable(DataAccess.Repository.EnumVariables.TIPOOFFLINE, 0) == "CENTRAL")
            {
                // Only the flags that belong to the current role are written; when TIPOOFFLINE is
                // neither CENTRAL nor SUCURSAL, no flag is saved. Flags are stored as the text .T.
                // or .F. with type L.
                _offlineConfig.InsertOrUpdateVariable(DataAccess.Repository.EnumVariables.ENVIOARTICULOS, ArticuloSucursal ? ".T." : ".F.", "L", 0);
                _offlineConfig.InsertOrUpdateVariable(DataAccess.Repository.EnumVariables.DELETE_CEN_MANT, Delete_Cen_Mant ? ".T." : ".F.", "L", 0);
                _offlineConfig.InsertOrUpdateVariable(DataAccess.Repository.EnumVariables.DELETE_CEN_DOC, Delete_Cen_Doc ? ".T." : ".F.", "L", 0);
            }
            else if (_offlineConfig.GetValorVariable(DataAccess.Repository.EnumVariables.TIPOOFFLINE, 0) == "SUCURSAL")
            {
                _offlineConfig.InsertOrUpdateVariable(DataAccess.Repository.EnumVariables.ENVIARIMAGENES, EnviarImagenes ? ".T." : ".F.", "L", 0);
                _offlineConfig.InsertOrUpdateVariable(DataAccess.Repository.EnumVariables.DELETE_SUC_MANT, Delete_Suc_Mant ? ".T." : ".F.", "L", 0);
                _offlineConfig.InsertOrUpdateVariable(DataAccess.Repository.EnumVariables.DELETE_SUC_DOC, Delete_Suc_Doc ? ".T." : ".F.", "L", 0);
            }


            // When source is null the table is left untouched. Otherwise the table is cleared and
            // rebuilt from source in one unit of work, committed by SaveChanges, so a list with no
            // usable rows empties it.
            if (source != null)
            {
                using (var UW = DependencyInjector.Instance.Retrieve<IOfflineUnitOfWork>())
                {
                    UW.EmpexcluRepository.Clear();

                    List<empexclu> _listaEmpexclu = new List<empexclu>();
                    foreach (var item in source)
                    {
                        // Blank or whitespace-only company codes are dropped. Duplicates are not
                        // filtered and are inserted as many times as they appear.
                        if (!string.IsNullOrWhiteSpace(item.Empresa))
                        {

                            empexclu _item = new empexclu()
                            {
                                EMPRESA = item.Empresa
                            };

                            _listaEmpexclu.Add(_item);
                        }
                    }
                    UW.EmpexcluRepository.InsertRange(_listaEmpexclu);
                    UW.SaveChanges();
                }
            }
            return _ResultOk;

        }

        /// <summary>
        /// Removes the row from source only; nothing reaches the table until _Save. The default -1,
        /// or any negative index, does nothing, and an index past the end makes the BindingList
        /// indexer throw ArgumentOutOfRangeException. Always returns true.
        /// </summary>
        public bool _Delete(int index = -1)
        {
            bool _ResultOk = true;

            string _EmpresaName = string.Empty;
            if (index >= 0)
            {
                _EmpresaName = source[index].Empresa;
                source.RemoveAt(index);
            }
            return _ResultOk;
        }

        public bool _Load()
        {
            bool _ResultOk = true;

            //Si estamos en central cargamos el resto de variables
            if (_offlineConfig.GetValorVariable(DataAccess.Repository.EnumVariables.TIPOOFFLINE, 0) == "CENTRAL")
            {
                // Only the exact text .T. gives true; any other stored value gives false.
                this.ArticuloSucursal = _offlineConfig.GetValorVariable(DataAccess.Repository.EnumVariables.ENVIOARTICULOS, 0) == ".T." ? true : false;
                this.Delete_Cen_Mant = _offlineConfig.GetValorVariable(DataAccess.Repository.EnumVariables.DELETE_CEN_MANT, 0) == ".T." ? true : false;
                this.Delete_Cen_Doc = _offlineConfig.GetValorVariable(DataAccess.Repository.EnumVariables.DELETE_CEN_DOC, 0) == ".T." ? true : false;

            }
            if (_offlineConfig.GetValorVariable(DataAccess.Repository.EnumVariables.TIPOOFFLINE, 0) == "SUCURSAL")
            {
                this.EnviarImagenes = _offlineConfig.GetValorVariable(DataAccess.Repository.EnumVariables.ENVIARIMAGENES, 0) == ".T." ? true : false;
                this.Delete_Suc_Mant = _offlineConfig.GetValorVariable(DataAccess.Repository.EnumVariables.DELETE_SUC_MANT, 0) == ".T." ? true : false;
                this.Delete_Suc_Doc = _offlineConfig.GetValorVariable(DataAccess.Repository.EnumVariables.DELETE_SUC_DOC, 0) == ".T." ? true : false;
            }

            // Clearing notifies anything bound to the old list, and the field is then replaced by
            // a new instance, so bound consumers must read source again to see the loaded rows.
            if (source != null)
                source.Clear();

            using (var UW = DependencyInjector.Instance.Retrieve<IOfflineUnitOfWork>())
            {
                var lineas = UW.EmpexcluRepository.GetEmpresas();

                // The BindingList wraps the returned list rather than copying it, so additions and
                // removals made through source also change that list.
                source = new System.ComponentModel.BindingList<DataAccess.Dto.EmpexcluDto>(lineas);

                sourceLast = new System.ComponentModel.BindingList<DataAccess.Dto.EmpexcluDto>();
                foreach (var d in source)
                {
                    DataAccess.Dto.EmpexcluDto _EmpexcluDto = new DataAccess.Dto.EmpexcluDto();
                    _EmpexcluDto.Empresa = d.Empresa;
                    sourceLast.Add(_EmpexcluDto);
                }
            }
            return _ResultOk;
        }


    }
}
