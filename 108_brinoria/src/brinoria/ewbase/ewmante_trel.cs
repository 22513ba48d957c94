using Microsoft.VisualBasic;
using Newtonsoft.Json;
using brinoria.ewbase.DataAccess;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

#if !LIBRARY
#endif

namespace brinoria.ewbase
{
    public struct vv<T1, T2>
    {
        public vv(T1 t1, T2 t2)
        {
            Nueva = t1;
            Modificada = t2;
        }

        public T1 Nueva;
        public T2 Modificada;
    }

    public struct vw<T1, T2, T3, T4, T5>
    {
        public vw(T1 t1, T2 t2, T3 t3, T4 t4, T5 t5)
        {
            Item = t1;
            Clave = t2;
            Nueva = t3;
            Guid = t4;
            Modificada = t5;
        }

        public T1 Item;
        public T2 Clave;
        public T3 Nueva;
        public T4 Guid;
        public T5 Modificada;
    }

    public partial class ewManteTRel<_LinTRel, _ClaveTRel> : IManteTRel, IDisposable, ITraspasoSiguienteEjercicio, IEnumerable<ILinTRel>
        where _LinTRel : ILinTRel
        where _ClaveTRel : IClaves
    {
        //
        // Atributos
        //
        public string _Tabla
        {
            get { return tabla; }
            set
            {
                if (tabla != value)
                {
                    tabla = value;
                    _Addons_Cargar();
                }
            }
        }
        private string tabla;
        public string _DataBase { get; set; }
        public string _Condicion { get; set; }
        public string _Titulo_Browser { get; set; }
        public string _OrdenarPor { get; set; }
        public DataTable _ConsultaInicial
        {
            get { return _dtConsultaInicial; }
        }
        protected internal IBaseDA _dataAccess;
        private DataTable _dtConsultaInicial;
        public int MinimoNumeroLinea { get; set; }
        public ewMante _ewMantePrincipal { get; set; }
        private int _nLiniaInterna;
        protected FormManteTRel _FormManteTRel;
        protected internal Mantegrid _ManteGrid;
        protected ewgrid _protectedGrid;

        public dynamic _Grid
        {
            get
            {
                return _oGrid;
            }
            set
            {
                if (value == null)
                {
                    if (_oGrid is Mantegrid && _ManteGrid != null)
                    {
                        _ManteGrid._Row_Ok -= _ManteGrid__Row_Ok_protected;
                        _ManteGrid._DataSource_Row_Delete_Event -= _ManteGrid__DataSource_Row_Delete_Event_protected;
                        _ManteGrid._DataSource_Row_New_Event -= _ManteGrid__DataSource_Row_New_Event_protected;
                    }

                    if (_protectedGrid != null)
                    {
                        _protectedGrid.ColumnStateChanged -= _protectedGrid_ColumnStateChanged;
                    }

                    _oGrid = null;
                }
                else if (_oGrid == null)
                {
                    _oGrid = value;
                    if (_oGrid is Mantegrid)
                    {
                        _ManteGrid = (Mantegrid)value;
                        _protectedGrid = _ManteGrid._Grid;
                        _ManteGrid._ManteTRel = this;
                        _ManteGrid._MostrarBrowMante = true;
                        _ManteGrid._Row_Ok += _ManteGrid__Row_Ok_protected;
                        _ManteGrid._DataSource_Row_Delete_Event += _ManteGrid__DataSource_Row_Delete_Event_protected;
                        _ManteGrid._DataSource_Row_New_Event += _ManteGrid__DataSource_Row_New_Event_protected;
                    }
                    if (_oGrid.GetType() == typeof(ewgrid))
                    {
                        _ManteGrid = null;
                        _protectedGrid = (ewgrid)value;
                    }

                    _protectedGrid.ColumnStateChanged += _protectedGrid_ColumnStateChanged;

                    _Configurar_Grid();

                    if (!(this is IExtensionManteTRel))
                        _GridAsignado?.Invoke();

                    _Addons_SetGrid();
                }
            }
        }

        protected FormBase FormParent
        {
            get
            {
                if (_oFormParent == null)
                {
                    if (_Grid != null)
                    {
                        if (_Grid is Mantegrid _) _oFormParent = ((Mantegrid)_Grid).FindForm() as FormBase;
                        else if (_Grid is ewgrid _) _oFormParent = ((ewgrid)_Grid).FindForm() as FormBase;
                    }
                }
                return _oFormParent;
            }
        }

        private object _oGrid;
        private FormBase _oFormParent;
        public _LinTRel _CurrentItem;

        public string Descripcion = "";
        public System.Type _FormManteTRelBaseType = typeof(FormManteTRel);

        private void _protectedGrid_ColumnStateChanged(object sender, DataGridViewColumnStateChangedEventArgs e)
        {
        }

        public event _GridAsignado_Handler _GridAsignado;

        /// <summary>
        /// Relación entre el campo de la tabla y el ManteTel
        /// </summary>
        public Dictionary<string, ewCampoTRel> _ListDefCampos
        {
            get { return listDefCampos; }
            set { listDefCampos = value; }
        }

        protected internal Dictionary<string, object> _dicGetPropiedadesInicio;
        protected internal bool? _lLog = null;

        private Dictionary<string, ewCampoTRel> listDefCampos = new Dictionary<string, ewCampoTRel>();

        //
        // Atributos
        //
        public virtual string _NombreManteTRel { get; } = "";
        public BindingList<_LinTRel> _Items = new BindingList<_LinTRel>();
        public _ClaveTRel _Claves = (_ClaveTRel)Activator.CreateInstance(typeof(_ClaveTRel));
        /// <summary>
        /// Resultado del traspaso al siguiente ejercicio
        /// </summary>
        public enumerations.ResultadoTraspasoSiguienteEjercicio _ResultadoTraspasoSiguienteEjercicio { get; private set; } = enumerations.ResultadoTraspasoSiguienteEjercicio.NoTraspasado;

        public event Delegar_Load _onLoad;

        public event Delegar_Save _onSave;

        public event Delegar_Delete _onDelete;

        public event Delegar_DeleteItem _onDeleteItem;

        public event Delegar_SaveItem _onSaveItem;

        public event Delegar_LoadItems _onLoadItems;

        public event _Error_Validar_Valor_Handler _Error_Validar_Valor;

        public event _MantenimientoTRel_Estado_Change_Handler _MantenimientoTRel_Estado_Change;

        private ewMante._EstadosMantenimiento _eEstado;
        public ewMante._EstadosMantenimiento _Estado
        {
            get { return _eEstado; }
            set
            {
                _eEstado = value;
                if (_FormManteTRel != null)
                    _FormManteTRel._BloquearControles(_eEstado);

                if (_MantenimientoTRel_Estado_Change != null)
                    _MantenimientoTRel_Estado_Change(_eEstado);
            }
        }
        string _cPropLinea = "";
        public bool _bIsLoading = false;
        public TiposUpdate _TipoUpdate { set { _eTipoUpdate = value; } get { return _eTipoUpdate; } }
        private TiposUpdate _eTipoUpdate = TiposUpdate.Update;
        private bool forceUpdate = false;
        public bool ForceUpdate { get { return forceUpdate; } set { forceUpdate = value; } }
        private int _ordenAddon = 100;
        public int OrdenAddon { get { return _ordenAddon; } set { _ordenAddon = value; } }
        public enumerations.AccionTraspasoUltimoEjercicio _TraspasoUltimoEjercicio { get; set; }

        //-----------------------------------------------------------------------------------------------------------------
        //
        //                                          Constructores / Destructores
        //
        //-----------------------------------------------------------------------------------------------------------------
        #region CONSTRUCTORES/DESTRUCTORES

        public ewManteTRel() : this(new BaseDA()) { }

        /// <summary>
        /// Inicializa el valor de "ManteTRel" con los parametros que llegan
        /// </summary>
        /// <param name="dataAccess"></param>
        public ewManteTRel(IBaseDA dataAccess)
        {
            _dataAccess = dataAccess ?? new BaseDA();
            _DataBase = "GESTION";
            Init();
        }

        /// <summary>
        /// Inicializa el valor de "ManteTRel" con los parametros que llegan
        /// </summary>
        /// <param name="tcTabla"></param>
        /// <param name="tcCampoClave"></param>
        /// <param name="tcCampoLinea"></param>
        /// <param name="tcValorClave"></param>
        /// <param name="tcCondicion"></param>
        /// <param name="tcDataBase"></param>
        public ewManteTRel(string tcTabla, string tcCampoClave, string tcCampoLinea, string tcValorClave, string tcCondicion = "", string tcDataBase = "GESTION")
            : this(tcTabla, tcCampoClave, tcCampoLinea, tcValorClave, tcCondicion, tcDataBase, new BaseDA()) { }

        /// <summary>
        /// Inicializa el valor de "ManteTRel" con los parametros que llegan
        /// </summary>
        /// <param name="tcTabla"></param>
        /// <param name="tcCampoClave"></param>
        /// <param name="tcCampoLinea"></param>
        /// <param name="tcValorClave"></param>
        /// <param name="tcCondicion"></param>
        /// <param name="tcDataBase"></param>
        /// <param name="dataAccess"></param>
        public ewManteTRel(string tcTabla, string tcCampoClave, string tcCampoLinea, string tcValorClave, string tcCondicion, string tcDataBase, IBaseDA dataAccess)
        {
            _dataAccess = dataAccess ?? new BaseDA();
            _Tabla = tcTabla;
            _Condicion = tcCondicion;
            _DataBase = tcDataBase;
            Init();
        }

        public CambiosTRel _LineasNuevasYModificadas()
        {
            bool lbIsNew = _ewMantePrincipal != null ? (_ewMantePrincipal._IsNew || _ewMantePrincipal._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo) : false;
            var ltItems = _Items.Where(loItem => loItem.Fila_Plena()).Select(loItem => new vv<bool, bool>(!lbIsNew ? _dtConsultaInicial.Select(_ClaveRegistro(loItem, false))?.Length == 0 || updatedItems.Contains(loItem) : true,
                                                                                                          !lbIsNew ? HayCambiosNoGuardados(loItem) : false)).ToList();
            return new CambiosTRel(ltItems.Where(f => f.Nueva).Count(), ltItems.Where(f => !f.Nueva && f.Modificada).Count());
        }

        private enumerations.ResultadoTraspasoSiguienteEjercicio TraspasarSiguienteEjercicio()
        {
            enumerations.ResultadoTraspasoSiguienteEjercicio lResultado = enumerations.ResultadoTraspasoSiguienteEjercicio.NoTraspasado;

            if (_TraspasoUltimoEjercicio != 0 && _dataAccess._EsPenultimoEjercicio() && _DataBase.ToUpper() == "GESTION")
            {
                CambiosTRel loCambios = _LineasNuevasYModificadas();
                string lcNextEjer;
                lcNextEjer = Convert.ToString(Convert.ToInt32(_dataAccess.Ejercicio_EW) + 1);

                if (_AddonsTraspasarSiguienteEjercicio(TipoExecute.Before, _dataAccess.Ejercicio_EW, lcNextEjer) ||
                    loCambios._HayCambios)
                {
                    if (_TraspasoUltimoEjercicio == enumerations.AccionTraspasoUltimoEjercicio.Forzar || ConsultaTraspaso(loCambios, lcNextEjer))
                    {
                        if (_TraspasarSiguienteEjercicio(TipoExecute.Before, _dataAccess.Ejercicio_EW, lcNextEjer))
                        {
                            string lcSQL = CreateSQLTraspaso(lcNextEjer);

                            if (!string.IsNullOrEmpty(lcSQL) && _dataAccess.ManteTRel_TraspasarSiguienteEjercicio(GetType(), lcSQL))
                            {
                                lResultado = enumerations.ResultadoTraspasoSiguienteEjercicio.Ok;
                                _TraspasarSiguienteEjercicio(TipoExecute.After, _dataAccess.Ejercicio_EW, lcNextEjer);
                                _AddonsTraspasarSiguienteEjercicio(TipoExecute.After, _dataAccess.Ejercicio_EW, lcNextEjer);
                            }
                        }
                        else
                        {
                            lResultado = enumerations.ResultadoTraspasoSiguienteEjercicio.Error;
                        }
                    }
                    else
                    {
                        lResultado = enumerations.ResultadoTraspasoSiguienteEjercicio.Cancelado;
                    }
                }
            }

            return lResultado;
        }

        protected virtual string CreateSQLTraspaso(string tcNextEjer)
        {
            StringBuilder loSQL = new StringBuilder();

            Dictionary<string, _LinTRel> ldItemsByClaveRegistro = new Dictionary<string, _LinTRel>();
            ldItemsByClaveRegistro = _Items.ToDictionary((f) => _ClaveRegistro(f, false), (f) => f);
            bool lbIsNew = _ewMantePrincipal != null ? (_ewMantePrincipal._IsNew || _ewMantePrincipal._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo) : false;
            var ltItemsByClaveRegistro = ldItemsByClaveRegistro.Select(loItem =>

                                                                                new vw<_LinTRel, string, bool, string, bool>(loItem.Value, loItem.Key, !lbIsNew ? _dtConsultaInicial.Select(loItem.Key)?.Length == 0 || updatedItems.Contains(loItem.Value) : true,
                                                                                  !_dtConsultaInicial.Columns.Contains("GUID_ID") ? string.Empty :
                                                                                     _dtConsultaInicial.Select(loItem.Key).Length == 0 ? string.Empty : Convert.ToString(_dtConsultaInicial.Select(loItem.Key).First()["GUID_ID"]),
                                                                                                            !lbIsNew ? HayCambiosNoGuardados(loItem.Value) : false)).ToList();

            tcNextEjer = _DataBase.ToUpper() == "GESTION" ? tcNextEjer : _DataBase;

            ltItemsByClaveRegistro.Where(f => f.Nueva || f.Modificada).ToList()
                     .ForEach(f =>
                     {
                         string lcQuery = f.Nueva ? GetQuery_SaveItem(f.Item, tcNextEjer) : GetQuery_ActualizarRegistroTabla(f.Item, tcNextEjer);
                         string lcSql = "IF " + (f.Nueva ? "NOT" : "") + " EXISTS(SELECT * FROM " + _dataAccess.SQLDatabase(tcNextEjer, _Tabla) + " WHERE " + f.Clave + " " + (f.Nueva || string.IsNullOrEmpty(f.Guid) ? "" : "AND GUID_ID = " + _dataAccess.SQLString(f.Guid)) + ") " +
                                                    "\r\nBEGIN\r\n" + lcQuery + "\r\nEND";

                         loSQL.AppendLine(lcSql);
                     });

            return loSQL.ToString();
        }

        protected virtual bool ConsultaTraspaso(CambiosTRel toCambios, string tcNextEjer)
        {
            bool lbResultado = true;

            if (FormParent != null)
            {
                string lcMessage2;

                if (toCambios._LineasNuevas > 0 && toCambios._LineasModificadas > 0)

                    lcMessage2 = "Se han modificado y añadido datos de " + _NombreManteTRel.ToLower() + "." + Environment.NewLine + Environment.NewLine +
                                  "¿Desea añadirlos y actualizarlos en el ejercicio " + tcNextEjer + "?";
                else
                if (toCambios._LineasModificadas > 0)

                    lcMessage2 = "Se han modificado datos de " + _NombreManteTRel.ToLower() + "." + Environment.NewLine + Environment.NewLine +
                                          "¿Desea actualizarlos en el ejercicio " + tcNextEjer + "? ";
                else
                    lcMessage2 = "Se ha añadido datos de " + _NombreManteTRel.ToLower() + "." + Environment.NewLine + Environment.NewLine +
                                           "¿Desea añadirlos en el ejercicio " + tcNextEjer + "?";

                lbResultado = DialogResult.Yes == FormParent._MessageBox(lcMessage2, "Registro modificado", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            }

            return lbResultado;
        }

        public virtual bool _TraspasarSiguienteEjercicio(TipoExecute toTipo, string tcEjerAct, string tcNextEjer) { return true; }

        private void Init()
        {
        }

        ~ewManteTRel()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        private bool disposed = false;

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (!disposed)
                {
                    _Items.Clear();
                    FUNCTIONS._DisposeDatatable(_dtConsultaInicial);
                    FUNCTIONS._DisposeDatatable(ldtValor_Ant);
                    listDefCampos.Clear();
                    addons.Clear();
                }
            }
        }

        #endregion

        private object _Valor_Ant;
        private DataTable ldtValor_Ant;

        private string _Validar_Dato_CampoTRel_Asignar_Ant = "";
        private string _Validar_Dato_Tabla_Ant = "";
        private string _Validar_Dato_Clave_Ant = "";
        private string _Validar_Dato_Campos_Ant = "";

        protected List<_LinTRel> updatedItems = new List<_LinTRel>();
        private Dictionary<string, object> addons = new Dictionary<string, object>();
        private List<string> camposclave;

        private string _cComboEditingValue;
    }
}
