/*
 * Holds part of the header object of a sales document: derived properties, a routine that swaps
 * the client, the fields behind the header, and its two constructors. Several properties fill in
 * their backing field on first read (an uppercase GUID, creation and modification times), so the
 * first read fixes the value for the life of the instance. Two members reach the owning document
 * through _oDocVentaRef, which only the constructor taking an object assigns here. Two flags are
 * read from global variables when the instance is built.
 */
using System;
using brinoria.cliente;
using brinoria.ewbase;
using System.Data.SqlClient;
using System.ComponentModel;
using int32 = System.Int32;
using float64 = System.Double;
using brinoria.interficies;
using brinoria.@global;

namespace brinoria.docsven
{
	public partial class Docsven
	{
		#region obveVanCab

		public partial class obveVanCab:	
			IDocVentaCab,
			ISageReportsFilterProvider,
			INotifyPropertyChanged,
            IGetPropiedades
		{
            #region Propiedades calculadas para el _Tag

            public int _CalculoDivisaSegunBase
            {
                get
                {
                    return _nCalculoDivisaSegunBase;
                }
                set
                {
                    // The message is rebuilt only when the code actually changes, so setting the
                    // same value again keeps whatever _Mensaje_Info_Cambio already holds.
                    bool lcambio = _nCalculoDivisaSegunBase == value ? false : true;
                    _nCalculoDivisaSegunBase = value;
                    if (lcambio)
                    {
                        switch(_nCalculoDivisaSegunBase)
                        {
                            // Codes 1, 2 and 4 get a message; any other code, 3 included, falls to
                            // default and clears it to an empty string.
                            case 1:
                                _Mensaje_Info_Cambio = "Los precios se han calculado a partir de la divisa de la tarifa y convertida en la divisa del documento";
                                break;
                            case 2:
                                    // Both currency symbols are read at the moment of the change,
                                    // so _oDocVentaRef, its _Cabecera and that header's _oDivisa
                                    // must all be reachable when code 2 is set.
                                    _Mensaje_Info_Cambio = "Los precios para divisa del documento (" + _oDocVentaRef._Cabecera._oDivisa._ObtenerSimboloDivisa() + ") se han calculado a partir de los precios de la tarifa de venta (" + EW_GLOBAL._Moneda._ObtenerSimboloDivisa() + ")";
                                break;
                            case 4:
                                _Mensaje_Info_Cambio = "No se aplicará ningún precio debido a que la divisa de la tarifa no coincide con la divisa de la empresa ni con la divisa del documento";
                                break;                                   
                            default:
                                _Mensaje_Info_Cambio = "";
                                break;
                        }
                    }
                }
            }

            public string _Guid_Id
            {
                get
                {
                    // A blank or whitespace-only value counts as missing, so a GUID is generated
                    // only then and kept for later reads.
                    if (String.IsNullOrWhiteSpace(this._cGuid_Id))
                    {
                        this._cGuid_Id = Guid.NewGuid().ToString().ToUpper();
                    }

                    return _cGuid_Id;
                }
            }

            public DateTime _Created
            {
                get
                {
                    // The first read stamps the current local time; there is no setter, so a
                    // header never read here keeps a null backing value.
                    if (!_dCreated.HasValue)
                    {
                        _dCreated = DateTime.Now;
                    }
                    return Convert.ToDateTime(_dCreated);
                }
            }

            public DateTime _Modified
            {
                get
                {
                    // Falls back to the time of the first read only while nothing has been
                    // assigned; any value given to the setter replaces it.
                    if (!_dModified.HasValue)
                    {
                        _dModified = DateTime.Now;
                    }
                    return Convert.ToDateTime(_dModified);
                }
                set
                {
                    _dModified = value;
                }
            }

            public decimal _TotalSuplidos
            {
                get
                {
                    // Recomputed on every read from the owning document, so it follows changes to
                    // its lines and is never cached in the header.
                    return this._oDocVentaRef._ImporteSuplidos();
                }
            }

            public string _Referencia
            {
                get
                {
                    return _cReferencia;
                }
                set
                {
                    _cReferencia = value;
                }
            }

            public bool _Cambiar_Cliente_SinModificarDocumento(string tcNewCliente)
            {                    
                // The code is only taken as valid if _Load fills _Codigo; an unknown client leaves
                // it blank and the method returns false without saving.
                Cliente loCli = new Cliente(tcNewCliente);
                loCli._Load();
                if(!string.IsNullOrWhiteSpace(loCli._Codigo))
                {
                    // Old and new values are set to the same code, so the field holds no
                    // difference between them when _Save runs.
                    this._ewCampoCliente._OldVal = this._ewCampoCliente._NewVal = loCli._Codigo;
                    this._Save();
                    return true;
                }
                return false;
                
            }

            #endregion


            protected internal ewCampo _ewCampoFecha = new ewCampo();
            protected internal ewCampo _ewCampoVendedor = new ewCampo();
			protected internal ewCampo _ewCampoAlmacen = new ewCampo();
			protected internal string _cFormaPago = string.Empty;
			protected internal ewCampo _ewCampoDivisa = new ewCampo();
			protected internal ewCampo _ewCampoCliente = new ewCampo();
            protected internal ewCampo _ewCampoClienteERP = new ewCampo();
			protected internal string _cTarifa = "";
			protected internal Cliente _oCli = new Cliente();
			protected internal ewCampo _ewCampoCambio = new ewCampo();
			protected internal decimal _nImpDivisa = 0.0M;
			protected internal decimal _nLitros = 0.0M;
			protected internal decimal _nPeso = 0.0M;
			protected internal string _cObra = string.Empty;
			protected internal string _cObservacio = string.Empty;
			protected internal string _cRuta = string.Empty;
			protected internal ewCampo _ewCampoStockCoef = new ewCampo();
			protected internal string _cCliFinal = string.Empty;
			protected internal Divisa _loDivisa = new Divisa();
			protected internal string _cFactura = string.Empty;
			protected internal ewCampo _ewCampoCPostal = new ewCampo();
			protected internal ewCampo _ewCampoOperario = new ewCampo();
			/// <summary>
			/// Converted once per instance; a later change to the global variable is not seen by
			/// headers already built.
			/// </summary>
			protected internal bool _OperTpv = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_operTPV"));
			protected internal ewbase.Operario _oOper = new ewbase.Operario(); //  dejamos la instancia de esta clase para usarla desde fuera.
			protected internal string _cCanal = string.Empty; //  Canal de venta
            public string _lcOperarioOld = "";
            protected internal string _cGuid_Id = ""; // ID del documento generado desde la app de móviles
            /// <summary>
            /// Read and converted once per instance, like _OperTpv above.
            /// </summary>
            protected bool _llFPagCliFi = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_fpagclifi"));
            protected internal bool _lClonarTodasPropCabecera = true;
            protected internal string _cReferencia = "";
            private string _cMensaje_Info_Cambio = string.Empty;
            

			/// <summary>
			/// Does not assign _oDocVentaRef, so _TotalSuplidos and code 2 of
			/// _CalculoDivisaSegunBase need it set some other way before use.
			/// </summary>
			public obveVanCab() { }
			public obveVanCab(object toDocVenta)
			{
				_oDocVentaRef = toDocVenta;
			}
        }
        #endregion obveVanCab
    }
}
