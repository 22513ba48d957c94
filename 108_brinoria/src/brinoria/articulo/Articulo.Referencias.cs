using brinoria.articulo.DataAccess.Interfaz;
using brinoria.docscompra;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace brinoria.articulo
{
    using botones;
    using objetos.UserControls;

    public partial class Articulo
    {
        /// <summary>
        /// Clase para artículos multiproveedor
        /// </summary>
        public partial class Referencias : ewManteTRel<Referencias.Referencia, Referencias.Clave>
        {
            public class Clave : IClaves
            {
                /// <summary>
                /// Clave para realizar relaciones con Artículo.
                /// </summary>
                public ClaveTRel _Articulo { get; set; }

                /// <summary>
                /// Clave que define el proveedor de la referencia.
                /// </summary>
                public ClaveTRel _Proveedor { get; set; }

                /// <summary>
                /// Talla de la referencia.
                /// </summary>
                public ClaveTRel _Talla { get; set; }

                /// <summary>
                /// Color de la referencia.
                /// </summary>
                public ClaveTRel _Color { get; set; }

                /// <summary>
                /// Divisa de la referencia (solo si se precisa).
                /// </summary>
                public ClaveTRel _Moneda { get; set; }

                /// <summary>
                /// Only the item key filters the relation. Every key value starts as an empty
                /// string, not null.
                /// </summary>
                public Clave()
                {
                    _Articulo = new ClaveTRel { _EsFiltro = true };
                    _Proveedor = new ClaveTRel { _EsFiltro = false };
                    _Talla = new ClaveTRel { _EsFiltro = false };
                    _Color = new ClaveTRel { _EsFiltro = false };
                    _Moneda = new ClaveTRel { _EsFiltro = false };

                    _Articulo._Valor = "";
                    _Proveedor._Valor = "";
                    _Talla._Valor = "";
                    _Color._Valor = "";
                    _Moneda._Valor = "";
                }
            }

            /// <summary>
            /// Línea de relación de referencias.
            /// </summary>
            public partial class Referencia : LinTRelBase
            {

                #region Variables

                private IReferenciasProveedorDA _referenciasProveedorDA;
                private IArticuloTallasColorProvider _tallasColorProvider;
                private IReferenciaValidator _referenciaValidator;

                /// <summary>
                /// Instancia actual de la clase Proveedor para cargar los datos del mismo
                /// si fuera necesario
                /// </summary>
                private Proveedor loProveedor = null;

                /// <summary>
                /// Accedemos a los valores del Proveedor asociado
                /// </summary>
                [ExcludeFromCodeCoverage]
                public Proveedor _oProveedor
                {
                    get
                    {
                        // The cached supplier is reloaded whenever the code changes, compared
                        // without trailing spaces. Each access after a change costs one _Load.
                        // Sorting by delivery days can therefore load one supplier per row.
                        if (loProveedor == null || loProveedor._Codigo.TrimEnd() != _cProveedor.TrimEnd())
                        {
                            loProveedor = new Proveedor(_cProveedor);
                            loProveedor._Load();
                        }

                        return loProveedor;
                    }
                }

                /// <summary>
                /// Variable que indica si el registro actualmente abierto proviene de una importación
                /// o es un registro de una referencia nuevo seleccionado desde el pop-up del articulo.
                /// </summary>
                public bool _LinkImport
                {
                    get
                    {
                        return _bLinkImport;
                    }
                    set
                    {
                        _bLinkImport = value;
                    }
                }

                /// <summary>
                /// Establece el proveedor de tallas y colores (SOLO PARA TESTING)
                /// </summary>
                /// <param name="provider">Mock del proveedor</param>
                internal void _SetTallasColorProviderForTesting(IArticuloTallasColorProvider provider)
                {
                    _tallasColorProvider = provider;
                }

                /// <summary>
                /// Establece el validador de referencias (SOLO PARA TESTING)
                /// </summary>
                /// <param name="validator">Mock del validador</param>
                internal void _SetReferenciaValidatorForTesting(IReferenciaValidator validator)
                {
                    _referenciaValidator = validator;
                }
                private bool _bLinkImport;

                private decimal _nPcompra;

                private decimal _nDto1;

                private decimal _nDto2;

                private decimal _nDto3;

                private decimal _nDto4;

                private decimal _nDto5;

                private decimal _nDto6;

                private decimal _nGastos;

                private bool _lPredet;

                private bool _lCambiar;

                private int _nCom_estado;

                private DateTime _dCom_fecha;

                private DateTime _dCom_ini;
                #endregion

                /// <summary>
                /// Campo de relación hacia la tabla relacionada: Articulo
                /// </summary>
                public string _Articulo { get { return _cArticulo; } set { _cArticulo = value; } }

                /// <summary>
                /// Campo de relación hacia la tabla relacionada: Proveedor
                /// </summary>
                public string _Proveedor
                {
                    get
                    {
                        return _cProveedor;
                    }
                    set
                    {
                        if (_cProveedor != value)
                        {
                            string strOldProveedorNombre = _Nombre;
                            string strOldCodigo = _cProveedor;
                            // A reference code is checked only when one exists and the parent is
                            // not loading. This keeps rows read from the database from being
                            // validated against their own supplier.
                            if (!string.IsNullOrWhiteSpace(_Referencia) && (dynamic)_Parent != null && !((dynamic)_Parent)._bIsLoading)
                            {
                                // An injected validator, if present, is used instead of
                                // _Validar_Referencia. If the validation fails, the old supplier
                                // is restored, so _SetValue sees no change and the currency step
                                // is skipped.
                                if (_referenciaValidator != null ? !_referenciaValidator.ValidarReferencia(_Referencia, value) : !_Validar_Referencia(_Referencia, value))
                                {
                                    value = _cProveedor;
                                }
                            }
                            // The currency check runs only when _SetValue reports a real change
                            // outside loading. It receives the old code and name so they can be
                            // used if the change is rejected.
                            if (this._SetValue(ref _cProveedor, value, "_Proveedor") && (dynamic)_Parent != null && !((dynamic)_Parent)._bIsLoading)
                            {
                                _ValidarYActualizarDivisaProveedor(strOldCodigo, strOldProveedorNombre);
                            }
                        }
                    }
                }

                /// <summary>
                /// Campo de relación hacia la tabla relacionada: AlbEjer
                /// </summary>
                public string _AlbEjer { get { return _cAlbEjer; } set { _cAlbEjer = value; } }

                /// <summary>
                /// Campo de relación hacia la tabla relacionada: AlbNum
                /// </summary>
                public string _AlbNum { get { return _cAlbNum; } set { _cAlbNum = value; } }

                /// <summary>
                /// Campo de relación hacia la tabla relacionada: Empresa
                /// </summary>
                public string _Empresa { get { return _cEmpresa; } set { _cEmpresa = value; } }

                //Key valiables
                private decimal _cCoste;
                private decimal _dCambio;
                private decimal _dCosteEuro;
            }

            /// <summary>
            /// Fills the colour picker's condition with the item's own colours, so only those can
            /// be chosen.
            /// </summary>
            [ExcludeFromCodeCoverage]
            private void BtBrowserColColor__Click_Before(object sender, ref bool tlOk)
            {
                string lcCondicion = "";

                if (sender != null)
                {
                    if (_Articulo._ArticuloColores._Items.Count > 0)
                    {
                        foreach (ArticuloColores.ArticuloColor oItem in _Articulo._ArticuloColores._Items)
                        {
                            //Es la primera línea?
                            if (!string.IsNullOrEmpty(lcCondicion))
                            {
                                lcCondicion += " OR ";
                            }

                            // Single quotes are doubled so that a colour code containing a quote
                            // cannot break the SQL condition. The result is one OR clause per
                            // colour, for example CODIGO = 'A' OR CODIGO = 'B'.
                            lcCondicion += "CODIGO = " + "'" + (oItem._Color ?? string.Empty).Replace("'", "''") + "' ";
                        }

                        ((btBrowser)sender)._Condicion = lcCondicion;
                    }
                    else
                    {
                        // Without colours assigned, the picker is cancelled and the user sees a
                        // message instead of an unfiltered list.
                        tlOk = false;
                        this._ShowError("El artículo no tiene colores asignados");
                    }
                }
            }
            [ExcludeFromCodeCoverage]
            private void _ShowError(string tcMessage)
            {
                Mantegrid loGridRef = (Mantegrid)this._Grid;

                if(loGridRef != null)
                {
                    try
                    {
                        loGridRef._Show_Error_Message(tcMessage);
                    }
                    catch(Exception loEx)
                    {
                        // If showing the message throws, the exception text is shown instead. A
                        // second failure here is not caught.
                        loGridRef._Show_Error_Message(loEx.Message);
                    }
                }
            }
            public string _GetReferencia(string tcProveedor, string tcTalla = "", string tcColor = "")
            {
                // The fallback is the item code itself, returned when no row with a reference code
                // matches the supplier, size and colour. The supplier is compared as is, while
                // size and colour are compared trimmed.
                string lcRetorno = _Claves._Articulo._Valor.ToString();
                //Antes de nada, recorremos las referencias por si alguna coincidiea en cuanto a proveedor, talla y color, 
                //y pasaríamos a ser la referencia buscada de dicho proveedor
                foreach (Referencias.Referencia oLinea in _Items)
                {
                    if (!string.IsNullOrWhiteSpace(oLinea._Referencia) && (oLinea._Proveedor == tcProveedor &&
                        oLinea._Talla.Trim() == tcTalla.Trim() &&
                        oLinea._Color.Trim() == tcColor.Trim()))
                    {
                        lcRetorno = oLinea._Referencia;
                        break;
                    }
                }

                return lcRetorno;
            }

            public string ProveedorPredeterminado()
            {
                // Returns null when there are no rows or none is marked as default.
                return ReferenciaProveedorPredeterminado()?._Proveedor;
            }

            public Articulo.Referencias.Referencia ReferenciaProveedorPredeterminado()
            {
                Articulo.Referencias.Referencia referencia = null;
                if (_Items.Any())
                {
                    referencia = _Items.Where(r => r._Predet).FirstOrDefault();
                }
                return referencia;
            }

            public string ProveedorConMejorPrecio()
            {
                return ReferenciaConMejorPrecio()?._Proveedor;
            }

            public Articulo.Referencias.Referencia ReferenciaConMejorPrecio()
            {
                Articulo.Referencias.Referencia referencia = null;
                if (_Items.Any())
                {
                    // The lowest euro cost wins. On equal cost, the default row goes first because
                    // true sorts after false and the order is descending. Example: costs 5 (not
                    // default) and 5 (default) pick the default row.
                    referencia = _Items.OrderBy(p => p._CosteEuro).ThenByDescending(r => r._Predet).First();
                }
                return referencia;
            }
            public string ProveedorConMejorFechaDeReposicion()
            {
                return ReferenciaConMejorFechaDeReposicion()?._Proveedor;
            }

            public Articulo.Referencias.Referencia ReferenciaConMejorFechaDeReposicion()
            {
                Articulo.Referencias.Referencia referencia = null;
                if (_Items.Any())
                {
                    // Each row's supplier is loaded to read its delivery days. The fewest days
                    // wins, with ties broken in favour of the default row.
                    referencia = _Items.OrderBy(p => p._oProveedor._DiasEntrega).ThenByDescending(r => r._Predet).First();
                }
                return referencia;
            }

            public string ProveedorDeLaUltimaCompra()
            {
                return ReferenciaDeLaUltimaCompra()?._Proveedor;
            }
            public Articulo.Referencias.Referencia ReferenciaDeLaUltimaCompra()
            {
                Articulo.Referencias.Referencia referencia = null;
                if (_Items.Any())
                {
                    // Several rows can share the latest purchase date, so the default row is
                    // preferred among them. With no items, all Referencia... methods return null.
                    DateTime fechaUltimaCompra = _Items.Max(rp => rp._Fecha_Ult);
                    referencia = _Items.Where(r => r._Fecha_Ult == fechaUltimaCompra).OrderByDescending(loEle => loEle._Predet).First() ;
                }
                return referencia;
            }
            [ExcludeFromCodeCoverage]
            public override void _LoadItems(DataTable datatableinicial)
            {
                // Llamar al método base para cargar los datos en la colección
                base._LoadItems(datatableinicial);
            }

            /// <summary>
            /// Normalises the default supplier and removes duplicate rows, showing a message for
            /// each one, before the base save runs.
            /// </summary>
            public override bool _Save()
            {
                // Si el checkbox de Predeterminado de alguna referencia está marcado
                // marcamos la variable local lcProveedorPredeterminado con el código del proveedor de dicha referencia.
                string lcProveedorPredeterminado = string.Empty;

                if (this._Items.Count > 0)
                {
                    foreach (Referencias.Referencia loLinItem in this._Items)
                    {
                        if (loLinItem._Predet == true)
                        {
                            lcProveedorPredeterminado = loLinItem._Proveedor;
                        }
                    }

                    // Runs only when there is at least one item. First pass: if several rows are
                    // ticked as default, the last one's supplier wins. Second pass: if none is
                    // ticked, the first row's supplier becomes the default. Every row of that
                    // supplier is then marked as default, so one supplier stays default even
                    // across size, colour or currency rows.
                    List<Referencia> duplicates = new List<Referencia>();
                    List<Referencia> aux = new List<Referencia>();

                    foreach (Referencia toCheck in this._Items)
                    {
                        // Si el campo predeterminado está vacío, asignamos el valor a la referencia que estamos recorriendo
                        if (string.IsNullOrWhiteSpace(lcProveedorPredeterminado))
                        {
                            lcProveedorPredeterminado = toCheck._Proveedor;
                        }

                        // Marcamos el proveedor con el valor obtenido de la referencia predeterminada
                        if (toCheck._Proveedor == lcProveedorPredeterminado)
                        {
                            toCheck._Predet = true;
                        }
                        else
                        {
                            toCheck._Predet = false;
                        }

                        // Evaluamos si ya hemos guardado duplicados en la variable para no guardar el mismo varias veces
                        if (!duplicates.Contains(toCheck))
                        {
                            aux = RevisarReferencia(toCheck);
                            if (aux.Count > 0)
                                duplicates.AddRange(aux);
                        }
                    }

                    //Si tenemos registros duplicados y no hemos guardados ya estos registros como válidos, eliminamos sus líneas y mostramos mensaje de error.
                    string tcMessage = "";
                    foreach (Referencia dupl in duplicates)
                    {

                        tcMessage = "Ya existe un registro con el mismo proveedor (" + dupl._Proveedor + ")";

                        if (TrabajaConTyC)
                        {
                            tcMessage += ", talla";
                            if (!string.IsNullOrWhiteSpace(dupl._Talla))
                                tcMessage += " (" + dupl._Talla + ")";
                            tcMessage += ", color";
                            if (!string.IsNullOrWhiteSpace(dupl._Color))
                                tcMessage += " (" + dupl._Color + ")";
                        }

                        if (TrabajaConDivisaEnCompras)
                        {
                            tcMessage += " y divisa (" + dupl._Moneda + ")";
                        }

                        tcMessage += ". Se eliminará de la grid de referencias.";

                        _ShowError(tcMessage);

                        // Removing from _Items here is allowed because the loop walks the separate
                        // duplicates list, not _Items. A row that is already gone can show up
                        // again in the list and then gets a second message.
                        _Items.Remove(dupl);
                    }
                }
                return base._Save();
            }

            /// <summary>
            /// Returns every other row that has the same key as toCheck.
            /// </summary>
            private List<Referencia> RevisarReferencia(Referencia toCheck)
            {
                List<Referencia> duplicates = new List<Referencia>();
                foreach (Referencia referencia in _Items)
                {
                    // Two rows match when supplier, size, colour and currency are equal after
                    // trimming. Equals(referencia) skips the row itself. A null in any of these
                    // fields would throw on Trim.
                    if (!toCheck.Equals(referencia) && toCheck._Proveedor.Trim() == referencia._Proveedor.Trim() && toCheck._Talla.Trim() == referencia._Talla.Trim() && toCheck._Color.Trim() == referencia._Color.Trim() && toCheck._Moneda.Trim() == referencia._Moneda.Trim())
                    {
                        duplicates.Add(referencia);
                    }
                }
                return duplicates;
            }
        }
    }
}
