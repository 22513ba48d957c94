using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.Negocio.Interficies;
using gardenix.fendezo.Negocio.Clases;

namespace gardenix.factucert.Negocio.Documentos
{
	public class ExtensionAsientosFacturasVenta : _ExtensionAsientosFacturasVenta
	{
		#region Propiedades

		private bool? _lVeriFactu = null;

		protected bool _VeriFactu
		{
			get
			{
				if (!this._lVeriFactu.HasValue)
				{
					this._lVeriFactu = FunctionsFactuCert._HayVeriFactu();
				}

				return Convert.ToBoolean(this._lVeriFactu);
			}
		}

		protected brinoria.contabilidad.AsientosFacturasVentaGenerador _oAsientosFacturasVentaGenerador
		{
			get
			{
				if (this._Documento != null)
				{
					return (brinoria.contabilidad.AsientosFacturasVentaGenerador)this._Documento;
				}

				return null;
			}
		}

		protected decimal _CuotaTotal { get; set; }

		protected decimal _ImporteTotal { get; set; }

		protected DateTime? _HoraCertificacion { get; set; }

		protected bool _FacturaOrigenEsCertificableBorrador { get; set; }
		public bool _EsNoCertificable
		{
			get
			{
				if (this._Documento == null || string.IsNullOrWhiteSpace(this._Documento._Factura))
				{
					return false;
				}
				bool llEsNoCert = false;
				// Si no es certificación manual.
				if (!this._Documento._ModoRepeticionFactura ? FACTUCERT._FactuCertConfig._No_cert : true)
				{
					// The first two characters of the invoice number are taken as the series.
					// Substring throws if the number is shorter than two characters.
					string sSerie = this._Documento._Factura.Substring(0, 2);
					llEsNoCert = FACTUCERT.SerieNoCertificada(sSerie) ||
						FACTUCERT.SerieCertificadaTerceros(sSerie) ||
						FACTUCERT.SerieCertificadaFacturaAnteriorAlta(sSerie, this._Documento._Fecha_Factura);
				}
				return llEsNoCert;
			}
		}

		public bool _EsCertificadaEnviadaTerceros
		{
			get
			{
				if (this._Documento == null || string.IsNullOrWhiteSpace(this._Documento._Factura) || this._Documento._Factura.Length < 2)
				{
					return false;
				}

				return FACTUCERT.SerieCertificadaTerceros(this._Documento._Factura.Substring(0, 2));
			}
		}

		public bool _EsCertificable
		{
			get
			{
				if (this._Documento == null || string.IsNullOrWhiteSpace(this._Documento._Factura))
				{
					return false;
				}
				string sSerie = this._Documento._Factura.Substring(0, 2);
				return !(FACTUCERT.SerieNoCertificada(sSerie) || FACTUCERT.SerieCertificadaTerceros(sSerie));
			}
		}

		public bool _EsCertificableBorrador
		{
			get
			{
				if (this._Documento == null || string.IsNullOrWhiteSpace(this._Documento._Factura))
				{
					return false;
				}
				// A certifiable draft needs a 10-character number whose last character is "B". Any
				// other length or ending counts as not a draft.
				bool llEsCertificableBorrador = false;
				string sSerie = this._Documento._Factura.Substring(0, 2);
				if (!(FACTUCERT.SerieNoCertificada(sSerie) || FACTUCERT.SerieCertificadaTerceros(sSerie)))
				{
					if (this._Documento._Factura.Length == 10)
					{
						if (this._Documento._Factura.Substring(9, 1) == "B")
						{
							llEsCertificableBorrador = true;
						}
					}
				}
				return llEsCertificableBorrador;
			}
		}

		public string _Error_Message
		{
			get
			{
				return this._cError_Message;
			}
			set
			{
				// The document's error message is updated only when the value changes and
				// propagation is on.
				if (this._cError_Message != value)
				{
					this._cError_Message = value;
					if (this._PropagarErrorMessage && this._Documento != null)
					{
						this._Documento._Error_Message = value;
					}
				}
			}
		}

		#endregion

		#region Atributos

		protected string _cAny = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_any"));
		protected string _cEmpresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));
		protected string _Borrador { get; set; } = string.Empty;
		protected string _TBAI { get; set; } = string.Empty;
		protected string _QRTBAI { get; set; } = string.Empty;
		protected string _HusoHora { get; set; } = string.Empty;
		protected string _QRVERIFAC { get; set; } = string.Empty;
		protected string _Terminal { get; set; } = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_terminal"));
		protected string _Firma { get; set; } = string.Empty;
		protected string _NumSerieFactura { get; set; } = string.Empty;
		protected string _FechaOperacion { get; set; } = string.Empty;
		protected string _FechaExpedFactura { get; set; } = string.Empty;
		protected string _TipoFactura { get; set; } = string.Empty;
		protected string _Encadenamiento { get; set; } = string.Empty;
		protected string _HuellaEsvericer { get; set; } = string.Empty;
		protected string _Huella { get; set; } = string.Empty;
		protected string _Huella_Ant { get; set; } = string.Empty;
		protected string _RutaFicheroXmlGenerado { get; set; } = string.Empty;
		protected bool _PropagarErrorMessage { get; set; } = true;
		protected string _NombreClienteFinal { get; set; } = string.Empty;
		protected string _cError_Message = "";
		#endregion
		#region Validaciones facturas certificables
		/// <summary>
		/// Ejecuta las validaciones necesarias para mostrar mensajes al usuario por las que
		/// no se puede proceder a la facturación certificable
		/// </summary>
		/// <returns></returns>
		[ExcludeFromCodeCoverage]
		private bool validacionesProcesosFactuCertificada()
		{
			// Validar objeto generador de asientos facturas de venta informado.
			if (!this.validObjGenAsiFact())
			{
				return false;
			}

			// Validar la terminal y/o configuración del módulo y de la certificación.
			if (!this.validTerminal())
			{
				return false;
			}

			// Si no hay líneas o están excluidas, no se generará el fichero XML ni tampoco se debe
			// seguir.
			if (FunctionsFactuCert._ValidarIVAExcluido(this._Documento))
			{
				this._Error_Message = "No existen líneas o las líneas están excluidas.";
				return false;
			}

			// Obtener y validar el nº de factura certificado a utilizar.
			if (!this.validObtenerNumFactCert())
			{
				return false;
			}

			// Validar el nº de la factura que se va a utilizar para la certificación.
			if (!this.validNumFactCert())
			{
				return false;
			}

			// Generar y firmar fichero XML y validar su correcta generación.
			if (!this.validGenerarFirmarXml())
			{
				return false;
			}

			return true;
		}

		private bool validObjGenAsiFact()
		{
			bool llRes = true;
			try
			{
				// Es un error que el objeto no llegue; así lo tomamos.
				if (this._Documento == null)
				{
					this._Error_Message = "Error en el inicio de las validaciones para " +
						"certificar factura. No se ha recibido el objeto generador " +
						"de asientos de facturas de venta.";
					llRes = false;
				}

				if (llRes)
				{
					if (string.IsNullOrWhiteSpace(this._Documento._Factura))
					{
						this._Error_Message = "Error en el inicio de las validaciones para " +
							"certificar factura. El nº de factura en el objeto generador " +
							"de asientos de facturas de venta no está declarado.";
						llRes = false;
					}

					// Los valores se dejan indicados antes de las demás validaciones para asegurar
					// que los mensajes que se muestren al usuario de errores u otra incidencia
					// estén actualizados al proceso en curso.
					if (llRes)
					{
						// This flag and _Borrador are set before the other checks. If a later step
						// fails, the error logs and the rollback still know the draft number.
						this._FacturaOrigenEsCertificableBorrador = false;
						if (this._EsCertificableBorrador)
						{
							this._FacturaOrigenEsCertificableBorrador = true;
							// Más abajo, al final de la generación del fichero XML se eliminará
							// el registro del borrador además de crear otro para la factura certificada generada.
							// Pero antes, nos guardamos en una variable el nº de factura borrador para evitar
							// la ausencia de información a la hora de crear los registros de fcregcert en caso
							// de fallos; además así tendremos asegurado que el nº de factura borrador se
							// utilizará.
							this._Borrador = this._Documento._Factura;
						}
					}
				}
			}
			catch (Exception ex)
			{
				DB.Registrar_Error(ex);
				this._Error_Message = ex.Message;
				llRes = false;
			}

			if (!llRes)
			{
				this.accionesFalloCertificacion(TipoRegistroCertif.ErrorValidacion, false);
			}

			return llRes;
		}

		private bool validTerminal()
		{
			// Hay que comprobar que sea posible generar la certificación con la configuración actual.
			bool llRes = true;
			try
			{
				List<IValidacionFacturaCertificada> lstValidaciones = FunctionsFactuCert._ValidarConfiguracionCertificacion();
				llRes = this.procesarValidaciones(lstValidaciones);
			}
			catch (Exception ex)
			{
				DB.Registrar_Error(ex);
				this._Error_Message = ex.Message;
				llRes = false;
			}

			if (!llRes)
			{
				this.accionesFalloCertificacion(TipoRegistroCertif.ErrorValidacion, false);
			}

			return llRes;
		}

		private bool validObtenerNumFactCert()
		{
			bool llRes = true, llBorrarBloqueoSecuencial = false;
			try
			{
				// La factura certificada obtendrá su nuevo nº por este mismo proceso.
				string cNuevaFactura = string.Empty;

				string cSerieFactura = this._Documento._Factura.Substring(0, 2);

				int lnTipoFactura = 0;
				if (this._oAsientosFacturasVentaGenerador._FacturaRectificativa)
				{
					lnTipoFactura = 1;
				}
				else if (this._oAsientosFacturasVentaGenerador._ModoFacturaTickets)
				{
					lnTipoFactura = 2;
				}

				// The series row for tipodoc 7 is created if it is missing, before the counter is
				// incremented, so the increment has a row to work on.
				string lcSql = "IF NOT EXISTS (select contador from " +
					DB.SQLDatabase("gestion", "series") + " where empresa=" +
					DB.SQLString(this._cEmpresa) + " and serie=" + DB.SQLString(cSerieFactura) +
					" and tipodoc=7) insert into " + DB.SQLDatabase("gestion", "series") +
					" (empresa, serie, tipodoc) values (" + DB.SQLString(this._cEmpresa) + ", " +
					DB.SQLString(cSerieFactura) + ", 7)";
				DB.SQLExec(lcSql);

				int lnNumIntentosNsf = 0;
				// Up to 50 numbers are drawn from the counter; each one already present in
				// fcfactuven for this company and year is skipped, and the next is tried.
				do
				{
					cNuevaFactura = CONTABILIDAD._Suma_Numero_Factura_Venta(this._cEmpresa,
						cSerieFactura, lnTipoFactura);
					if (string.IsNullOrWhiteSpace(cNuevaFactura))
					{
						this.validObtenerNumFactCertMensaje(cSerieFactura);
						DB.Escribir_En_Log_Analisis("Salida errónea al intentar obtener nuevo nº " +
							"de factura para serie='" + cSerieFactura + "' y lnTipoFactura=" +
							lnTipoFactura.ToString() + ". Error: " + DB.Error_Message);
						llRes = false;
						break;
					}
					else
					{
						DB.Escribir_En_Log_Analisis("Aumentado contador de facturas de venta " +
							"para la serie='" + cSerieFactura + "' y lnTipoFactura=" +
							lnTipoFactura.ToString() + ". Nº factura obtenido=" +
							cNuevaFactura.Trim() + ".");
						llBorrarBloqueoSecuencial = true;
					}

					// Numbers are compared as a 2-character series followed by the number
					// right-aligned to 8 characters, e.g. series "A1" and number "123" give "A1
					// 123", 10 characters in all.
					if (!this.validExisteFcFactuven(cSerieFactura + cNuevaFactura.Trim().PadLeft(8)))
					{
						break;
					}
					else
					{
						lnNumIntentosNsf++;
						DB.Escribir_En_Log_Analisis("Warning: al obtener nuevo de factura para serie='" +
							cSerieFactura + "' y lnTipoFactura=" + lnTipoFactura.ToString() + ", " +
							"la factura serie: " + cSerieFactura + " y número: " + cNuevaFactura +
							" ya existe. Se intentará con la siguiente.");
						// Se está en el bucle destinado a encontrar un nº de documento no registrado en la
						// tabla FcFactuven para certificar un documento, por seguridad se llama también
						// al proceso que desbloquea el nº de serie en caso de haber quedado bloqueado, ya
						// que aquí se han de obtener varios nums. consecutivos hasta encontrar uno
						// disponible.
						FunctionsFactuCert._DesbloquearContadorFacturaCertificacion();
					}
				} while (lnNumIntentosNsf != 50);

				// The loop exits on a break or when 50 numbers taken in a row all exist already.
				// Only the second case leaves the count at 50, so failure is reported only after
				// all attempts are used.
				if (lnNumIntentosNsf == 50)
				{
					this.validObtenerNumFactCertMensaje(cSerieFactura);
					llRes = false;
				}

				// Si se ha obtenido correctamente el nuevo número
				if (llRes)
				{
					// The document number is replaced by the definitive one only once a free
					// number is found. From here on _Factura no longer holds the draft number;
					// _Borrador still does.
					cNuevaFactura = cSerieFactura + cNuevaFactura.Trim().PadLeft(8);
					this._Documento._Factura = cNuevaFactura;
				}
			}
			catch (Exception ex)
			{
				DB.Registrar_Error(ex);
				this._Error_Message = ex.Message;
				llRes = false;
			}

			if (!llRes)
			{
				// The counter is moved back only if it was advanced in this call. An error before
				// the first increment must not undo a number this call never took.
				this.accionesFalloCertificacion(TipoRegistroCertif.ErrorValidacion, llBorrarBloqueoSecuencial);
			}

			return llRes;
		}

		private void validObtenerNumFactCertMensaje(string tcSerieFactura)
		{
			string cMensaje = string.Empty;
			bool llMostrar = true;
			if (!FACTUCERT._FactuCertConfig._Enc_Disp)
			{
				cMensaje = FunctionsFactuCert._ValidarBloqueoCertificacionDocumento(true);
				llMostrar = string.IsNullOrWhiteSpace(cMensaje);
			}

			if (!llMostrar && !string.IsNullOrWhiteSpace(cMensaje))
			{
				this._Error_Message = cMensaje;
			}
			else
			{
				// No siempre conocemos las causas por las que no se ha podido obtener el nuevo nº de factura.
				// En tal caso se mostrará este mensaje genérico.
				this._Error_Message = "Problema en la obtención del nº de factura a utilizar " +
					"para certificar la factura en serie de facturas '" + tcSerieFactura + "'.";
			}
		}

		private bool validExisteFcFactuven(string tcFactura)
		{
			bool llRes = false;
			if (string.IsNullOrWhiteSpace(tcFactura))
			{
				// No es un error real, salir.
				return false;
			}
			object retVal = DB.SQLValor("fcfactuven", "empresa=" +
				DB.SQLString(this._cEmpresa) + " and ejercicio=" + DB.SQLString(this._cAny) +
				" and numero", tcFactura, "numero", "FACTUCERT");
			if (retVal != null)
			{
				if (Convert.ToString(retVal) == tcFactura)
				{
					llRes = true;
				}
			}
			return llRes;
		}

		private bool validNumFactCert()
		{
			bool llRes = true;
			try
			{
				List<IValidacionFacturaCertificada> lstErrores = FunctionsFactuCert._ValidarCertificacionFactura(this._oAsientosFacturasVentaGenerador, this._Borrador);
				llRes = this.procesarValidaciones(lstErrores);
			}
			catch (Exception ex)
			{
				DB.Registrar_Error(ex);
				this._Error_Message = ex.Message;
				llRes = false;
			}

			if (!llRes)
			{
				this.accionesFalloCertificacion(TipoRegistroCertif.ErrorValidacion, true);
			}

			return llRes;
		}

		private bool validGenerarFirmarXml()
		{
			bool llRes = true;

			try
			{
				// Certification proceeds only when the saved draft number ends in "B", ignoring
				// case. An empty draft fails here too.
				if (!(string.IsNullOrWhiteSpace(this._Borrador) ? false :
					this._Borrador.Trim().Substring(this._Borrador.Trim().Length - 1, 1).ToUpper() == "B"))
				{
					this._Error_Message = "El nº de factura borrador que se pretende certificar no es correcto (" +
						this._Borrador.Trim() + "), el nº de factura borrador debería terminar en B." +
						Environment.NewLine + Environment.NewLine +
						"No se puede certificar la factura si no se parte de un nº de factura borrador correcto.";
					this.accionesFalloCertificacion(TipoRegistroCertif.ErrorCertificacion, true);
					return false;
				}

				// The date is the invoice date and the time is the server's current time of day.
				// For example, an invoice dated 2 March with the server clock at 14:05:30 gives 2
				// March 14:05:30.
				DateTime ldFechaHoraServidor = DB.SQLGetDateTime();
				TimeSpan ldHoraServidor = ldFechaHoraServidor.TimeOfDay;
				DateTime ldFechaRegFac = this._Documento._Fecha_Factura.Date;
				DateTime ldFechaHoraRegFac = ldFechaRegFac.Add(ldHoraServidor);

				ParamGenerarXmlFirmar loParam = new ParamGenerarXmlFirmar();
				loParam._FechaHoraServidor = ldFechaHoraServidor;
				loParam._TipoDocumentoCertificar = TipoDocumentoCertificar.Factura;
				loParam._Ejercicio = this._cAny;
				loParam._Empresa = this._cEmpresa;
				loParam._NumDocumentoBorrador = this._Borrador;
				loParam._NumDocumentoCertificado = this._Documento._Factura;
				loParam._AsientosFacturasVentaGenerador = this._oAsientosFacturasVentaGenerador;
				loParam._Letra = string.Empty;
				loParam._Recertificacion = false;

				if (loParam._TipoDocumentoCertificar == TipoDocumentoCertificar.Factura)
				{
					bool llDestinatarioFactura = false;
					string lcSIIFramod = "",
						lcSIINumder = "";
					int lnOperacion = 0;
					FunctionsFactuCert._ObtenerDatosDestinatarioFactura(this._cEmpresa,
						this._Borrador, ref llDestinatarioFactura, ref lcSIIFramod, ref lnOperacion,
						ref lcSIINumder);
					loParam._DestinatarioFactura = llDestinatarioFactura;
					loParam._SIIFramod = llDestinatarioFactura ? lcSIIFramod : "";
					loParam._Operacion = llDestinatarioFactura ? lnOperacion : 0;
					loParam._SIINumder = llDestinatarioFactura ? lcSIINumder : "";
				}

				loParam._HoraCertificacion = ldFechaHoraRegFac;
				// Siempre se inicializa la hora de certificación.
				this._HoraCertificacion = ldFechaHoraRegFac;

				llRes = FunctionsFactuCert._GenerarXmlFirmar(loParam);

				// The XML generation may change the certification time, so the value it returns
				// replaces the local one. _Facturacion_Salida_Anormal relies on this value to find
				// the file to delete.
				if (loParam._HoraCertificacion != this._HoraCertificacion)
				{
					this._HoraCertificacion = loParam._HoraCertificacion;
				}

				if (FACTUCERT._FactuCertConfig != null)
				{
					if (FACTUCERT._FactuCertConfig._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.VeriFactu) ||
						FACTUCERT._FactuCertConfig._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.Requerido))
					{
						this._NumSerieFactura = loParam._NumSerieFactura;
						this._FechaOperacion = this._FechaOperacion = loParam._FechaOperacion != null ? loParam._FechaOperacion : loParam._FechaExpedFactura;
						this._FechaExpedFactura = loParam._FechaExpedFactura;
						this._CuotaTotal = loParam._CuotaTotal;
						this._ImporteTotal = loParam._ImporteTotal;
						this._TipoFactura = loParam._TipoFactura;
						this._Encadenamiento = loParam._Encadena;
						this._HuellaEsvericer = loParam._HuellaEsvericer;
					}
				}

				this._NombreClienteFinal = loParam._NombreClienteFinal;

				if (!llRes)
				{
					this._Error_Message = loParam._MensajeError;
				}
				else
				{
					this._TBAI = loParam._TBAI;
					this._QRTBAI = loParam._QRTBAI;
					this._Firma = loParam._Firma;
					this._Huella = loParam._Huella;
					this._Huella_Ant = loParam._HuellaDocumentoAnterior;
					this._RutaFicheroXmlGenerado = loParam._RutaFicheroXmlGenerado;

					// When VeriFactu is in use, the QR returned in the TBAI field is stored as the
					// VeriFactu QR, and the TBAI fields are cleared so the two are never both
					// filled.
					if (_VeriFactu)
					{
						this._TBAI = "";
						this._QRTBAI = "";
						this._QRVERIFAC = loParam._QRTBAI;
					}

					// A success log is written only when generation succeeded. On failure the
					// fallback below writes the error log and moves the counter back.
					this.crearRegistroFcRegCert(TipoDocumentoCertificar.Factura, TipoRegistroCertif.CertificacionOk, this._Documento._Factura);
				}
			}
			catch (Exception ex)
			{
				DB.Registrar_Error(ex);
				this._Error_Message = ex.Message;
				llRes = false;
			}

			if (!llRes)
			{
				this.accionesFalloCertificacion(TipoRegistroCertif.ErrorCertificacion, true);
			}
			return llRes;
		}

		private bool validConsolDocumCertif()
		{
			bool llRes = true;
			return llRes;
		}

		private bool procesarValidaciones(List<IValidacionFacturaCertificada> tlstValidaciones)
		{
			// Casos en los que el listado devuelve valores:
			// · Hay errores de certificación                                      => devuelve todos los mensajes de error
			//                                                                     - la certificación es imposible 
			// · No hay errores de certificación pero hay warnings de certificación => devuelve todos los mensajes warnings 
			//                                                                     - se pregunta al usuario si continuar
			if (tlstValidaciones.Count > 0)
			{
				// Si hay errores individuales mostrarlos.
				List<IValidacionFacturaCertificada> lstErrores = tlstValidaciones.Where(r => r._Result._Tipo == brinoria.enumerations.TipoMensaje.Error).ToList();

				if (lstErrores.Count != 0)
				{
					this._Error_Message = this.obtenerCadenaMensaje(lstErrores, true);
					return false;
				}
				else
				{
					// Mostrar las alertas si hay.
					List<IValidacionFacturaCertificada> lstAdAlertas = tlstValidaciones.Where(r => r._Result._Tipo == brinoria.enumerations.TipoMensaje.Warning).ToList();
					if (lstAdAlertas.Count > 0)
					{
						// Without a linked form, warnings are accepted silently. The calling form
						// decides whether to generate the invoice.
						if (!this._Documento._LinkForm && !this._Documento._LinkFormGenerador)
						{
							// Si no estamos en una ventana, dejo que siga adelante, el form desde el que se ha llamado decidirá si se genera la factura o no.
							return true;
						}

						// Advierto.
						string cMensAdvert = this.obtenerCadenaMensaje(lstAdAlertas);
						// Quito el último carácter, que es un retorno que queda de más.
						cMensAdvert = cMensAdvert.Substring(0, cMensAdvert.Length - 1);
						// Corregimos el formato de los saltos para hacer separaciones entre distintas incidencias o mejorar legibilidad.
						cMensAdvert = cMensAdvert.Replace(Environment.NewLine, Environment.NewLine + Environment.NewLine);

						string pcMensaje = "Se han detectado las siguientes incidencias:";

						if (lstAdAlertas.Count == 1)
						{
							if (lstAdAlertas.First()._Titulo != null)
							{
								if (!String.IsNullOrEmpty(lstAdAlertas.First()._Titulo.Trim()))
								{
									pcMensaje = lstAdAlertas.First()._Titulo;
								}
							}
						}

						DialogResult lResultado = System.Windows.Forms.DialogResult.Yes;

						// During a batch process or a configurable report nobody is asked. The
						// answer stays Yes, and the warnings are saved in _AvisosFacturas so they
						// can be shown at the end.
						if (!FACTUCERT._EjecutandoProceso && !((brinoria.contabilidad.AsientosFacturasGenerador)this._oAsientosFacturasVentaGenerador)._EjecucionInformeConfigurable)
						{
							lResultado = brinoria.functions.FUNCTIONS._MessageBox(String.Format("{2}{0}{0}{1}{0}{0}¿Desea continuar con la certificación?", Environment.NewLine, cMensAdvert, pcMensaje), "Facturación certificada", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, null);
						}
						else
						{
							// Si se está ejecutando un proceso, guardo las incidencias para mostrarlas cuando terminemos todo el proceso.
							if (!String.IsNullOrEmpty(this._Documento?._Factura))
							{
								DataRow registro = FACTUCERT._AvisosFacturas.NewRow();
								registro["factura"] = this._Documento._Factura;
								registro["mensaje"] = cMensAdvert;
								FACTUCERT._AvisosFacturas.Rows.Add(registro);
							}
						}

						if (lResultado == System.Windows.Forms.DialogResult.No)
						{
							// Se deshace la separación de incidencias añadida para el mensaje.
							cMensAdvert = cMensAdvert.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);

							// El mensaje de error forma la cadena con los avisos reales generados y, si no se está
							// ejecutando un proceso, se indica que el usuario decidió no continuar.
							this._PropagarErrorMessage = false;
							this._Error_Message = String.Format("{0}{1}{0}{2}", Environment.NewLine, cMensAdvert, !FACTUCERT._EjecutandoProceso ? "Se preguntó al usuario y decidió no continuar." : String.Empty);
							this._PropagarErrorMessage = true;
							return false;
						}
					}
				}
			}
			return true;
		}

		private string obtenerCadenaMensajeError(List<IValidacionFacturaCertificada> tlstValidaciones)
		{
			// Guardamos los mensajes que obtenemos
			string lcMensaje = string.Empty;

			List<IValidacionFacturaCertificada> lstErrores = tlstValidaciones.Where(r => r._Result._Tipo == brinoria.enumerations.TipoMensaje.Error).ToList();
			if (lstErrores.Count != 0)
			{
				// Cadena de errores simple, sin cabecera.
				lcMensaje = this.obtenerCadenaMensaje(lstErrores);
			}

			return lcMensaje;
		}

		private string obtenerCadenaMensaje(List<IValidacionFacturaCertificada> tlstErrores, bool tlNewLine = false)
		{
			// Guardamos los mensajes que obtenemos
			string lcMensaje = string.Empty;

			foreach (IValidacionFacturaCertificada loError in tlstErrores)
			{
				lcMensaje += loError._Result._Descripcion + Environment.NewLine + (tlNewLine ? Environment.NewLine : "");
			}

			return lcMensaje;
		}

		/// <summary>
		/// This undoes the numbering and writes the error state. The counter is moved back only
		/// when tlRetrocederContadorFacturas is set and a number exists. The log entry and the
		/// draft record are written only if a draft number was saved.
		/// </summary>
		private void accionesFalloCertificacion(TipoRegistroCertif teTipoRegistroCertif,
			bool tlRetrocederContadorFacturas, bool tlGenerarRegFcRegCert = true)
		{
			if (tlRetrocederContadorFacturas && !string.IsNullOrWhiteSpace(
				this._Documento._Factura))
			{
				// Si la generación del nº de factura certificado utilizará en la numeración
				// un formato con serie.
				bool llUtilizarSeriesFacturas = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_Factser"));
				bool llUtilizarRelSeriesDoc = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_Serfact"));

				string lcSerieFactura = string.Empty;
				string lcFactura = string.Empty;
				// Sólo se utiliza con fines de control.
				int lnContador = 0;

				brinoria.enumerations.eTipoContadorDocumentos lenTipoDocumento =
					brinoria.enumerations.eTipoContadorDocumentos.Facturas;
				try
				{
					// With series numbering the number is split into a 2-character series and an
					// 8-character number. This needs _Factura to be at least 10 characters long.
					if (llUtilizarSeriesFacturas && llUtilizarRelSeriesDoc)
					{
						lcSerieFactura = this._Documento._Factura.Substring(0, 2);
						lcFactura = this._Documento._Factura.Substring(2, 8);
					}
					else
					{
						lcFactura = this._Documento._Factura;
					}

					lenTipoDocumento = brinoria.enumerations.eTipoContadorDocumentos.Facturas;
					if (llUtilizarSeriesFacturas && llUtilizarRelSeriesDoc)
					{
						// Ticket utilizado sólo en la versión con series.
						if (lcFactura.Substring(lcFactura.Length - 1, 1).ToString() == "T")
						{
							lenTipoDocumento = brinoria.enumerations.eTipoContadorDocumentos.Tickets;
						}
					}
					else
					{
						// La rectif. y el ticket utilizan formatos de nº diferentes a la
						// de la factura normal.
						if (lcFactura.Trim().Substring(0, 1) == "R")
						{
							lenTipoDocumento = brinoria.enumerations.eTipoContadorDocumentos.FacturasRectificativas;
						}
						else if (lcFactura.Trim().Substring(0, 1) == "T")
						{
							lenTipoDocumento = brinoria.enumerations.eTipoContadorDocumentos.Tickets;
						}
					}

					// Counter values are read before and after the rollback only for ordinary
					// invoices, and only to log whether the rollback worked. Failures while
					// reading are ignored on purpose.
					if (lenTipoDocumento == brinoria.enumerations.eTipoContadorDocumentos.Facturas)
					{
						// Obtener el nº de contador.
						DataTable ltbDatos = new DataTable();
						if (llUtilizarSeriesFacturas && llUtilizarRelSeriesDoc)
						{
							DB.SQLExec("select contador from " + DB.SQLDatabase("gestion", "series") +
								" where empresa=" + DB.SQLString(this._cEmpresa) + " and serie=" +
								DB.SQLString(lcSerieFactura) + " and tipodoc=7", ref ltbDatos);
						}
						else
						{
							DB.SQLExec("select factuven as contador from " +
								DB.SQLDatabase("gestion", "empresa") + " where empresa=" +
								DB.SQLString(this._cEmpresa), ref ltbDatos);
						}

						if (ltbDatos.Rows.Count > 0)
						{
							if (ltbDatos.Rows[0]["contador"] != DBNull.Value)
							{
								lnContador = Convert.ToInt32(ltbDatos.Rows[0]["contador"]);
							}
						}

						DB.Escribir_En_Log_Analisis("Warning: se intentará retroceder el contador " +
							"fact. a partir de " + this._Documento._Factura + ", contador actual en " +
							"empresa: " + lnContador.ToString());
						FUNCTIONS._DisposeDatatable(ltbDatos);
					}
				}
				catch (Exception)
				{
					// No pasa nada por no haber logrado leer el contador de facturas.
				}

				// Retrocede los contadores de numeración de facturas.
				CONTABILIDAD._Resta_Numero_Factura_Venta(this._cEmpresa, this._Documento._Factura);

				if (lenTipoDocumento == brinoria.enumerations.eTipoContadorDocumentos.Facturas)
				{
					try
					{
						// Obtener el nº de contador.
						int lnFactura = 0;
						int.TryParse(lcFactura.Trim(), out lnFactura);
						if (lnFactura != 0)
						{
							DataTable ltbDatos = new DataTable();
							if (llUtilizarSeriesFacturas && llUtilizarRelSeriesDoc)
							{
								DB.SQLExec("select contador from " +
									DB.SQLDatabase("gestion", "series") + " where empresa=" +
									DB.SQLString(this._cEmpresa) + " and serie=" +
									DB.SQLString(lcSerieFactura) + " and tipodoc=7", ref ltbDatos);
							}
							else
							{
								DB.SQLExec("select factuven as contador from " +
									DB.SQLDatabase("gestion", "empresa") + " where empresa=" +
									DB.SQLString(this._cEmpresa), ref ltbDatos);
							}

							if (ltbDatos.Rows.Count > 0)
							{
								if (ltbDatos.Rows[0]["contador"] != DBNull.Value)
								{
									int lnContador2 = Convert.ToInt32(ltbDatos.Rows[0]["contador"]);
									// Si el contador ha quedado en el nº anterior a la factura, la validación pasa.
									if (lnContador2 != lnContador && lnContador2 == lnFactura - 1)
									{
										DB.Escribir_En_Log_Analisis(String.Format("Warning: " +
											"contador de facturas retrocedido correctamente a {0}",
											lnContador2));
									}
									else
									{
										// La resta no ha hecho efecto; siempre se escribirá este mensaje
										// para controlarlo.
										DB.Escribir_En_Log_Analisis("Warning: no se retrocedió el " +
											"contador de facturas a partir de " +
											String.Format("{0}, contador anterior {1}, ",
												lnFactura, lnContador) +
											String.Format("contador actual {0}", lnContador2));
									}
								}
							}
							FUNCTIONS._DisposeDatatable(ltbDatos);
						}
					}
					catch (Exception)
					{
					}
				}
			}

			// The draft record is put back to draft state on every failure that has a draft
			// number, so the same draft can be certified again later.
			if (!string.IsNullOrWhiteSpace(this._Borrador))
			{
				if (tlGenerarRegFcRegCert)
				{
					this.crearRegistroFcRegCert(TipoDocumentoCertificar.Factura, teTipoRegistroCertif);
				}
				this.actualizarFcFactuvenCertError();
			}
		}

		private void crearRegistroFcRegCert(TipoDocumentoCertificar teTipoDocumento, TipoRegistroCertif teTipoRegistro, string tcNumFacCert = "")
		{
			if (string.IsNullOrWhiteSpace(this._Borrador))
			{
				// Sólo se generarán logs si la factura es certificable.
				return;
			}

			string lcDescripcion = string.Empty;
			if (teTipoRegistro == TipoRegistroCertif.CertificacionOk)
			{
				lcDescripcion = "Certificación OK.";
			}
			else
			{
				lcDescripcion = teTipoRegistro.__GetDescription() + (!string.IsNullOrWhiteSpace(this._Error_Message) ? "\n\n" : "") + this._Error_Message;
			}

			FACTUCERT._CrearRegistroCertificacion(this._cEmpresa, this._cAny, "", tcNumFacCert, this._Borrador, teTipoDocumento, teTipoRegistro, lcDescripcion);
		}

		/// <summary>
		/// Guardar los datos adicionales para documentos no certificables.
		/// </summary>
		private void actualizarFcFactuvenNoCert()
		{
			DatosAdicionalesFacturarAlbaran lADAlbaran = new DatosAdicionalesFacturarAlbaran();
			lADAlbaran._Load(this._cEmpresa, this._Documento._Factura, "");

			if (!lADAlbaran._ExisteRegistro)
			{
				lADAlbaran._AsignarValoresDefecto();
				// Asignamos estáticos.
				lADAlbaran._Numero = this._Documento._Factura;
			}

			lADAlbaran._Usuario = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_usuario")) + "_NET";
			lADAlbaran._Borrador = string.Empty;
			lADAlbaran._TipoCert = TipoDocCrearFactura.NoCertificada;
			lADAlbaran._Estado = 0;
			lADAlbaran._TBAI = string.Empty;
			lADAlbaran._QRTBAI = string.Empty;
			lADAlbaran._Firma = string.Empty;
			lADAlbaran._Huella = string.Empty;
			lADAlbaran._Huella_Ant = string.Empty;
			lADAlbaran._QRVERIFAC = string.Empty;
			// La hora será la actual en el caso de facturas no certificadas.
			lADAlbaran._Hora = DateTime.Now.Date;

			if (!lADAlbaran._Save(this._cEmpresa, this._Documento._Factura))
			{
				if (this._Documento._LinkForm || this._Documento._LinkFormGenerador)
				{
					brinoria.functions.FUNCTIONS._MessageBox("No se han podido actualizar los datos " +
						"de la factura no certificada nº " + this._Documento._Factura + " en la " +
						"tabla FACTUCERT!FCFACTUVEN.", "Facturación no certificada",
						MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
				}
			}
		}

		/// <summary>
		/// Guardar los datos adicionales para certificación correcta de la factura.
		/// </summary>
		private void actualizarFcFactuvenCertOK()
		{
			string cModautoriz = string.Empty;
			string cModautorif = string.Empty;
			DatosAdicionalesFacturarAlbaran lADAlbaran = new DatosAdicionalesFacturarAlbaran();
			if (!string.IsNullOrWhiteSpace(this._Borrador))
			{
				// Recuperar datos que pudiera haber de la factura borrador.
				lADAlbaran._Load(this._cEmpresa, this._Borrador, "");
				if (lADAlbaran._ExisteRegistro)
				{
					cModautoriz = lADAlbaran._ModAutoriz;
					cModautorif = lADAlbaran._ModAutorif;
					// Borrar el registro.
					lADAlbaran._Delete(this._cEmpresa, this._Borrador);
				}
			}

			// Guardar nuevo registro.
			lADAlbaran._DescargarDatos();
			lADAlbaran._Load(this._cEmpresa, this._Documento._Factura, "");

			if (!lADAlbaran._ExisteRegistro)
			{
				lADAlbaran._AsignarValoresDefecto();
				// Asignamos estáticos.
				lADAlbaran._Numero = this._Documento._Factura;
			}

			lADAlbaran._Usuario = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_usuario")) + "_NET";
			lADAlbaran._TipoCert = TipoDocCrearFactura.Certificada;
			lADAlbaran._Estado = 1;
			// Si no hay hora de certificación, se utiliza la fecha actual.
			lADAlbaran._Hora = this._HoraCertificacion != null ? this._HoraCertificacion : DateTime.Now.Date;
			lADAlbaran._Borrador = this._Borrador;
			lADAlbaran._TBAI = this._TBAI;
			lADAlbaran._QRTBAI = this._QRTBAI;
			lADAlbaran._Firma = this._Firma;
			lADAlbaran._Huella = this._Huella;
			lADAlbaran._Huella_Ant = this._Huella_Ant;
			lADAlbaran._HusoHora = this._HusoHora;
			lADAlbaran._QRVERIFAC = this._QRVERIFAC;
			lADAlbaran._Terminal = this._Terminal;

			if (FACTUCERT._FactuCertConfig != null)
			{
				if (FACTUCERT._FactuCertConfig._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.VeriFactu) ||
					FACTUCERT._FactuCertConfig._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.Requerido))
				{
					lADAlbaran._NumSerieFactura = _NumSerieFactura;
					lADAlbaran._FechaOperacion = _FechaOperacion;
					lADAlbaran._FechaExpedFactura = _FechaExpedFactura;
					lADAlbaran._CuotaTotal = _CuotaTotal;
					lADAlbaran._ImporteTotal = _ImporteTotal;
					lADAlbaran._TipoFactura = _TipoFactura;
					lADAlbaran._Encadena = _Encadenamiento;
					lADAlbaran._HuellaEsvericer = _HuellaEsvericer;
				}
			}

			lADAlbaran._NombreClienteFinal = _NombreClienteFinal;

			lADAlbaran._FicheroXML = Path.GetFileName(this._RutaFicheroXmlGenerado);
			lADAlbaran._FechaRegistro = Convert.ToDateTime(lADAlbaran._Hora);

			IDivisaOperable loDocumentoDivisa = (IDivisaOperable)this._Documento;
			// Amounts are stored in the company currency. Foreign-currency documents are converted
			// at the document's exchange rate.
			if (!string.IsNullOrWhiteSpace(loDocumentoDivisa._Divisa) && loDocumentoDivisa._Divisa != brinoria.@global.EW_GLOBAL._Moneda._Codigo)
			{
				lADAlbaran._Base = brinoria.ewbase.Divisa._Convertir_Importe_Moneda(this._Documento._TotalBaseAntesPP, loDocumentoDivisa._Divisa, brinoria.@global.EW_GLOBAL._Moneda._Codigo, loDocumentoDivisa._Cambio);
				lADAlbaran._TotalDocumento = brinoria.ewbase.Divisa._Convertir_Importe_Moneda(this._Documento._TotalFacturaAsiento, loDocumentoDivisa._Divisa, brinoria.@global.EW_GLOBAL._Moneda._Codigo, loDocumentoDivisa._Cambio);
			}
			else
			{
				lADAlbaran._Base = brinoria.functions.FUNCTIONS._Round(this._Documento._TotalBaseAntesPP, loDocumentoDivisa._oDivisa._Decimales);
				lADAlbaran._TotalDocumento = this._Documento._TotalFacturaAsiento;
			}

			lADAlbaran._Cliente = this._Documento._CliPro;
			lADAlbaran._Fecha_fac = this._Documento._Fecha_Factura;

			lADAlbaran._ModAutoriz = cModautoriz;
			lADAlbaran._ModAutorif = cModautorif;

			// Se indica en la tabla el entorno de envío: 1 en preproducción, 2 en producción.
			int lnTipoEnvio = FunctionsFactuCert._GetEntorno().Equals("PRE") ? 1 : 2;
			lADAlbaran._TipoEnvio = lnTipoEnvio;

			if (!lADAlbaran._Save(this._cEmpresa, this._Documento._Factura))
			{
				if (this._Documento._LinkForm || this._Documento._LinkFormGenerador)
				{
					brinoria.functions.FUNCTIONS._MessageBox("No se han podido actualizar los datos de la factura certificada nº " + this._Documento._Factura + " en la tabla FACTUCERT!FCFACTUVEN.", "Facturación certificada", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
				}
			}
			else
			{
				// Lanzar el envío de los documentos certificados.
				CertificationControler.Instance.Methods.ExecuteMassiveSend(true);
			}
		}

		/// <summary>
		/// Guardar los datos adicionales para certificación incorrecta de la factura para mantener el mismo borrador.
		/// </summary>
		private void actualizarFcFactuvenCertError()
		{
			if (string.IsNullOrWhiteSpace(this._Borrador))
			{
				// Se ha controlado al llamar a la función.
				return;
			}
			DatosAdicionalesFacturarAlbaran lADAlbaran = new DatosAdicionalesFacturarAlbaran();
			// Guardar Registro.
			lADAlbaran._Load(this._cEmpresa, this._Borrador, "");

			if (!lADAlbaran._ExisteRegistro)
			{
				lADAlbaran._AsignarValoresDefecto();
				// Asignamos estáticos.
				lADAlbaran._Numero = this._Borrador;
			}

			lADAlbaran._Usuario = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_usuario")) + "_NET";
			lADAlbaran._Borrador = this._Borrador;
			lADAlbaran._TipoCert = TipoDocCrearFactura.Borrador;
			lADAlbaran._Estado = 0;
			lADAlbaran._TBAI = string.Empty;
			lADAlbaran._QRTBAI = string.Empty;
			lADAlbaran._Firma = string.Empty;
			lADAlbaran._Huella = string.Empty;
			lADAlbaran._Huella_Ant = string.Empty;
			// Se deja sin hora informada para todos los registros de borrador.
			lADAlbaran._Hora = null;

			if (!lADAlbaran._Save(this._cEmpresa, this._Borrador))
			{
				if (this._Documento._LinkForm || this._Documento._LinkFormGenerador)
				{
					brinoria.functions.FUNCTIONS._MessageBox("No se han podido actualizar los datos de " +
						"la factura borrador nº " + this._Borrador + " en la tabla " +
						"FACTUCERT!FCFACTUVEN.", "Facturación certificada", MessageBoxButtons.OK,
						MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
				}
			}
		}

		#endregion

		#region Métodos generales

		/// <summary>
		/// Devuelve el valor de Modautoriz registrado para la factura borrador.
		/// </summary>
		/// <returns></returns>
		public string ObtenerModautoriz()
		{
			string cEmpresa = this._cEmpresa;
			string cEjercicio = this._cAny;
			string cBorrador = this._Borrador;

			if (string.IsNullOrWhiteSpace(cBorrador))
			{
				return string.Empty;
			}

			gardenix.factucert.DataAccess.Clases.CertificationDA loCertification = new DataAccess.Clases.CertificationDA();

			return loCertification.ObtenerModAutorizDelBorrador(cEmpresa, cEjercicio, cBorrador);
		}

		public override void _Inicio_Factura()
		{
			// Se reiniciarán todos los atributos.
			this._Borrador = string.Empty;
			this._TBAI = string.Empty;
			this._QRTBAI = string.Empty;
			this._FacturaOrigenEsCertificableBorrador = false;
			this._Huella = string.Empty;
			this._Huella_Ant = string.Empty;
			this._RutaFicheroXmlGenerado = string.Empty;
			// Everything that holds per-invoice state is cleared, so nothing from the previous
			// invoice carries over into this one.
			this._ResultGenerarAsiento = false;
			this._ResultContabilizarCobroPago = false;
			this._ContinuarGeneracionAsiento = true;
			this._HoraCertificacion = null;
			this._Error_Message = "";
		}

		public override void _Factualb_CargarAlbaranes_ObjGenerador()
		{
		}

		public override bool _Generar_AsientoFactura_Before_Errors()
		{
			// Certification runs only in the phase before posting. Series that are not certified,
			// or that are certified by third parties, and a disabled module all let posting
			// continue unchanged.
			if (this._eBeforeAfter != TipoExecute.After)
			{
				if (this._EsNoCertificable)
				{
					return true;
				}

				if (this._EsCertificadaEnviadaTerceros)
				{
					return true;
				}

				if (!FACTUCERT.SeConsideraActivadaFacturacionCertificada())
				{
					// No hay certificación, Salir y retorno como si nada fuera.
					return true;
				}
				factucert loFactuCert = FACTUCERT._Get_Objeto_Modulo();
				bool llResult = true;
				// A failed _CambioAutomatico stops posting before any number is taken, so there is
				// nothing to roll back.
				loFactuCert._CambioAutomatico(ref llResult);
				if (!llResult)
				{
					return false;
				}

				if (!this.validacionesProcesosFactuCertificada())
				{
					// Desbloquear generación de contadores.
					FunctionsFactuCert._DesbloquearContadorFacturaCertificacion();

					this._Error_Message = "Documento no certificado." + Environment.NewLine + Environment.NewLine + this._Error_Message;
					return false;
				}
			}
			return true;
		}

		public override bool _Generar_AsientoFactura_Before_Warnings()
		{
			bool llRes = true;

			return llRes;
		}

		public override void _Generar_AsientoFactura()
		{
		}

		public override void _Actualizar_Factura_Albaranes()
		{
			if (this._eBeforeAfter != TipoExecute.After)
			{
				if (FACTUCERT.SeConsideraActivadaFacturacionCertificada())
				{
					// Facturación de tickets generada desde una prueba de diagnóstico: se deja constancia en los albaranes.
					if (System.Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_facttick_sin_validaciones")))
					{
						string lcObservacio = "Facturación de tickets generada desde una prueba de diagnóstico.";

						brinoria.db.DB.SQLExec(" update " + brinoria.db.DB.SQLDatabase("gestion", "c_albven") + " set " +
							" observacio = " + brinoria.db.DB.SQLString(lcObservacio) + ", " +
							" modified = " + brinoria.db.DB.SQLString(DateTime.Now) + "  where " +
							" empresa = " + brinoria.db.DB.SQLString(this._cEmpresa) +
							" and factura = " + brinoria.db.DB.SQLString(this._Documento._Factura));
					}
				}
			}
		}

		public override void _Generar_Previsiones()
		{
		}

		public override void _Actualizar_InfoRecc_RegIva()
		{
		}

		public override bool _Contabilizar_CobroPago_Before_Errors()
		{
			return true;
		}

		public override bool _Contabilizar_CobroPago_Before_Warnings()
		{
			bool llRes = true;

			return llRes;
		}

		public override void _Contabilizar_CobroPago()
		{
		}

		public override void _Final_Factura()
		{
			if (!FACTUCERT.SeConsideraActivadaFacturacionCertificada())
			{
				return;
			}

			if (this._Documento == null || string.IsNullOrWhiteSpace(this._Documento._Factura))
			{
				// No se dan las condiciones, error de información, salir.
				return;
			}

			if (this._EsNoCertificable)
			{
				// Series marked SerieCertificadaFacturaAnteriorAlta are treated as not
				// certifiable, but they do not get a non-certified record.
				if (!FACTUCERT.SerieCertificadaFacturaAnteriorAlta(this._Documento._Factura.Substring(0, 2), this._Documento._Fecha_Factura))
				{
					this.actualizarFcFactuvenNoCert();
				}
				return;
			}

			// After a successful certification, _Factura holds the definitive number and no longer
			// ends in "B". This is what tells a certified invoice apart from a draft that was left
			// as it was.
			if (this._EsCertificable && !this._EsCertificableBorrador)
			{
				this.actualizarFcFactuvenCertOK();

				// Llamada proceso de detección de Anomalías para enviarlas por email
				FunctionsFactuCert._LanzarProcesoDeteccionAnomaliasFacturacion(this._Documento._Factura, "");
			}
		}

		public override void _Facturacion_Salida_Anormal()
		{
			if (!FACTUCERT.SeConsideraActivadaFacturacionCertificada())
			{
				return;
			}

			if (this._EsNoCertificable)
			{
				// No se quiere borrar el xml en la factura no certificada.
				return;
			}

			if (this._Documento == null || string.IsNullOrWhiteSpace(this._Documento._Factura))
			{
				// No se dan las condiciones, error de información, salir.
				return;
			}

			// Invalidar los ficheros generados y los datos de DB.
			if (this._EsCertificable && !this._EsCertificableBorrador)
			{
				// The file name is rebuilt from the invoice date plus the certification time of
				// day, the same way it was built when the XML was generated. If _HoraCertificacion
				// is null, Convert gives DateTime.MinValue and the time is midnight.
				DateTime ldFechaRegFac = Convert.ToDateTime(this._HoraCertificacion);
				TimeSpan ldHoraServidor = ldFechaRegFac.TimeOfDay;
				DateTime ldFechaRegFac2 = this._Documento._Fecha_Factura.Date;
				// Fecha operación es fecha con horas y minutos.
				DateTime ldFechaHoraRegFac = ldFechaRegFac2.Add(ldHoraServidor);

				string lcFichero = CertificationControler.Instance.Methods.GetXMLFileNameForInvoiceOrTicket(this._Documento._Factura, ldFechaHoraRegFac);
				if (!string.IsNullOrWhiteSpace(lcFichero) && File.Exists(lcFichero))
				{
					File.Delete(lcFichero);
				}
				// The "_Original" copy next to the XML is also deleted if it exists.
				string lcFichero3 = Path.GetDirectoryName(lcFichero) + "\\" + Path.GetFileNameWithoutExtension(lcFichero) + "_Original" + Path.GetExtension(lcFichero);
				if (!string.IsNullOrWhiteSpace(lcFichero3) && File.Exists(lcFichero3))
				{
					File.Delete(lcFichero3);
				}
				if (!string.IsNullOrWhiteSpace(lcFichero))
				{
					string lcFichero2 = Path.ChangeExtension(lcFichero, ".log");
					if (!string.IsNullOrWhiteSpace(lcFichero2) && File.Exists(lcFichero2))
					{
						File.Delete(lcFichero2);
					}
				}
				// The rollback here moves the counter back but writes no error log. Existing logs
				// for the draft are removed just after.
				this.accionesFalloCertificacion(TipoRegistroCertif.Defecto, true, false);

				this.borrarRegistrosFcRegCert();
			}
		}

		private void borrarRegistrosFcRegCert()
		{
			if (!string.IsNullOrWhiteSpace(this._Borrador))
			{
				// Only certification logs for invoices are deleted (tipo_doc 1, letra ''). Records
				// whose tipo is 1, 2, 24 or 25 are kept.
				DB.SQLExec("delete from " + DB.SQLDatabase("factucert", "fcregcert") + " where " +
					"empresa=" + DB.SQLString(this._cEmpresa) + " and ejercicio=" +
					DB.SQLString(this._cAny) + " and letra='' and tipo_doc=1 and borrador=" +
					DB.SQLString(this._Borrador) + " and tipo not in (1, 2, 24, 25)");
			}
		}
		#endregion
	}
}
