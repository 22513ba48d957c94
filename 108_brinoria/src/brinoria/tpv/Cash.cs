using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.tpv.Clases;
using brinoria.docventatpv;
using brinoria.tpv.Forms;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using System.Xml;
using System.Xml.Linq;
using System.Net.Sockets;
using System.Net.NetworkInformation;

namespace brinoria.tpv
{
	public class Cash : ICash, INotifyPropertyChanged
	{
		private string _cCodigoFormaCobro;
		private decimal _nEntrega;
		private decimal _nCambio;
		private bool _lActivo;
		private bool _nPermitirEntregasParciales;
		private string _cError_Message;
		private string _cWarning_Message;
		private bool _lPermitir_CobrosFacturas;
		private bool _lPermitir_CobrosVarios;
		private bool _lPermitir_PagosVarios;
		private bool _lPermitir_Reposiciones;
		private bool _lPermitir_Retiros;
		private bool _lVisible_Arqueos;
		private bool _lPermitir_Arqueos;
		private object _oNotifier;


		public event UserNotifyerEvent _NotificarUsuario;
		public void LanzarEvento_MostrarMensajeUsuario(bool tlMostrar = true, bool tlOk = true)
		{
			// The delegate is copied first so a handler removed on another thread between the
			// check and the call does not cause a null invocation.
			UserNotifyerEvent lxEvento = _NotificarUsuario;
			if (lxEvento != null)
				lxEvento(this, new EwCashNotifyEventArgs(tlMostrar, tlOk));
		}

		#region implementación de INotifyPropertyChanged

		public event PropertyChangedEventHandler PropertyChanged;

		private void NotifyPropertyChanged(string tcNombrePropidad)
		{
			// Same local-copy pattern as the user notification event.
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(tcNombrePropidad));
		}
		#endregion

		#region _CodigoFormaCobro
		/// <summary>
		/// Propiedad _CodigoFormaCobro pública de acceso de escritura y lectura 
		/// </summary>
		public string _CodigoFormaCobro
		{
			get { return _cCodigoFormaCobro; }
			// Setters raise PropertyChanged only when the value actually changes; assigning the
			// same value is silent.
			set { if (_cCodigoFormaCobro != value) { _cCodigoFormaCobro = value; NotifyPropertyChanged("_CodigoFormaCobro"); } }
		}
		#endregion

		#region _Entrega
		/// <summary>
		/// Propiedad _Entrega pública de acceso de escritura y lectura 
		/// </summary>
		public decimal _Entrega
		{
			get { return _nEntrega; }
			set { if (_nEntrega != value) { _nEntrega = value; NotifyPropertyChanged("_Entrega"); } }
		}
		#endregion

		#region _Cambio
		/// <summary>
		/// Propiedad _Cambio pública de acceso de escritura y lectura 
		/// </summary>
		public decimal _Cambio
		{
			get { return _nCambio; }
			set { if (_nCambio != value) { _nCambio = value; NotifyPropertyChanged("_Cambio"); } }
		}
		#endregion

		#region _Activo
		/// <summary>
		/// Propiedad _Activo pública de acceso de escritura y lectura 
		/// </summary>
		public bool _Activo
		{
			get { return _lActivo; }
			set { if (_lActivo != value) { _lActivo = value; NotifyPropertyChanged("_Activo"); } }
		}
		#endregion

		#region _PermitirEntregasParciales
		/// <summary>
		/// Propiedad _PermitirEntregasParciales pública de acceso de escritura y lectura 
		/// </summary>
		public bool _PermitirEntregasParciales
		{
			get { return _nPermitirEntregasParciales; }
			set { if (_nPermitirEntregasParciales != value) { _nPermitirEntregasParciales = value; NotifyPropertyChanged("_PermitirEntregasParciales"); } }
		}
		#endregion

		#region _Terminal
		/// <summary>
		/// Propiedad _Terminal pública de acceso de escritura y lectura 
		/// </summary>
		public string _Terminal
		{
			get { return _cTerminal; }
			// The terminal code defaults to the global wc_terminal variable when the object is
			// created.
			set { if (_cTerminal != value) { _cTerminal = value; NotifyPropertyChanged("_Terminal"); } }
		}
		#endregion

		#region _Error_Message
		/// <summary>
		/// Propiedad _Error_Message pública de acceso de escritura y lectura 
		/// </summary>
		public string _Error_Message
		{
			get { return _cError_Message; }
			set { if (_cError_Message != value) { _cError_Message = value; NotifyPropertyChanged("_Error_Message"); } }
		}
		#endregion

		#region _Warning_Message
		/// <summary>
		/// Propiedad _Warning_Message pública de acceso de escritura y lectura 
		/// </summary>
		public string _Warning_Message
		{
			get { return _cWarning_Message; }
			set { if (_cWarning_Message != value) { _cWarning_Message = value; NotifyPropertyChanged("_Warning_Message"); } }
		}

		public string _Wait_Conection_Message
		{
			get { return _cWait_Conection_Message; }
			set { if (_cWait_Conection_Message != value) { _cWait_Conection_Message = value; NotifyPropertyChanged("_Wait_Conection_Message"); } }
		}

		#endregion

		#region _Propiedades
		/// <summary>
		/// Propiedad _Propiedades pública de acceso de escritura y lectura 
		/// </summary>
		public Dictionary<string, object> _Propiedades
		{
			get { return _oPropiedades; }
			set { if (_oPropiedades  != value) { _oPropiedades = value; NotifyPropertyChanged("_Propiedades"); } }
		}
		#endregion

		#region _ImprimirDocumento
		public eCash_OrdenImpresion _ImprimirDocumento
		{
			get { return _oImprimirDocumento; }
			set { if (_oImprimirDocumento != value) { _oImprimirDocumento = value; NotifyPropertyChanged("_ImprimirDocumento"); } }
		}
		#endregion

		#region _Visible_CobrosCaja
		/// <summary>
		/// Propiedad _Visible_CobrosCaja pública de acceso de escritura y lectura 
		/// </summary>
		public bool _Visible_CobrosCaja
		{
			get { return _lVisible_CobrosCaja; }
			set { if (_lVisible_CobrosCaja != value) { _lVisible_CobrosCaja = value; NotifyPropertyChanged("_Visible_CobrosCaja"); } }
		}
		#endregion

		#region _Permitir_CobrosCaja
		/// <summary>
		/// Propiedad _Permitir_CobrosCaja pública de acceso de escritura y lectura 
		/// </summary>
		public bool _Permitir_CobrosCaja
		{
			get { return _lPermitir_CobrosCaja; }
			set { if (_lPermitir_CobrosCaja != value) { _lPermitir_CobrosCaja = value; NotifyPropertyChanged("_Permitir_CobrosCaja"); } }
		}
		#endregion

		#region _Visible_CobrosFacturas
		/// <summary>
		/// Propiedad _Visible_CobrosFacturas pública de acceso de escritura y lectura 
		/// </summary>
		public bool _Visible_CobrosFacturas
		{
			get { return _lVisible_CobrosFacturas; }
			set { if (_lVisible_CobrosFacturas != value) { _lVisible_CobrosFacturas = value; NotifyPropertyChanged("_Visible_CobrosFacturas"); } }
		}
		#endregion

		#region _Permitir_CobrosFacturas
		/// <summary>
		/// Propiedad _Permitir_CobrosFacturas pública de acceso de escritura y lectura 
		/// </summary>
		public bool _Permitir_CobrosFacturas
		{
			get { return _lPermitir_CobrosFacturas; }
			set { if (_lPermitir_CobrosFacturas != value) { _lPermitir_CobrosFacturas = value; NotifyPropertyChanged("_Permitir_CobrosFacturas"); } }
		}
		#endregion

		#region _Visible_CobrosVarios
		/// <summary>
		/// Propiedad _Visible_CobrosVarios pública de acceso de escritura y lectura 
		/// </summary>
		public bool _Visible_CobrosVarios
		{
			get { return _lVisible_CobrosVarios; }
			set { if (_lVisible_CobrosVarios != value) { _lVisible_CobrosVarios = value; NotifyPropertyChanged("_Visible_CobrosVarios"); } }
		}
		#endregion

		#region _Permitir_CobrosVarios
		/// <summary>
		/// Propiedad _Permitir_CobrosVarios pública de acceso de escritura y lectura 
		/// </summary>
		public bool _Permitir_CobrosVarios
		{
			get { return _lPermitir_CobrosVarios; }
			set { if (_lPermitir_CobrosVarios != value) { _lPermitir_CobrosVarios = value; NotifyPropertyChanged("_Permitir_CobrosVarios"); } }
		}
		#endregion

		#region _Visible_PagosVarios
		/// <summary>
		/// Propiedad _Visible_PagosVarios pública de acceso de escritura y lectura 
		/// </summary>
		public bool _Visible_PagosVarios
		{
			get { return _lVisible_PagosVarios; }
			set { if (_lVisible_PagosVarios != value) { _lVisible_PagosVarios = value; NotifyPropertyChanged("_Visible_PagosVarios"); } }
		}
		#endregion

		#region _Permitir_PagosVarios
		/// <summary>
		/// Propiedad _Permitir_PagosVarios pública de acceso de escritura y lectura 
		/// </summary>
		public bool _Permitir_PagosVarios
		{
			get { return _lPermitir_PagosVarios; }
			set { if (_lPermitir_PagosVarios != value) { _lPermitir_PagosVarios = value; NotifyPropertyChanged("_Permitir_PagosVarios"); } }
		}
		#endregion

		#region _Visible_Reposiciones
		/// <summary>
		/// Propiedad _Visible_Reposiciones pública de acceso de escritura y lectura 
		/// </summary>
		public bool _Visible_Reposiciones
		{
			get { return _lVisible_Reposiciones; }
			set { if (_lVisible_Reposiciones != value) { _lVisible_Reposiciones = value; NotifyPropertyChanged("_Visible_Reposiciones"); } }
		}
		#endregion

		#region _Permitir_Reposiciones
		/// <summary>
		/// Propiedad _Permitir_Reposiciones pública de acceso de escritura y lectura 
		/// </summary>
		public bool _Permitir_Reposiciones
		{
			get { return _lPermitir_Reposiciones; }
			set { if (_lPermitir_Reposiciones != value) { _lPermitir_Reposiciones = value; NotifyPropertyChanged("_Permitir_Reposiciones"); } }
		}
		#endregion

		#region _Visible_Retiros
		/// <summary>
		/// Propiedad _Visible_Retiros pública de acceso de escritura y lectura 
		/// </summary>
		public bool _Visible_Retiros
		{
			get { return _lVisible_Retiros; }
			set { if (_lVisible_Retiros != value) { _lVisible_Retiros = value; NotifyPropertyChanged("_Visible_Retiros"); } }
		}
		#endregion

		#region _Permitir_Retiros
		/// <summary>
		/// Propiedad _Permitir_Retiros pública de acceso de escritura y lectura 
		/// </summary>
		public bool _Permitir_Retiros
		{
			get { return _lPermitir_Retiros; }
			set { if (_lPermitir_Retiros != value) { _lPermitir_Retiros = value; NotifyPropertyChanged("_Permitir_Retiros"); } }
		}
		#endregion

		#region _Visible_Arqueos
		/// <summary>
		/// Propiedad _Visible_Arqueos pública de acceso de escritura y lectura 
		/// </summary>
		public bool _Visible_Arqueos
		{
			get { return _lVisible_Arqueos; }
			set { if (_lVisible_Arqueos != value) { _lVisible_Arqueos = value; NotifyPropertyChanged("_Visible_Arqueos"); } }
		}
		#endregion

		#region _Permitir_Arqueos
		/// <summary>
		/// Propiedad _Permitir_Arqueos pública de acceso de escritura y lectura 
		/// </summary>
		public bool _Permitir_Arqueos
		{
			get { return _lPermitir_Arqueos; }
			set { if (_lPermitir_Arqueos != value) { _lPermitir_Arqueos = value; NotifyPropertyChanged("_Permitir_Arqueos"); } }
		}
		#endregion
		
		/// <summary>
		/// Máscara de Precios
		/// </summary>
		protected internal ewMascara _oMascaraPrecio = new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_total));
		
		/// <summary>
		/// Moneda por defecto
		/// </summary>
		protected internal string _cMoneda = EW_GLOBAL._GetVariable("wc_moneda").ToString();

		/// <summary>
		/// Código que identifica el terminal del punto de venta
		/// </summary>
		private string _cTerminal = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal"));
		/// <summary>
		/// Default text shown while operating with the device; it can be replaced through
		/// _Wait_Conection_Message.
		/// </summary>
		private string _cWait_Conection_Message = "Operando con el cajón inteligente.";

		private Dictionary<string, object> _oPropiedades = new Dictionary<string, object>();

		/// <summary>
		/// DespuesCash is the default and is also kept when the stored code is not recognised.
		/// </summary>
		private eCash_OrdenImpresion _oImprimirDocumento = eCash_OrdenImpresion.DespuesCash;

		/// <summary>
		/// Visibility flags and Permitir_CobrosCaja default to true; the other Permitir flags
		/// default to false until loaded.
		/// </summary>
		private bool _lVisible_CobrosCaja = true;
		private bool _lPermitir_CobrosCaja = true;
		private bool _lVisible_CobrosFacturas = true;
		private bool _lVisible_CobrosVarios = true;
		private bool _lVisible_PagosVarios = true;
		private  bool _lVisible_Reposiciones = true;
		private bool _lVisible_Retiros = true;


		/// <summary>
		/// Constructor de la clase.
		/// Carga la configuración del cash.
		/// </summary>
		public Cash()
		{
            // _Load is virtual. An override runs here, before the derived class's constructor
            // body, so it cannot rely on fields that constructor sets.
            _Load();
		}

		/// <summary>
		/// Carga la configuración del cash.
		/// </summary>
		public virtual bool _Load()
		{			
			bool llReturn = false;

            if (_Terminal == null)
            {
                _Error_Message = "Para cargar la configuración del cash es necesario el terminal.";
                return false;
            }
            
            DataTable loTable = new DataTable();

            // Only the first row returned for the terminal code is read.
            if (DB.SQLExec("select CASHXML from " + DB.SQLDatabase("COMUNES", "TERMINAL") + " WHERE codigo=" + DB.SQLString(_Terminal), ref loTable, 0, false) && loTable != null && loTable.Rows.Count > 0)
			{
                XmlDocument loXml = new XmlDocument();
                DataRow lrRow = loTable.Rows[0];
                
                if (!String.IsNullOrEmpty(lrRow[0].ToString()))
                {
					loXml.LoadXml(lrRow[0].ToString());

					// The stored XML must contain a curCash element. Each child element of it is
					// one setting, read by element name.
					foreach (XmlNode oCurCash in loXml.SelectSingleNode("//curCash"))
					{
						// Empty elements have no text node and are skipped, so the field keeps its
						// default or earlier value.
						if (oCurCash.LastChild != null)
						{
							// Every child is kept in _oPropiedades, including names this class
							// does not recognise. That way _Save writes them back unchanged.
							if (_oPropiedades.ContainsKey(oCurCash.Name))
								_oPropiedades[oCurCash.Name] = oCurCash.LastChild.Value;
							else
								_oPropiedades.Add(oCurCash.Name, oCurCash.LastChild.Value);

							//Carga de las variables utilizadas
							switch (_GetEnum_NombrePropiedad(oCurCash.Name))
							{		
								case eCash_NombrePropiedad.Permitir_CobrosCaja:
									// Convert.ToBoolean accepts only "true" or "false" in any
									// case; other text throws FormatException. Values written by
									// _Save are "true" or "false", so they reload correctly.
									this._lPermitir_CobrosCaja = System.Convert.ToBoolean(oCurCash.LastChild.Value);
									break;
								case eCash_NombrePropiedad.Permitir_CobrosFacturas:
									this._lPermitir_CobrosFacturas = System.Convert.ToBoolean(oCurCash.LastChild.Value);
									break;
								case eCash_NombrePropiedad.Permitir_CobrosVarios:
									_lPermitir_CobrosVarios = System.Convert.ToBoolean(oCurCash.LastChild.Value); ;
									break;
								case eCash_NombrePropiedad.Permitir_PagosVarios:
									_lPermitir_PagosVarios = System.Convert.ToBoolean(oCurCash.LastChild.Value);
									break;
								case eCash_NombrePropiedad.Permitir_Reposiciones:
									_lPermitir_Reposiciones = System.Convert.ToBoolean(oCurCash.LastChild.Value);
									break;
								case eCash_NombrePropiedad.Permitir_Retiros:
									_lPermitir_Retiros = System.Convert.ToBoolean(oCurCash.LastChild.Value);
									break;
								case eCash_NombrePropiedad.Visible_CobrosCaja:
									_lVisible_CobrosCaja = System.Convert.ToBoolean(oCurCash.LastChild.Value);
									break;
								case eCash_NombrePropiedad.Visible_CobrosFacturas:
									_lVisible_CobrosFacturas = System.Convert.ToBoolean(oCurCash.LastChild.Value);
									break;
								case eCash_NombrePropiedad.Visible_CobrosVarios:
									_lVisible_CobrosVarios = System.Convert.ToBoolean(oCurCash.LastChild.Value);
									break;
								case eCash_NombrePropiedad.Visible_PagosVarios:
									_lVisible_PagosVarios = System.Convert.ToBoolean(oCurCash.LastChild.Value);
									break;
								case eCash_NombrePropiedad.Visible_Reposiciones:
									_lVisible_Reposiciones = System.Convert.ToBoolean(oCurCash.LastChild.Value);
									break;
								case eCash_NombrePropiedad.Visible_Retiros:
									_lVisible_Retiros = System.Convert.ToBoolean(oCurCash.LastChild.Value);
									break;
								case eCash_NombrePropiedad.formacobro:
									// Fields are assigned directly rather than through the
									// setters, so loading raises no PropertyChanged events.
									_cCodigoFormaCobro = oCurCash.LastChild.Value;
									break;
								case eCash_NombrePropiedad.imprimirdocumento:
									// Stored print-order codes are 0 = AntesCash, 1 = DespuesCash,
									// 2 = NoImprimir. Any other value leaves the current setting,
									// DespuesCash by default. This mapping must stay in step with
									// the one in _Save.
									switch (oCurCash.LastChild.Value)
									{
										case "0":
											_oImprimirDocumento = eCash_OrdenImpresion.AntesCash;
											break;
										case "1":
											_oImprimirDocumento = eCash_OrdenImpresion.DespuesCash;
											break;
										case "2":
											_oImprimirDocumento = eCash_OrdenImpresion.NoImprimir;
											break;
										default:
											break;
									}										
									break;
							}							
						}
					}

					// Returns true only when the terminal row exists and CASHXML is not empty. In
					// every other case the defaults stay in place and false is returned.
					llReturn = true;
                }
            }

			// Runs whether or not the configuration was found, so the waiting form exists even for
			// a terminal without saved settings.
			_Obtener_Notificador();

			return llReturn;
		}


		/// <summary>
		/// Guarda la configuración modificada.
		/// </summary>
		public virtual bool _Save()
		{
			if (this._Terminal == null)
			{
				_Error_Message = "Para guardar la configuración del cash es necesario el terminal.";
				return false;
			}

			// Only null is rejected; an empty payment-method code is saved as is.
			if (this._CodigoFormaCobro == null)
			{
				_Error_Message = "Para guardar la configuración del cash es necesario definir la forma de cobro asociada.";
				return false;
			}

			string lcNombrePropiedad="";

			// Keys are written in lower case. Since _Load matches names ignoring case, a file
			// saved here loads back into the same fields.
			lcNombrePropiedad = eCash_NombrePropiedad.formacobro.ToString().ToLower();
			this._Update_Property(lcNombrePropiedad, _cCodigoFormaCobro);

			// Inverse of the mapping in _Load: AntesCash = 0, DespuesCash = 1, NoImprimir = 2.
			int lnValorImprimirDocumento = 0;
			switch (_oImprimirDocumento)
			{
				case eCash_OrdenImpresion.AntesCash:
					lnValorImprimirDocumento = 0;
					break;
				case eCash_OrdenImpresion.DespuesCash:
					lnValorImprimirDocumento = 1;
					break;
				case eCash_OrdenImpresion.NoImprimir:
					lnValorImprimirDocumento = 2;
					break;
			}
			lcNombrePropiedad = eCash_NombrePropiedad.imprimirdocumento.ToString().ToLower();
			this._Update_Property(lcNombrePropiedad, lnValorImprimirDocumento);
			lcNombrePropiedad = eCash_NombrePropiedad.Permitir_CobrosCaja.ToString().ToLower();
			this._Update_Property(lcNombrePropiedad, this._lPermitir_CobrosCaja);
			lcNombrePropiedad = eCash_NombrePropiedad.Permitir_CobrosFacturas.ToString().ToLower();
			this._Update_Property(lcNombrePropiedad, this._lPermitir_CobrosFacturas);
			lcNombrePropiedad = eCash_NombrePropiedad.Permitir_CobrosVarios.ToString().ToLower();
			this._Update_Property(lcNombrePropiedad, _lPermitir_CobrosVarios);
			lcNombrePropiedad = eCash_NombrePropiedad.Permitir_PagosVarios.ToString().ToLower();
			this._Update_Property(lcNombrePropiedad, _lPermitir_PagosVarios);
			lcNombrePropiedad = eCash_NombrePropiedad.Permitir_Reposiciones.ToString().ToLower();
			this._Update_Property(lcNombrePropiedad, _lPermitir_Reposiciones);
			lcNombrePropiedad = eCash_NombrePropiedad.Permitir_Retiros.ToString().ToLower();
			this._Update_Property(lcNombrePropiedad, _lPermitir_Retiros);
			lcNombrePropiedad = eCash_NombrePropiedad.Visible_CobrosCaja.ToString().ToLower();
			this._Update_Property(lcNombrePropiedad, _lVisible_CobrosCaja);
			lcNombrePropiedad = eCash_NombrePropiedad.Visible_CobrosFacturas.ToString().ToLower();
			this._Update_Property(lcNombrePropiedad, _lVisible_CobrosFacturas);
			lcNombrePropiedad = eCash_NombrePropiedad.Visible_CobrosVarios.ToString().ToLower();
			this._Update_Property(lcNombrePropiedad, _lVisible_CobrosVarios);
			lcNombrePropiedad = eCash_NombrePropiedad.Visible_PagosVarios.ToString().ToLower();
			this._Update_Property(lcNombrePropiedad, _lVisible_PagosVarios);
			lcNombrePropiedad = eCash_NombrePropiedad.Visible_Reposiciones.ToString().ToLower();
			this._Update_Property(lcNombrePropiedad, _lVisible_Reposiciones);
			lcNombrePropiedad = eCash_NombrePropiedad.Visible_Retiros.ToString().ToLower();
			this._Update_Property(lcNombrePropiedad, _lVisible_Retiros);

			//Se crea un documento XML a partir del diccionario
			XDeclaration xDecl = new XDeclaration("1.0", "Windows-1252", "yes");
			// The VFPData/curCash layout matches the "//curCash" lookup in _Load. Each dictionary
			// entry becomes one child element whose text is the value's string form.
			var xDocument = new XElement("VFPData", new XElement("curCash",
				  this._oPropiedades.Select(kv => new XElement(kv.Key, kv.Value))));

			// XElement.ToString does not emit the declaration, so it is prepended by hand.
			string lcXml = xDecl.ToString() + Environment.NewLine + xDocument.ToString();

			// The whole settings set is replaced in one update. Any entry in _oPropiedades,
			// including unrecognised ones loaded earlier, is persisted.
			if (!DB.SQLExec("update " + DB.SQLDatabase("COMUNES", "TERMINAL") + " set cashxml = " + DB.SQLString(lcXml) + " WHERE codigo=" + DB.SQLString(_Terminal)))
			{
				_Error_Message = "Se ha producido un error guardando la configuración de su cash en la Base de Datos.";
				return false;
			}

			return true;

		}
		

		/// <summary>
		/// Actualiza una propiedad y la añade si no existe.
		/// </summary>
		/// <param name="tcNombrePropiedad">Nombre de la propiedad</param>
		/// <param name="toValue">Valor</param>
		private void _Update_Property(string tcNombrePropiedad, object toValue)	
		{
			// Updates an existing key or adds a new one, so repeated saves never create duplicate
			// entries for the same name.
			if (_oPropiedades.ContainsKey(tcNombrePropiedad))
			{
				_oPropiedades[tcNombrePropiedad] = toValue;
			}
			else
			{
				_oPropiedades.Add(tcNombrePropiedad, toValue);
			}			
		}

		/// <summary>
		/// Obtener el valor del enum con el nombre indicado.
		/// </summary>
		/// <param name="tcNombre">Nombre del enum</param>
		/// <returns></returns>
		private eCash_NombrePropiedad _GetEnum_NombrePropiedad(string tcNombre)
		{
			//Obtenemos todos los nombres del enumerado
			foreach (string lcValorEnum in Enum.GetNames(typeof(eCash_NombrePropiedad)))
			{
				// Comparison trims and lowercases both sides. For example, " Visible_Retiros" in
				// the XML and "visible_retiros" both resolve to Visible_Retiros.
				if (lcValorEnum.Trim().ToLower() == tcNombre.Trim().ToLower())
				{
					//Coincide el nombre de la propiedad con alguno de los del enum
					return (eCash_NombrePropiedad)Enum.Parse(typeof(eCash_NombrePropiedad), lcValorEnum);
				}
			}

			// Returned for any name not in the enum; callers treat it as "no matching field".
			return eCash_NombrePropiedad.none;
		}



		/// <summary>
		/// Realiza el cobro o pago (según el importe) de una forma de cobro del cash personalizada
		/// Cada cash debe implementar su propio código de realización de cobros/pagos.
		/// </summary>
		/// <param name="tcTipoCobro">Tipo de cobro</param>
		/// <param name="tnImporte">Importe del cobro.  Si > 0 es un cobro, en caso contrario un pago.</param>
		/// <param name="tcFormaCobro">Código de la forma de cobro según definiciones del cash.</param>
		public virtual bool _Personalizar(brinoria.tpv.Clases.MovCaja.TipoCobro tcTipoCobro, string tcFormaCobro, decimal tnImporte) 
		{ 
			// The base class performs no custom charge and reports false. Subclasses must override
			// this to support custom payment methods.
			return false;
		}

            /// <summary>
            /// Base version handles no multiple payments and reports false.
            /// </summary>
            public virtual bool _PersonalizarMultiples(CobrosCaja toCobrosCaja, decimal tnImporte, decimal tnEntrega) { 
            return false;
        }

        /// <summary>
        /// Realiza el cobro o pago (según el importe) en la forma de cobro del cash.
        /// Si en las propiedades del cash _PermitirEntregasParciales = true, tnImporte se 
        /// ante si el documento no está pagado completamente y es una entrega parcial. 
        /// </summary>
        /// <param name="toDocVenta">Documento</param>
        /// <param name="tnImporte">Importe a cobrar</param>
		public virtual bool _Cobrar(obveVanTPV toDocVenta, decimal tnImporte) { return true; }


		/// <summary>
		/// "Muestra" la interface del cash.
		/// Los cash que requieran mostrar una interface propia, deberán sobreescribir este método.
		/// </summary>
		public virtual void _Show() 
		{
            // Shown modally; the call returns only after the form closes.
            new frmCash(this)._ShowDialog();
        }


        /// <summary>
        /// Prueba el cash.
        /// </summary>
        public virtual bool _Probar() { return true; }


        /// <summary>
        /// Realiza las tareas de sincronización con el cash.
        /// </summary>
        public virtual bool _BackOffice() { return true; }


        /// <summary>
        /// Realiza la desconexión del cash
        /// </summary>
        public virtual bool _Desconectar() { return true; }

        /// <summary>
        /// These operation hooks succeed without doing anything unless a subclass overrides them.
        /// </summary>
        public virtual bool _CobroFactura(CobrosPrevision toCobroFactura, decimal tnImporte) { return true; }
        public virtual bool _CobroVarios(CobrosVarios toCobroVarios, decimal tnImporte){ return true; }
        public virtual bool _PagoVarios(PagosVarios toPagosVarios, decimal tnImporte) { return true; }
        public virtual bool _Reposicion(Reposicion toReposicion, decimal tnImporte) { return true; }
        public virtual bool _Retiro(Retiros toRetiro, decimal tnImporte) { return true;}
        /// <summary>
        /// By default a credit note goes through _Retiro. A subclass that overrides only _Retiro
        /// changes credit-note handling too.
        /// </summary>
        public virtual bool _Abono(Retiros toRetiro, decimal tnImporte) { return this._Retiro(toRetiro, tnImporte);}
        public virtual bool _Arqueo(ArqueoTpv toArqueo, decimal tnImporte) { return true; }

		public virtual void _Obtener_Notificador()
		{
			// Si está en modo de tests unitarios (formas automatizadas, la mayoría de tests han creado el
			// cash en base de datos y no puede crear el objeto.
			if (!CallaBex.S50.UnitTest.Tools.UnitTestDectector.Instance.IsInUnitTest)
			{
				// The form receives this instance, likely to show _Wait_Conection_Message.
				_oNotifier = new frmWaitingFor(this);
			}
		}

		/// <summary>
		/// Returns false and a null cash when the current terminal has no cash configured.
		/// </summary>
		public static bool _GetICash(out ICash toCash)
		{
			// Obtener el cash necesario.
			Terminal loTerminal = new Terminal();
			ICash loCash = loTerminal.Cash();
			if (loCash != null)
			{
				toCash = loCash;
				return true;
			}
			toCash = null;
			return false;
		}

		protected string _Connect(String tcServerIP, int tnPort, String lcMessage)
		{
			String lcresponseData = String.Empty;

			try
			{
				// Any exception other than the two caught below propagates to the caller.
				TcpClient client = new TcpClient(tcServerIP, tnPort);
				// Translate the passed message into ASCII and store it as a Byte array.
				Byte[] lxData = new Byte[256];
				// The 256-byte array is replaced; the sent length equals the message length.
				// Characters outside ASCII are sent as '?'.
				lxData = System.Text.Encoding.ASCII.GetBytes(lcMessage);

				// Get a client stream for reading and writing. 
				NetworkStream stream = client.GetStream();

				// Send the message to the connected TcpServer. 
				stream.Write(lxData, 0, lxData.Length);

				// Receive the TcpServer.response. 
				// Buffer to store the response bytes.
				lxData = new Byte[256];

				// String to store the response ASCII representation.
				lcresponseData = String.Empty;

				// Read the first batch of the TcpServer response bytes.
				Int32 lnBytes = stream.Read(lxData, 0, lxData.Length);
				// Only a single read is made, so the reply is at most 256 bytes and only what
				// arrived in that first read. Longer or fragmented replies come back truncated.
				lcresponseData = System.Text.Encoding.ASCII.GetString(lxData, 0, lnBytes);

				// Close everything.
				stream.Close();
				client.Close();
			}
			catch (ArgumentNullException e)
			{
				// On a caught error the method returns an empty string and leaves the exception
				// text in _Error_Message.
				_Error_Message = "ArgumentNullException: " + e;
			}
			catch (SocketException e)
			{
				_Error_Message = "SocketException: " + e;
			}

			return lcresponseData;
		}
	}

}
