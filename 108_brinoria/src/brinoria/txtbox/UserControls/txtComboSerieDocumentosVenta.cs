using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.functions;
using brinoria.usuario;

namespace brinoria.txtbox.UserControls
{
    public class txtComboSerieDocumentosVenta : ewtxtcodlabel
    {
        private DataTable _dtLetrasFiltradas;

        private dynamic _oDocumento;
        private bool _lDesactivarEventosRefresh;

        private IContainer components;


        #region Propiedades. 

        /// <summary>
        /// Si está a true y el documento es un documento de venta, nos devolverá en el DataTable
        /// Las series operativas para pasar el documento actual a la bd. 
        /// </summary>
        protected bool _FiltrarSeriesOperativasDocumento
        {
            // Filtering applies only to sales documents when the user lacks permission to change
            // series. Without a document, it never applies.
            get { return _oDocumento != null && _oDocumento._TipoDocumentoGeneral == eTipoDocumentoGeneral.Ventas && !_PermModiSeriVent; }
        }

        /// <summary>
        /// Documento rellenado desde el control de facturas de venta prácticamente.
        /// El documento ha de tener la Propiedad _TipoDocumentoGeneral para poder filtrar las series. 
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object _Documento {
            // Assigning a sales document for a restricted user filters at once and also refilters
            // every time the control is entered.
            set {                
                _oDocumento = value;
                if(_FiltrarSeriesOperativasDocumento)
                {
                    RefreshFiltrarSeries();
                    SubscripcionEventosSerie();
                }
            }
            get { return _oDocumento; }
        }

        #endregion

        /// <summary>
        /// Nos dice si el usuario tiene o no tiene acceso a las series, que son series de documento que no son la serie del div.
        /// Es decir, si el usuario puede o no acceder y emitir documentos que no son los de su serie. 
        /// </summary>
        protected internal bool _PermModiSeriVent = true;

        /// <summary>
        /// La serie la recogemos en el constructor privado. 
        /// </summary>
        private string _cLetra = string.Empty;

        /// <summary>
        /// La serie de rectificativa de TPV. 
        /// </summary>
        private string _cLetraRectificativas = string.Empty;

        private DataTable _dtLetras = new DataTable();

        public txtComboSerieDocumentosVenta() 
        {
            InitializeComponent();

            // Outside the designer only, the user permission is read. A true _Opcesp for option
            // 0031 means the user may not change series. In the designer, _PermModiSeriVent keeps
            // its default of true and nothing is filtered.
            if (!DesignMode && LicenseManager.UsageMode != LicenseUsageMode.Designtime && !(Process.GetCurrentProcess().ProcessName == "devenv"))   //530410
            {
                _PermModiSeriVent = !usuario.Usuario._This._Opcesp("0031");
            }

            ConstructorPrivado();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (_FiltrarSeriesOperativasDocumento)
            {
                SubscripcionEventosCodigoCambiado();
                // The check runs only after the filtered table is bound and has a codigo column,
                // because SerieConAcceso reads that column.
                if(!string.IsNullOrWhiteSpace(_Codigo) && string.IsNullOrWhiteSpace(_oDocumento._Numero) && _DataTable.TableName == "FILTRADAS" && _DataTable.Rows.Count > 0 && _DataTable.Columns.Contains("codigo"))
                {
                    SerieConAcceso();
                }
            }
        }

        /// <summary>
        /// El constructor del combo es un método público y no está en el propio constructor del combo ya que 
        /// Cuando creamos el constructor del combo, la clase Empresa no existe, porque está en un .dll anterior
        /// Con lo cual, eso hay que llamarlo desde fuera.
        /// 530492
        /// </summary>
        public void _Constructor()
        {
            // This must run after the company is available, because it loads every sales series
            // and binds them. The name "TODAS" marks the full list, and _RefreshPopulateAllSeries
            // compares table names against it.
            _dtLetras = FUNCTIONS._SeriesDocumentoVenta();
            _dtLetras.TableName = "TODAS";

            _Mostrar_Mante = false; //530410
            
            _DataTable = _dtLetras;
            _Clave = "codigo";
            _Concepto = "nombre";

            RefreshDataTableSerie();
            SubscripcionEventosSerie();
        }

        #region Funciones Privadas. 

        /// <summary>
        /// Constructor privado del control. 
        /// </summary>
        private void ConstructorPrivado()
        {
            if(!DesignMode)
            {
                // The till series takes precedence. The general series is the fallback when no
                // till series is set.
                _cLetra = Convert.ToString(EW_GLOBAL._GetVariable("wc_letratpv"));
                if(string.IsNullOrWhiteSpace(_cLetra))
                {
                    _cLetra = Convert.ToString(EW_GLOBAL._GetVariable("wc_letra"));
                }

                _cLetraRectificativas = Convert.ToString(EW_GLOBAL._GetVariable("wc_letrarecttpv"));
                // If no till refund series is set, the company's refund series is used. It stays
                // null when there is no company.
                if(string.IsNullOrWhiteSpace(_cLetraRectificativas))
                {
                    empresa.Empresa _Empresa = EW_GLOBAL._Empresa;
                    _cLetraRectificativas = _Empresa?._LetraRect;
                }
            }
        }

        private void SubscripcionEventosCodigoCambiado()
        {
            _Codigo_Cambiado += new Delegar_Codigo_Cambiado(TxtComboSerieDocumentosVenta__Codigo_Cambiado);
        }

        private void CancelarSubscripcionEventosCodigoCambiado()
        {
            _Codigo_Cambiado -= new Delegar_Codigo_Cambiado(TxtComboSerieDocumentosVenta__Codigo_Cambiado);
        }

        private void SubscripcionEventosSerie()
        {
            // Removing the handler before adding it keeps Enter from firing twice when both
            // _Constructor and _Documento subscribe.
            CancelarSubscripcionEventosSerie();
            Enter += new EventHandler(CmbFacturaDocSerie_Enter);
        }

        private void CancelarSubscripcionEventosSerie()
        {
            Enter -= new EventHandler(CmbFacturaDocSerie_Enter);
        }

       
        /// <summary>
        /// Método que nos comprueba la serie del combo actual y si lo hay que llamar a SerieConAcceso.
        /// Porque alguien ha puesto la serie que no puede. 
        /// </summary>
        private void TxtComboSerieDocumentosVenta__Codigo_Cambiado()
        {
            if (_FiltrarSeriesOperativasDocumento && string.IsNullOrWhiteSpace(_oDocumento._Numero))
            {
                SerieConAcceso();
            }
        }

        private void SerieConAcceso()
        {
            if (!_FiltrarSeriesOperativasDocumento ||  _dtLetrasFiltradas == null) { return; }
            //es necesario activar las series del documento

            List<DataRow> _SerieEncontrada = (from row in _dtLetrasFiltradas.AsEnumerable() where Convert.ToString(row["codigo"]) == this._Codigo select row).ToList();
            // The handler is detached while _Codigo is reassigned, so the assignment cannot
            // re-enter this method, then it is attached again.
            CancelarSubscripcionEventosCodigoCambiado();
            if (_SerieEncontrada != null && _SerieEncontrada.Count == 0)
            {
                if(_dtLetrasFiltradas.Rows.Count > 0)
                {
                    _Codigo = Convert.ToString(_dtLetrasFiltradas.Rows[0]["codigo"]);
                }
                else
                {
                    _Codigo = Convert.ToString(_dtLetras.Rows[0]["codigo"]);
                }
            }

            SubscripcionEventosCodigoCambiado();            
        }

        /// <summary>
        /// Este evento filtrará el datatable de las Series dependiendo del _oDocumento.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CmbFacturaDocSerie_Enter(object sender, EventArgs e)
        {
           RefreshFiltrarSeries();
        }

        /// <summary>
        /// Desde aquí nos llamarán aquellos que llamen al PopulateComboRegistros cuando no están filtradas las series. 
        /// El método se encargará de mostrar todas las series si tiene permisos el usuario y si no está seteado a que muestre todas. 
        /// </summary>
        public void _RefreshPopulateAllSeries()
        {
            //Si puede modificar no casca.
            if (_PermModiSeriVent) 
            { 
                return; 
            }

            //Si está desactivando los eventos es porque se está refrescando porque sí. 
            if (_lDesactivarEventosRefresh)
            {
                return;
            }

            //si ya tiene mostradas todas las series no casca a la bd.
            if (_DataTable.TableName == _dtLetras.TableName)
            {
                return;
            }

            _DataTable = _dtLetras;            
            RefreshDataTableSerie();
        }
        #endregion Funciones Privadas. 






        #region FUNCIONES PARA MOSTRAR LAS SERIES.

        /// <summary>
        /// Nos recogerá y filtrará las series en función del documento. 
        /// </summary>
        /// <returns></returns>
        private DataTable FiltrarSeries()
        {
            //Si no hay que filtrar o el documento ya tiene número, se muestran todas las series.
            if (!_FiltrarSeriesOperativasDocumento || (_oDocumento != null && !string.IsNullOrWhiteSpace(_oDocumento._Numero)))
            {
                return _dtLetras;
            }

            // The filtered table is built once and cached. Later calls reuse it until it is
            // disposed.
            if(_dtLetrasFiltradas == null)
            {
                // A series is kept only when it equals the till series or the refund series, so
                // the filtered list holds at most those two codes.
                EnumerableRowCollection<DataRow> _Row = from y in _dtLetras.AsEnumerable() where SerieConAcceso(Convert.ToString(y.Field<string>("codigo"))) == true select y;
                if(_Row != null && _Row.Count() > 0)
                {
                    _dtLetrasFiltradas = _Row.CopyToDataTable();
                    _dtLetrasFiltradas.TableName = "FILTRADAS";
                }
            }

            // If nothing matched, or every series matched, filtering gives nothing, so the cache
            // is released and the full list is shown.
            if(_dtLetrasFiltradas == null || _dtLetrasFiltradas.Rows.Count == _dtLetras.Rows.Count)
            {
                FUNCTIONS._DisposeDatatable(ref _dtLetrasFiltradas);
                return _dtLetras;
            }

            return _dtLetrasFiltradas;
        }

        private void CmbFacturaDocSerie_GotFocus(object sender, EventArgs e)
        {
            RefreshFiltrarSeries();
        }

        private bool SerieConAcceso(string tcSerie) 
        {
            //serie de tpv independiente de la serie
            if (tcSerie == _cLetra || tcSerie == _cLetraRectificativas) { return true; } //495458

            return false;
        }

        #endregion




        private void RefreshFiltrarSeries()
        {
            DataTable _dtSeriesFiltradas = FiltrarSeries();
            // The table is swapped only when the row count differs. Because the filtered list is
            // always smaller than the full one, the count is enough to tell the two apart.
            if(_DataTable == null || _dtSeriesFiltradas.Rows.Count != _DataTable.Rows.Count)
            {
                // The flag stays set during the swap, so _RefreshPopulateAllSeries ignores calls
                // made while this refresh is running.
                _lDesactivarEventosRefresh = true;
                _DataTable = _dtSeriesFiltradas;
                RefreshDataTableSerie();
                _lDesactivarEventosRefresh = false;
            }
        }

        private void RefreshDataTableSerie()
        {
            // _PrimeraVez is set before _Refresh so the base control reloads from the new
            // _DataTable.
            _PrimeraVez = true;    
            _Refresh();            
            if (_DataTable.Rows.Count > 0)
            {
                // Every refresh selects the first row. If no till or general series was found at
                // construction, that first code becomes _cLetra from then on.
                _Codigo = Convert.ToString(_DataTable.Rows[0]["codigo"]);
                if (string.IsNullOrWhiteSpace(_cLetra))
                {
                    _cLetra = _Codigo;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // All handlers are detached before the tables are disposed, so no event can touch
                // a disposed table.
                _Cancelar_Suscripcion_Eventos();
                CancelarSubscripcionEventosSerie();
                CancelarSubscripcionEventosCodigoCambiado();
                FUNCTIONS._DisposeDatatable(ref _dtLetras);
                FUNCTIONS._DisposeDatatable(ref _dtLetrasFiltradas);
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        #endregion
    }
}
