/*
 * Each object is one component line of a composite article's breakdown: the component code, units,
 * sale price, price list, size, colour and cost figures. Most setters only accept a value after
 * asking the parent Escandallos collection to validate it, and put back the previous value when a
 * check fails. After a real change, most setters call the parent's _Exportar_Null. Cost and the
 * series and lot flags are read live from the component's own Articulo. That Articulo is loaded
 * once and cached in _oArticulo, and it is reloaded only when the component code changes.
 */
namespace brinoria.articulo
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using brinoria.db;
    using brinoria.ewbase;
    using brinoria.functions;
    using brinoria.global;
    using brinoria.interficies;
    using brinoria.objetos.UserControls;

    /// <summary>
    /// Clase para gestionar una linea normal de un Escandallo.
    /// Aqui es donde se definen los campos y elementos de la linea que va a ser independiente del grid.
    /// </summary>
    public partial class Articulo : ewMante, IArticulo
    {
        #region 0Articulo
        public partial class Escandallos : ewManteTRel<Escandallos.Escandallo, Escandallos.Clave>
        {
            public class Escandallo : ILinTRel
            {
                #region ATRIBUTOS
                /// <summary>
                /// Holds the Articulo loaded for the current component, so repeated reads of cost,
                /// series or lots do not reload it from the database.
                /// </summary>
                private Articulo _oArticulo;
                /// <summary>
                /// Zero means "not yet numbered"; the _Linia getter then gives the line a number.
                /// </summary>
                private int _nLinia;
                private string _cArticulo = "";
                private string _cComponente = "";
                private string _cNombre = "";
                private decimal _nUnidades;
                private decimal _nPvp;
                private string _cTarifa="";
                private string _cTalla = "";
                private string _cColor = "";
                private bool _lValorado;
                private bool _lPmanual;
                private decimal _nCoste;
                private DateTime _dFecha;
                private string _cAnotacion = "";
                private string _cLibre_1 = "";
                private string _cLibre_2 = "";
                private string _cLibre_3 = "";
                private bool _lNoactcostp;
                private decimal _nCosterec;
                private string _cGuid = "";
                private DateTime? _dImportar;
                private int _nCom_estado;
                /// <summary>
                /// Set to today's date when the line is built, unlike _dFecha and _dCom_ini, which
                /// keep DateTime's default until something assigns them.
                /// </summary>
                private DateTime _dCom_fecha = DateTime.Today;
                private DateTime _dCom_ini;
                private string _cSucursal = "";
                #endregion

                #region PROPIEDADES PRIVADAS
                /// <summary>
                /// The getter compares the cached article's code with _Componente, so after the
                /// component changes the next read loads the new article instead of returning the
                /// old one.
                /// </summary>
                private Articulo _ObjectArticulo
                {
                    get
                    {
                        if (_oArticulo == null || _oArticulo._Codigo.CompareTo(_Componente) != 0)
                        {
                            // Builds the Articulo and calls _Load on it, so its cost and flags are
                            // filled before they are read.
                            _oArticulo = new Articulo(_Componente, "", "");
                            _oArticulo._Load();
                        }
                        return _oArticulo;
                    }
                }
                #endregion
                #region PROPIEDADES PUBLICAS
                /// <summary>
                /// Codigo del Articulo Compuesto
                /// </summary>
                public string _Articulo
                {
                    get
                    {
                        return _cArticulo;
                    }
                    set
                    {
                        if (_cArticulo != value)
                        {
                            // CamposTRel_Validar_Valor returning true means the value was
                            // rejected, so the previous code is kept. With no parent, the value is
                            // taken without validation.
                            if (loParent != null && loParent.CamposTRel_Validar_Valor("_Articulo", value, this))
                            {
                                value = _cArticulo;
                            }
                            _cArticulo = value;


                        }
                    }
                }

                public int _Linia
                {
                    get
                    {
                        if (_nLinia == 0)
                        {
                            // The lambda reads the field and not the property, so this getter does
                            // not run again for the other lines that are still unnumbered.
                            _nLinia = ((Escandallos)_Parent)._Items.Max(x => x._nLinia);
                            _nLinia++;
                        }
                        return _nLinia;
                    }
                    set
                    {
                        _nLinia = value;
                    }
                }
                /// <summary>
                /// Codigo del Articulo Componente
                /// </summary>
                public string _Componente
                {
                    get
                    {
                        return _cComponente;
                    }
                    set
                    {
                        // Once one check fails, this flag skips the rest, so the user sees only
                        // the first warning and the old code is kept.
                        bool lvValidarMismo = true;

                        if (value != null)
                        {
                            // Trailing spaces are dropped before comparing, so "ABC  " and "ABC"
                            // count as the same code and no validation runs again.
                            value = value.TrimEnd();
                        }
                        if (_cComponente != value)
                        {
                            if (loParent != null)
                            {
                                // First rule: a composite article cannot list itself as one of its
                                // components.
                                if (!_ValidaMismo(value))
                                {
                                    value = _cComponente;
                                    lvValidarMismo = false;
                                }

                                // Second rule: the loop check in _ValidaConcurrencia, which asks
                                // the database.
                                if (lvValidarMismo && !this._ValidaConcurrencia(value))
                                {
                                    value = _cComponente;
                                    lvValidarMismo = false;
                                }

                                // The duplicate rule is shared by the whole collection, so its
                                // current setting is saved here and put back below.
                                bool lbPermiteDuplicados = loParent._ListDefCampos["_Componente"]._PermiteDuplicados;
                                if (this._TieneTallaColor(value))
                                {
                                    // When the component uses sizes and colours, the same code may
                                    // appear on several lines, one for each size and colour
                                    // combination. Duplicates are therefore allowed for just this
                                    // one validation.
                                    loParent._ListDefCampos["_Componente"]._PermiteDuplicados = true;
                                }
                                if (lvValidarMismo && loParent.CamposTRel_Validar_Valor("_Componente", value, this))
                                {
                                    value = _cComponente;
                                }
                                // Restored even when the value was rejected, so later edits on
                                // other lines go back to the normal duplicate rule.
                                loParent._ListDefCampos["_Componente"]._PermiteDuplicados = lbPermiteDuplicados;
                            }
                            _cComponente = value;
                        }
                    }

                }

                /// <summary>
                /// Returns false, and warns the user, when the escandallo of the candidate
                /// component already has the current article as one of its components. Accepting
                /// such a line would make a direct cycle.
                /// </summary>
                public bool _ValidaConcurrencia(string tcCodigo)
                {
                    //PSJ3922 - Que no inserte lineas repetidas, aunque esten puestas en la tabla con el campo linia duplicado
                    //ESTO SOLUCIONA EL PROBLEMA INDICADO
                    DataTable ldtLineas = new DataTable();
                    // The candidate code goes into ARTICULO and the current article into
                    // COMPONENTE, which reverses their roles. Single quotes are doubled so codes
                    // that contain a quote still form a valid SQL string literal.
                    DB.SQLExec(String.Format(@"SELECT * FROM {0} WHERE ARTICULO = '{1}' AND COMPONENTE = '{2}' ", DB.SQLDatabase("GESTION", "ESCANDAL"), tcCodigo.Trim().Replace("'", "''"), (this._Articulo ?? "").Replace("'", "''")), ref ldtLineas, 0, false);
                    // Any matching row, even one, means a cycle, so the value is valid only when
                    // the result is empty.
                    bool lvValor = ldtLineas.Rows.Count == 0;
                    ldtLineas._DisposeDatatable();

                    if (!lvValor)
                    {
                        FUNCTIONS._MessageBox("No se puede insertar el artículo porque se produce un bucle.", "Mantenimiento artículos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    return lvValor;
                }

                /// <summary>
                /// True only when the global wl_color variable turns on the size and colour feature
                /// and the component's LCOLOR column in ARTICULO is true.
                /// </summary>
                private bool _TieneTallaColor(string value)
                {
                    return Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")) && Convert.ToBoolean(DB.SQLValor("ARTICULO", "CODIGO", value, "LCOLOR", "GESTION"));
                }

                private bool _ValidaMismo(string value)
                {
                    // The candidate is trimmed on both ends, but _Articulo is compared exactly as
                    // stored.
                    bool lvValor = this._Articulo != value.Trim();
                    if (!lvValor)
                    {
                        FUNCTIONS._MessageBox("El componente no puede ser el mismo que el artículo.", "Mantenimiento artículos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    return lvValor;
                }

                /// <summary>
                /// Descripcion del Articulo Componente
                /// </summary>
                public string _Nombre
                {
                    get
                    {
                        return _cNombre;
                    }
                    set
                    {
                        _cNombre = value;
                    }
                }

                /// <summary>
                /// Unidades que lleva el Articulo
                /// </summary>
                public decimal _Unidades
                {
                    get
                    {
                        return _nUnidades;
                    }
                    set
                    {
                        // Units, and most fields below, call _Exportar_Null only when the value
                        // really changes. Assigning the same value again has no side effect.
                        if (_nUnidades != value)
                        {
                            _nUnidades = value;
                            loParent._Exportar_Null();

                        }
                    }
                }

                /// <summary>
                /// Pvp del Articulo
                /// </summary>
                public decimal _Pvp
                {
                    get
                    {
                        return _nPvp;
                    }
                    set
                    {
                        if (_nPvp != value)
                        {
                            _nPvp = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                /// <summary>
                /// Calcula el subtotal coste de la linea y lo muestra en la columna subtotalcoste
                /// </summary>
                public decimal _SubTotalCoste
                {
                    get
                    {
                        return _Coste * _Unidades;
                    }
                }

                /// <summary>
                /// Gives this line's share of the total cost as a percentage. For example, a
                /// subtotal of 25 with a total of 200 gives 12.5.
                /// </summary>
                public decimal _PercentCoste
                {
                    get
                    {
                        decimal lvValorVenta = default(decimal);
                        // The total is read from the parent's formatted text, _TotalCoste. The
                        // result is 0 when that text does not parse or the total is zero.
                        if (decimal.TryParse(loParent._TotalCoste, out lvValorVenta) &&
                            lvValorVenta > 0)
                        {
                            lvValorVenta = 100 * _SubTotalCoste / lvValorVenta;
                        }
                        return lvValorVenta;
                    }
                }

                /// <summary>
                /// Tarifa de la linea
                /// </summary>
                public string _Tarifa
                {
                    get
                    {
                        return _cTarifa;
                    }
                    set
                    {
                        if (_cTarifa != value)
                        {
                            // Empty or whitespace price lists are stored without any validation.
                            if (loParent != null && !string.IsNullOrWhiteSpace(value))
                            {
                                // True from the collection means the price list is rejected and
                                // the old one is kept.
                                if (loParent.CamposTRel_Validar_Valor("_Tarifa", value, this))
                                {
                                    value = _cTarifa;
                                }
                                else
                                {
                                    Tarifa loTarifa = new Tarifa(value);
                                    // A price list is also rejected when its currency differs from
                                    // the company currency. The message goes to the main
                                    // Articulo's _Error_Message and not to the grid.
                                    if (loTarifa._Moneda != EW_GLOBAL._Moneda._Codigo)
                                    {
                                        ((Articulo)loParent._ewMantePrincipal)._Error_Message = string.Format("No se puede definir la tarifa \"{0}\" ya que la divisa \"{1}\" asociada a esta tarifa es diferente a la divisa \"{2}\" definida en la empresa actual .", value, loTarifa._Moneda, EW_GLOBAL._Moneda._Codigo);
                                        value = _cTarifa;
                                    }
                                }
                            }
                            _cTarifa = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                /// <summary>
                /// Talla del Articulo
                /// </summary>
                public string _Talla
                {
                    get
                    {
                        return _cTalla;
                    }
                    set
                    {
                        // Whitespace values skip validation, so a size can always be cleared.
                        if (!String.IsNullOrWhiteSpace(value))
                        {
                            // While the parent is loading, stored sizes are taken as they are.
                            // Otherwise the size must belong to the component of the current grid
                            // row.
                            if (loParent._bIsLoading || loParent._ValidaTalla(value))
                            {

                            }
                            else
                            {
                                ((Mantegrid)loParent._Grid)._Show_Error_Message(string.Format("El artículo no tiene asignada la talla", Environment.NewLine));
                                // On a rejected size the old value is put back, so the change test
                                // below finds nothing new and _Exportar_Null is not called.
                                value = _cTalla;
                            }
                        }

                        // Only a real change is stored and flagged.
                        if (_cTalla != value)
                        {
                            _cTalla = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                /// <summary>
                /// Color del Articulo
                /// </summary>
                public string _Color
                {
                    get
                    {
                        return _cColor;
                    }
                    set
                    {
                        // Same pattern as _Talla: colours are checked against the current row's
                        // component unless the parent is loading, and whitespace clears the colour
                        // with no check.
                        if (!String.IsNullOrWhiteSpace(value))
                        {
                            if (loParent._bIsLoading || loParent._ValidaColor(value))
                            {

                            }
                            else
                            {
                                ((Mantegrid)loParent._Grid)._Show_Error_Message(string.Format("El artículo no tiene asignado el color", Environment.NewLine));
                                value = _cColor;
                            }
                        }

                        if (_cColor != value)
                        {
                            _cColor = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                /// <summary>
                /// Indica si esta valorado o no al precio total del escandallo en el ultimo coste del componente
                /// </summary>
                public bool _Valorado
                {
                    get
                    {
                        return _lValorado;
                    }
                    set
                    {
                        if (_lValorado != value)
                        {
                            _lValorado = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                /// <summary>
                /// Precio manual de la tarifa del articulo
                /// </summary>
                public bool _Pmanual
                {
                    get
                    {
                        return _lPmanual;
                    }
                    set
                    {
                        if (_lPmanual != value)
                        {
                            _lPmanual = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                /// <summary>
                /// Precio de compra del Componente
                /// </summary>
                public decimal _Coste
                {
                    get
                    {
                        // With no component there is nothing to price, so the cost is 0.
                        if (String.IsNullOrEmpty(_Componente))
                        {
                            return 0;
                        }

                        // The cost of a single size and colour variant is used only when the
                        // component handles sizes and colours and this line has both set.
                        // Otherwise the article's general last cost is used.
                        if (_TieneTallaColor(_Componente) && !String.IsNullOrWhiteSpace(_Talla) && !String.IsNullOrWhiteSpace(_Color))
                        {
                            // The size and colour are set on the cached article only for the time
                            // of the _Coste_Ultimo call.
                            _ObjectArticulo._Talla = _Talla;
                            _ObjectArticulo._Color = _Color;

                            decimal lnCosteMedio;
                            decimal lvValor = _ObjectArticulo._Coste_Ultimo(out lnCosteMedio, "", null, "", true);

                            // They are cleared again right after, so the cached article is left
                            // without a variant for the next reads of _UltimoCoste, _UsaSeries or
                            // _UsaLotes.
                            _ObjectArticulo._Talla = string.Empty;
                            _ObjectArticulo._Color = string.Empty;

                            return lvValor;
                        }

                        // The getter never returns _nCoste; it always works out the cost from the
                        // component article.
                        return _ObjectArticulo._UltimoCoste;
                    }
                    // The value stored here is kept in _nCoste, and a change calls _Exportar_Null;
                    // the getter above does not use it.
                    set
                    {
                        if (_nCoste != value)
                        {
                            _nCoste = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                public bool _UsaSeries
                {
                    get
                    {
                        // This is false when there is no component. Otherwise the flag comes from
                        // the cached component article.
                        return !string.IsNullOrEmpty(_Componente) && _ObjectArticulo._UsaSeries;
                    }
                    // The setter ignores the value, so the property can still be bound both ways
                    // while the article stays the only source.
                    set { }
                }

                public bool _UsaLotes
                {
                    get
                    {
                        return !string.IsNullOrEmpty(_Componente) && _ObjectArticulo._Venlote;
                    }
                    set { }
                }

                /// <summary>
                /// Fecha en la que se creo el escandallo
                /// </summary>
                public DateTime _Fecha
                {
                    get
                    {
                        return _dFecha;
                    }
                    set
                    {
                        if (_dFecha != value)
                        {
                            _dFecha = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                /// <summary>
                /// Se guarda en esta columna, referencias a documentos que se hayan visado al facturar el escandallo (por ejemplo albaranes de donde proviene la información)
                /// </summary>
                public string _Anotacion
                {
                    get
                    {
                        return _cAnotacion;
                    }
                    set
                    {
                        if (_cAnotacion != value)
                        {
                            _cAnotacion = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                /// <summary>
                /// Campo Libre
                /// </summary>
                public string _Libre_1
                {
                    get
                    {
                        return _cLibre_1;
                    }
                    set
                    {
                        _cLibre_1 = value;
                    }
                }

                /// <summary>
                /// Campo Libre
                /// </summary>
                public string _Libre_2
                {
                    get
                    {
                        return _cLibre_2;
                    }
                    set
                    {
                        _cLibre_2 = value;
                    }
                }

                /// <summary>
                /// Campo Libre
                /// </summary>
                public string _Libre_3
                {
                    get
                    {
                        return _cLibre_3;
                    }
                    set
                    {
                        _cLibre_3 = value;
                    }
                }

                /// <summary>
                /// Indica si este componente ha sido valorado manualmente, para que no se actualize el precio desde el propio modulo de articulos
                /// </summary>
                public bool _Noactcostp
                {
                    get
                    {
                        return _lNoactcostp;
                    }
                    set
                    {
                        if (_lNoactcostp != value)
                        {
                            _lNoactcostp = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                /// <summary>
                /// Costo que tendria el componente si se recalculara en cada momento.
                /// </summary>
                public decimal _Costerec
                {
                    get
                    {
                        return _nCosterec;
                    }
                    set
                    {
                        if (_nCosterec != value)
                        {
                            _nCosterec = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                public string _Guid
                {
                    get
                    {
                        return _cGuid;
                    }
                    set
                    {
                        _cGuid = value;
                    }
                }

                public DateTime? _Importar
                {
                    get
                    {
                        return _dImportar;
                    }
                    set
                    {
                        _dImportar = value;
                    }
                }

                public int _Com_estado
                {
                    get
                    {
                        return _nCom_estado;
                    }
                    set
                    {
                        _nCom_estado = value;
                    }
                }

                public DateTime _Com_fecha
                {
                    get
                    {
                        return _dCom_fecha;
                    }
                    set
                    {
                        _dCom_fecha = value;
                    }
                }

                public DateTime _Com_ini
                {
                    get
                    {
                        return _dCom_ini;
                    }
                    set
                    {
                        _dCom_ini = value;
                    }
                }

                public string _Sucursal
                {
                    get
                    {
                        return _cSucursal;
                    }
                    set
                    {
                        _cSucursal = value;
                    }
                }

                /// <summary>
                /// Typed as object for ILinTRel.
                /// </summary>
                public object _Parent
                {
                    get
                    {
                        return loParent;
                    }
                    set
                    {
                        // The cast throws InvalidCastException if anything other than Escandallos
                        // is assigned; null is accepted.
                        loParent = (Escandallos)value;
                    }
                }

                /// <summary>
                /// Disparador del ewMantePrincipal <b>Articulo</b>
                /// </summary>
                private Escandallos loParent;

                #endregion

                /// <summary>
                /// Constructor de la clase de la linea del Escandallo
                /// </summary>
                public Escandallo()
                {
                }

                /// <summary>
                /// Indica si una fila en concreto esta plena o no. Plena es todo excepto _Componente vacio
                /// </summary>
                public bool Fila_Plena()
                {
                    // A code made only of whitespace counts as empty, so such a row is not full.
                    bool lvValor = true;

                    if (String.IsNullOrWhiteSpace(this._Componente))
                    {
                        lvValor = false;
                    }

                    return lvValor;
                }

                #region FUNCIONES PUBLICAS

                /// <summary>
                /// Actualiza el precio pvp en base a la tarifa.
                /// </summary>
                public void _ActualizarPrecioTarifa()
                {
                    System.Data.DataTable ldtPVPArticulo = new System.Data.DataTable();
                    // Price-list prices are not applied when the price has been set by hand
                    // (_Pmanual) or when the component or price list is missing.
                    if (!this._Pmanual && !string.IsNullOrEmpty(this._Componente) && !string.IsNullOrEmpty(this._Tarifa))
                    {
                        // Reads the PVP price of this component in this price list, doubling
                        // quotes in both codes.
                        DB.SQLExec(String.Format(@"SELECT PVP FROM {0} WHERE ARTICULO = '{1}' AND TARIFA = '{2}' ", DB.SQLDatabase("GESTION", "PVP"), this._Componente.Replace("'", "''"), this._Tarifa.Replace("'", "''")), ref ldtPVPArticulo, 0, false);
                        if (ldtPVPArticulo.Rows.Count > 0)
                        {
                            // Only the first matching row is used. Going through the _Pvp setter
                            // calls _Exportar_Null when the price really changes.
                            this._Pvp = Convert.ToDecimal(ldtPVPArticulo.Rows[0]["PVP"]);
                        }
                    }
                    // The table is disposed on every path, including when no query ran.
                    ldtPVPArticulo._DisposeDatatable();
                }
                #endregion
            }
        }
        #endregion
    }
}
