/*
 * Holds one supplier discount row inside the supplier's Descuentos grid. The row carries the
 * discount scope (article, brand, family, subfamily), six chained percentages, a date window, a
 * unit range, a currency, and import/export bookkeeping. The business setters compare against the
 * stored value, and only on a real change do they store it and call the parent's _Exportar_Null,
 * so assigning an equal value never touches the export state. The currency setter adds layered
 * checks that depend on the owning Proveedor's edit state and its _RECC flag. The row reaches its
 * grid through _Parent, which the tracking setters call through, and builds its description by
 * looking names up in the GESTION database.
 */
using System;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.db;
using brinoria.@global;


namespace brinoria.docscompra
{

    public partial class Proveedor :ewMante,IDirecciones,ITelefonos, IVacaciones, IDatosContacto, ISageReportsFilterProvider, IEntidadComunicado, IProveed, IMante, IGestionTipoIVA, IManteEntidadComunicados
    {

        public partial class Descuentos : ewManteTRel<Descuentos.Descuento, Descuentos.Clave>
        {
            public partial class Descuento:ILinTRel
            {
                /// <summary>
                /// Every string field starts as an empty string, so a freshly built row returns ""
                /// rather than null from these getters.
                /// </summary>
                private string _cProveedor = "";
                private string _cArticulo="";
                private string _cMarca="";
                private string _cFamilia="";
                private string _cSubfamilia="";
                private string _cDefinicion="";
                private string _cMoneda = "";
                private string _cGuid_Exp = "";
                private string _cGuid = "";
                private string _cSucursal = "";
                
                public string _Moneda 
                {

                    get { return _cMoneda; } 
                    set
                    {
                        // A null assignment is turned into the current value, so it ends up as a
                        // no-op and this setter never stores null.
                        if (value == null)
                        {
                            value = _cMoneda;
                        }
                        //Validar siempre el campo Moneda del descuento
                        if ((value != _cMoneda) && (loParent != null) && (loParent.CamposTRel_Validar_Valor("_Moneda", value, this)))
                        {
                            value = _cMoneda;
                            loParent._Refresh("_Moneda");
                        }

                        //cMoneda de los descuento diferente de la divisa de la empresa
                        if ((value != _cMoneda) && (!string.IsNullOrWhiteSpace(_cMoneda)))
                        {
                            //DGB-558: validación que cuando proveedor con RECC tiene descuentos no puede añadir lineas con divisa diferente a la de la empresa.
                            //Se puede mantener la divisa del descuento pero no son operativas, y solo se puede cambiar por la de la empresa si se precisa.
                            if (((loParent._ewMantePrincipal as Proveedor)._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || (loParent._ewMantePrincipal as Proveedor)._Estado == _EstadosMantenimiento.EntrandoNuevo) && (loParent._ewMantePrincipal as Proveedor)._RECC
                                && (value != EW_GLOBAL._Moneda._Codigo))
                            {
                                (loParent._ewMantePrincipal as Proveedor)._Error_Message = "El proveedor está acogido al Régimen Especial de Criterio de Caja y no es posible añadir registros en descuentos con una divisa diferente a la divisa de la empresa. Para los registros ya existentes, se mantendrá la divisa informada pero no serán operativos, aunque podrá cambiar la divisa informada por la de la empresa si lo precisa.";
                                value = _cMoneda;
                            }
                            
                        }


                        // Reached with whatever value survived the checks above. Example: a blank
                        // new row on a RECC supplier, with wl_divisacompra true and the grid in
                        // EntrandoNuevo. Assigning a foreign currency sets the message and stores
                        // the company currency instead, without calling _Exportar_Null. Any other
                        // change is stored as given and clears the export marker.
                        if (value != _cMoneda)
                        {
                            //DGB-558: validación de que cuando el proveedor tiene la casilla de RECC marcada no puede cambiarse la divisa
                            //La RECC solo permite operar con la divisa de la empresa
                            if ((Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisacompra"))) && (loParent._Estado == _EstadosMantenimiento.EntrandoNuevo) && ((Proveedor)(loParent._ewMantePrincipal))._RECC
                                && (value != EW_GLOBAL._Moneda._Codigo))
                            {
                                (loParent._ewMantePrincipal as Proveedor)._Error_Message = "La divisa no se puede modificar ya que el proveedor tiene la casilla RECC marcada";
                                _cMoneda = EW_GLOBAL._Moneda._Codigo;
                            }
                            else
                            {
                                _cMoneda = value;
                                loParent._Exportar_Null();
                            }
                            
                        }
                    }
                }
                /// <summary>
                /// The same pattern holds for each percentage below. The backing field and the
                /// export reset only move on an actual change, so re-assigning an equal value keeps
                /// the row's export state.
                /// </summary>
                public decimal _Dto1
                {

                    get { return _nDto1; }
                    set
                    {
                        if (value != _nDto1)
                        {
                            _nDto1 = value;
                            loParent._Exportar_Null();
                        }
                    }
                }
                public decimal _Dto2
                {

                    get { return _nDto2; }
                    set
                    {
                        if (value != _nDto2)
                        {
                            _nDto2 = value;
                            loParent._Exportar_Null();
                        }
                    }
                }
                public decimal _Dto3
                {

                    get { return _nDto3; }
                    set
                    {
                        if (value != _nDto3)
                        {
                            _nDto3 = value;
                            loParent._Exportar_Null();
                        }
                    }
                }
                public decimal _Dto4
                {

                    get { return _nDto4; }
                    set
                    {
                        if (value != _nDto4)
                        {
                            _nDto4 = value;
                            loParent._Exportar_Null();
                        }
                    }
                }
                public decimal _Dto5
                {

                    get { return _nDto5; }
                    set
                    {
                        if (value != _nDto5)
                        {
                            _nDto5 = value;
                            loParent._Exportar_Null();
                        }
                    }
                }
                public decimal _Dto6
                {

                    get { return _nDto6; }
                    set
                    {
                        if (value != _nDto6)
                        {
                            _nDto6 = value;
                            loParent._Exportar_Null();
                        }
                    }
                }
                /// <summary>
                /// Nullable dates compare with lifted !=, so going from null to a date, or from a
                /// date to null, counts as a change and resets the export state.
                /// </summary>
                public DateTime? _Fecha_ini
                {

                    get { return _dFecha_ini; }
                    set
                    {
                        if (value != _dFecha_ini)
                        {
                            _dFecha_ini = value;
                           loParent._Exportar_Null();
                        }
                    }
                }
                public DateTime? _Fecha_fin
                {

                    get { return _dFecha_fin; }
                    set
                    {
                        if (value != _dFecha_fin)
                        {
                            _dFecha_fin = value;
                            loParent._Exportar_Null();
                        }
                    }
                }
                /// <summary>
                /// The unit range bounds are stored independently; neither setter compares _Unimin
                /// with _Unimax.
                /// </summary>
                public decimal _Unimin
                {

                    get { return _nUnimin; }
                    set
                    {
                        if (value != _nUnimin)
                        {
                            _nUnimin = value;
                            loParent._Exportar_Null();
                        }
                    }
                }
                public decimal _Unimax
                {

                    get { return _nUnimax; }
                    set {
                        if (value != _nUnimax)
                        {
                            _nUnimax = value;
                            loParent._Exportar_Null();
                        }
                    }
                }
                public int _Linia
                {

                    get { return _nLinia; }
                    set
                    {
                        if (value != _nLinia)
                        {
                            _nLinia = value;
                            loParent._Exportar_Null();
                        }
                    }
                }
                /// <summary>
                /// From here on the setters store directly without calling _Exportar_Null. Changing
                /// identifiers, import/export stamps, communication fields or the branch therefore
                /// never marks the row for re-export.
                /// </summary>
                public string _Guid_Exp
                {

                    get { return _cGuid_Exp; }
                    set { _cGuid_Exp = value; }
                }
                public string _Guid
                {

                    get { return _cGuid; }
                    set { _cGuid = value; }
                }
                public DateTime? _Importar
                {

                    get { return _dImportar; }
                    set { _dImportar = value; }
                }
                public DateTime? _Exportar
                {

                    get { return _dExportar; }
                    set { _dExportar = value; }
                }
                public int _Com_estado
                {

                    get { return _nCom_estado; }
                    set { _nCom_estado = value; }
                }
                public DateTime _Com_fecha
                {

                    get { return _dCom_fecha; }
                    set { _dCom_fecha = value; }
                }
                public DateTime _Com_ini
                {

                    get { return _dCom_ini; }
                    set { _dCom_ini = value; }
                }
                public string _Sucursal
                {

                    get { return _cSucursal; }
                    set { _cSucursal = value; }
                }
               
                public Descuento()
                {
                }
                #region ILinTRel implementabion

                /// <summary>
                /// ILinTRel link to the owning grid. The explicit cast throws InvalidCastException
                /// for any non-null object that is not a Descuentos, and the tracking setters above
                /// dereference loParent.
                /// </summary>
                public object _Parent
                {
                    get { return loParent; }
                    set { loParent = (Descuentos)value; }
                }
                #endregion

                /// <summary>
                /// A row counts as filled when at least one scope column (article, brand, family,
                /// subfamily) is non-blank. Currency, percentages and dates alone do not make it
                /// filled.
                /// </summary>
                public bool Fila_Plena()
                {
                    return !string.IsNullOrWhiteSpace(this._Articulo) ||
                                              !string.IsNullOrWhiteSpace(this._Marca) ||
                                              !string.IsNullOrWhiteSpace(this._Familia) ||
                                              !string.IsNullOrWhiteSpace(this._Subfamilia);
                }
                
                
                /// <summary>
                /// Builds the row's description from names looked up by code with DB.SQLValor in
                /// the GESTION database. An article takes precedence and yields its name alone.
                /// Otherwise the family, brand and subfamily names are joined in that order with
                /// "/", and the separator is added only once some text already exists. For example,
                /// a row with family and subfamily set and no brand gives
                /// "FamilyName/SubfamilyName". With no scope code set, the result is empty.
                /// </summary>
                public string _Obtener_Definicion_Registro_Descuen()
                {
                    string cDefinicion = "";
                    string cDefinicionTemporal = "";

                    if (!string.IsNullOrWhiteSpace(_cArticulo))
                    {
                        cDefinicionTemporal = Convert.ToString(DB.SQLValor("articulo", "codigo", _cArticulo, "nombre", "GESTION")).ToString().Trim();
                        cDefinicion = cDefinicionTemporal;                        
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(_cFamilia))
                        {
                            cDefinicionTemporal = Convert.ToString(DB.SQLValor("familias", "codigo", _cFamilia, "nombre", "GESTION")).ToString().Trim();
                            cDefinicion = cDefinicionTemporal;
                        }
                            
                            // Brand and subfamily are checked even when no family is set, so a
                            // brand-only row returns just the brand name.
                            if (!string.IsNullOrWhiteSpace(_cMarca))
                            {
                                cDefinicionTemporal = Convert.ToString(DB.SQLValor("marcas", "codigo", _cMarca, "nombre", "GESTION")).ToString().Trim();
                                cDefinicion = cDefinicion + (!string.IsNullOrWhiteSpace(cDefinicion) ? "/" : "") + cDefinicionTemporal;
                            }
                                
                            if (!string.IsNullOrWhiteSpace(_cSubfamilia))
                            {
                                cDefinicionTemporal = Convert.ToString(DB.SQLValor("subfam", "codigo", _cSubfamilia, "nombre", "GESTION")).ToString().Trim();
                                cDefinicion = cDefinicion + (!string.IsNullOrWhiteSpace(cDefinicion) ? "/" : "") + cDefinicionTemporal;
                            }            
                        
                    }

                    return cDefinicion;
                }
            }            
        }
    }
}
