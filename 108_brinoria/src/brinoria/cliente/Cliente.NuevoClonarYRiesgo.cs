/*
 * Creates clients by inserting the client row, its phones, delivery address, contact and
 * contact-phone links, then an accounting account. It also clones clients, keeps loyalty points,
 * checks credit risk, maps codes to and from the CLIENTEERP column, and checks IBAN mandates. The
 * `FuturoCliente` overload fills in arguments and calls the typed overload. That overload runs the
 * two-argument `_New` and then the field-based overload, which fails unless `_Codigo` is already
 * set. The risk methods share `_LimiteCredito`, whose `_Calcular` runs before `_Total` is read,
 * and `LimiteCredito()`, which gives the limit to compare against.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using brinoria.ewbase;
using brinoria.db;
using brinoria.functions;
using brinoria.interficies;
using brinoria.usuario;
using brinoria.enumerations;
using brinoria.netvfp;
using brinoria.cliente.Clases;
using brinoria.@global;

namespace brinoria.cliente
{
	public partial class Cliente : ewMante, IDirecciones, ITelefonos, IVacaciones, IDatosContacto, ISageReportsFilterProvider, INotifyPropertyChanged, IEntidadComunicado, ICliente, IMante, IGestionTipoIVA, IDisposable, IManteEntidadComunicados
	{
		#region Métodos de la clase

		/// <summary>
		/// Inserts every row for the client whose code is in `_Codigo`, each step only while all
		/// earlier ones succeeded. The addon hook runs with `Before` first and with `After` only
		/// when everything worked. On failure it copies the database error into `_Error_Message`
		/// and returns false.
		/// </summary>
		public bool _New(string tcCif, string tcNombre, string tcDireccion = "", string tcCodPos = "", string tcLinea = "",
			string tcTelefono = "", string tcVendedor = "", string tcFormaPag = "", string tcTarifa = "",
			string tcFax = "", string tcContacto = "", string tcDivisa = "", string tcPoblacion = "",
			string tcProvincia = "", string tcPais = "", string tcEmail = "",
			string tcObserva = "", string tcTelefono2 = "", string tcDominio = "", string tcHorario = "",
			string tcFacebook = "", string tcTwitter = "", string tcSkype = "", string tcCargo = "")
		{
			bool tlSql = false;
			string lcCodCli = "";
			string lcCompanyClienteERP = "";
			string lcSql = "";
			int lnAd = 0;
			int lnPerQueEs = 1;
			int lnContadorContac = 0;
			lcCodCli = _Codigo;
			// Without a code nothing is inserted and the before-addon hook does not run.
			if (string.IsNullOrWhiteSpace(lcCodCli))
			{
				this._Error_Message = "No se ha establecido el código de cliente en la propiedad _Codigo.";
				return false;
			}
		
			if (this._Torbetro)
			{
				// Pads the ERP code the same way `_Codigo_Equivalente_EW` does, so lookups match.
				// For example, with `_Torbetro_configerp_longclipro` at 6, "123" becomes three
				// spaces plus "123", then trailing spaces up to 15 characters.
				lcCompanyClienteERP = _ClienteERP.Trim().PadLeft(this._Torbetro_configerp_longclipro, ' ').PadRight(15, ' ');
			}
		
			// Picks the `comunitari` value. It is 1 for an empty country or the active company's
			// PAIS, 2 when the country's CEE flag in PAISES is true, and 3 otherwise.
			if (string.IsNullOrWhiteSpace(tcPais))
			{
				lnPerQueEs = 1;
			}
			else
			{
				if (tcPais == DB.SQLValor("CODIGOS", "EMPRESA", this._lcEmpresaActiva, "PAIS", "GESTION").ToString().Trim())
				{
					lnPerQueEs = 1;
				}
				else
				{
					if (Convert.ToBoolean(DB.SQLValor("PAISES", "CODIGO", tcPais, "CEE", "COMUNES")))
					{
						lnPerQueEs = 2;
					}
					else
					{
						lnPerQueEs = 3;
					}
				}
			}
			if (string.IsNullOrWhiteSpace(tcDivisa))
			{
				// An empty currency falls back to the instance's default currency.
				tcDivisa = this._lcMonedaDefecto;
			}
			string lcDelegacion = FUNCTIONS._GetDelegacionFromCaja();

			this._Addons_New(brinoria.interficies.TipoExecute.Before, _Codigo);
		
			// `env_cli` is fixed to 1 and `valor_alb` to true for every new client. `ctaerp` comes
			// from `ObtenerCuentaContableErp`.
			lcSql = "INSERT INTO "+DB.SQLDatabase("clientes")+"(codigo, nombre, cif, vendedor, fpag, direccion, env_cli, codpost, poblacion, provincia, valor_alb, tarifa, idioma, pais, comunitari, clienteerp, ctaerp, delegerp, email, observacio, http, facebook, twitter, skype) VALUES("+DB.SQLString(lcCodCli)+", "+DB.SQLString(tcNombre)+", "+DB.SQLString(tcCif)+", "+DB.SQLString(tcVendedor)+", "+DB.SQLString(tcFormaPag)+", "+DB.SQLString(tcDireccion)+", "+DB.SQLString(1)+", "+DB.SQLString(tcCodPos)+", "+DB.SQLString(tcPoblacion)+", "+DB.SQLString(tcProvincia)+", "+DB.SQLString(true)+", "+DB.SQLString(tcTarifa)+", "+DB.SQLString(tcDivisa)+", "+DB.SQLString(tcPais)+", "+DB.SQLString(lnPerQueEs)+", "+DB.SQLString(lcCompanyClienteERP)+", "+DB.SQLString(ObtenerCuentaContableErp())+", "+DB.SQLString(lcDelegacion)+", "+DB.SQLString(tcEmail)+", "+DB.SQLString(tcObserva)+", "+DB.SQLString(tcDominio)+" , "+DB.SQLString(tcFacebook)+", "+DB.SQLString(tcTwitter)+", "+DB.SQLString(tcSkype)+")";
			tlSql=DB.SQLExec(lcSql);

			// Maps each `telf_cli` line number to "number@label". The contact-phone loop below
			// splits on '@' to get the number and its label back.
			Dictionary<int, string> lcTelefsMap=new Dictionary<int, string>(); 
			
			if (tlSql && !string.IsNullOrWhiteSpace(tcTelefono))
			{
				lnAd = lnAd + 1;
				lcSql = "INSERT INTO "+DB.SQLDatabase("telf_cli")+"(cliente, linea, telefono, texto, orden) VALUES("+DB.SQLString(lcCodCli)+", "+DB.SQLString(lnAd)+", "+DB.SQLString(tcTelefono)+", "+DB.SQLString("TELÉFONO")+", "+DB.SQLTrue()+")";
				tlSql = tlSql && DB.SQLExec(lcSql);
				lcTelefsMap.Add(lnAd, tcTelefono.Trim()+"@TELÉFONO");
			}
			if (tlSql && !string.IsNullOrWhiteSpace(tcTelefono2))
			{
				lnAd = lnAd + 1;
				lcSql = "INSERT INTO "+DB.SQLDatabase("telf_cli")+"(cliente, linea, telefono, texto, orden) VALUES("+DB.SQLString(lcCodCli)+", "+DB.SQLString(lnAd)+", "+DB.SQLString(tcTelefono2)+", "+DB.SQLString("TELÉFONO 2")+", "+DB.SQLFalse()+")";
				tlSql = tlSql && DB.SQLExec(lcSql);
				lcTelefsMap.Add(lnAd, tcTelefono2.Trim()+"@TELÉFONO 2");
			}
			if (tlSql && !string.IsNullOrWhiteSpace(tcFax))
			{
				lnAd = lnAd + 1;
				// The fax gets `orden` true only when it is the first phone line, that is, when
				// neither other phone was given.
				lcSql = "INSERT INTO "+DB.SQLDatabase("telf_cli")+"(cliente, linea, telefono, texto, orden) VALUES("+DB.SQLString(lcCodCli)+", "+DB.SQLString(lnAd)+", "+DB.SQLString(tcFax)+", "+DB.SQLString("FAX")+", "+DB.SQLString(lnAd==1)+")";
				tlSql = tlSql && DB.SQLExec(lcSql);
				lcTelefsMap.Add(lnAd, tcFax.Trim()+"@FAX");
			}
			if (tlSql && !string.IsNullOrWhiteSpace(tcDireccion))
			{
				lcSql = "INSERT INTO "+DB.SQLDatabase("env_cli")+"(cliente, linea, direccion, codpos, poblacion, provincia, horario) VALUES("+DB.SQLString(lcCodCli)+", "+DB.SQLString(1)+", "+DB.SQLString(tcDireccion)+", "+DB.SQLString(tcCodPos)+", "+DB.SQLString(tcPoblacion)+", "+DB.SQLString(tcProvincia)+" , "+DB.SQLString(tcHorario)+")";
				tlSql = tlSql && DB.SQLExec(lcSql);
			}
			if (tlSql && ((!string.IsNullOrWhiteSpace(tcContacto)) || (!string.IsNullOrWhiteSpace(tcEmail))))
			{
				lcSql = "INSERT INTO "+DB.SQLDatabase("cont_cli")+"(cliente, persona, cargo, email, linea, orden) VALUES("+DB.SQLString(lcCodCli)+", "+DB.SQLString(tcContacto)+", "+DB.SQLString(tcCargo)+", "+DB.SQLString(tcEmail)+", "+DB.SQLString(1)+", "+DB.SQLString(true)+")";
				tlSql = tlSql && DB.SQLExec(lcSql);
			}
		
			if (tlSql)
			{
				if ((!string.IsNullOrWhiteSpace(tcContacto)) || (!string.IsNullOrWhiteSpace(tcEmail)) || (!string.IsNullOrWhiteSpace(tcTelefono)) || (!string.IsNullOrWhiteSpace(tcTelefono2)) || (!string.IsNullOrWhiteSpace(tcFax)))
				{
					// With no phones at all, a placeholder with key 0 and "@" still yields one
					// contact-phone row. That row has an empty number and label and `lintelfcli`
					// 0.
					if(lcTelefsMap.Count==0)
					{
						lcTelefsMap.Add(0, "@");
					}
					// One `contlf_cli` row is written per phone. Only the first carries the
					// contact name, email and `predet` true. Its `lincontcli` is 1 only if a
					// contact or email exists. With just a phone and a fax, both rows get
					// `lincontcli` 0, and `lintelfcli` 1 and 2.
					foreach (var item in lcTelefsMap)
					{
						lnContadorContac++;
						String[] partesTelef = item.Value.Split(new char[] { '@' });
						String lcNumTelef = partesTelef[0];
						String lcTextoTelef = partesTelef[1];
						lcSql = "INSERT INTO "+DB.SQLDatabase("contlf_cli")+"(cliente, persona, email, telefono, observa, linea, predet, lincontcli, lintelfcli, cargo) VALUES("+DB.SQLString(lcCodCli)+", "+DB.SQLString((lnContadorContac==1?tcContacto:""))+", "+DB.SQLString((lnContadorContac==1?tcEmail:""))+", "+DB.SQLString(lcNumTelef)+", "+DB.SQLString(lcTextoTelef)+", "+DB.SQLString(lnContadorContac)+" , "+DB.SQLString((lnContadorContac==1))+" , "+DB.SQLString((string.IsNullOrWhiteSpace(tcContacto+tcEmail)==false&&lnContadorContac==1)?1:0)+" , "+DB.SQLString(item.Key)+", "+DB.SQLString(tcCargo)+")";
						tlSql = tlSql && DB.SQLExec(lcSql);
					}
				}
			}
		
			// The accounting account is skipped when the call comes from accounting
			// (`_VeDeCuentas`) or when an account with this code already exists.
			if (tlSql && this._VeDeCuentas==false)
			{
				using (brinoria.contabilidad.Cuenta oCuenta = new brinoria.contabilidad.Cuenta())
				{
					oCuenta._VeDeClientProveidor = true;
					oCuenta._Codigo = this._Codigo;
					if (!oCuenta._Existe_Registro())
					{
						oCuenta._Codigo = "";
						oCuenta._Codigo = lcCodCli;
						oCuenta._New("");
						oCuenta._Nombre = tcNombre;
						oCuenta._CIF = tcCif;
						oCuenta._Moneda = this._Moneda;
						oCuenta._Save();
					}
				}
			}
		
			if (tlSql)
			{
				this._Addons_New(brinoria.interficies.TipoExecute.After, _Codigo);
			}
			else
			{
				this._Error_Message = DB.Error_Message;
			} 
			if (lcTelefsMap!=null)
			{
				lcTelefsMap.Clear();
				lcTelefsMap=null;
			}
			return tlSql;
		}
		
		/// <summary>
		/// Runs the two-argument `_New` first. Only if it succeeds are the fields inserted under
		/// the `_Codigo` it leaves.
		/// </summary>
		public bool _New(_Tipo_Cliente_New teTipoNew, string tcCodigo, string tcCif, string tcNombre,
			string tcDireccion = "", string tcCodPos = "", string tcLinea = "", string tcTelefono = "",
			string tcVendedor = "", string tcFormaPag = "", string tcTarifa = "", string tcFax = "",
			string tcContacto = "", string tcDivisa = "", string tcPoblacion = "", string tcProvincia = "",
			string tcPais = "", string tcEmail = "", string tcObserva = "", string tcTelefono2 = "", string tcDominio = "",
			string tcHorario = "", string tcFacebook = "", string tcTwitter = "", string tcSkype = "", string tcCargo = "")
		{
			if (!_New(teTipoNew, tcCodigo))
			{
				return false;
			}
		
			return _New(tcCif, tcNombre, tcDireccion, tcCodPos, tcLinea,
				tcTelefono, tcVendedor, tcFormaPag, tcTarifa,
				tcFax, tcContacto, tcDivisa, tcPoblacion,
				tcProvincia, tcPais, tcEmail,
				tcObserva, tcTelefono2, tcDominio, tcHorario, tcFacebook, tcTwitter, tcSkype, tcCargo);
		}
		
		/// <summary>
		/// Records the source prospect's code in `_DesdeFuturoCliente` and passes an empty client
		/// code. The prospect's mobile becomes the second phone, the currency comes from the global
		/// `wc_moneda`, and the form of payment and web domain stay empty.
		/// </summary>
		public bool _New(_Tipo_Cliente_New teTipoNew, FuturoCliente toFuturoCliente)
		{
			this._DesdeFuturoCliente = toFuturoCliente._Codigo;

			return _New(teTipoNew, /*tcCodigo*/"", toFuturoCliente._CIF, toFuturoCliente._Nombre, toFuturoCliente._Direccion,
				toFuturoCliente._CodPost, "" /*tcLinea*/, toFuturoCliente._Telefono, toFuturoCliente._Vendedor,
				"" /*tcFormaPag*/, toFuturoCliente._TarifaVenta, toFuturoCliente._Fax, 
				toFuturoCliente._Contacto, Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")),
				toFuturoCliente._Poblacion, toFuturoCliente._Provincia, toFuturoCliente._Pais, toFuturoCliente._Email,
				toFuturoCliente._Observaciones, toFuturoCliente._Mobil, "", "", toFuturoCliente._Facebook, toFuturoCliente._Twitter, toFuturoCliente._Skype, toFuturoCliente._Cargo);
		}
		
		/// <summary>
		/// Starts from the base clone and deep-copies the credit limit. It then copies key and
		/// context fields, gives the clone a fresh GUID and calls `_Load` on it.
		/// </summary>
		public Cliente _Clonar()
		{
			Cliente oCliClon = new Cliente();
			
			oCliClon = (Cliente)base._Clonar();
		
			// Clonamos el límte de crédito de cliente
			if(this._LimiteCredito != null) oCliClon._LimiteCredito = this._LimiteCredito._Clonar();
			
			oCliClon.Navegacion = this.Navegacion;
			oCliClon._Clave = this._Clave;
			oCliClon._Codigo = this._Codigo;
			oCliClon._DataBase = this._DataBase;
			oCliClon._lcEmpresaActiva = this._lcEmpresaActiva;
			oCliClon._lTodos = this._lTodos;
			oCliClon._oLimiteCredito = this._oLimiteCredito;
			oCliClon._Tabla = this._Tabla;
			
			oCliClon._ClienteERP = this._ClienteERP;
			oCliClon._Guid_Id = Guid.NewGuid().ToString().ToUpper();//Guardamos el id unico de registro
			oCliClon._Load();
			
			return oCliClon;
		}
		
		/// <summary>
		/// Runs after the base copy. It copies MODRETNOFI and the additional fields, drops
		/// contact-phone items with negative `_Linia`, and re-stamps the rest with new GUIDs and
		/// the current time. It then gives the destination a new GUID and saves an account cloned
		/// from the origin's account under the destination code.
		/// </summary>
		[ExcludeFromCodeCoverage]
		protected override ewMante _ClonarAjustesFinales(ewMante origen, ewMante destino)
		{
			// MODRETNOFI: indicador del campo Retencions de la pestaña Condiciones del formulario
			destino._Campo("MODRETNOFI", origen._Campo("MODRETNOFI"));

			// Both values are dereferenced below without null checks, so origin and destination
			// must be `Cliente` instances.
			Cliente oCliente = origen as Cliente;
			Cliente oClienteDestino = destino as Cliente;

			if (oCliente._ListCamposAdicionales != null && !string.IsNullOrEmpty(oCliente._ListCamposAdicionales._GetCodigo()))
			{
				oClienteDestino._ListCamposAdicionales = null;
				oClienteDestino._ListCamposAdicionales._CopyInfo(oCliente._ListCamposAdicionales);
			}
			
			if (oClienteDestino._TRelContacTelefs != null && oClienteDestino._TRelContacTelefs._Items.Count > 0)
			{
				// Takes a snapshot with `ToList` because deleting from `_Items` while enumerating
				// it directly would change the collection during iteration.
				var list = oClienteDestino._TRelContacTelefs._Items.Where(c => c._Linia < 0).ToList();
				// eliminamos datos nuevos
				foreach (ContacTelefs.ContacTelef item in list)
				{
					oClienteDestino._TRelContacTelefs._DeleteItem(item);
				}
			
				foreach (ContacTelefs.ContacTelef toItem in oClienteDestino._TRelContacTelefs._Items.ToList())
				{
					toItem._Guid_Id = Guid.NewGuid().ToString().ToUpper();
					toItem._Modified = DateTime.Now;
					toItem._Created = DateTime.Now;
				}
			}
			
			destino._Guid_Id = Guid.NewGuid().ToString().ToUpper();
		
			brinoria.contabilidad.Cuenta oCuentaDest = null;
			brinoria.contabilidad.Cuenta oCuentaOrigin = null;
		
			// Builds the two accounts from the client codes, so the destination code must already
			// be set on `destino`.
			oCuentaDest = new brinoria.contabilidad.Cuenta(destino._Codigo);
			oCuentaOrigin = new brinoria.contabilidad.Cuenta(origen._Codigo);
			
			oCuentaDest._Clonar(oCuentaOrigin);
			oCuentaDest._VeDeClientProveidor = true;
			oCuentaDest._Save();
			
			// In the penultimate fiscal year, the destination raises
			// `_OnMessageTraspasoPenultimoEjercicio`, which this handler answers with message
			// boxes.
			if (DB._EsPenultimoEjercicio())
			{
				destino._OnMessageTraspasoPenultimoEjercicio += CuentaDestino__OnMessageTraspasoPenultimoEjercicio;
			}
		
			return destino;
		}
		
		/// <summary>
		/// `Preguntar` returns whether the user chose Yes. `Informar` shows the text and returns
		/// true. Any other action returns true without showing anything.
		/// </summary>
		private bool CuentaDestino__OnMessageTraspasoPenultimoEjercicio(AccionTraspasoUltimoEjercicio toAccion, bool tbIsNew, string tcNextEjer, string tcCadena)
		{
			bool tlRetorno = true;
			if (toAccion == AccionTraspasoUltimoEjercicio.Preguntar)
			{
				tlRetorno = DialogResult.Yes == FUNCTIONS._MessageBox(tcCadena, "Duplicar registro", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
			}
			else if (toAccion == AccionTraspasoUltimoEjercicio.Informar)
			{
				FUNCTIONS._MessageBox(tcCadena, "Duplicar registro", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
				tlRetorno=true;
			}
			return tlRetorno;
		}
		
		/// <summary>
		/// Actualiza los puntos acumulados de un cliente
		/// </summary>
		/// <param name="tnPuntos">Cantidad de puntos a añadir</param>
		/// <param name="tnPuntos_Anteriores">Puntos que habia ganados anteriormente</param>
		/// <returns></returns>
		public bool _Actualizar_Puntos(decimal tnPuntos = 0, decimal tnPuntos_Anteriores = 0)
		{
			// A client without a code counts as success and touches no table.
			if (string.IsNullOrWhiteSpace(_Codigo)) return true;
			string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
			DataTable tClientes = new DataTable();
			bool tlResultatOk = DB.SQLExec("select empresa,cliente,pto_acu from " + DB.SQLDatabase("gestion", "punt_cli") + " where empresa=" + DB.SQLString(lcEmpresa) + " and cliente = " + DB.SQLString(_Codigo), ref tClientes,0, false);
			if (tlResultatOk)
			{
				if (tClientes.Rows.Count > 0)
				{
					// Replaces the previous award with the new one. For example, 100 stored
					// points, 20 previous and 30 new give 100 - 20 + 30 = 110.
					decimal PuntosActuales = Convert.ToDecimal(tClientes.Rows[0]["pto_acu"]);
					tlResultatOk = DB.SQLExec(" update " + DB.SQLDatabase("gestion", "punt_cli") + "  set pto_acu=" + DB.SQLString((PuntosActuales - tnPuntos_Anteriores + tnPuntos)) + ", modified = " + DB.SQLString(DateTime.Now) + " where empresa=" + DB.SQLString(lcEmpresa) + " and  cliente = " + DB.SQLString(_Codigo));
				}
				else
				{
					// With no row yet, the new points are stored as accumulated and `pto_liq`
					// starts at 0. `tnPuntos_Anteriores` is not used here. If the select itself
					// fails, nothing is written and false is returned.
					tlResultatOk =DB.SQLExec("insert into " + DB.SQLDatabase("gestion", "punt_cli")+ " (empresa,cliente,pto_acu,pto_liq) VALUES (" + DB.SQLString(lcEmpresa) + "," + DB.SQLString(_Codigo) + "," + DB.SQLString(tnPuntos) + "," + DB.SQLString(0.0m) + ")");
				}
			}
			FUNCTIONS._DisposeDatatable(tClientes);
			return tlResultatOk;
		}

		/// <summary>
		/// Returns the credit still available: the limit minus the recalculated total. For example,
		/// 5000 - 3200 = 1800. The result goes negative once the total exceeds the limit, and it is
		/// 0 whenever `_Credito` is 0.
		/// </summary>
		public decimal _Total_Riesgo()
		{
			decimal tnTotalDisponible = 0;
			if (_Credito != 0)
			{
				_LimiteCredito._Calcular();
				tnTotalDisponible = LimiteCredito() - _LimiteCredito._Total;
			}

			return tnTotalDisponible;
		}

		/// <summary>
		/// Returns true when the recalculated total reaches or passes the limit. The check runs
		/// only when the global `wl_limite` is set or the limit is positive. `tnTotalRiesgo` is
		/// only written on the dialog path.
		/// </summary>
		public bool _Riesgo_Cliente(decimal tnTotal, ref decimal tnTotalRiesgo, bool tlFormulario = true)
		{
			bool llRetorno = false;
			bool tlIncPedVentaMVSin = true;
			bool tlwlimite = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_limite"));
			bool tlSupervisor = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) == "SUPERVISOR";
			// The user may open the limit dialog if they are SUPERVISOR or their LIM_CRED access
			// level is nonzero. Other users only get a warning box.
			tlIncPedVentaMVSin = tlSupervisor || (!tlSupervisor && Usuario._This._Acceso("LIM_CRED", false)!=0);
		
		
			if (tlwlimite || ((LimiteCredito() > 0)))
			{
				_LimiteCredito._Calcular();
				llRetorno = (_LimiteCredito._Total >= LimiteCredito());
		
				// With `wl_limite` set, the dialog or message appears even when the limit has not
				// been reached.
				if ((tlwlimite | llRetorno))
				{
					if (tlFormulario)
					{
						if (tlIncPedVentaMVSin)
						{
							new frmLimiteCredito(this)._ShowDialog();							
							// Available risk and the result are recomputed after the dialog
							// closes, so they reflect the state at that moment.
							tnTotalRiesgo = LimiteCredito() - this._LimiteCredito._Total;
							llRetorno = (_LimiteCredito._Total >= LimiteCredito());
						}
						else
						{
							FUNCTIONS._MessageBox("El cliente ha superado el límite de credito." + Environment.NewLine + "Si quiere tener acceso a este módulo contacte con su supervisor.", "Limite superado", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);								
						}
					}
					else
					{
						this._Error_Message = "El cliente ha superado el límite de credito.";
					}
				}
		
			}
		
			return llRetorno;
		
		}

		public decimal LimiteCredito()
		{
			decimal lnLimiteCredito;

			// When LIM_MON holds 2, CREDITO is converted with the agreed exchange rate for
			// `_LimiteCreditoMoneda` at the current time. For example, 1000 at rate 1.1 gives
			// 1100. The rate type returned through `out` is discarded.
			if (Convert.ToInt16(_Campo("LIM_MON")) == 2)
			{
				eTipoCambio teTipoCambio = eTipoCambio.Indeterminado;
				decimal lnTipoCambio = _CambioPactado(this._LimiteCreditoMoneda, DateTime.Now, out teTipoCambio);
				lnLimiteCredito = Convert.ToDecimal(_Campo("CREDITO")) * lnTipoCambio;
			}
			else
			{
				lnLimiteCredito = Convert.ToDecimal(_Campo("CREDITO"));
			}

			return lnLimiteCredito;

		}

		public virtual void _Show_Limite_Credito(int tiDonde)
		{
			// A value of 2 opens the .NET limit form. Any other value opens the VFP form LIM_CRED
			// with the client code.
			if(tiDonde == 2)
			{
				new frmLimiteCredito(this)._ShowDialog();
			}
			else
			{
				var lcHayObjPorValor = new object[]{this._Codigo};
				NETVFP._Abrir_Formulario_VFP("LIM_CRED", lcHayObjPorValor);					
			}

		}
		
		public virtual void _Show_Etiquetas()
		{
			var lnFrmEtiqs = new Forms.frmEtiquetasClientes();		
			// The labels form receives only this client, mapped to 0.
			lnFrmEtiqs._Clientes = new Dictionary<string, int>(){{this._Codigo, 0}};			
			lnFrmEtiqs._ShowDialog();
		}

		public string _Codigo_Equivalente_EW(string tcClienteERP)
		{
			string lcClienteEW = "";
			string lcClienteERP = "";
			if (tcClienteERP!=null) {
				// Stored ERP codes are right-aligned to the configured length and then padded to
				// 15 characters, so the lookup value must be padded the same way.
				lcClienteERP = tcClienteERP.Trim().PadLeft(this._Torbetro_configerp_longclipro, ' ').PadRight(15, ' ');
			}
			// A null or blank input pads to all spaces and fails this test, so no query runs and
			// "" is returned.
			if (!string.IsNullOrWhiteSpace(lcClienteERP))
			{
				lcClienteEW = DB.SQLValor("CLIENTES", "CLIENTEERP", lcClienteERP, "CODIGO", "GESTION").ToString();
			}

			return lcClienteEW;
		}

		public string _Codigo_Equivalente_ERP()
		{
			string lcCodigoERP = "";

			string lcClienteEW = "";
			lcClienteEW = this._Codigo;
			// Returns CLIENTEERP exactly as stored, including its padding.
			lcCodigoERP = DB.SQLValor("CLIENTES", "CODIGO", lcClienteEW, "CLIENTEERP", "GESTION").ToString();

			return lcCodigoERP;
		}

		public bool _IbanMandatoProcesado(string lcIban)
		{
			bool tlIbanMandatoPrc = false;
			string lcCodiCli = "";
			if (string.IsNullOrWhiteSpace(this._Codigo))
			{
				return false;
			}
			
			lcCodiCli = this._Codigo;

			// Embeds the client condition in the key-column argument, so the lookup matches both
			// client and IBAN. It returns true when the NUMEFPRO found is positive, and false when
			// the client has no code.
			tlIbanMandatoPrc = Convert.ToInt32(DB.SQLValor("MANDATOS", "CLIENTE = " + DB.SQLString(lcCodiCli) + " AND CLI_IBAN", lcIban, "NUMEFPRO", "COMUNES")) > 0;

			return tlIbanMandatoPrc;

		}

		/// <summary>
		/// `tlIbanEnMandato` becomes true when any mandate row exists for this client and IBAN. The
		/// return value is true only if some row has `numefpro` above 0. Rows with 0 and 3 set both
		/// to true, while a single row with 0 sets only `tlIbanEnMandato`.
		/// </summary>
		public bool _IbanMandatoProcesado(string tcIban, ref bool tlIbanEnMandato)
		{
			tlIbanEnMandato = false;

			if (string.IsNullOrWhiteSpace(this._Codigo))
			{
				return false;
			}

			DataTable lcMandatosCli = new DataTable();
			DB.SQLExec("SELECT mandato,numefpro FROM " + DB.SQLDatabase("COMUNES", "MANDATOS") + " WHERE cliente = " + DB.SQLString(this._Codigo) + " AND cli_iban = " + DB.SQLString(tcIban), ref lcMandatosCli);
			// With no matching rows, both the return value and `tlIbanEnMandato` stay false.
			if (!(lcMandatosCli != null && lcMandatosCli.Rows.Count > 0))
			{
				FUNCTIONS._DisposeDatatable(lcMandatosCli);
				return false;
			}
			DataRow[] lcMandatosData = lcMandatosCli.Select("numefpro > 0");
			bool tlIbanMandatoPrc = lcMandatosData != null && lcMandatosData.Count() > 0;
			tlIbanEnMandato = true;
			FUNCTIONS._DisposeDatatable(lcMandatosCli);
			return tlIbanMandatoPrc;
		}
		
		#endregion
	}
}
