/*
 * Holds the electronic-invoice settings of one sales document or one client: the template, the
 * format, the signature flag, the bank account, the email recipients, the attachment format and
 * the print marking. _Load fills these settings from the first source that has data. That is the
 * JSON stored in the factelect column of c_factuven for a numbered invoice, then the client record
 * with company-config fallbacks, then company config alone. _Save writes the object back to that
 * column with Newtonsoft, while the load path reads it with JavaScriptSerializer. _oDocumento and
 * _oCli are the shared context, and the document takes precedence when the client is resolved.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Web.Script.Serialization;
using brinoria.docsven.Forms;
using brinoria.interficies.Diccionario;
using brinoria.db;
using brinoria.objetos;
using Newtonsoft.Json;


namespace brinoria.docsven.Clases
{
	public class DatosFraElectronicaDoc 
	{
		#region Variables locales
		/// <summary>
		/// Untyped on purpose: _oCliente recognises five document types, and only obveVanFRA
		/// enables the stored per-invoice data.
		/// </summary>
		object _oDocumento = null;
        /// <summary>
        /// Only consulted while no document is set; once a document exists, _oCliente reads the
        /// client from its header instead.
        /// </summary>
        protected internal brinoria.cliente.Cliente _oCli = null;
        private string _cEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// When true, the invoice key in c_factuven is the series letter followed by the number,
        /// e.g. "A" + "125" = "A125"; otherwise only the number.
        /// </summary>
        private bool _lSerFact = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_serfact"));




        /// <summary>
        /// Setting it loads data only on the first null-to-object assignment; replacing one
        /// document with another does not reload.
        /// </summary>
        [JsonIgnore]
        public dynamic _Documento
        {
            get { return _oDocumento; }
            set
            {
                bool lCargarDatos = _oDocumento == null && value != null;

                _oDocumento = value;

                if (lCargarDatos)
                    _Load();
            }
        }

		[JsonIgnore]
		public string _Cliente
		{
			get 
			{
                if (_oCliente != null)
                    return _oCliente._Codigo;
                else 
                    return null;
			}
			// Ignored once a document is set. The first assignment creates the client and loads.
			// Later ones reload only if the previous code was non-blank and different, so going
			// from "" to "C1" updates the code without loading.
			set
			{
				if (_Documento == null)
				{
					bool lCargarDatos = false;

					if (_oCli == null)
					{
						_oCli = new brinoria.cliente.Cliente(value);
						lCargarDatos = true;
					}
					else
					{
						lCargarDatos = !string.IsNullOrWhiteSpace(_oCli._Codigo) && _oCli._Codigo != value;
						
						_oCli._Codigo = value;
					}

					if (lCargarDatos)
						_Load();
					
				}
			}
		}



        /// <summary>
        /// Devolvemos el objeto cliente asociado al documento
        /// </summary>
        [JsonIgnore]
        public brinoria.cliente.Cliente _oCliente
        {
            // With a document of an unrecognised type this returns null even if _oCli is set,
            // which makes _Load treat the data as client-less.
            get
            {
                if (_oDocumento == null)
                    return _oCli;

                if (_oDocumento is obveVanFRA)
                    return ((obveVanFRA)_oDocumento)._Cabecera._oCliente;
                else if (_oDocumento is brinoria.docventatpv.obveVanTPV)
                    return ((brinoria.docventatpv.obveVanTPV)_oDocumento)._Cabecera._oCliente;
                else if (_oDocumento is obveVanPED)
                    return ((obveVanPED)_oDocumento)._Cabecera._oCliente;
                else if (_oDocumento is obveVanPRESUP)
                    return ((obveVanPRESUP)_oDocumento)._Cabecera._oCliente;
                else if (_oDocumento is obveVanDEPOSITO)
                    return ((obveVanDEPOSITO)_oDocumento)._Cabecera._oCliente;
                else
                    return null;
            }
        }


		string _cPlefact = string.Empty;
		public string _Plefact
		{
			get
			{
				return _cPlefact;
			}
			set
			{
				_cPlefact = value;
			}
		}

		/// <summary>
		/// 1 is also the reset value in _DescargarDatos and the value treated as unset for the
		/// client's format in cargarDatosCnfFraeClienteEmpresa.
		/// </summary>
		int _nEFFormat = 1;
		public int _EFFormat
		{
			get
			{
				return _nEFFormat;
			}
			set
			{
				_nEFFormat = value;
			}
		}

		bool _lEXsig = false;
		public bool _EXsig
		{
			get
			{
				return _lEXsig;
			}
			set
			{
				_lEXsig = value;
			}
		}

		string _cCodigoCuentaBancaria = string.Empty;
		public string _CodigoCuentaBancaria
		{
			get
			{
				return _cCodigoCuentaBancaria;
			}
			// Assigning the code also resolves the name, IBAN and BIC. The IBAN is the "iban"
			// prefix concatenated with "cuentaiban". A blank code, or a lookup whose "codigo"
			// comes back blank, falls back to the company account from the invoicing config.
			set
			{
				_cCodigoCuentaBancaria = value;
                
				bool lEncontrada = false;

                if (!string.IsNullOrWhiteSpace(value))
                {
                    brinoria.contabilidad.CuentaBancaria oCuentaBancaria = new brinoria.contabilidad.CuentaBancaria();

                    Dictionary<string, object> oDatosCuentaBancaria = oCuentaBancaria._RegistroCuentaBancaria(value);

                    if (!string.IsNullOrWhiteSpace(Convert.ToString(oDatosCuentaBancaria["codigo"])))
                    {
                        lEncontrada = true;

                        _cNombreCuentaBancaria = Convert.ToString(oDatosCuentaBancaria["nombre"]);
                        _cIbanCuentaBancaria = Convert.ToString(oDatosCuentaBancaria["iban"]) + Convert.ToString(oDatosCuentaBancaria["cuentaiban"]);
                        _cBicCuentaBancaria = Convert.ToString(oDatosCuentaBancaria["swift"]);
                    }
                }

                if (!lEncontrada)
                {
                    _cNombreCuentaBancaria = "Cuenta bancaria por defecto empresa";

                    string cIban = Convert.ToString(brinoria.global.EW_GLOBAL._diccionarioCfgFact.GetValue("iban"));
                    string cCuenta = Convert.ToString(brinoria.global.EW_GLOBAL._diccionarioCfgFact.GetValue("cuentaiban"));

                    _cIbanCuentaBancaria = cIban + cCuenta;
                    _cBicCuentaBancaria = Convert.ToString(brinoria.global.EW_GLOBAL._diccionarioCfgFact.GetValue("swift"));
                }
			}
		}
		/// <summary>
		/// Name, IBAN and BIC have no setters and are not serialized; they are always recomputed by
		/// the _CodigoCuentaBancaria setter, including after deserialization.
		/// </summary>
		string _cNombreCuentaBancaria = string.Empty;
		[JsonIgnore]
		public string _NombreCuentaBancaria
		{
			get
			{
				return _cNombreCuentaBancaria;
			}
		}

		string _cIbanCuentaBancaria = string.Empty;
		[JsonIgnore]
		public string _IbanCuentaBancaria
		{
			get
			{
				return _cIbanCuentaBancaria;
			}
		}

		string _cBicCuentaBancaria = string.Empty;
		[JsonIgnore]
		public string _BicCuentaBancaria
		{
			get
			{
				return _cBicCuentaBancaria;
			}
		}

		protected internal brinoria.cliente.CentrosAdministrativosCliente _oCentrosAdministrativosCliente = null;
		/// <summary>
		/// No serializar estos datos que contienen informacion de los centros 
		/// administrativos del cliente.
		/// </summary>
		[JsonIgnore]
		public brinoria.cliente.CentrosAdministrativosCliente _CentrosAdministrativosCliente
		{
			get
			{
				return _oCentrosAdministrativosCliente;
			}
			set
			{
				_oCentrosAdministrativosCliente = value;
			}
		}
 
		/// <summary>
		/// Devolvemos el objeto CentrosAdministrativosFactura correspondiente al documento
		/// </summary>
		[JsonIgnore]
		public brinoria.cliente.CentrosAdministrativosFactura _CentrosAdministrativosFactura
		{
			// Only invoices carry administrative centres; every other document type and the
			// client-only case return null.
			get
			{
				if (_Documento != null && _Documento is obveVanFRA)
					return ((dynamic)_Documento)._CentrosAdministrativos;
				else
					return null;
			}
		}

		bool _lIncluirComentarios = true;
		public bool _IncluirComentarios
		{
			get
			{
				return _lIncluirComentarios;
			}
			set
			{
				_lIncluirComentarios = value;
			}
		}

		string _cEmailCliente = string.Empty;
		bool _lEnviarFraElectrEmail = false;
		public bool _EnviarFraElectrEmail
		{
			get
			{
				return _lEnviarFraElectrEmail;
			}
			set
			{
				_lEnviarFraElectrEmail = value;
			}
		}

        public bool _EnvioAutomaticoEMail { get; set; }
		public string _EmailCliente
		{
			get
			{
				return _cEmailCliente;
			}
			set
			{
				_cEmailCliente = value;
			}
		}

		string _cOtroEmail = string.Empty;
		public string _OtroEmail
		{
			get
			{
				return _cOtroEmail;
			}
			set
			{
				_cOtroEmail = value;
			}
		}

		/// <summary>
		/// The client address wins whenever it is non-blank; _OtroEmail is used only as the
		/// fallback.
		/// </summary>
		[JsonIgnore]
		public string _EmailDestino
		{
			get
			{
				if (string.IsNullOrWhiteSpace(_cEmailCliente))
					return _cOtroEmail;
				else
					return _cEmailCliente;
			}
		}

        /// <summary>
        /// Not copied by cargarPropiedadesDesdeObjeto nor reset by _DescargarDatos; _Show passes it
        /// to the form.
        /// </summary>
        [JsonIgnore]
        public bool _EnvioAutomaticoActivo { get; set; } = true;

        string _cNombreContacto = string.Empty;
		public string _NombreContacto
		{
			get
			{
				return _cNombreContacto;
			}
			set
			{
				_cNombreContacto = value;
			}
		}

		bool _lAdjuntarPdfXlsHtmlXmlEnEmail = true;
		public bool _AdjuntarPdfXlsHtmlXmlEnEmail
		{
			get
			{
				return _lAdjuntarPdfXlsHtmlXmlEnEmail;
			}
			set
			{
				_lAdjuntarPdfXlsHtmlXmlEnEmail = value;
			}
		}

		/// <summary>
		/// This int form is what gets serialized, since the enum property is JsonIgnore. The setter
		/// stores 0 for any value not defined in ewTiposExportacion.
		/// </summary>
		int _nFormatoFicheroFraAdjuntarInt = 0;
		public int _FormatoFicheroFraAdjuntarInt
		{
			get
			{
				return _nFormatoFicheroFraAdjuntarInt;
			}
            set
            {
                int nValor = value;

                if (!Enum.IsDefined(typeof(ewTiposExportacion), nValor))
                    nValor = 0;

                _nFormatoFicheroFraAdjuntarInt = nValor;
            }
		}

        [JsonIgnore]
		public ewTiposExportacion _FormatoFicheroFraAdjuntar
        {
            get
            {
                // Compruebo que el valor que tengo asignado en _nFormatoFicheroFraAdjuntarInt dentro del enum,
                // de lo contrario asigno <<Formato PDF>>
                if (!System.Enum.IsDefined(typeof(ewTiposExportacion), _FormatoFicheroFraAdjuntarInt))
                    _FormatoFicheroFraAdjuntarInt = 0;

                return (ewTiposExportacion)_FormatoFicheroFraAdjuntarInt;
            }
            set
            {
                _FormatoFicheroFraAdjuntarInt = (int)value;
            }
        }

		bool _lMarcarDocumentoImpreso = true;
		public bool _MarcarDocumentoImpreso
		{
			get
			{
				return _lMarcarDocumentoImpreso;
			}
			set
			{
				_lMarcarDocumentoImpreso = value;
			}
		}

		string _cPlantillaComunicados = string.Empty;
		public string _PlantillaComunicados
		{
			get
			{
				return _cPlantillaComunicados;
			}
			set
			{
				_cPlantillaComunicados = value;
			}
		}
		#endregion

		#region Contructores
		/// <summary>
		/// Used by deserialization and by _Clonar; it loads nothing, so every property keeps its
		/// field default.
		/// </summary>
		public DatosFraElectronicaDoc() {}

		public DatosFraElectronicaDoc(object toDocumento)
		{
			// Assigns the field instead of _Documento so that _Load runs exactly once, here.
			_oDocumento = toDocumento;

			_Load();
		}

		public DatosFraElectronicaDoc(string tcCliente)
		{
			_Cliente = tcCliente;

			_Load();
		}
		#endregion

		#region Metodos privados
		/// <summary>
		/// Applies only to an invoice that already has a number. It returns true only when the
		/// stored factelect text is non-blank, and in that case every setting comes from it. The
		/// copy is made without references, so this instance keeps its own document, client and
		/// administrative centres.
		/// </summary>
		private bool cargarDatosCnfFraeFactura()
        {
            bool lRet = false;

            if (_Documento != null && _Documento is obveVanFRA && !string.IsNullOrWhiteSpace(((dynamic)_Documento)._Numero))
            {
                DataTable dtFactura = new DataTable();
				string cNumeroFactura = (_lSerFact ? ((dynamic)_Documento)._Letra : "") + ((dynamic)_Documento)._Numero;
                // Values are quoted through DB.SQLString; the row is matched by company and the
                // same number key that _Save writes.
                DB.SQLExec("select factelect from " + DB.SQLDatabase("gestion", "c_factuven") + " where empresa=" + DB.SQLString(_cEmpresa) + " and numero=" + DB.SQLString(cNumeroFactura), ref dtFactura);

                if (dtFactura.Rows.Count > 0)
                {
                    string cFESerializado = Convert.ToString(dtFactura.Rows[0]["factelect"]).Trim();

                    lRet = !string.IsNullOrWhiteSpace(cFESerializado);

                    if (lRet)
                    {
                        // Recupero los datos
                        DatosFraElectronicaDoc oDatos = new JavaScriptSerializer().Deserialize<DatosFraElectronicaDoc>(cFESerializado);

                        cargarPropiedadesDesdeObjeto(oDatos, false);

                        oDatos = null;
                    }
                }

                brinoria.functions.FUNCTIONS._DisposeDatatable(dtFactura);
            }

            return lRet;
		}

		/// <summary>
		/// Returns false only when there is no client code; otherwise every setting is filled from
		/// the client, with company config as fallback. The client's template wins over the
		/// company's.
		/// </summary>
		private bool cargarDatosCnfFraeClienteEmpresa()
		{
			if (string.IsNullOrWhiteSpace(_Cliente))
				return false;

            _Plefact = !string.IsNullOrWhiteSpace(_oCliente._PleFact) ? _oCliente._PleFact : Convert.ToString(brinoria.global.EW_GLOBAL._diccionarioCfgFact.GetValue("plefact"));

            if (!string.IsNullOrWhiteSpace(_Plefact))
            {
                PlantillasFactElec oPlefact = new PlantillasFactElec();
                oPlefact._Codigo = _Plefact;

                // Format and signature are taken only if the template record is found; with a
                // template code that does not load, they keep their previous values.
                if (oPlefact._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro)
                {
                    _EFFormat = oPlefact._Formato;
                    _EXsig = oPlefact._Xsig;
                }
            }
            else
            {
                // A client format of 1 counts as unset, so client 3 gives 3, while client 1 gives
                // the company "ef_format".
                _EFFormat = _oCliente._EF_Formato != 1 ? _oCliente._EF_Formato : Convert.ToInt32(brinoria.global.EW_GLOBAL._diccionarioCfgFact.GetValue("ef_format"));

                _EXsig = Convert.ToBoolean(brinoria.global.EW_GLOBAL._diccionarioCfgFact.GetValue("ef_xsig"));
            }

            // Going through the property resolves the account's name, IBAN and BIC, or the company
            // default when the client has none.
            _CodigoCuentaBancaria = _oCliente._EF_CuentaBancaria;
			
			_EnviarFraElectrEmail = _oCliente._EF_EnviarPorEmail;

            string cNombreContacto = string.Empty;

		    _EmailCliente = obtenerEmailDestinoPredet(ref cNombreContacto);

		    // _OtroEmail ends empty in both branches; only the contact name depends on whether an
		    // address was found.
		    if (string.IsNullOrWhiteSpace(_EmailCliente))
		    {
		        _OtroEmail = "";
		        _NombreContacto = "";
		    }
		    else
		    {
		        _OtroEmail = string.Empty;
		        _NombreContacto = cNombreContacto;
		    }
			
			_AdjuntarPdfXlsHtmlXmlEnEmail = _oCliente._EF_AdjuntarFactura;

			_FormatoFicheroFraAdjuntar = _oCliente._EF_AdjuntarFacturaFormato;

			_IncluirComentarios = true;

			_MarcarDocumentoImpreso = true;

		    _EnvioAutomaticoEMail = brinoria.global.EW_GLOBAL._Empresa._EFEMailAut;

			return true;
		}

		/// <summary>
		/// Used when there is no client. The recipient goes to _OtroEmail from "ef_emailco",
		/// _EmailCliente stays empty, and attaching is off with PDF as the format.
		/// </summary>
		private void cargarDatosCnfFraeEmpresa()
		{
			_Plefact = Convert.ToString(brinoria.global.EW_GLOBAL._diccionarioCfgFact.GetValue("plefact"));

            if (!string.IsNullOrWhiteSpace(_Plefact))
            {
                PlantillasFactElec oPlefact = new PlantillasFactElec();
                oPlefact._Codigo = _Plefact;

                if (oPlefact._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro)
                {
                    _EFFormat = oPlefact._Formato;
                    _EXsig = oPlefact._Xsig;
                }
            }
            else
            {
                _EFFormat = Convert.ToInt32(brinoria.global.EW_GLOBAL._diccionarioCfgFact.GetValue("ef_format"));

                _EXsig = Convert.ToBoolean(brinoria.global.EW_GLOBAL._diccionarioCfgFact.GetValue("ef_xsig"));
            }

			// An empty code makes the property setter fill in the company's default account data.
			_CodigoCuentaBancaria = "";

			_EnviarFraElectrEmail = false;

			_EmailCliente = string.Empty;
			_OtroEmail = Convert.ToString(brinoria.global.EW_GLOBAL._diccionarioCfgFact.GetValue("ef_emailco"));

			_NombreContacto = string.Empty;

			_AdjuntarPdfXlsHtmlXmlEnEmail = false;

			_FormatoFicheroFraAdjuntar = ewTiposExportacion.PDF;

			_IncluirComentarios = true;

			_MarcarDocumentoImpreso = true;

		    _EnvioAutomaticoEMail = brinoria.global.EW_GLOBAL._Empresa._EFEMailAut;
		}

		/// <summary>
		/// Search order: the client's billing email, then the default contact with an email, then
		/// the client's general email, then the first non-default contact with an email. The
		/// contact name is returned through the ref parameter, and the result is empty if nothing
		/// matches.
		/// </summary>
		private string obtenerEmailDestinoPredet(ref string tcNombreContacto)
		{
			string cEmail = string.Empty;
			tcNombreContacto = string.Empty;

			// Primero miramos los correos específicos de facturación del cliente
			if (!string.IsNullOrWhiteSpace(_oCliente._EmailFacturacion))
			{
				cEmail = _oCliente._EmailFacturacion;
				tcNombreContacto = _oCliente._Nombre;
			}
			else
			{
				// Segundo miramos los correos de contacto anteriormente informados
                var oContacto = _oCliente._TRelContacTelefs._Items.Where(x => !string.IsNullOrWhiteSpace(x._Email) && x._Predet).FirstOrDefault();

                if (oContacto != null)
                {
                    cEmail = oContacto._Email;
                    tcNombreContacto = oContacto._Persona;
				}
			    // Intenteamos buscar en el cliente si no existe en el listado de contactos de la ficha
				else if (!string.IsNullOrWhiteSpace(_oCliente._Email))
				{
					cEmail = _oCliente._Email;
					tcNombreContacto = _oCliente._Nombre;
				}
				else
                {
                    // Tercero cogmemos el primero que exista en la relación de contactos telefonos.
                    var oContacto2 = _oCliente._TRelContacTelefs._Items.Where(x => !string.IsNullOrWhiteSpace(x._Email) && !x._Predet).FirstOrDefault();

                    if (oContacto2 != null)
                    {
                        cEmail = oContacto2._Email;
                        tcNombreContacto = oContacto2._Persona;
                    }
				}
			}

			return cEmail;
		}
		#endregion

		// Asignamos los valores de una clase DatosFraElectronicaDoc a la propia instancia de la clase
		protected internal void cargarPropiedadesDesdeObjeto(DatosFraElectronicaDoc toObjetoOrigen, bool tlCopiarReferencias = true)
		{
			_Plefact = toObjetoOrigen._Plefact;
			_EFFormat = toObjetoOrigen._EFFormat;
			_EXsig = toObjetoOrigen._EXsig;
			_CodigoCuentaBancaria = toObjetoOrigen._CodigoCuentaBancaria;
			_IncluirComentarios = toObjetoOrigen._IncluirComentarios;
			_EnviarFraElectrEmail = toObjetoOrigen._EnviarFraElectrEmail;
			_EmailCliente = toObjetoOrigen._EmailCliente;
			_OtroEmail = toObjetoOrigen._OtroEmail;
			_NombreContacto = toObjetoOrigen._NombreContacto;
		    // Depends on _EnviarFraElectrEmail being assigned just above; automatic sending is
		    // forced off whenever email sending is off.
		    _EnvioAutomaticoEMail = _EnviarFraElectrEmail ? toObjetoOrigen._EnvioAutomaticoEMail : false;
			_AdjuntarPdfXlsHtmlXmlEnEmail = toObjetoOrigen._AdjuntarPdfXlsHtmlXmlEnEmail;
			// Copied as the int through the validating setter, so an undefined stored value
			// becomes 0.
			_FormatoFicheroFraAdjuntarInt = toObjetoOrigen._FormatoFicheroFraAdjuntarInt;
			_MarcarDocumentoImpreso = toObjetoOrigen._MarcarDocumentoImpreso;
			_PlantillaComunicados = toObjetoOrigen._PlantillaComunicados;

			if (tlCopiarReferencias)
			{
				if (toObjetoOrigen._oCentrosAdministrativosCliente != null)
					_oCentrosAdministrativosCliente = toObjetoOrigen._CentrosAdministrativosCliente._Duplicar();
				else
					_oCentrosAdministrativosCliente = null;
			
				_oDocumento = toObjetoOrigen._oDocumento;
				_oCli = toObjetoOrigen._oCli;			
			}
		}

		/// <summary>
		/// Resets to defaults without reloading. Fields are written directly, except the bank code,
		/// which goes through its setter, so name, IBAN and BIC become the company default account
		/// instead of blank. _EnvioAutomaticoEMail and _EnvioAutomaticoActivo keep their values.
		/// </summary>
		public void _DescargarDatos()
		{
			_oDocumento = null;
			_oCli = null;			
			_oCentrosAdministrativosCliente = null;
			_cPlefact = "";
			_nEFFormat = 1;
			_lEXsig = false;
			_CodigoCuentaBancaria = "";
			_lIncluirComentarios = true;
			_lEnviarFraElectrEmail = false;
			_cEmailCliente = "";
			_cOtroEmail = "";
			_cNombreContacto = "";
			_lAdjuntarPdfXlsHtmlXmlEnEmail = false;
			_nFormatoFicheroFraAdjuntarInt = 0;
			_lMarcarDocumentoImpreso = true;
			_cPlantillaComunicados = "";
		}

		/// <summary>
		/// Load order: data saved on the invoice, then the client, then the company defaults.
		/// When there is a client, nothing is loaded unless it prints electronic invoices. The method always
		/// returns true.
		/// </summary>
		public bool _Load()
		{
            if (_oCliente == null || _oCliente._ImprimirFacturaElectronica)
            {
                if (_Documento != null)
                {
                    if (!Object.ReferenceEquals(_Documento, null))
                    {
                        // Compruebo si existen datos de factura electrónica guardados en el documento actual
                        if (_Documento is obveVanFRA && cargarDatosCnfFraeFactura())
                            return true;
                    }
                }

                // Obtenemos los datos de la tabla de factura electrónica del cliente y empresa
                if (cargarDatosCnfFraeClienteEmpresa())
                    return true;

                // Por defecto los datos de factura electrónica son los de la de empresa
                cargarDatosCnfFraeEmpresa();
            }
            return true;
        }

        /// <summary>
        /// A client must be resolvable, because _oCliente is read before any other check. Nothing
        /// is written unless the client prints electronic invoices and the document is a numbered
        /// invoice; in that case the result is that of the update, otherwise true.
        /// </summary>
        public bool _Save()
        {
            bool lRet = true;
			
            if (_oCliente._ImprimirFacturaElectronica)
            {
                if (_Documento != null && _Documento is obveVanFRA && !string.IsNullOrWhiteSpace(((dynamic)_Documento)._Numero))
                {
                    // Members marked JsonIgnore (document, client, centres, derived bank data,
                    // _EmailDestino) are left out, so the stored text holds only the plain
                    // settings that cargarDatosCnfFraeFactura copies back.
                    string cCadenaJson = JsonConvert.SerializeObject(this);
                    string cFESerializado = cCadenaJson;

					string cNumeroDocumentoActual = (_lSerFact ? ((dynamic)_Documento)._Letra : "") + ((dynamic)_Documento)._Numero;
					lRet = DB.SQLExec("update " + DB.SQLDatabase("gestion", "c_factuven") + " set factelect = " + DB.SQLString(cFESerializado) + " where empresa = " + DB.SQLString(_cEmpresa) + " and numero = " + DB.SQLString(cNumeroDocumentoActual));
                }
            }
            return lRet;
		}

		/// <summary>
		/// Needs either a document or a client code; otherwise a stop message is shown and no form
		/// opens. The form receives this same instance, not a copy.
		/// </summary>
		public void _Show()
		{
            if (_Documento != null || !string.IsNullOrWhiteSpace(_Cliente))
			{
                using (var oFrmDatosFraElectronicaDoc = new frmDatosFraElectronicaDoc(this))
                {
                    oFrmDatosFraElectronicaDoc._EnvioAutomaticoActivo = _EnvioAutomaticoActivo;
                    oFrmDatosFraElectronicaDoc._ShowDialog();
                }
			}
			else
				brinoria.functions.FUNCTIONS._MessageBox("No se puede invocar el formulario de datos de factura electrónica. Debe declarar documento de venta ó código de cliente."
					, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.Cancel, true, "");  
		}

		/// <summary>
		/// The clone does not run _Load. It gets every setting plus the shared document and client
		/// and a duplicated set of centres, while _EnvioAutomaticoActivo starts at its default of
		/// true.
		/// </summary>
		public DatosFraElectronicaDoc _Clonar()
		{
			DatosFraElectronicaDoc oDatosFraCloned = new DatosFraElectronicaDoc();

			oDatosFraCloned.cargarPropiedadesDesdeObjeto(this);

			return oDatosFraCloned;
		}
	}
}
