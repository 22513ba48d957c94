/*
 * Implements the purchase-invoice side of invoicing purchase delivery notes (albaranes):
 * numbering, duplicate checks, header saving, currency and permission guards, and the
 * FacturarAlbaranes steps that drive an AsientosFacturasCompraGenerador. Invoices live in the
 * albarán tables C_ALBCOM/D_ALBCOM, so saving the header pushes invoice fields back into each
 * linked albarán and then updates every C_ALBCOM row carrying the invoice number. The
 * FacturarAlbaranes helpers expect FacturarAlbaranes_Inicio to create _oGeneradorFactura first.
 * ConfigurarGenerador then loads it from the header and from the first albarán in
 * _ListaAlbaranesCompra. Repeating an existing invoice runs Repefac_TareasPrevias beforehand to
 * clear the old accounting data.
 */
using brinoria.interficies;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;

using brinoria.functions;
using brinoria.@global;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.formul;
using Microsoft.VisualBasic;
using static brinoria.docscompra.DocsCompra;
using brinoria.docsven;
using brinoria.ewbase;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docscompra
{
	#region Encabezados header files

	#endregion
	/// <summary>
	/// Clase relacionada con la documentación de compras - facturas
	/// </summary>
	/// <remarks></remarks>
	public partial class ewDocCompraFACTURA : ewDocCompra<ewDocCompraCabFACTURA, ewDocCompraLinFACTURA, ewDocCompraPieFACTURA>, IDocumentoMarcas, IGridPlanesAnaliticos
	{
		#region Methods

		/// <summary>
		/// Numbering is only available when the global flag wl_factucom is on; otherwise it returns
		/// an empty string with an error. An empty number from accounting sets _Mensaje_Error but
		/// is still returned, so callers must test for empty.
		/// </summary>
		protected override string _Suma_Numero(string tcProveedor = "")
		{
			if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factucom")))
			{
				_Mensaje_Error = "Propiedad no permitida: SUMA NUMERO";
				return "";
			}
			string lcNumero = CONTABILIDAD._Suma_Numero_Factura_Compra(_Empresa);
			if (string.IsNullOrWhiteSpace(lcNumero))
				_Mensaje_Error = "No se ha podido dar un número.";
			return lcNumero;
		}

		/// <summary>
		/// When the invoice is based on albaranes, it delegates to a fresh albarán document.
		/// Otherwise it checks the accounting purchase invoices for this company, number and
		/// supplier.
		/// </summary>
		protected internal override bool _Comprovar_Existeix_Numero(string tcEmpresa, string tcNumero, string tcProveedor = "", string tcEjercicio = "GESTION")
		{
			bool comprovar_existeix_numero = true;

			if (_llBaseAlbaran)
				comprovar_existeix_numero = (new ewDocCompraALBARAN())._Comprovar_Existeix_Numero(tcEmpresa, tcNumero, tcProveedor, tcEjercicio);
			else
				comprovar_existeix_numero = CONTABILIDAD._Existe_Factura_Compra(_Empresa, tcNumero, tcProveedor, false);

			return comprovar_existeix_numero;
		}
		#endregion

		/// <summary>
		/// Only access code "0042" on an invoice that already has a factura number and an asiento
		/// is restricted. If the user holds that special option, the document becomes
		/// AlbaranNoModificable and permission is denied. A message is shown only when one is
		/// non-empty.
		/// </summary>
		protected internal override bool _Control_Usuario(string tcAcceso)
		{
			bool lUsuarioTienePermiso = true;
			string lMensaje = string.Empty;
			if ((tcAcceso == "0042") && !string.IsNullOrWhiteSpace(_Cabecera._Factura) && !string.IsNullOrWhiteSpace(_Asi))
			{  //Modificar albaranes de compra ya  facturados
				if (_oUsuario._Opcesp(tcAcceso))
				{
					lMensaje = "";
					_TipoSoloLectura = eTipoSoloLectura.AlbaranNoModificable;
					lUsuarioTienePermiso = false;
				}
			}
			if (!lUsuarioTienePermiso && !string.IsNullOrWhiteSpace(lMensaje))
			{
				_MessageBox(lMensaje, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
				_Mensaje_Error = lMensaje;
			}
			return lUsuarioTienePermiso;
		}

		protected internal override bool _Save_Capsalera(bool tlForzar = false)
		{
			// An empty number or an empty albarán number aborts before any add-on runs. A
			// read-only document reports success without saving unless forced.
			if (string.IsNullOrWhiteSpace(_Numero))
			{
				DB.Escribir_En_Log_Analisis("Save capsalera compra: Número vacio");
				return false;
			}

			if (string.IsNullOrWhiteSpace(_NumeroAlb))
				return false;

			if (_Solo_Lectura && !tlForzar)
				return true;

			// The add-on Before hook can veto the save; the After hook runs only inside the
			// factura-update block below, and its result is ignored.
			if (!_Addons_Save(TipoExecute.Before))
				return false;

			var llCorrecto = true;

			// Only the albarán matching _NumeroAlb is saved with full header and foot data; the
			// others in _dicAlbaranes get just ActualizaCamposCabecera.
			if (!string.IsNullOrWhiteSpace(_NumeroAlb)
				&& _dicAlbaranes.ContainsKey(_NumeroAlb.Trim()))
			{
				ObtenerValoresModificar();
				ewDocCompraALBARAN loAlbaran = _dicAlbaranes[_NumeroAlb.Trim()];
				// For a direct invoice, the invoice header and foot are cloned into the albarán.
				// Its extra fields (wl_mcampos2) are copied aside first and restored after
				// _Clonar, so the albarán keeps its own.
				if (_Cabecera._FacturaDirecta)
				{
					if (loAlbaran._Cabecera != null)
					{


						var oListaCamposAdicionales = new ListCamposAdicionales(eTipoDocumento.AlbaranCompra, loAlbaran._Empresa, loAlbaran._Numero, loAlbaran._Cabecera._Proveedor);
						if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mcampos2")))
						{
							oListaCamposAdicionales._CopyInfo(loAlbaran._ListCamposAdicionales);
						}

						loAlbaran._Cabecera._Clonar(_Cabecera);

						if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mcampos2")))
						{
							loAlbaran._ListCamposAdicionales._CopyInfo(oListaCamposAdicionales);
						}
					}
					if (loAlbaran._Pie != null)
					{
						loAlbaran._Pie._Clonar(_Pie);
					}
				}
				else
				{
					ActualizaCamposCabecera(loAlbaran);
				}

				// Read-only protection is lifted only around _SaveData so an already invoiced
				// albarán can still be written.
				loAlbaran._Solo_Lectura_disabled = true;
				llCorrecto = loAlbaran._SaveData(tlForzar);
				loAlbaran._Solo_Lectura_disabled = false;

				// The save results of the remaining albaranes are not added to llCorrecto; only
				// the main albarán's result decides success.
				foreach (var lcAlbKey in _dicAlbaranes.Where(alb => alb.Key != _NumeroAlb.Trim()).Select(alb => alb.Key))
				{

					ActualizaCamposCabecera(_dicAlbaranes[lcAlbKey]);
					_dicAlbaranes[lcAlbKey]._Solo_Lectura_disabled = true;
					_dicAlbaranes[lcAlbKey]._SaveData();
					_dicAlbaranes[lcAlbKey]._Solo_Lectura_disabled = false;
				}
			}

			// Runs even when _NumeroAlb is not in _dicAlbaranes, as long as nothing failed so far
			// and the header has a factura number.
			if (
					llCorrecto
					&& !string.IsNullOrWhiteSpace(_Cabecera._Factura)
			)
			{
				// Updates every C_ALBCOM row of this company, factura and supplier, so all
				// albaranes of the invoice share the description, direct-invoice flag and invoice
				// date.
				llCorrecto = DB.SQLExec($@"Update {DB.SQLDatabase("GESTION", "C_ALBCOM")} Set descfac = {DB.SQLString(_Cabecera._DescFac)}
																								 , fradirecta = {DB.SQLString(_Cabecera._FacturaDirecta)}
																								 , fecha_fac = {DB.SQLString(_Cabecera._FechaFac)}
														, MODIFIED = {DB.SQLString(DateTime.Now)} 
				Where empresa = {DB.SQLString(_Empresa)} and factura = {DB.SQLString(_Cabecera._Factura)} and proveedor = {DB.SQLString(_Cabecera._Proveedor)}");


				if (!llCorrecto)
					_Mensaje_Error = "No se ha podido actualizar la descripción de la factura.";

				// Additional properties are saved only if the SQL update succeeded, because of the
				// short-circuit.
				llCorrecto = llCorrecto && SavePropiedadesAdicionales();

				_Addons_Save(TipoExecute.After);

				if (!string.IsNullOrWhiteSpace(_oNavegacion._Clave))
				{
					_Navegacion_Configuracion_Load(_Numero);
				}

			}

			return llCorrecto;
		}

		/// <summary>
		/// The in-use key joins the trimmed year, the company, the number left-padded to the
		/// configured purchase-invoice length, and the trimmed supplier. For example, number "15"
		/// with length 10 becomes eight spaces followed by 15.
		/// </summary>
		protected override void _Comprovar_KeyCopy(string tcEmpresa, string tcNumero, string tcProveedor = "  ")
		{
			_loEnUso._Clave = _lcAny.Trim() + tcEmpresa + tcNumero.Trim().PadLeft(Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra))) + tcProveedor.Trim();
			_loEnUso._Tipo = brinoria.ewbase.Clases.EnUso.TiposEnUso.FACTUCOM.ToString();

			_cKeyCopy = _loEnUso._GetKeyCopy();
		}
		/// <summary>
		/// Points the document at the albarán tables; the header save updates C_ALBCOM for the same
		/// reason.
		/// </summary>
		protected override void Inicializar_Constructor_ewDocCompra()
		{
			base.Inicializar_Constructor_ewDocCompra();

			_cTablaCab = "C_ALBCOM";
			_cTablaDatos = "D_ALBCOM";

		}

		protected internal override bool _Procesos_Cambio_Proveedor_Antes(Proveedor toProveedorAnterior, Proveedor toProveedorNuevo)
		{
			return base._Procesos_Cambio_Proveedor_Antes(toProveedorAnterior, toProveedorNuevo);
		}

		/// <summary>
		/// The base checks run first. A document under cash criterion (Recc) may then only use the
		/// local currency; any other currency is rejected with a message.
		/// </summary>
		protected internal override bool _CambioDivisa(string tcNewDivisa, out string lcMensaje)
		{
			var llResul = base._CambioDivisa(tcNewDivisa, out lcMensaje);
			if (llResul && _Cabecera._Recc && tcNewDivisa != EW_GLOBAL._Moneda._Codigo)
			{
				lcMensaje = "No se puede modificar la divisa ya que el documento tiene marcada la casilla de criterio de caja (Recc).";
				llResul = false;
			}

			return llResul;
		}

		/// <summary>
		/// Pasar los albaranes de compra a facturados
		/// </summary>
		/// <remarks></remarks>
		protected void _Refacturar()
		{
			// Re-invoicing needs a loaded asiento, a non-empty lstAlbaranesActualiza and an
			// accounting entry number. The form is locked for the duration.
			if (_loAsiento != null && lstAlbaranesActualiza.Count > 0 && !string.IsNullOrWhiteSpace(_Asi))
			{
				if (_LinkForm)
					functions.FUNCTIONS._BloquearFormulario(_oForm, true);

				var tlPresentarFacturaCEE = _PresentarFacturaCEE;
				var tlPresentarPrevisiones = _PresentarPrevisiones;

				// The CEE and payment-forecast dialogs are switched off during _Facturar(true) and
				// restored afterwards, so re-invoicing runs without those prompts.
				_PresentarFacturaCEE = false;
				_PresentarPrevisiones = false;


				if ((_Facturar(true)))
				{
					// The keys are saved before _DescargarDatos so the document can be reloaded
					// from the database after invoicing.
					var lcEmpresa = _Empresa;
					var lcNumero = _Numero;
					var lcProveedor = _Cabecera._Proveedor;

					_DescargarDatos();
					_Load(lcEmpresa, lcNumero, lcProveedor);
				}

				_PresentarFacturaCEE = tlPresentarFacturaCEE;
				_PresentarPrevisiones = tlPresentarPrevisiones;


				if (_LinkForm)
					functions.FUNCTIONS._BloquearFormulario(_oForm, false);

			}
		}


		protected internal bool _Save_Linea(ewDocCompraLinALBARAN toLineaAlb)
		{
			var llRetorno = true;

			return llRetorno;
		}

		#region funciones relacionadas con FacturarAlbaranes

		/// <summary>
		/// Removing before adding keeps exactly one subscription even when called repeatedly.
		/// Unlike the removal helper, it does not check for null, so the generator must already
		/// exist.
		/// </summary>
		protected void FacturarAlbaranes_Preparar_GestionErroresGenerador()
		{
			_oGeneradorFactura.PropertyChanged -= _oGeneradorFactura_PropertyChanged;
			_oGeneradorFactura.PropertyChanged += _oGeneradorFactura_PropertyChanged;
		}


		protected void FacturarAlbaranes_Quitar_GestionErroresGenerador()
		{
			if (_oGeneradorFactura != null)
			{
				_oGeneradorFactura.PropertyChanged -= _oGeneradorFactura_PropertyChanged;
			}
		}

		protected bool FacturarAlbaranes_Enlazar_Albaranes()
		{
			bool tlResul = true;
			// Reads the IVASOPOR value of the accounting entry for this company, with the supplier
			// as the account and this invoice number. The same value is passed to every albarán.
			var lcIvasop = Convert.ToString(brinoria.db.DB.SQLValor("IVASOPOR", new string[] { "empresa", "cuenta", "numfra" }, new object[] { _Empresa, _Cabecera._Proveedor, _Numero }, "ASI", "GESTION"));
			var llIvaSoporRE = false;
			// Every albarán is updated even after a failure; the result is the AND of all updates,
			// and an empty list counts as success.
			foreach (var loAlb in _ListaAlbaranesCompra)
			{
				llIvaSoporRE = loAlb._Actualizar_Campo_Factura(_Numero, Convert.ToDateTime(_Cabecera._FechaFac), lcIvasop);
				tlResul &= llIvaSoporRE;
			}

			if (!tlResul)
			{
				_Mensaje_Error = "No se pudo actualizar los datos de la factura (numero, fecha, etc.) en la cabecera de los albaranes de compra.";
			}
			return tlResul;
		}

		protected bool FacturarAlbaranes_Repefac_TareasPrevias()
		{
			var lcFactura = _Numero;


			// Without an accounting entry there is nothing to undo, so the repetition may proceed.
			if (string.IsNullOrWhiteSpace(_Asi))
			{
				return true;
			}

			// A DTS invoice blocks repetition; no message is set here.
			if (EsFacturaDTS(1))
				return false;

			// Any due date that has its own entry number, is marked paid ("S") or has the asiento
			// flag set blocks repetition.
			if (_Vencimientos.Where(x => (!string.IsNullOrWhiteSpace(x._Asi) || x._Pagada.ToUpper() == "S" || x._Asiento)).Count() > 0)
			{
				_Mensaje_Error = "Hay previsiones pagadas de la factura, no se puede repetir la factura.";
				return false;
			}

			// Called while the existing invoice data is still in the database, before
			// _Delete_InfoFacturaBd removes it.
			Obtener_Datos_Retencion_FraExist();


			if (!_Delete_InfoFacturaBd(lcFactura, false, false, false))
			{
				// Keeps any earlier error text, followed by a blank line, before the generic
				// repetition message.
				_Mensaje_Error = (!string.IsNullOrWhiteSpace(_Mensaje_Error) ? _Mensaje_Error + Environment.NewLine + Environment.NewLine : "") + "No se puede realizar la repetición de la factura de compra.";
				return false;
			}

			return true;
		}

		protected bool FacturarAlbaranes_Inicio()
		{
			var tlResul = true;

			// Each invoicing run gets a new generator with an empty error message before the
			// add-on start hook is called.
			_oGeneradorFactura = new AsientosFacturasCompraGenerador();
			_oGeneradorFactura._Error_Message = "";
			_Addons_Acciones_InicioFactura();



			_oGeneradorFactura._NoRecalcularTotales = true; //no recalcular totales puestos ya con _oGeneradorFactura._ListaAlbaranesFacturarGenerador

			return tlResul;
		}

		protected bool FacturarAlbaranes_ConfigurarGenerador(bool tlRepeticion = false)
		{
			bool tlResul = true;

			try
			{
				//'asignamos los datos del objeto factura al generador de asientos de factura de compra
				_oGeneradorFactura._LinkForm = true;
				_oGeneradorFactura._ModoGenerador = AsientosFacturasGenerador.ModoGenerador.FacturacionAlbaranes;
				_oGeneradorFactura._ModoRepeticionFactura = tlRepeticion;

				//'guid de factura----
				if (string.IsNullOrWhiteSpace(_GuidFactura))
					_GuidFactura = Guid.NewGuid().ToString().Trim();

				_oGeneradorFactura._GuidFactura = _GuidFactura;
				// Both .Value reads and the Max over albarán dates throw when empty or null; the
				// catch turns that into false with the exception message.
				_oGeneradorFactura._Fecha_Asiento = _Cabecera._Fecha_Asi.Value;
				_oGeneradorFactura._Fecha_Factura = _Cabecera._FechaFac.Value;
				//'recuperamos la máxima fecha de operacion de todos los albaranes que estan en el grid
				_oGeneradorFactura._Fecha_Operacion = (_ListaAlbaranesCompra.Select(x => x._Cabecera._Fecha)).Max();

				_oGeneradorFactura._CliPro = _Cabecera._Proveedor;

				_oGeneradorFactura._Factura = _Numero;
				_oGeneradorFactura._PresentarFacturaCEE = _PresentarFacturaCEE;
				_oGeneradorFactura._FacturaCEE = _Cabecera._FacturaCEE;
				_oGeneradorFactura._Fecha_FacturaCEE = _Cabecera._FechaFacturaCEE;
				_oGeneradorFactura._ConceptoFacturaCEE = _Cabecera._ConceptoFacturaCEE;
				if (tlRepeticion)
					_oGeneradorFactura._Orden = _Cabecera._Orden;

				// Cash criterion, prompt-payment discount, payment method, withholding and
				// warehouse come from the first albarán only.
				_oGeneradorFactura._Recc = _ListaAlbaranesCompra[0]._Cabecera._Recc;
				_oGeneradorFactura._Divisa = _Divisa;
				_oGeneradorFactura._Cambio = _Cambio;
				_oGeneradorFactura._Referencia = _Cabecera._Referencia;
				_oGeneradorFactura._PrcDtoPP = _ListaAlbaranesCompra[0]._Pie._DtoPP;
				// A repeated invoice reuses the withholding terms stored in
				// _RepefacCondiRetencion; modo_ret true means on the base, false means on the
				// total.
				if (_llRepeticionFactura)
				{
					_oGeneradorFactura._Retencion = Convert.ToBoolean(_RepefacCondiRetencion["hayretencion"]);
					_oGeneradorFactura._PrcRetencion = Convert.ToDecimal(_RepefacCondiRetencion["retencion"]);
					_oGeneradorFactura._Retencion_Codigo = Convert.ToString(_RepefacCondiRetencion["codigo_ret"]);


					_oGeneradorFactura._RetencionSobreBase = Convert.ToBoolean(_RepefacCondiRetencion["modo_ret"]);
					_oGeneradorFactura._RetencionSobreTotal = !Convert.ToBoolean(_RepefacCondiRetencion["modo_ret"]);

					_oGeneradorFactura._Retencion_Cuenta = Convert.ToString(_RepefacCondiRetencion["cta_re_rep"]);
					_oGeneradorFactura._RepefacCondiRetencion = _RepefacCondiRetencion;
				}
				else
					if (_oGeneradorFactura._Retencion)
				{
					_oGeneradorFactura._PrcRetencion = _ListaAlbaranesCompra[0]._Pie._RetencionPorcen;
					_oGeneradorFactura._RetencionSobreBase = _ListaAlbaranesCompra[0]._Pie._RetencionModo == Proveedor.TipoRetencion.SobreBase;
					_oGeneradorFactura._RetencionSobreTotal = _ListaAlbaranesCompra[0]._Pie._RetencionModo == Proveedor.TipoRetencion.SobreFactura;
					if (_oGeneradorFactura._PrcRetencion == 0.0M)
					{
						_oGeneradorFactura._Retencion = false;
						_oGeneradorFactura._Retencion_Codigo = "";
						_oGeneradorFactura._Retencion_Cuenta = "";
					}
				}

				_oGeneradorFactura._Fpag = _ListaAlbaranesCompra[0]._Cabecera._FormaPago;
				//'almacén
				if (_llSecundar)
				{
					if (_llSecuAlma)
					{
						//almacén
						_oGeneradorFactura._Almacen = _ListaAlbaranesCompra[0]._Cabecera._Almacen;
					}
				}

				//'planificacion
				if (_llSecundar)
				{
					if (_FacturaPlanes != null)
					{
						_oGeneradorFactura._FacturaPlanes = _FacturaPlanes;
					}
				}

				_oGeneradorFactura._BancoPrevisiones = _cFacturarAlbaranes_BancoGenPrevis;
				_oGeneradorFactura._PresentarVencimientos = _PresentarPrevisiones;
				_oGeneradorFactura._PresentarEntregasACuenta = _PresentarEntregasACuentaProveedor;
				_oGeneradorFactura._EjecucionInformeConfigurable = _EjecucionInformeConfigurable;

				_oGeneradorFactura._FechaOrigenGenvencim = _FechaOrigenGenVencim;


				_oGeneradorFactura._ProrrataRegEspAplicar = _ProrrataRegEspAplicar;
				_oGeneradorFactura._ProrrataRegEspOperNoDeducible = _ProrrataRegEspOperNoDeducible;

				// The generator creates due-date forecasts but does not show the entry and does
				// not post payments.
				_oGeneradorFactura._PresentarAsiento = false;
				_oGeneradorFactura._GenerarPrev = true;
				_oGeneradorFactura._ContabilizarCobroPago = false;
				//'Insertamos la lista de albaranes a facturar
				var loListaAlbaranesFacturarGenerador = new System.Collections.Generic.List<ewDocCompraALBARAN>();
				foreach (var lbFac in _ListaAlbaranesCompra)
				{
					loListaAlbaranesFacturarGenerador.Add(lbFac);
				}
				_oGeneradorFactura._ListaAlbaranesFacturarGenerador = loListaAlbaranesFacturarGenerador;

			}
			catch (Exception ex)
			{
				tlResul = false;
				_Mensaje_Error = ex.Message;
			}

			return tlResul;
		}

		protected bool FacturarAlbaranes_CuadrarFactura()
		{
			bool tlResul = true;


			#region Cuadrar factura
			// The balancing dialog appears only when both flags are set; otherwise it returns
			// true. The error handler is detached while the dialog is open and attached again
			// afterwards.
			if (_llFactCom && _PresentarCuadrarFacturaCompra)
			{
				//'userform de cuadrar factura
				FacturarAlbaranes_Quitar_GestionErroresGenerador();
				tlResul = _oGeneradorFactura._ShowDialog_CuadrarFactura();
				FacturarAlbaranes_Preparar_GestionErroresGenerador();
			}
			#endregion

			return tlResul;
		}

		protected bool FacturarAlbaranes_GenerarAsientoFactura()
		{
			#region Trabajos antes de la generación del asiento (por si hay errores)
			//'trabajos previos errores generador
			if (!_oGeneradorFactura._GenerarAsientoFactura_Before_Errors())
				return false;
			//'fin trabajos errores generador
			#endregion

			if (!_oGeneradorFactura._GenerarAsientoFactura() || _oGeneradorFactura._AsientoGenerado == null || !string.IsNullOrWhiteSpace(_oGeneradorFactura._Error_Message))
				return false;

			return true;
		}

		protected bool FacturarAlbaranes_ActualizarFacturaAlbaranes()
		{
			return _oGeneradorFactura._ActualizarFacturaEnAlbaranes();
		}

		protected bool FacturarAlbaranes_CrearAutoFactura()
		{
			bool tlResul = true;
			// The invoice is reloaded from the database by company, number and supplier before the
			// self-invoice is built from it.
			var lcEmpresa = _Empresa;
			var lcNumero = _Numero;
			var lcProveedor = _Cabecera._Proveedor;
			_DescargarDatos();
			_Load(lcEmpresa, lcNumero, lcProveedor);

			// The self-invoice document is disposed when the block ends. A failure in _New or
			// _Save rolls back its counter with the number it holds and shows the error.
			using (var oDocVentaFraAutoFactura = new obveVanFraAutoFactura()) //Instanciamos la FVA
			{
				tlResul = oDocVentaFraAutoFactura._New(this);
				if (!tlResul)
				{
					retrocesoContadorAutoFactura(oDocVentaFraAutoFactura._FacturaVentaAutoFactura);
					FUNCTIONS._MessageBox("No se puedo crear la autofactura." + Environment.NewLine + Environment.NewLine + "Error: " + oDocVentaFraAutoFactura._Mensaje_Error, "Creación de autofactura", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
				}
				else if (!(tlResul = oDocVentaFraAutoFactura._Save()))
				{
					retrocesoContadorAutoFactura(oDocVentaFraAutoFactura._FacturaVentaAutoFactura);
					FUNCTIONS._MessageBox("No se puedo guardar la autofactura." + Environment.NewLine + Environment.NewLine + "Error: " + oDocVentaFraAutoFactura._Mensaje_Error, "Creación de autofactura", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);

				}
				else
				{
					_cNumeroAutoFacturaCreacion = oDocVentaFraAutoFactura._FacturaVentaAutoFactura;
				}

			}

			// If the add-on hook rejects the self-invoice, its counter is rolled back and its
			// record deleted. _Contabilizar("") then runs with the no-ask flag set, and the stored
			// number is cleared.
			if (tlResul)
			{
				tlResul = _Addons_CrearAutofactura();
				if (!tlResul)
				{
					if (!string.IsNullOrWhiteSpace(_NumeroAutoFacturaCreacion))
					{
						retrocesoContadorAutoFactura(_NumeroAutoFacturaCreacion);
					}

					_dataAccess._BorrarRegistroAutoFactura(_Empresa, _Cabecera._Proveedor, _NumeroAutoFacturaCreacion);

					_lNoPreguntarAlDescontabilizarFactura = true;
					_Contabilizar("");
					_lNoPreguntarAlDescontabilizarFactura = false;
					_cNumeroAutoFacturaCreacion = string.Empty;

				}
			}

			return tlResul;
		}


		#endregion


	}
}
