/*
 * Maintains one potential-customer record in the PRCLIENT table of the GESTION database, with each
 * property read and written through the inherited _Campo column accessor. A code is either checked
 * as a non-negative number under a width-dependent limit, or generated from a shared counter while
 * skipping numbers already stored. Deletion can also remove the record's quotes from C_PRESUV and
 * D_PRESUV, and steps the counter back when the deleted code equals the stored CODCOM value.
 * Conversion creates a Cliente from this record, copies the extra fields, moves the quotes to the
 * new code and then deletes this record without asking. The class also supplies report filters and
 * the data used by the communications feature.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.db;
using brinoria.@global;
using brinoria.formul;
using brinoria.interficies;
using brinoria.functions;
using brinoria.empresa;
using CallaBex.S50.Comunicados.Negocio.Clases;

namespace brinoria.cliente
{
	public class FuturoCliente : ewMante, ISageReportsFilterProvider, IEntidadComunicado, IManteEntidadComunicados
	{
		/// <summary>
		/// Backing store for _HistorialComunicados; it is only set and read through that property.
		/// </summary>
		private DataTable _dtHistorialComunicados;
		/// <summary>
		/// Created lazily by _GrupoDestinatariosComunicados and reloaded there whenever the
		/// record's code has changed since the last load.
		/// </summary>
		private CallaBex.S50.Comunicados.Negocio.Clases.GrupoDestEntidadComunicados _oGrupoDestComunicados;

		/// <summary>
		/// Upper bound for numeric codes. When the configured wn_digitos length is 9 or more, the
		/// limit is 999999999; otherwise it is 99999999.
		/// </summary>
		private int _nAnchoMaximo
		{
			get
			{
				if (Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos)) >= 9)
				{
					return 999999999;
				}
				return 99999999;
			}
		}

		/// <summary>
		/// Returns Preguntar to the base class when a record is carried over to the next year.
		/// </summary>
		public override brinoria.enumerations.AccionTraspasoUltimoEjercicio _TraspasoUltimoEjercicio
		{
			get
			{
				return brinoria.enumerations.AccionTraspasoUltimoEjercicio.Preguntar;
			}
		}

		public override string _Codigo
		{
			get
			{
				return base._Codigo;
			}
			set
			{
				// validar decides between storing the trimmed value and clearing the code. Every
				// path that leaves it false has already set _Error_Message.
				bool validar = false;
				long lValor = 0;
				// Saved so the state can be put back at the end. The error branches switch it to
				// EntrandoNuevo only until the final else restores this value.
				var anterior = _Estado;
				if (!string.IsNullOrWhiteSpace(value))
				{
					if (long.TryParse(value, out lValor))
					{
						// Parsing twice yields the same number. TryParse accepts surrounding
						// blanks and a sign, so "-5" parses but then fails the range check below.
						long nNewVal = Convert.ToInt64(value);
						if (nNewVal >= 0 && nNewVal <= _nAnchoMaximo)
						{
							// Normalises the text to the plain number. For example, " 0042" parses
							// to 42, "42" differs from "0042", so "42" is what gets stored.
							if (value.Trim() != Convert.ToString(nNewVal).Trim())
							{
								value = Convert.ToString(nNewVal).Trim();
							}
							validar = true;
						}
						else
						{
							_Estado = _EstadosMantenimiento.EntrandoNuevo;
							_Error_Message = $"El valor máximo que puede indicar para el código de cliente potencial es de {_nAnchoMaximo}.";
						}
					}
					else
					{
						_Estado = _EstadosMantenimiento.EntrandoNuevo;
						_Error_Message = $"Sólo se pueden especificar valores numéricos para el código de cliente potencial.";
					}
				}
				else
				{
					// A blank code is accepted and stored as an empty string after Trim.
					validar = true;
				}

				if (validar)
				{
					base._Codigo = value.Trim();
				}
				else
				{
					// Rejected input leaves the code empty and the state unchanged, with the
					// reason left in _Error_Message.
					_Estado = anterior;
					base._Codigo = string.Empty;
				}
			}
		}
		public override string _Nombre
		{
			get
			{
				return Convert.ToString(_Campo("NOMBRE"));
			}
			set
			{
				string sTexto = value;
				// Longer names are cut rather than rejected. A 130-character name stores its first
				// 120 characters and sets a warning in _Error_Message.
				int iTamanoMaximo = 120;
				if (sTexto.Length > iTamanoMaximo)
				{
					sTexto = sTexto.Substring(0, iTamanoMaximo);
					_Error_Message = "La longitud del nombre introducido supera los " + iTamanoMaximo.ToString() + " carácteres permitidos. Hemos cortado el texto para que se ajuste al campo.";
				}
				_Campo("NOMBRE", sTexto);
			}
		}
		[DefaultValue("")]
		public string _CIF
		{
			get
			{
				return Convert.ToString(_Campo("CIF"));
			}
			set
			{
				_Campo("CIF", value);
			}
		}
		[DefaultValue("")]
		public string _Direccion
		{
			get
			{
				return Convert.ToString(_Campo("DIRECCION"));
			}
			set
			{
				_Campo("DIRECCION", value);
			}
		}
		[DefaultValue("")]
		public string _CodPost
		{
			get
			{
				return Convert.ToString(_Campo("CODPOST"));
			}
			set
			{
				_Campo("CODPOST", value);
			}
		}
		[DefaultValue("")]
		public string _Poblacion
		{
			get
			{
				return Convert.ToString(_Campo("POBLACION"));
			}
			set
			{
				_Campo("POBLACION", value);
			}
		}
		[DefaultValue("")]
		public string _Provincia
		{
			get
			{
				return Convert.ToString(_Campo("PROVINCIA"));
			}
			set
			{
				_Campo("PROVINCIA", value);
			}
		}
		[DefaultValue("")]
		public string _Telefono
		{
			get
			{
				return Convert.ToString(_Campo("TELEFONO"));
			}
			set
			{
				_Campo("TELEFONO", value);
			}
		}
		[DefaultValue("")]
		public string _Fax
		{
			get
			{
				return Convert.ToString(_Campo("FAX"));
			}
			set
			{
				_Campo("FAX", value);
			}
		}
		[DefaultValue("")]
		public string _TarifaVenta
		{
			get
			{
				return Convert.ToString(_Campo("TARIFA"));
			}
			set
			{
				_Campo("TARIFA", value);
			}
		}
		[DefaultValue("")]
		public string _Contacto
		{
			get
			{
				return Convert.ToString(_Campo("CONTACTO"));
			}
			set
			{
				_Campo("CONTACTO", value);
			}
		}
		[DefaultValue("")]
		public string _Email
		{
			get
			{
				return Convert.ToString(_Campo("EMAIL"));
			}
			set
			{
				_Campo("EMAIL", value);
			}
		}
		public string _Pais
		{
			get
			{
				return Convert.ToString(_Campo("PAIS"));
			}
			set
			{
				_Campo("PAIS", value);
			}
		}
		[DefaultValue("")]
		public string _Twitter
		{
			get
			{
				return Convert.ToString(_Campo("Twitter"));
			}
			set
			{
				_Campo("Twitter", value);
			}
		}
		[DefaultValue("")]
		public string _Facebook
		{
			get
			{
				return Convert.ToString(_Campo("Facebook"));
			}
			set
			{
				_Campo("Facebook", value);
			}
		}
		[DefaultValue("")]
		public string _Linkedin
		{
			get
			{
				return Convert.ToString(_Campo("Linkedin"));
			}
			set
			{
				_Campo("Linkedin", value);
			}
		}

		public string _Skype
		{
			get
			{
				return Convert.ToString(_Campo("SKYPE"));
			}
			set
			{
				_Campo("SKYPE", value);
			}
		}
		public string _Idioma
		{
			get
			{
				return Convert.ToString(_Campo("IDIOMA"));
			}
			set
			{
				_Campo("IDIOMA", value);
			}
		}
		public string _Ruta
		{
			get
			{
				return Convert.ToString(_Campo("RUTA"));
			}
			set
			{
				_Campo("RUTA", value);
			}
		}
		public string _Actividad
		{
			get
			{
				return Convert.ToString(_Campo("ACTIVI"));
			}
			set
			{
				_Campo("ACTIVI", value);
			}
		}
		public string _Mobil
		{
			get
			{
				return Convert.ToString(_Campo("MOBIL"));
			}
			set
			{
				_Campo("MOBIL", value);
			}
		}
		public string _Vendedor
		{
			get
			{
				return Convert.ToString(_Campo("VENDEDOR"));
			}
			set
			{
				_Campo("VENDEDOR", value);
			}
		}
		public string _Cargo
		{
			get
			{
				return Convert.ToString(_Campo("CARGO"));
			}
			set
			{
				_Campo("CARGO", value);
			}
		}
		public string _Http
		{
			get
			{
				return Convert.ToString(_Campo("HTTP"));
			}
			set
			{
				_Campo("HTTP", value);
			}
		}
		public string _Observaciones
		{
			get
			{
				return Convert.ToString(_Campo("OBSERVA"));
			}
			set
			{
				_Campo("OBSERVA", value);
			}
		}
		public bool _NoComunicadoSms
		{
			get { return Convert.ToBoolean(_Campo("NOCOMUSMS")); }
			set
			{
				_Campo("NOCOMUSMS", value);
			}
		}

        /// <summary>
        /// Reads DBNull or null as no date; anything else goes through Convert.ToDateTime.
        /// </summary>
        [DefaultValue(null)]
		public DateTime? _FechaBloqComunicadoSms
		{
			get
			{
				object dValue = _Campo("FBLOQNOSMS");
				if (dValue != DBNull.Value && dValue != null)
                    return new DateTime?(Convert.ToDateTime(dValue));
				return null;
			}
			set
			{
				_Campo("FBLOQNOSMS", value);
			}
		}
		/// <summary>
		/// When true, _Delete asks for confirmation. _Convertir_a_Cliente clears it so the delete
		/// after a conversion runs without a prompt.
		/// </summary>
		private bool llPresMensajeBorrar = true;
		/// <summary>
		/// Read once per instance from the wl_recc global. During conversion it decides whether the
		/// new customer gets _RECC set.
		/// </summary>
		private  bool _lRecc = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_recc"));


		public FuturoCliente()
			: base()
		{
			_CargaPropiedades();
		}
		/// <summary>
		/// Sets up the table mapping first, then assigns the code through the validating _Codigo
		/// setter. An invalid code therefore ends up empty, with _Error_Message set.
		/// </summary>
		public FuturoCliente(string tcCodigo)
		{
			_CargaPropiedades(tcCodigo);
			_Codigo = tcCodigo;
		}
		/// <summary>
		/// Fixes the key column, database, table, maintenance form and screen used by the base
		/// class. The tcCodigo argument is not read here.
		/// </summary>
		private void _CargaPropiedades(string tcCodigo = "")
		{
			_Clave = "CODIGO";
			_DataBase = "GESTION";
			_Tabla = "PRCLIENT";
			_FormManteBaseType = typeof(brinoria.cliente.Forms.frmFuturosClientes);
			_Pantalla = "AGENDA";
		}


		/// <summary>
		/// With no code given, takes numbers from the shared "prclient" counter until one is not
		/// already in the table. That search is capped at 10000 extra attempts, and the last number
		/// drawn is assigned even if it exists.
		/// </summary>
		public void _Obtener_Numero(string tcCodigo = "")
		{
			if (string.IsNullOrWhiteSpace(tcCodigo))
			{
				// The state is set to EsperandoCodigo before the generated code passes through the
				// _Codigo setter.
				_Estado = _EstadosMantenimiento.EsperandoCodigo;
				tcCodigo = ExtensionesCuentasEstandar.__ObtenerNumeroCodCom("prclient", -1);
				for (int nCount = 0; ExisteCliente(tcCodigo) && nCount < 10000; tcCodigo = ExtensionesCuentasEstandar.__ObtenerNumeroCodCom("prclient", -1), nCount++) ;
				_Codigo = tcCodigo;
			}
			else
			{
				_Codigo = tcCodigo;
			}
		}

		/// <summary>
		/// The public delete always removes the record's quotes as well.
		/// </summary>
		public override bool _Delete()
		{
			return _Delete(true);
		}

		private bool _Delete(bool lBorrarDocumentos)
		{
			string lcPresupuestos = "";
			string sMensaje = "";
			bool lBorrado = false;
			bool lReajuste = false;
			DialogResult ldrResult = DialogResult.Yes;
			// True when this record's code equals the CODCOM value read from PRCLIENT in COMUNES.
			// After a successful delete, that equality triggers the counter rollback.
			lReajuste = _Codigo.Trim() == Convert.ToString(DB.SQLValor("CODCOM", "1", "1", "PRCLIENT", "COMUNES")).Trim();
			// First quote number found for this customer, or empty when the customer has no
			// quotes. It picks the confirmation text and decides whether quotes are deleted.
			lcPresupuestos = Convert.ToString(DB.SQLValor("C_PRESUV", "CLIENTE", _Codigo, "NUMERO", "GESTION"));

			// The prompt is shown only when a form is attached and the record is not a new one
			// being entered. Otherwise ldrResult stays Yes and the delete goes ahead.
			if (_FormMante != null && _Estado != _EstadosMantenimiento.EntrandoNuevo)
			{
				if (llPresMensajeBorrar)
				{
					if (!string.IsNullOrWhiteSpace(lcPresupuestos))
					{
						sMensaje = "Este cliente potencial tiene presupuestos asignados." + Environment.NewLine + Environment.NewLine + "¿Desea eliminar el cliente potencial y sus presupuestos?";
					}
					else
					{
						sMensaje = _Pregunta_Borrar;
					}
					ldrResult = _FormMante._MessageBox(sMensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes);
				}
				else
				{
					ldrResult = DialogResult.Yes;
				}
			}

			if (ldrResult == DialogResult.Yes)
			{
				// Quote lines are deleted only if deleting the quote headers succeeded. lBorrado
				// is then overwritten by base._Delete, so the return value reflects the record
				// delete alone.
				if (!string.IsNullOrWhiteSpace(lcPresupuestos) & lBorrarDocumentos)
				{
					lBorrado = DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTION", "C_PRESUV") + " WHERE cliente = " + DB.SQLString(_Codigo, 0, ' ', false) + " ");
					lBorrado = lBorrado && DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTION", "D_PRESUV") + " WHERE cliente = " + DB.SQLString(_Codigo, 0, ' ', false) + " ");
				}
				lBorrado = base._Delete();
			}
			if (lBorrado)
			{
				if (lReajuste)
				{
					ExtensionesCuentasEstandar.__RetrocederNumeroCodCom("prclient");
				}
			}
			else
			{
				// A failed delete is reported unless the user answered No. In that case lBorrado
				// is simply false and no message is shown.
				if (ldrResult != DialogResult.No)
				{
					string sError = _Error_Delete + Environment.NewLine + Environment.NewLine + _Error_Message;
					_FormMante._MessageBox(sError, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
				}
			}
			return lBorrado;
		}

		/// <summary>
		/// Before a carry-over, checks that the TARIFA value exists in TARIFAS for the target year
		/// and shows any failed relations to the user. It returns true either way, so the
		/// carry-over is not blocked.
		/// </summary>
		protected override bool _TraspasarSiguienteEjercicio(brinoria.interficies.TipoExecute toTipoExecute, string tcEjercicio, bool tbIsNew)
		{
			if (toTipoExecute == brinoria.interficies.TipoExecute.Before)
			{
				List<string> lstMotivosValidacion;
				lstMotivosValidacion = new List<string>();
				if (!ValidaRelacionTraspaso(tcEjercicio, "TARIFA", "TARIFAS", "CODIGO", tbIsNew))
				{
					lstMotivosValidacion.Add("la tarifa");
				}
				ShowMessageValidacionTrapaso(lstMotivosValidacion, tcEjercicio, tbIsNew);
			}
			return true;
		}


		/// <summary>
		/// Returns the new Cliente, or null if quotes are in use, creation fails or the save fails.
		/// The order matters: create, copy fields, save, move the quotes, and only then delete this
		/// record.
		/// </summary>
		public Cliente _Convertir_a_Cliente(bool tlSolicitarCodigo = false)
		{

			if (_Presupuestos_En_Uso())
			{
				return null;
			}

			Cliente LoCliente = new Cliente();
			// tlSolicitarCodigo picks the Cliente._New mode, Borrado when true and Siguiente when
			// false. This record is passed as the source.
			Cliente._Tipo_Cliente_New tcTipo = (tlSolicitarCodigo ? Cliente._Tipo_Cliente_New.Borrado : Cliente._Tipo_Cliente_New.Siguiente);
			bool lOperacion = LoCliente._New(tcTipo, this);
			if (!lOperacion)
			{
				string tcMensaje = LoCliente._Error_Message;
				// A blank error from Cliente is replaced by a generic message. The appended
				// tcMensaje is empty at that point.
				if (string.IsNullOrWhiteSpace(tcMensaje))
				{
					tcMensaje = "No se ha podido convertir el cliente potencial." + Environment.NewLine + tcMensaje;
				}
				FUNCTIONS._MessageBox(tcMensaje, "Cliente potencial", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, null);
				return null;
			}
			// Reloads the new customer and then copies the fields that _New itself does not set.
			LoCliente._Load();
			LoCliente._PaginaWeb = _Http;
			LoCliente._Ruta = _Ruta;
			LoCliente._Actividad = _Actividad;
			LoCliente._Idioma = _Idioma;
			LoCliente._NoComunicadoSms = _NoComunicadoSms;
			LoCliente._NoComunicadoEmail = _NoComunicadoEmail;
			LoCliente._NoComunicadoCarta = _NoComunicadoCarta;
			LoCliente._NoComunicadoObserv = _NoComunicadoObserv;
			LoCliente._FechaBloqComunicadoSms = _FechaBloqComunicadoSms;
			LoCliente._FechaBloqComunicadoEmail = _FechaBloqComunicadoEmail;
			LoCliente._FechaBloqComunicadoCarta = _FechaBloqComunicadoCarta;
			// Routes carry-over questions raised while saving the new customer to a dialog for the
			// user.
			LoCliente._OnMessageTraspasoPenultimoEjercicio += LoCliente__OnMessageTraspasoPenultimoEjercicio;
			if (this._lRecc)
			{
				LoCliente._RECC = true;
			}
			if (!LoCliente._Save())
			{
				return null;
			}

			// Moves the quote headers to the new customer code, clears futuro and sets env_cli to
			// 1.
			lOperacion = DB.SQLExec("update " + DB.SQLDatabase("GESTION", "C_PRESUV") + " SET  futuro = 0" + ", cliente = " + DB.SQLString(LoCliente._Codigo, 0, ' ', false) +
				",  env_cli=1" +
				" where cliente = " + DB.SQLString(this._Codigo, 0, ' ', false));
			if (lOperacion)
			{
				// The quote lines are moved only if the header update succeeded.
				lOperacion = DB.SQLExec("update " + DB.SQLDatabase("GESTION", "D_PRESUV") + " SET cliente = " + DB.SQLString(LoCliente._Codigo, 0, ' ', false) +
				" where cliente = " + DB.SQLString(this._Codigo, 0, ' ', false));
			}
			llPresMensajeBorrar = false;
			if (lOperacion)
			{
				// If the new customer kept the same code, the moved quotes now match that code
				// under WHERE cliente. Deleting documents here would wipe them, so it is skipped.
				_Delete(this._Codigo != LoCliente._Codigo);
			}

            // Returns the customer even when moving the quotes failed; in that case this record is
            // not deleted.
            return LoCliente;
		}

		/// <summary>
		/// Preguntar shows a yes/no question and continues only on Yes. Informar shows an
		/// information box and continues. Any other action continues silently.
		/// </summary>
		private bool LoCliente__OnMessageTraspasoPenultimoEjercicio(brinoria.enumerations.AccionTraspasoUltimoEjercicio toAccion, bool tbIsNew, string tcNextEjer, string tcMessage)
		{
			bool lContinuar = true;
			if (toAccion == brinoria.enumerations.AccionTraspasoUltimoEjercicio.Preguntar)
			{
				lContinuar = (DialogResult.Yes == FUNCTIONS._MessageBox(tcMessage, "Convertir a cliente", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1));
			}
			else if (toAccion == brinoria.enumerations.AccionTraspasoUltimoEjercicio.Informar)
			{
				FUNCTIONS._MessageBox(tcMessage, "Convertir a cliente", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
			}
			return lContinuar;
		}

		/// <summary>
		/// Returns true, after showing a message, when any quote of this customer with lines is
		/// listed in EN_USO. The EN_USO key is the current year followed by empresa, numero and
		/// letra.
		/// </summary>
		private bool _Presupuestos_En_Uso()
		{
			bool lPresup = false;
			DataTable dtPresu = new DataTable();
			string lcAno = Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim();
			if (DB.SQLExec("Select c.empresa,c.numero,c.letra From " + DB.SQLDatabase("GESTION", "C_PRESUV") + " c " +
			" Inner Join "+DB.SQLDatabase("GESTION", "D_PRESUV")+" d On d.empresa = c.empresa and d.numero = c.numero and d.letra = c.letra "+
			" Inner Join "+DB.SQLDatabase("COMUNES", "EN_USO")+" e On e.tipo='PRESUVEN' and e.clave = '"+lcAno+"'+c.empresa+c.numero+c.letra " +
			" Where c.cliente = " + DB.SQLString(_Codigo, 0, ' ', false), ref dtPresu) && dtPresu.Rows.Count > 0)
			{
				string sPresupuestos = "";
				// With wl_Factser set, each quote is shown as letra/numero, for example "A/15";
				// otherwise as "A15". Entries are joined with ", ".
				string lcMensajeBarra = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Factser")) ? "/" : "";
				foreach (DataRow dtRow in dtPresu.Rows)
				{
					if (!string.IsNullOrWhiteSpace(sPresupuestos))
					{
						sPresupuestos = sPresupuestos.Trim() + ", ";
					}
					sPresupuestos = sPresupuestos + dtRow["letra"].ToString().Trim() + lcMensajeBarra + dtRow["numero"].ToString().Trim();
				}
				string lcPresup = dtPresu.Rows.Count == 1 ? "El presupuesto en uso es el siguiente:" : "Los presupuestos en uso son los siguientes:";
				FUNCTIONS._MessageBox("Para convertir a cliente no debe haber ningún presupuesto en uso del cliente potencial " + Environment.NewLine + Environment.NewLine + _Codigo + " - " + _Nombre +
				Environment.NewLine + Environment.NewLine + lcPresup + Environment.NewLine + Environment.NewLine + sPresupuestos,
				"Cliente potencial", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, null);
				lPresup = true;
			}
			return lPresup;
		}

		/// <summary>
		/// Looks up the code in PRCLIENT and converts the result to an integer. Any value above
		/// zero counts as an existing code.
		/// </summary>
		private bool ExisteCliente(string tcCodigo)
		{
			if (Convert.ToInt32(DB.SQLValor("PRCLIENT", "CODIGO", tcCodigo, "CODIGO", "GESTION")) > 0)
			{
				return true;
			}
			return false;
		}

		#region "Implementación interfaz brinoria.interficies.ISageReportsFilterProvider"
		/// <summary>
		/// Devuelve un diccionario con los filtros que se pasarán a la clase SageReportLauncher
		/// </summary>
		public virtual Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
		{
			// The address fills both the fiscal address and the domicile filters, and wc_Nombre2
			// is always empty. The postal code "28001" with the town "Madrid" gives "28001 Madrid
			// " with a trailing space.
			Dictionary<string, object> ldicFiltros = new Dictionary<string, object>()
			 {
				 {"wc_Cliente", _Codigo},
				 {"wc_CIF", _CIF},
				 {"wc_DireccionFiscal", _Direccion},
				 {"wc_Nombre2", ""},
				 {"wc_NombreCli", _Nombre},
				 {"wc_DomicilioCliente", _Direccion},
				 {"wc_PoblacionCliente", string.Format("{0} {1} ", _CodPost, _Poblacion)},
				 {"wc_ProvinciaCliente", _Provincia},
				 {"wc_TelefonoCliente", _Telefono},
				 {"wc_FaxCliente", _Fax},
				 {"wc_ContactoCli",_Contacto}
			 };
			return ldicFiltros;
		}
		#endregion "Implementación interfaz brinoria.interficies.ISageReportsFilterProvider"

		#region "Implementación interfaz brinoria.interficies.IEntidadComunicado"
		public string _GetCodigo()
		{
			return _Codigo;
		}
		public string _GetNombre()
		{
			return _Nombre;
		}
		public string _GetDireccion()
		{
			return _Direccion;
		}
		public string _GetCodigoPostal()
		{
			return _CodPost;
		}
		public string _GetPoblacion()
		{
			return _Poblacion;
		}
		public string _GetProvincia()
		{
			return _Provincia;
		}
		public string _GetPais()
		{
			return _Pais;
		}
		public string _GetEmail()
		{
			return _Email;
		}
		public string _GetTelefono()
		{
			return _Telefono;
		}
		public string _GetMovil()
		{
			return _Mobil;
		}
		public string _GetCif()
		{
			return _CIF;
		}
        #endregion "Implementación interfaz brinoria.interficies.IEntidadComunicado"

        #region "Implementación interfaz IManteEntidadComunicados"
        /// <summary>
        /// Identifies these records to the communications feature as potential customers.
        /// </summary>
        public TipoDestinatarios _TipoEntidad
		{
			get
			{
				return TipoDestinatarios.ClientesPotenciales;
			}
		}
		/// <summary>
		/// Devolverá las entidades comunicadas que contiene el model para la exportación.
		/// </summary>
		public DataTable _HistorialComunicados
		{
			get
			{
				return _dtHistorialComunicados;
			}
			set
			{
				_dtHistorialComunicados = value;
			}
		}
		/// <summary>
		/// Permite acceder a los datos del grupo de destinatarios de comunicado. 
		/// La instancia GrupoDestEntidadComunicados la crea el propio maestro a partir
		/// de los datos de la entidad en concreto, en este caso por el código
		/// de cliente potencial
		/// </summary>
		public GrupoDestEntidadComunicados _GrupoDestinatariosComunicados
		{
			// Builds the group from the current code and loads it on first use. A later code
			// change only resets the group's key value and reloads it.
			get
			{
				if (_oGrupoDestComunicados == null)
				{
					_oGrupoDestComunicados = new GrupoDestEntidadComunicados(this._Codigo);
					_oGrupoDestComunicados._ewMantePrincipal = this;
					_oGrupoDestComunicados._Load();
				}
				else if (Convert.ToString(this._oGrupoDestComunicados._Claves._Clave._Valor) != this._Codigo)
				{
					_oGrupoDestComunicados._Claves._Clave._Valor = this._Codigo;
					_oGrupoDestComunicados._Load();
				}
				// Registers the group with this record as a related maintenance object on every
				// access, not only when it is first created.
				_AddManteTRel(this._oGrupoDestComunicados);
				return this._oGrupoDestComunicados;
			}
		}
		#endregion "Implementación interfaz IManteEntidadComunicados"
		#region "Extensiones Sys.Sage.Comunicados"
		public string _EtiquetaComunicados
		{
			get
			{
				return Convert.ToString(_Campo("ETICOMU"));
			}
			set
			{
				_Campo("ETICOMU", value);
				// Every communications setter in this region writes its column and then calls
				// _Exportar_Null.
				this._Exportar_Null();
			}
		}
		[DefaultValue(false)]
		public bool _NoComunicadoEmail
		{
			get { return Convert.ToBoolean(_Campo("NOCOMUEMA")); }
			set
			{
				_Campo("NOCOMUEMA", value);
				this._Exportar_Null();
			}
		}
		[DefaultValue(false)]
		public bool _NoComunicadoCarta
		{
			get { return Convert.ToBoolean(_Campo("NOCOMUCAR")); }
			set
			{
				_Campo("NOCOMUCAR", value);
				this._Exportar_Null();
			}
		}
        [DefaultValue(null)]
		public DateTime? _FechaBloqComunicadoEmail
		{
			get
			{
				object dValue = _Campo("FBLOQNOEMA");
				if (dValue != DBNull.Value && dValue != null)
                    return new DateTime?(Convert.ToDateTime(dValue));
				return null;
			}
			set
			{
				_Campo("FBLOQNOEMA", value);
				this._Exportar_Null();
			}
		}
        [DefaultValue(null)]
		public DateTime? _FechaBloqComunicadoCarta
		{
			get
			{
				object dValue = _Campo("FBLOQNOCAR");
				if (dValue != DBNull.Value && dValue != null)
                    return new DateTime?(Convert.ToDateTime(dValue));
				return null;
			}
			set
			{
				_Campo("FBLOQNOCAR", value);
				this._Exportar_Null();
			}
		}
		[DefaultValue("")]
		public string _NoComunicadoObserv
		{
			get
			{
				return Convert.ToString(_Campo("NOCOMUOBS"));
			}
			set
			{
				_Campo("NOCOMUOBS", value);
				this._Exportar_Null();
			}
		}
		#endregion "Extensiones Sys.Sage.Comunicados"
	}
}
