/*
 * Partial generic sale document over header, line and footer types, holding its key fields,
 * loading, display, property snapshot and constructor. The constructor reads global configuration
 * into fields, creates the empty collections, attaches navigation handlers when navigation exists,
 * and loads addons last. _Load wraps a key-based load between the addons' Before and After hooks
 * and then stores a property snapshot from _GetPropiedades. _Show builds the form type held in
 * _FormDocumentoBaseType by reflection, passing this document to it. It then lets the header bind
 * to that form, locks the document if it is not in use, and shows the form.
 */
#define TRACE
using Newtonsoft.Json;
using CallaBex.Onboarding.Interfaces;
using CallaBex.S50.SageNetwork.Interficies;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.docsven.Clases;
using brinoria.docsven.Forms;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.empresa;
using brinoria.enumerations;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using brinoria.reports;
using velnetor;
using brinoria.usuario;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Windows.Forms;

namespace brinoria.docsven
{
	public partial class Docsven
	{
		public partial class obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie> : 
							IDocVenta<_TipoDocCab, _TipoDocLin, _TipoDocPie>,
							IDocumentoTipado,
							IDocumentoImprimible,
							ISageReportsFilterProvider,
							ISageReportsDataProvider,
							ISageReportsEditDataProvider,
							IDisposable,
							IDivisaOperable,
							IDivisaOperableTipoCambio,
							IProgresoObservable<ProgresoProceso>,
							System.ComponentModel.INotifyPropertyChanged,
							IGestionDocumental,
							IMarcaImpreso,
							IAddons,
							IGetPropiedades
							where _TipoDocCab : IDocVentaCab
							where _TipoDocLin : IDocVentaLin
							where _TipoDocPie : IDocVentaPie
		{		

			#region PROPIEDADES PROPIAS tipadas DEL DOCUMENTO
			/// <summary>
			/// Exposes the backing form field typed as FormBase; it is whatever _oForm holds,
			/// possibly null before a form is attached.
			/// </summary>
			public FormBase _FormDocumento => _oForm;

			/// <summary>
			/// Virtual database name; _Load passes its own literal "GESTION" to the keyed overload,
			/// so overriding this property does not change where _Load reads from.
			/// </summary>
			public virtual string _DataBase => "GESTION";
			/// <summary>
			/// Header table name comes from _cTablaCab, which the constructor leaves as an empty
			/// string until something else sets it.
			/// </summary>
			public virtual string _Tabla => _cTablaCab;

            /// <summary>
            /// Returns null at this level; any synchronisation data has to come from an override.
            /// </summary>
            public virtual ISageNetworkDocumentoVentaDTO _DatosSincSageNetwork { get { return null; } }
			public virtual bool _DocumentoEnviadoSageNetwork => _lDocumentoEnviadoSageNetwork;
            #endregion PROPIEDADES PROPIAS tipadas DEL DOCUMENTO

            #region Load
            /// <summary>
            /// Returns false in two different ways. If the addons' Before hook returns false,
            /// nothing is loaded, unloaded or reported. If the keyed load fails, the data is
            /// unloaded and an error message is set.
            /// </summary>
            public virtual bool _Load()
            {
                // The Before hook's boolean decides whether the load runs at all, so any addon can
                // veto it.
                var loHayQueCargarLineas = _Addons_Load(TipoExecute.Before);

                if (loHayQueCargarLineas)
                {
                    if (_Load(_Empresa,
                        _Numero,
                        _Letra,
                        "GESTION"))
                    {
                        _Addons_Load(TipoExecute.After);
                        // The snapshot is taken after the After hook, so values that addons change
                        // while loading count as the starting state.
                        _dicGetPropiedadesInicio = _GetPropiedades();

                        return true;
                    }
                    else
                    {
                        // Unloads first so that no half-loaded data remains, then sets the message
                        // that callers read after a false return.
                        _DescargarDatos();
                        _Mensaje_Error = "No existe el documento de venta.";
                    }
                }
                return false;
            }
            #endregion Load

            #region _Show 

            /// <summary>
            /// Does nothing when no form type is set. The form type needs a constructor that takes
            /// this document, or Activator.CreateInstance throws.
            /// </summary>
            public virtual void _Show()
            {
                if (_FormDocumentoBaseType != null)
                {
                    dynamic voForm = Activator.CreateInstance(_FormDocumentoBaseType, this);

                    if (voForm != null) 
                    {
                        ((dynamic)_Cabecera)._ShowDocumentoForm(voForm);
                        // Checks the copy key against the current document key before the lock
                        // below is taken.
                        _Comprovar_KeyCopy(_Empresa, _Numero, _Letra);
                        // Locks only when the document is not already marked as in use, so a
                        // document that someone else holds is opened without taking the lock.
                        if (!_EnUso) 
                        { 
                            _Bloquear_Documento(true); 
                        }
                        ((dynamic)_Cabecera)._Mostrar_Sellos();
                        // The form is shown only after the header has the form, the lock state is
                        // settled and the seals are drawn. The calls through dynamic resolve at
                        // run time, so a missing member surfaces as a runtime binder exception.
                        voForm._Show();
                    }
                }
            }
            #endregion _Show


            #region CAMPOS CLAVE DEL DOCUMENTO
            /// <summary>
            /// Virtual flag, true here; the code shown does not use it.
            /// </summary>
            public virtual bool _GestEjercicio => true;

            /// <summary>
            /// Maps each key column name to the property that holds its value. A new dictionary is
            /// built on every get, so callers can change it without touching the document.
            /// </summary>
            public virtual System.Collections.Generic.Dictionary<string, string> _Keys
            {
                get
                {
                    return new System.Collections.Generic.Dictionary<string, string>() {
													{"EMPRESA", "_Empresa"},
													{"LETRA", "_Letra"},
													{"NUMERO", "_Numero"},
													};
                }
            }
            #endregion

            /// <summary>
            /// A document from an earlier fiscal year reads from _cEjercicioDB. Any other document
            /// uses the current year taken from the wc_any setting at construction.
            /// Convert.ToString turns a null setting into an empty string, so the Trim cannot
            /// throw.
            /// </summary>
            public string _EjercicioDB
            {
                get
                {
                    if (_llDocumentoEjercicioAnterior)
                    {
                        return _cEjercicioDB;
                    }
                    return _lcAny.Trim();
                }
            }

            #region ENVIO FACTURAS SAGE NETWORK SERVICE

			/// <summary>
			/// Nullable, so the getter can return null; the constructor never assigns it.
			/// </summary>
			public bool? _ContabilizarFactura 
			{
				get
				{
					return _lContabilizarFactura;
				}
				set
				{
					_lContabilizarFactura = value;
				}
			}

            /// <summary>
            /// The constructor starts this at 2; only the setter changes it.
            /// </summary>
            public int _EnviarFacturaSageNetwork 
			{ 
				get 
				{ 
					return _nEnviarFacturaSageNetwork; 
				}
				set
				{
					_nEnviarFacturaSageNetwork = value;
				}
			}
            /// <summary>
            /// Returns null for any instance that is not an obveVanFRA, even after the setter has
            /// stored a value. The object is created lazily, and only once the header has a
            /// non-blank client. While the client is blank it stays null, and every get tries
            /// again.
            /// </summary>
            public DatosFraElectronicaDoc _DatosFraElectronicaDoc
            {
                get
                {
                    if (!(this is obveVanFRA))
                    {
                        return null;
                    }

                    if (_oDatosFraElectronicaDoc == null)
                    {
                        if (!string.IsNullOrWhiteSpace(_Cabecera._Cliente))
                        {
                            _oDatosFraElectronicaDoc = new DatosFraElectronicaDoc(this);
                        }
                    }

                    return _oDatosFraElectronicaDoc;
                }
                set { _oDatosFraElectronicaDoc = value; }
			}

			#endregion

            /// <summary>
            /// Builds a name-to-value dictionary through FUNCTIONS._GetPropiedades, leaving out the
            /// listed members. It then adds line properties under "_Lineas" and addon properties
            /// under "_Addons". Each of these keys is added only when it has content.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, object> _GetPropiedades()
            {
                var lcpropiedades = FUNCTIONS._GetPropiedades(this, new List<string>() { "_Lineas",
                                "_Addons",
                                "_CarregantDocGuardat",
                                "_DescarregantDocument",
                                "_KeyCopy",
                                "_EnUso",
                                "_Solo_Lectura",
                                "_Solo_Lectura_disabled",
                                "_Mensaje_Error",
                                "_Mensaje_Info_Cambio",
                                "_MensajeEnUso",
                                "_MensajeAvisoEnUso",
                                "_LinkForm",
                                "_DatosSincSageNetwork",
                                "_DocumentoEnviadoSageNetwork"
                                                    });

                // Dictionary.Add throws on a duplicate key, so the key is checked before adding.
                if (!lcpropiedades.ContainsKey("_Lineas"))
                {
                    var loListaGetPropiedadesLineas = GetPropiedadesLineas();
                    // An empty or null line list adds no "_Lineas" entry at all, rather than an
                    // empty one.
                    if (loListaGetPropiedadesLineas != null && loListaGetPropiedadesLineas.Count > 0)
                    {
                        lcpropiedades.Add("_Lineas", GetPropiedadesLineas());
                    }
                }

                // Skipped when there are no addons, so "_Addons" is then absent from the result.
                if (_Addons.Count > 0)
                {
                    var loDiccionarioExtensionesVentasDocumento = new Dictionary<string, object>();
                    ewbase._ExtensionDocVentaDocumento loInterfazExtensionDocVentaDocumentoActual = null;
                    foreach (var item in _Addons)
                    {
                        // An addon that is not an ewbase._ExtensionDocVentaDocumento fails the
                        // explicit cast with an exception, and so does a failing _GetPropiedades
                        // call. Either way the catch skips that addon, and the rest are still
                        // collected.
                        try
                        {
                            loInterfazExtensionDocVentaDocumentoActual = (ewbase._ExtensionDocVentaDocumento)(item.Value);
                            if (loInterfazExtensionDocVentaDocumentoActual != null)
                                loDiccionarioExtensionesVentasDocumento.Add(item.Key, loInterfazExtensionDocVentaDocumentoActual._GetPropiedades());
                        }
                        catch (Exception)
                        { }
                    }

                    // "_Addons" is added only if at least one addon returned its properties.
                    if (loDiccionarioExtensionesVentasDocumento?.Count > 0)
                    {
                        lcpropiedades.Add("_Addons", loDiccionarioExtensionesVentasDocumento);
                    }
                }

                return lcpropiedades;
            }

            #region Constructores
            //DLL DOCSVEN INICIO ----------------------------------------------------------------------------------------------------------------->
            #region EVENTOS
            public event _Event_Refrescar_Form_Handler _Event_Refrescar_Form;
            /// <summary>
            /// Events raised when a method finishes and when fields of the document, header, lines
            /// or footer change; the header change also has before and after variants.
            /// </summary>
            public event _Event_Metode_Finalitzat_Handler _Event_Metode_Finalitzat;
            public event _Event_Camps_Change_Handler _Event_Camps_Change;
            public event _Event_Camps_Cab_Change_Handler _Event_Camps_Cab_Change;
            public event _Event_Camps_Cab_Change_Before_Handler _Event_Camps_Cab_Change_Before;
            public event _Event_Camps_Cab_Change_After_Handler _Event_Camps_Cab_Change_After;
            public event _Event_Camps_Lin_Change_Handler _Event_Camps_Lin_Change;
            public event _Event_Camps_Pie_Change_Handler _Event_Camps_Pie_Change;
            public event _Event_Camps_Lin_Focus_Change_Handler _Event_Camps_Lin_Focus_Change;

            #endregion EVENTOS

            #region CONSTRUCTORS
            /// <summary>
            /// Reads the configured field lengths and global flags once. A later change to the
            /// global settings does not reach an existing document. Convert.ToBoolean and
            /// Convert.ToString turn a null setting into false or an empty string.
            /// </summary>
            public obveVan()
            {
                _dicClave = new System.Collections.Generic.Dictionary<string, object>();
                _nLongArt = EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_articulo);
                _nLongNomArt = EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_nombrearticulo);
                _nLongColor = EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_color);
                _nLongTalla = EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_talla);
                _nLongVendedor = EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_vendedor);
                _nLongRuta = EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_ruta);
                _nLongAlmacen = EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_almacen);
                _nLongTarifa = EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_tarifas);
                _nLongFamilia = EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_familia);
                _nLongCuenta = EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos); 
                _nLongFpag = EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_fpag);
                _llCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas"));
                _llPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Peso"));
                _llComiBen = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ComiBen"));
                _lcMascaraMon = Convert.ToString(EW_GLOBAL._GetVariable("wc_mascaramon"));
                _llRecIvaInc = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_RecIVAInc"));
                _llFactSer = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Factser"));
                _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                _lcClivarios = Convert.ToString(EW_GLOBAL._GetVariable("wc_clivarios"));
                _llRecc = Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_RECC"));
                _lcAlmacen = Convert.ToString(EW_GLOBAL._GetVariable("wc_almacen"));
                _llDivisa = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_DivisaVenta"));
                _llPVerde = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_PVerde"));
                _llPVerdeInf = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_VerInf"));
                _llIm_Art_Resu = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Im_Art_Resu"));
                _llEnvALb = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_albenv"));
				// Points are on only if wl_puntos is true and the TUEFID module is not active.
				_llPuntos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_puntos")) && !EW_GLOBAL._ModuloActivo("TUEFID");
				// The user name is stored with the "_NET" suffix appended.
				_lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET";
                _lcKeyCopy = Convert.ToString(EW_GLOBAL._GetVariable("wc_keycopy"));
                _llMCampos2 = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mcampos2"));
                _lcAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
                _llColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
                _llStock = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_stock"));
                _llSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Series"));
                _llPrecios = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_precios"));
                _llColorGrupem = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_colorgrupem"));
                _lcGrupo = Convert.ToString(EW_GLOBAL._GetVariable("wc_grupo"));
                _llOperario = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Operari"));
                _llAvisAlb = Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_AVISALB"));
                _llObra = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra"));
                _llCosteLineal = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_CosteLin"));
                _llAvisaDto = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_AvisaDto"));
                _llLimite2 = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Limite2"));
                _llTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
                // True when either of the two settings is true.
                _llAmDefCom = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_amdefcom")) || Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ampven"));
                _llEscProd = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_escan_produc"));
                _llTrabajaSuplidos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_suplidos"));
                _lcIvaSuplidos = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva_suplidos"));
                _lModUnicaja = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_modunicaja"));
                _loEnUsoFactura = new ewbase.Clases.EnUso();
				// Set to true here for every new document.
				_lDesbloquearAlDestruir = true;
                _cEmpresa = String.Empty;
                _cLetra = String.Empty;
                _cNumero = String.Empty;
                _cAsi = String.Empty;
                _lMensaje_Error = String.Empty; 
                _cKeyCopy = String.Empty;
                _cSql = String.Empty; 
                // This flag comes from the wl_einvoice setting.
                _lSageNetwork = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_einvoice"));

                // Keeps a reference to the current user instance.
                _oUsuario = Usuario._This;
                _cReportBase = String.Empty;
                _cReportTitlePreview = String.Empty;
                _cFormImp = String.Empty;
                _cTablaCab = String.Empty;
                _cEjercicioDB = String.Empty;
                _cTablaDatos = String.Empty;
                _cCampoNumero = String.Empty;
                // Starts as true for every new document.
                _lContado = true;
                _cFormAcceso = String.Empty;
                _llCliPort = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cliport"));

                _TiposIvaDocumento = new Dictionary<string, Dictionary<string, Object>>();
                _VendedoresDocumento = new Dictionary<string, Dictionary<string, Object>>();
                _TipoRetencionDocumento = new Dictionary<string, Dictionary<string, Object>>();
                _loEnUso = new ewbase.Clases.EnUso();
                _lPreguntarPorMaximoImporte = true;
                // Line amount control is on only when a company is loaded and its TPV
                // configuration has a nonzero line maximum. The null check comes first, so a
                // missing company cannot throw here.
                _lControlMaximoImporteLinia = ((EW_GLOBAL._Empresa != null) && (EW_GLOBAL._Empresa._ConfigTPV._ImporteMaximoLinea != 0));

                // No header insert or update is pending on a new instance.
                _eInsertUpdateCabecera = eTipoActualizacionDocumento.Nothing;
                _lRefreshForm = true;
                // Default for the field behind _EnviarFacturaSageNetwork.
                _nEnviarFacturaSageNetwork = 2;

                _StockArt = new StockArt(true, 1000);
                _Addons = new Dictionary<string, Object>();
                // Default form for _Show; other types can replace it after construction.
                _FormDocumentoBaseType = typeof(frmDocVentaAlbaran);
                _LlistaMetodes = new List<MetodoFinalizado>();
                _LlistaCamps = new List<CampsDocVenta>();
                _LlistaCampsCab = new List<CampsDocVentaCab>();
                _LlistaCampsLin = new List<String>();
                _LlistaCampsPie = new List<CampsDocVentaPie>();
				// Observer list for progress reports, starting empty.
				_lisObservadores = new List<IProgresoObserver<ProgresoProceso>>();

				// Runs after every field above is set, so the initialisation code can rely on
				// them.
				Inicializar_Constructor_obveVan();

				// Checked after the initialisation call, so navigation handlers are attached only
				// if _Navegacion exists by then.
				if (_Navegacion != null)
				{
					_Navegacion._ValorActual_Change_After += _Navegacion__ValorActual_Change_After;
					_Navegacion._ValorActual_Change_Before += _Navegacion__ValorActual_Change_Before;
				}

				// Addons load last, once the document is fully set up; the hooks in _Load use the
				// dictionary that this fills.
				_Addons_Cargar();
			}

			
			#endregion CONSTRUCTORS
								
					
			
            #endregion Constructores
            
        }
	}
}
