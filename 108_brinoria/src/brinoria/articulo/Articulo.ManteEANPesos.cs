using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using brinoria.botones;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;


namespace brinoria.articulo
{
    public partial class Articulo : ewMante
    {
        /// <summary>
        /// Mantenimiento relacional con códigos EAN para artículos que incluye precio o peso
        /// </summary>
        public class EANPesos : ewManteTRel<EANPesos.EANPeso, EANPesos.Clave>
        {
            /// <summary>
            /// Constructor general: se informan los valores en la clave posteriormente
            /// </summary>
            public EANPesos()
            {
                // The structure must be built before any key value is set, because the key object
                // belongs to the base maintenance.
                CrearEstructura();
            }
            /// <summary>
            /// Constructor con todos los parámetros necesarios para construir la relación de EANs de artículos de acuerdo a la clave de artículo
            /// </summary>
            /// <param name="tcCodigoArticulo">código de artículo que define los EANs contenidos en la relación</param>
            public EANPesos(string tcCodigoArticulo)
            {
                CrearEstructura();
                // Only the item key filters the rows; the code key is used when inserting.
                _Claves._Articulo._Valor = tcCodigoArticulo;
            }
            /// <summary>
            /// Crea la estructura del mantenimiento
            /// </summary>
            private void CrearEstructura()
            {
                //Configuración de la información de las relaciones en el TRel.
                _DataBase = "Gestion";
                _Tabla = "Ean_peso";
                _Condicion = "";

                //Se agregan todos los campos de la relación.
                //Con el parámetro EsVisible marcamos los campos que queramos que se vean en el grid y en una posición específica
                //El parámetro Updatable nos dirá si un campo se puede actualizar o no, por ejemplo en el código del documento no se puede

                this._AddCampoTRel("_Articulo", "Articulo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Artículo", gridColumnsTypes.Texto);
                
                //Campo de código EAN
                var loCodigo= this._AddCampoTRel("_Codigo", "Codigo", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Código", gridColumnsTypes.Texto);
                // The same EAN code may not appear twice for one item; the code setter also
                // rejects a code already stored in the table for any item.
                loCodigo._PermiteDuplicados = false;
                loCodigo._Error_Duplicados = "Este código ya está asignado al artículo."+Environment.NewLine+"No se permiten valores duplicados en el código.";


                //Campo Posición
                var loPosicion= this._AddCampoTRel("_Posicion", "Posicion", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Posición", gridColumnsTypes.Número, new ewMascara("99"));
                // The mask accepts values from 0 to 11, but the _Posicion setter rejects anything
                // below 8 outside loading, so the accepted entries are 8 to 11.
                loPosicion._Mascara._Rango_Max = 11;
                loPosicion._Mascara._Rango_Min = 0;

                //Campo de la Longitud
                this._AddCampoTRel("_Longitud", "Longitud", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Longitud", gridColumnsTypes.Número, new ewMascara("9"))._Mascara._Rango_Min = 0;

                //Campo de la Decimales
                this._AddCampoTRel("_Decimales", "Decimales", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Decimales", gridColumnsTypes.Número, new ewMascara("9"))._Mascara._Rango_Min = 0;

                //Campos clave para la tipología del EAN
                List<object> loTipos = new List<object>();
                // The combo items are the enum descriptions in enum order, so "Peso" is first and
                // "Precio" second.
                foreach (TiposEanPeso lcTipoEanPeso in Enum.GetValues(typeof(TiposEanPeso)).Cast<TiposEanPeso>())
                {
                    loTipos.Add(lcTipoEanPeso._GetEnumDescription());
                }
                // _Tipo holds the stored integer and stays hidden; _TipoEanPeso is the visible
                // combo that converts to and from the description and has no database column.
                this._AddCampoTRel("_Tipo", "Tipo", false, true, false, "", gridColumnsTypes.Texto);
                this._AddCampoTRel("_TipoEanPeso", "", true, false, true, "Tipo", gridColumnsTypes.Combo, null, 0, loTipos);

                //Campos de compra. Como no son usados en V2 solo los añadimos si existen en la tabla.
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_estado"))
                    this._AddCampoTRel("_Com_estado", "Com_estado", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_fecha"))
                    this._AddCampoTRel("_Com_fecha", "Com_fecha", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_ini"))
                    this._AddCampoTRel("_Com_ini", "Com_ini", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Sucursal"))
                    this._AddCampoTRel("_Sucursal", "Sucursal", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
            }

            /// <summary>
            /// Claves a través de las cuales se puede acceder a los elementos del TRel
            /// </summary>
            public class Clave : IClaves
            {
                public ClaveTRel _Articulo { get; set; }

                public ClaveTRel _Codigo { get; set; }

                public Clave()
                {
                    _Articulo = new ClaveTRel();
                    _Articulo._EsFiltro = true;//Con esto indicamos que el campo sirve para filtrar los datos del TRel

                    _Codigo = new ClaveTRel();
                    _Codigo._EsFiltro = false; //Si está a false es que el campo será usado para insertar datos en el TRel.

                    //Se deben inicializar los _Valor porque si no puede dar un error le inicializamos a vacío
                    _Articulo._Valor = "";
                    _Codigo._Valor = "";
                }
            }
            /// <summary>
            /// Campos de cada línea del TRel
            /// </summary>
            public class EANPeso : ILinTRel
            {
                public EANPeso()
                { }

                string _cArticulo = "";
                public string _Articulo
                {
                    get { return _cArticulo; }
                    set
                    {
                        if (_cArticulo != value)
                        {
                            //En vez de afectar a la izquierda a la variable LOCAL le asignará el valor de la posición EXCEL porque la valida y no la deja cambiar el valor.
                            if (loParent != null && loParent.CamposTRel_Validar_Valor("_Articulo", value, this))
                            {
                                // A true result from the parent check means rejection, so the
                                // previous item code is kept.
                                value = _cArticulo;
                            }
                            _cArticulo = value;
                            // This call assumes a parent is attached; with none it throws after
                            // the value has already been stored.
                            loParent._Exportar_Null();
                        }
                    }
                }

                string _cCodigo = "";
                public string _Codigo
                {
                    get
                    { return _cCodigo; }
                    set
                    {
                        if (_cCodigo != value)
                        {
                            if (this.loParent != null)
                            {              
                                //Se valida el formato del código
                                if (!this.loParent._bIsLoading && !this._ValidaFormatoCodigo(value))
                                {
                                    value = _cCodigo;
                                }
                                //En vez de afectar a la izquierda a la variable LOCAL le asignará el valor de la posición EXCEL porque la valida y no la deja cambiar el valor.
                                if (this.loParent.CamposTRel_Validar_Valor("_Codigo", value, this))
                                {
                                    value = _cCodigo;
                                }
                                //VALIDACIÓN PARA COMPROBAR QUE NO EXISTE EL CÓDIGO EN OTRO ARTÍCULO
                                else if (!this.loParent._bIsLoading && !string.IsNullOrWhiteSpace(value) && _cCodigo.Trim() != value.Trim())
                                {
                                    var loDatos = new Dictionary<string, object>
                                    {
                                        {"CODIGO", value},
                                    };
                                    // A match on CODIGO also counts rows of this same item that
                                    // are already saved, not only those of other items.
                                    var loVista = new _Vista(this.loParent._DataBase, this.loParent._Tabla, loDatos, false);
                                    if (loVista._Reccount > 0)
                                    {
                                        ((Mantegrid)this.loParent._Grid)._Show_Error_Message("Ha introducido un valor que ya está asignado a otro registro." + Environment.NewLine + "No se permiten valores duplicados en este campo.");
                                        value = _cCodigo;
                                    }
                                    loDatos.Clear();
                                    loDatos = null;
                                }
                            }
                            // Whatever value survives the checks is stored, including the old one
                            // when a check failed.
                            _cCodigo = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }
                /// <summary>
                /// Returns false and shows a message when the trimmed code is not exactly 7
                /// characters, for example "1234567" passes and "123456" fails. A null code throws
                /// on Trim.
                /// </summary>
                bool _ValidaFormatoCodigo(string tcCodigo)
                {
                    bool llRetorno = true;
                    //Se valida que tenga longitud 7
                    if (tcCodigo.Trim().Length != 7)
                    {
                        if (this.loParent._ManteGrid != null)
                            this.loParent._ManteGrid._Show_Error_Message("La longitud del código debe ser de 7 caracteres");
                        llRetorno = false;
                    }
   
                    return llRetorno;
                }

                string _cNombre = "";
                public string _Nombre
                {
                    get { return _cNombre; }
                    set { _cNombre = value; }
                }

                /// <summary>
                /// Defaults to 8 so a new row already satisfies the minimum position rule.
                /// </summary>
                int _nPosicion = 8;
                public int _Posicion
                {
                    get { return _nPosicion; }
                    set
                    {
                        //El valor de la posición mínimo es de 8 (Tener en cuenta cuando se carga el fichero trel que algún usuario quiera poner algún valor en dicho campo).
                        if (!this.loParent._bIsLoading && value < 8)
                        {
                            if (this.loParent._ManteGrid != null)
                                this.loParent._ManteGrid._Show_Error_Message("El valor mínimo de la posición es 8 ");
                            value = _nPosicion;
                        }

                        // The change notification on the parent fires only when the value really
                        // changes.
                        if (_nPosicion != value)
                        {
                            _nPosicion = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                int _nLongitud = 0;
                public int _Longitud
                {
                    get { return _nLongitud; }
                    set
                    {
                        if (_nLongitud != value)
                        {
                            _nLongitud = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                int _nDecimales = 0;
                public int _Decimales
                {
                    get { return _nDecimales; }
                    set
                    {
                        if (_nDecimales != value)
                        {
                            _nDecimales = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                int _cTipo = 0;
                public int _Tipo
                {
                    get { return _cTipo; }
                    set
                    {
                        if (_cTipo != value)
                        {
                            _cTipo = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                public string _TipoEanPeso
                {
                    get
                    {
                        // A stored type that is not a defined enum value shows as an empty combo.
                        if (Enum.IsDefined(typeof(TiposEanPeso), _Tipo))
                        {
                            var lcDescripcion = ((TiposEanPeso)_Tipo)._GetEnumDescription();
                            return lcDescripcion;
                        }
                        else
                        {
                            return "";
                        }
                        
                    }
                    set
                    {
                        if(value == null)
                        {
                            // A null combo value is replaced by "0" before conversion.
                            value = "0";
                        }
                        // Text that matches no description falls back to Peso.
                        TiposEanPeso loEanPeso = value._GetEnumFromDescription<TiposEanPeso>(TiposEanPeso.Peso);
                        // Writes the field directly, bypassing the _Tipo setter, so _Exportar_Null
                        // is not called for this change.
                        _cTipo = (int)loEanPeso;
                    }
                }

                /// <summary>
                /// Estado del documento para validación desde PDA.
                /// </summary>
                int _nCom_estado = 0;
                public int _Com_estado
                {
                    get { return _nCom_estado; }
                    set {  _nCom_estado = value; }
                }

                /// <summary>
                /// Fecha que el documento ha sido recibido en PDA
                /// </summary>
                DateTime _dCom_fecha = DateTime.Today;
                public DateTime _Com_fecha
                {
                    get { return _dCom_fecha; }
                    set { _dCom_fecha = value; }
                }

                /// <summary>
                /// Fecha en la que se indica que esta línea será enviada a PDA desde el ERP
                /// </summary>
                DateTime _dCom_ini;
                public DateTime _Com_ini
                {
                    get { return _dCom_ini; }
                    set { _dCom_ini = value; }
                }

                string _cSucursal = "";
                public string _Sucursal
                {
                    get { return _cSucursal; }
                    set { _cSucursal = value; }
                }

                //Variable que hará de puntero al padre para poder acceder a sus métodos.
                private EANPesos loParent;
                //Hay que implementar la propiedad Parent
                public object _Parent
                {
                    get { return loParent; }
                    set { loParent = (EANPesos)value; }
                }

                /// <summary>
                /// Funcion para saber si una fila tiene algun campo informado. Si lo esta se considera que esta informada y que no esta vacia
                /// </summary>
                /// <returns>si lo esta devuelve true y si no false</returns>
                public bool Fila_Plena()
                {
                    // A row counts as filled only when it has an EAN code.
                    return this._Codigo != "";
                }
            }




            #region Enums
            /// <summary>
            /// The integer values are what is stored in Tipo; the descriptions are what the combo
            /// shows and parses back.
            /// </summary>
            protected enum TiposEanPeso
            {
                [Description("Peso")]
                Peso = 0,
                [Description("Precio")]
                Precio = 1
            }
            #endregion
        }
    }
}
