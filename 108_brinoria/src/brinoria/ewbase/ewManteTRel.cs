using brinoria.botones;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace brinoria.ewbase
{
    /// <summary>
    /// Clase base de REL's del SNG50 para código nativo C#
    /// 
    /// Las transacciones REL le sirven para gestionar tablas relacionadas en el
    /// mantenimiento. La tabla relacionada puede estar detallada en el SNG50
    /// o en una tabla independiente.
    /// 
    /// Con esta clase se crean REL's de tablas independientes.
    /// Por ejemplo, la tabla de albaranes de venta disponeuna REL con un
    /// _Tabla "MovimStock" para imprimir una etiqueta de código de barras.
    /// _DataBase e _Condicion definirá el filtro para consultar la REL.
    /// 
    /// En un ew_Mante se pueden definir indefinidas transacciones REL.
    /// A cada transacción REL tenemos que heredar de esta clase.
    ///
    /// 
    /// Por ejemplo, para crear una REL de la tabla MovimStock, crearemos una clase
    /// 
    /// public class MovimStock : ManteTRel&lt;MovimStock, MovimStockClaves&gt;
    /// 
    /// en el que como linea de transacción especificamos la propia clase MovimStock
    /// y como _ClaveTRel la clase MovimStockClaves donde definimos las variables
    /// de clave de la tabla ewMovimStock.
    /// 
    /// La transacción REL MovimStock la definimos también en el CTOR del mantenimiento.
    /// </summary>
    /// <typeparam name="_LinTRel">La información de la línea de la REL</typeparam>
    /// <typeparam name="_ClaveTRel">La clave de la REL.</typeparam>
    public partial class ewManteTRel<_LinTRel, _ClaveTRel> : IManteTRel, IDisposable, ITraspasoSiguienteEjercicio, IEnumerable<ILinTRel>, IEnumerable where _LinTRel : ILinTRel where _ClaveTRel : IClaves
    {

        #region Propiedades publicas y métodos

        /// <summary>
        /// Copia la información de la REL desde una transacción con el mismo tipo de clase.
        /// El origen de la transacción se hace por lo general en el Ctor del mantenimiento ewMante.
        /// </summary>
        /// <param name="manteTRelOrigen"></param>
        public virtual void _Clonar(IManteTRel manteTRelOrigen)
        {
            // Setting this flag first stops _Exportar_Null from marking rows as changed while the
            // copied rows are loaded. It is cleared again at the end of the copy.
            _bIsLoading = true;
            _Condicion = manteTRelOrigen._Condicion;
            _DataBase = manteTRelOrigen._DataBase;
            _eEstado = manteTRelOrigen._Estado;
            _ewMantePrincipal = manteTRelOrigen._ewMantePrincipal;
            // The grid is not copied. It is cleared here so that _Configurar_Grid has to be called
            // again for this instance.
            _ManteGrid = null;
            // The internal line counter starts again at 0 for the copied rows, whatever the source
            // had reached.
            _nLiniaInterna = 0;
            _OrdenarPor = manteTRelOrigen._OrdenarPor;
            _protectedGrid = null;
            _Tabla = manteTRelOrigen._Tabla;
            _Titulo_Browser = manteTRelOrigen._Titulo_Browser;
            MinimoNumeroLinea = manteTRelOrigen.MinimoNumeroLinea;
            // Any rows this instance already holds are removed first, so after the copy _Items
            // holds only the source's rows and no duplicates.
            if (_Items != null && _Items.Count > 0) { _DeleteItemAll(); }
            //Copiar la clase de Claves
            PropertyInfo[] Props = ((dynamic)manteTRelOrigen)._Claves.GetType().GetProperties();
            //Búsqueda de datos en la transacción REL
            foreach (var item in ((dynamic)manteTRelOrigen)._Items)
            {
                // Each source row becomes a new instance of the same runtime type, so subclass
                // properties are copied too. The new row's _Parent points to this transaction, not
                // to the source.
                _LinTRel linTRelItemOrigen = (_LinTRel)item;
                _LinTRel itemTRel = (_LinTRel)Activator.CreateInstance(linTRelItemOrigen.GetType());
                itemTRel._Parent = this;
                foreach (var prop in linTRelItemOrigen.GetType().GetProperties())
                {
                    var setProp = itemTRel.GetType().GetProperty(prop.Name);
                    // Read-only properties are skipped. Any value they hold is whatever the row's
                    // constructor sets.
                    if (setProp.CanWrite)
                    {
                        var value = prop.GetValue(linTRelItemOrigen, null);
                        // A row property whose name matches a key property takes its value from
                        // this instance's _Claves, not from the source row, when that key is a
                        // filter. The copied rows then belong to this record's key, not the
                        // source's. Key properties that are not filters keep the source value.
                        foreach (var search in Props)
                        {
                            if (search.Name == prop.Name)
                            {
                                // The key property list comes from the source's _Claves type, but
                                // the value is read from this instance's _Claves. Both must expose
                                // the same key properties.
                                dynamic x = search.GetValue(_Claves, null);
                                if (x._EsFiltro)
                                {
                                    value = x._Valor;
                                    break;
                                }
                            }
                        }
                        // All other writable properties are copied by reference assignment, so
                        // mutable objects end up shared between the source row and the copy.
                        setProp.SetValue(itemTRel, value, null);
                    }
                }
                _Items.Add(itemTRel);
            }
            _bIsLoading = false;
        }

        public virtual void _Exportar_Null()
        {
            // This does nothing without a current row or while rows are being loaded, so loading
            // and cloning never mark rows for export.
            if ((_CurrentItem != null) && (!_bIsLoading))
            {
                // Properties are found by name through reflection, so row types without _Exportar,
                // _Com_estado or _Com_fecha are allowed, and each property is handled only if it
                // exists.
                PropertyInfo _Exportar = _CurrentItem.GetType().GetProperty("_Exportar");
                if (_Exportar != null)
                {
                    _Exportar.SetValue(_CurrentItem, null, null);
                }
                PropertyInfo _Com_estado = _CurrentItem.GetType().GetProperty("_Com_estado");
                if (_Com_estado != null)
                {
                    // Only state 1 moves to 2. Every other state, including 0, keeps its value, so
                    // a row is never pushed back from a later state.
                    if (Convert.ToInt32(_Com_estado.GetValue(_CurrentItem, null)) == 1)
                    {
                        _Com_estado.SetValue(_CurrentItem, 2, null);
                    }
                }
                PropertyInfo _Com_fecha = _CurrentItem.GetType().GetProperty("_Com_fecha");
                if (_Com_fecha != null)
                {
                    // This stamps the date only, with no time. DateTime.Today gives midnight of
                    // the local day.
                    _Com_fecha.SetValue(_CurrentItem, DateTime.Today, null);
                }
            }
        }
        #endregion

        #region Métodos protegidos
        protected virtual void _Configurar_Grid()
        {
            // With auto generation off, only the columns defined in _ListDefCampos appear, not
            // every public property of the row type.
            _protectedGrid.AutoGenerateColumns = false;
            // The data source is detached before the columns are cleared and bound again
            // afterwards. This lets the grid rebuild its column set against the current _Items
            // list.
            _protectedGrid.DataSource = null;
            _protectedGrid.Columns.Clear();
            _protectedGrid.DataSource = _Items;
            _protectedGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            // Columns are added in ascending _ColumnOrder. Fields with equal order keep the order
            // in which they were added, because OrderBy is a stable sort.
            foreach (var item in _ListDefCampos.OrderBy(order => order.Value._ColumnOrder))
            {
                //Creamos una columna si debe de mostrarse.
                if (item.Value._Visible)
                {
                    //Creamos una nueva columna
                    _addTextBoxCol(ref _protectedGrid, item.Value);
                }
            }
        }

        /// <summary>
        /// Añadir definiciones de campos para llenar de datos la linea.
        /// Estas entradas de datos se usan para el RULE.
        /// </summary>
        /// <param name="toParam"></param>
        /// <returns></returns>
        protected ewCampoTRel _AddCampoTRel(ColumManteTRelParam toParam)
        {
            ewCampoTRel oCampoDefin = new ewCampoTRel();
            oCampoDefin._Nombre = toParam._Propiedad;
            oCampoDefin._CampoTabla = toParam._CampoTabla;
            oCampoDefin._Visible = toParam._Visible;
            oCampoDefin._Updatable = toParam._Updatable;
            oCampoDefin._Editable = toParam._Editable;
            // An empty title falls back to the property name. A null title is not empty, so it is
            // kept as null.
            if (toParam._Titulo == "")
            {
                oCampoDefin._Titulo = toParam._Propiedad;
            }
            else
            {
                oCampoDefin._Titulo = toParam._Titulo;
            }
            oCampoDefin._TipoColumna = toParam._TipoColumna;
            oCampoDefin._oewManteTRel = this;
            oCampoDefin._AnchoColumna = toParam._AnchoColumna;
            oCampoDefin._ComboValues = toParam._ComboValues;
            oCampoDefin._TextButton = toParam._TextButton;
            // The mask may be an ewMascara or a plain format string. Any other type is ignored,
            // and the column gets neither.
            if (toParam._Mascara != null)
            {
                if (toParam._Mascara is ewMascara)
                {
                    oCampoDefin._Mascara = (ewMascara)toParam._Mascara;
                }
                else
                {
                    if (toParam._Mascara is string)
                    {
                        oCampoDefin._FormatString = toParam._Mascara.ToString();
                    }
                }
            }
            // A new definition has no table of its own, so it always takes this transaction's
            // _Tabla here.
            if (string.IsNullOrWhiteSpace(oCampoDefin._Tabla))
            {
                oCampoDefin._Tabla = this._Tabla;
            }
            // Visible fields with no explicit order get the next value of OrdenAddon, which then
            // moves up by 10. For example, with OrdenAddon at 10, three calls give orders 10, 20
            // and 30. Hidden fields keep order 0 and use no slot.
            if (oCampoDefin._Visible && oCampoDefin._ColumnOrder == 0)
            {
                oCampoDefin._ColumnOrder = this.OrdenAddon;
                this.OrdenAddon = this.OrdenAddon + 10;
            }
            // Only this overload runs DefinicionCampoTRel, and it does so before the field is
            // stored in the list.
            DefinicionCampoTRel(toParam._Columna, oCampoDefin);
            // The property name is the dictionary key. Adding the same name twice throws
            // ArgumentException, after OrdenAddon has already moved up.
            _ListDefCampos.Add(toParam._Propiedad, oCampoDefin);
            return oCampoDefin;
        }

        /// <summary>
        /// Añadir definiciones de campos para llenar de datos la linea.
        /// Estas entradas de datos se usan para el RULE.
        /// </summary>
        /// <param name="oNombre">Nombre del campo de la transacción. Usado en el ewMante</param>
        /// <param name="oTabla">Tabla de la base de datos. El campo de la tabla. Lo usa el RULE para grabar.</param>
        /// <param name="oVisible">Si es visible la columna o no.</param>
        /// <returns></returns>
        protected ewCampoTRel _AddCampoTRel(string tcPropiedadLinTRel, string tcCampoTabla, bool tbVisible = true, bool tbUpdatable = true, bool tbEditable = true, string tcTitulo = "", 
            gridColumnsTypes teTipoColumna = gridColumnsTypes.Texto, object toMascara = null, decimal tnAnchoColumna = 0,
            List<object> toComboValues = null, string tcTextButton = "")
        {
            ewCampoTRel oCampoDefin = new ewCampoTRel();
            oCampoDefin._Nombre = tcPropiedadLinTRel;
            oCampoDefin._CampoTabla = tcCampoTabla;
            oCampoDefin._Visible = tbVisible;
            oCampoDefin._Updatable = tbUpdatable;
            oCampoDefin._Editable = tbEditable;
            if (tcTitulo == "")
            {
                oCampoDefin._Titulo = tcPropiedadLinTRel;
            }
            else
            {
                oCampoDefin._Titulo = tcTitulo;
            }
            oCampoDefin._TipoColumna = teTipoColumna;
            oCampoDefin._oewManteTRel = this;
            oCampoDefin._AnchoColumna = tnAnchoColumna;
            oCampoDefin._ComboValues = toComboValues;
            oCampoDefin._TextButton = tcTextButton;
            if (toMascara != null)
            {
                if (toMascara is ewMascara)
                {
                    oCampoDefin._Mascara = (ewMascara)toMascara;
                }
                else
                {
                    if (toMascara is string)
                    {
                        oCampoDefin._FormatString = toMascara.ToString();
                    }
                }
            }
            if (string.IsNullOrWhiteSpace(oCampoDefin._Tabla))
            {
                oCampoDefin._Tabla = this._Tabla;
            }
            // Same numbering as the other overloads: a visible field without an order takes
            // OrdenAddon, which then moves up by 10.
            if (oCampoDefin._Visible && oCampoDefin._ColumnOrder == 0)
            {
                oCampoDefin._ColumnOrder = this.OrdenAddon;
                this.OrdenAddon = this.OrdenAddon + 10;
            }
            // A duplicate property name throws ArgumentException here.
            _ListDefCampos.Add(tcPropiedadLinTRel, oCampoDefin);
            return oCampoDefin;
        }

        /// <summary>
        /// Añadir definiciones de campos para llenar de datos la linea.
        /// Estas entradas de datos se usan para el RULE.
        /// </summary>
        /// <param name="oNombre">Nombre del campo de la transacción. Usado en el ewMante</param>
        /// <param name="oTabla">Tabla de la base de datos. El campo de la tabla. Lo usa el RULE para grabar.</param>
        /// <param name="oVisible">Si es visible la columna o no.</param>
        /// <returns></returns>
        protected ewCampoTRel _AddCampoTRel(string tcPropiedadLinTRel, string tcCampoTabla, ewCampoTRel.Visible teVisible, ewCampoTRel.Updatable teUpdatable, ewCampoTRel.Editable teEditable, string tcTitulo = "",
            gridColumnsTypes teTipoColumna = gridColumnsTypes.Texto, object toMascara = null, decimal tnAnchoColumna = 0,
            List<object> toComboValues = null, string tcTextButton = "")
        {
            ewCampoTRel oCampoDefin = new ewCampoTRel();
            oCampoDefin._Nombre = tcPropiedadLinTRel;
            oCampoDefin._CampoTabla = tcCampoTabla;
            oCampoDefin._Visible = (teVisible == ewCampoTRel.Visible.Si);
            oCampoDefin._Updatable = (teUpdatable == ewCampoTRel.Updatable.Si);
            oCampoDefin._Editable = (teEditable == ewCampoTRel.Editable.Si);
            if (tcTitulo == "")
            {
                oCampoDefin._Titulo = tcPropiedadLinTRel;
            }
            else
            {
                oCampoDefin._Titulo = tcTitulo;
            }
            oCampoDefin._TipoColumna = teTipoColumna;
            oCampoDefin._oewManteTRel = this;
            oCampoDefin._AnchoColumna = tnAnchoColumna;
            oCampoDefin._ComboValues = toComboValues;
            oCampoDefin._TextButton = tcTextButton;
            if (toMascara != null)
            {
                if (toMascara is ewMascara)
                {
                    oCampoDefin._Mascara = (ewMascara)toMascara;
                }
                else
                {
                    if (toMascara is string)
                    {
                        oCampoDefin._FormatString = toMascara.ToString();
                    }
                }
            }
            if (string.IsNullOrWhiteSpace(oCampoDefin._Tabla))
            {
                oCampoDefin._Tabla = this._Tabla;
            }
            if (oCampoDefin._Visible && oCampoDefin._ColumnOrder == 0)
            {
                oCampoDefin._ColumnOrder = this.OrdenAddon;
                this.OrdenAddon = this.OrdenAddon + 10;
            }
            _ListDefCampos.Add(tcPropiedadLinTRel, oCampoDefin);
            return oCampoDefin;
        }
        
        /// <summary>
        /// Añadir definiciones de campos para llenar de datos la linea.
        /// Estas entradas de datos se usan para el RULE.
        /// </summary>
        /// <param name="oNombre">Nombre del campo de la transacción. Usado en el ewMante</param>
        /// <param name="oTabla">Tabla de la base de datos. El campo de la tabla. Lo usa el RULE para grabar.</param>
        /// <param name="oVisible">Si es visible la columna o no.</param>
        /// <returns></returns>
        protected ewCampoTRel _AddCampoTRel(string tcPropiedadLinTRel, string tcCampoTabla, DataGridViewAutoSizeColumnMode teAutoSize, bool tbVisible = true, bool tbUpdatable = true, bool tbEditable = true, string tcTitulo = "",
            gridColumnsTypes teTipoColumna = gridColumnsTypes.Texto, object toMascara = null, List<object> toComboValues = null, string tcTextButton = "")
        {
            ewCampoTRel oCampoDefin = new ewCampoTRel();
            oCampoDefin._Nombre = tcPropiedadLinTRel;
            oCampoDefin._CampoTabla = tcCampoTabla;
            oCampoDefin._Visible = tbVisible;
            oCampoDefin._Updatable = tbUpdatable;
            oCampoDefin._Editable = tbEditable;
            if (tcTitulo == "")
            {
                oCampoDefin._Titulo = tcPropiedadLinTRel;
            }
            else
            {
                oCampoDefin._Titulo = tcTitulo;
            }
            oCampoDefin._TipoColumna = teTipoColumna;
            oCampoDefin._oewManteTRel = this;
            // The width is fixed at 0 because this overload sizes the column through the auto-size
            // mode instead.
            oCampoDefin._AnchoColumna = 0;
            oCampoDefin._AutoModeSizeColumna = teAutoSize;
            oCampoDefin._ComboValues = toComboValues;
            oCampoDefin._TextButton = tcTextButton;
            if (toMascara != null)
            {
                if (toMascara is ewMascara)
                {
                    oCampoDefin._Mascara = (ewMascara)toMascara;
                }
                else
                {
                    if (toMascara is string)
                    {
                        oCampoDefin._FormatString = toMascara.ToString();
                    }
                }
            }
            if (string.IsNullOrWhiteSpace(oCampoDefin._Tabla))
            {
                oCampoDefin._Tabla = this._Tabla;
            }
            if (oCampoDefin._Visible && oCampoDefin._ColumnOrder == 0)
            {
                oCampoDefin._ColumnOrder = this.OrdenAddon;
                this.OrdenAddon = this.OrdenAddon + 10;
            }
            _ListDefCampos.Add(tcPropiedadLinTRel, oCampoDefin);
            return oCampoDefin;
        }

        /// <summary>
        /// Añadir definiciones de campos para llenar de datos la linea.
        /// Estas entradas de datos se usan para el RULE.
        /// </summary>
        /// <param name="oNombre">Nombre del campo de la transacción. Usado en el ewMante</param>
        /// <param name="oTabla">Tabla de la base de datos. El campo de la tabla. Lo usa el RULE para grabar.</param>
        /// <param name="oVisible">Si es visible la columna o no.</param>
        /// <returns></returns>
        protected ewCampoTRel _AddCampoTRel(string tcPropiedadLinTRel, string tcCampoTabla, ewCampoTRel.Visible teVisible, ewCampoTRel.Updatable teUpdatable, ewCampoTRel.Editable teEditable, DataGridViewAutoSizeColumnMode teAutoSize,
            string tcTitulo = "", gridColumnsTypes teTipoColumna = gridColumnsTypes.Texto, object toMascara = null, List<object> toComboValues = null, string tcTextButton = "")
        {
            ewCampoTRel oCampoDefin = new ewCampoTRel();
            oCampoDefin._Nombre = tcPropiedadLinTRel;
            oCampoDefin._CampoTabla = tcCampoTabla;
            oCampoDefin._Visible = (teVisible == ewCampoTRel.Visible.Si);
            oCampoDefin._Updatable = (teUpdatable == ewCampoTRel.Updatable.Si);
            oCampoDefin._Editable = (teEditable == ewCampoTRel.Editable.Si);
            if (tcTitulo == "")
            {
                oCampoDefin._Titulo = tcPropiedadLinTRel;
            }
            else
            {
                oCampoDefin._Titulo = tcTitulo;
            }
            oCampoDefin._TipoColumna = teTipoColumna;
            oCampoDefin._oewManteTRel = this;
            // The width is fixed at 0 because the column is sized through teAutoSize.
            oCampoDefin._AnchoColumna = 0;
            oCampoDefin._AutoModeSizeColumna = teAutoSize;
            oCampoDefin._ComboValues = toComboValues;
            oCampoDefin._TextButton = tcTextButton;
            if (toMascara != null)
            {
                if (toMascara is ewMascara)
                {
                    oCampoDefin._Mascara = (ewMascara)toMascara;
                }
                else
                {
                    if (toMascara is string)
                    {
                        oCampoDefin._FormatString = toMascara.ToString();
                    }
                }
            }
            if (string.IsNullOrWhiteSpace(oCampoDefin._Tabla))
            {
                oCampoDefin._Tabla = this._Tabla;
            }
            if (oCampoDefin._Visible && oCampoDefin._ColumnOrder == 0)
            {
                oCampoDefin._ColumnOrder = this.OrdenAddon;
                this.OrdenAddon = this.OrdenAddon + 10;
            }
            _ListDefCampos.Add(tcPropiedadLinTRel, oCampoDefin);
            return oCampoDefin;
        }
        
        /// <summary>
        /// Añadir definiciones de campos para llenar de datos la linea.
        /// O bien, definir manualmente el ewCampoTRel y añadirla con este método.
        /// </summary>
        /// <param name="toCampoTRel"></param>
        protected void _AddCampoTRel(ewCampoTRel toCampoTRel)
        {
            // A definition built by the caller is tied to this transaction. It takes this
            // transaction's _Tabla only when its own table is blank.
            toCampoTRel._oewManteTRel = this;
            if (string.IsNullOrWhiteSpace(toCampoTRel._Tabla))
            {
                toCampoTRel._Tabla = this._Tabla;
            }
            // An order the caller set explicitly is kept. Only visible fields with order 0 are
            // numbered automatically.
            if (toCampoTRel._Visible && toCampoTRel._ColumnOrder == 0)
            {
                toCampoTRel._ColumnOrder = this.OrdenAddon;
                this.OrdenAddon = this.OrdenAddon + 10;
            }
            // The key is the definition's _Nombre, so it must be set and unique before this call.
            _ListDefCampos.Add(toCampoTRel._Nombre, toCampoTRel);
        }

        /// <summary>
        /// Añadir definiciones de campos para llenar de datos la linea.
        /// Añade una columna de divisa con la lista de monedas.
        /// </summary>
        /// <param name="oNombre">Nombre del campo de la transacción. Usado en el ewMante</param>
        /// <param name="oTabla">Tabla de la base de datos. El campo de la tabla. Lo usa el RULE para grabar.</param>
        /// <param name="oVisible">Si es visible la columna o no.</param>
        /// <returns></returns>
        protected void _AddCampoTRelMoneda(string tcPropiedadLinTRel, string tcCampoTabla, DataGridViewAutoSizeColumnMode teAutoSize, 
            bool tbVisible = true, bool tbUpdatable= true, bool tbEditable = true, string tcTitulo = "", DataTable tdtMonedas = null)
        {
            DataTable dtMonedas = null;
            // A table that is null or has no rows is treated as not supplied, and the full
            // currency list from Divisa._Monedas is loaded instead.
            if ((tdtMonedas != null) && (tdtMonedas.Rows.Count > 0))
            {
                dtMonedas = tdtMonedas;
            }
            else
            {
                dtMonedas = Divisa._Monedas();
            }
            List<object> ValoresCombo = new List<object>();
            foreach (DataRow dtDatosMonedas in dtMonedas.Rows)
            {
                // Each combo entry is code and name joined by "|". For example, a row with code X
                // and name Y gives "X|Y". The source table must have columns named codigo and
                // nombre.
                string Desplegar = dtDatosMonedas["codigo"].ToString() + "|" + dtDatosMonedas["nombre"].ToString();
                ValoresCombo.Add(Desplegar);
            }
            // The table is disposed once its values have been copied into strings. This includes a
            // table passed in by the caller, so the caller must not use it afterwards.
            FUNCTIONS._DisposeDatatable(dtMonedas);
            // No mask is passed, so the currency column is a combo without formatting.
            var oDivisa = _AddCampoTRel(tcPropiedadLinTRel, tcCampoTabla, teAutoSize, tbVisible, tbUpdatable, tbEditable, tcTitulo, gridColumnsTypes.Combo, null, ValoresCombo);
            // The entered code is checked against Moneda.Codigo in the Gestion database. Nombre is
            // the field brought back, and the error text is shown when the code is not found.
            oDivisa._Validar_Dato_BaseDatos = "Gestion";
            oDivisa._Validar_Dato_Tabla = "Moneda";
            oDivisa._Validar_Dato_Clave = "Codigo";
            oDivisa._Validar_Dato_Campos = "Nombre";
            // The check also runs while data is loading.
            oDivisa._Validar_Asignar_Cargando = true;
            oDivisa._Error_Validar_Dato = "El código de divisa indicado no existe.";
            // The browser lists the same Moneda table as the check, with Codigo as its key, so a
            // code picked from it is always one the check accepts.
            oDivisa._Browser = new btBrowser();
            oDivisa._Browser._Campos = "Codigo,Nombre";
            oDivisa._Browser._Campo_Predet = "Nombre";
            oDivisa._Browser._Clave = "Codigo";
            oDivisa._Browser._DataBase = "Gestion";
            oDivisa._Browser._Tabla = "Moneda";
            oDivisa._Browser._Titulo = "Listado de divisas";
            oDivisa._Browser._Titulos_Campos = "Código,Nombre";
            // A maintenance form, MONMANTE, is attached so that the currency table can be opened
            // from the column.
            oDivisa._Mante = new btMante();
            oDivisa._Mante._NombreManteNet = "MONMANTE";
        }
        #endregion

    }
}
