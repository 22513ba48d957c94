using brinoria.contabilidad;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.docscompra.Forms;
using brinoria.interficies;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using static brinoria.contabilidad.AsientosFacturasGenerador;
using static brinoria.contabilidad.FacturaCompraPlanes;

namespace brinoria.docscompra
{
	public partial class ewDocCompraFACTURA : DocsCompra.ewDocCompra<ewDocCompraCabFACTURA, ewDocCompraLinFACTURA, ewDocCompraPieFACTURA>, IDocumentoMarcas, IGridPlanesAnaliticos
	{
		#region "Cadenas de Proyectos"

		#region "Métodos"
		/// <summary> Método para contabilizar la factura directa. 
		/// </summary>
		/// <param name="tcNumero"> Parámetro de entrada string. Número </param>
		/// <param name="tcProveedor"> Parámetro de entrada string. Proveedor </param>
		/// <param name="tdFecha"> Parámetro de entrada fecha. Fecha </param>
		/// <param name="tcDivisa"> Parámetro de entrada string. Divisa </param>
		/// <returns> Parámetro de salida booleano </returns>
		public bool _Facturar(string tcNumero, string tcProveedor, DateTime? tdFecha = null, string tcDivisa = "")
		{
			var llBueno = false;
			var lcBancoPrevis = string.Empty;
			var llFacturarAlbaranesGenerarAsientoFactura = false;
			string lcEmpresa = string.Empty;
			string lcNumero = string.Empty;
			string lcProveedor = string.Empty;
			var lcWarning = string.Empty;
			var llRepeticion = false;
			var lnRetorno = 0;

			// Si tiene un asiento generado anteriormente lo recargo. 
			if (_loAsiento != null)
			{
				_loAsiento._DescargarDatos();
				_loAsiento = null;
			}

			// The missing tax-id warning is skipped during repetitions so that batch regeneration
			// does not stop on a dialog for every invoice; declining returns false without
			// touching any state.
			if (!_llRepeticionFactura && !string.IsNullOrWhiteSpace(_Cabecera._Proveedor) && string.IsNullOrWhiteSpace(_Cabecera._oProveedor._NIF))
			{
				lcWarning = string.Concat("El proveedor no tiene indicado CIF en su ficha.");
				if(_MessageBox(lcWarning + Environment.NewLine + "¿Desea facturar de todas formas?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.Yes) == DialogResult.No) return false;	
			}

			_Mensaje_Error = "";
			// A non-empty number marks a repetition: the header is filled from the parameters
			// instead of from the loaded document, and the note and read-only checks are skipped.
			llRepeticion = !string.IsNullOrWhiteSpace(tcNumero);
			if (!llRepeticion)
			{
				if (string.IsNullOrWhiteSpace(_Numero) || _dicAlbaranes.Count == 0)
				{
					_Mensaje_Error = "No se han declarado albaranes de compra para facturar.";
					return false;
				}
				else if (_Solo_Lectura)
				{
					_Mensaje_Error = "El documento está marcado como sólo lectura, no se puede contabilizar la factura.";
					return false;
				}

				if (!_ValidContabilizar()) return false;

				if (!_ValidContabilizarLiquidado()) return false;

				// lnRetorno is still 0 here, so the existence check always runs and may set it to
				// 6 or 7, which drives the later regeneration branches.
				if (lnRetorno == 0 && !_ValidContabilizarExiste_Factucom(ref lnRetorno)) return false;

				_RevisarCotizacion("", false);
			}
			else
			{
				if (string.IsNullOrWhiteSpace(tcProveedor))
				{
					_Mensaje_Error = "Es necesario especificar un proveedor para contabilizar la factura.";
					return false;
				}
				_Empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
				_Cabecera._ewCampoProveedor._NewVal = _Cabecera._ewCampoProveedor._OldVal = tcProveedor;
				_Cabecera._Divisa = tcDivisa;
				_Cabecera._FechaFac = Convert.ToDateTime(tdFecha);
			}

			// Generar de forma automática la factura con los albaranes seleccionados. 
			// O facturar desde la autofactura generada automaticamente	
			const int factucom = 7;
			const int repefac = 6;
			bool llRepreLoad = false;
			frmFacturaCompraCalculoVencimientos loFrmVenci;
			if (_PresentarFechasAsiFacGenVenc)
			{
				loFrmVenci = new frmFacturaCompraCalculoVencimientos();
				loFrmVenci._Documento = this;
				if (llRepeticion)
				{
					String  lcRepNumero;
					String  lcRepProveedor;
					lcRepNumero		= tcNumero;
					lcRepProveedor	= tcProveedor;
					loFrmVenci._Numero		= lcRepNumero;
					loFrmVenci._Proveedor 	= lcRepProveedor;
				}
				
				loFrmVenci._ShowDialog();
				if (loFrmVenci.DialogResult != DialogResult.OK)
				{
					// Cancelling the due-date dialog during a repetition with automatic numbering
					// gives back the number already taken, so the counter does not skip a value.
					if (llRepeticion && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factucom")) && !string.IsNullOrWhiteSpace(_Numero))
					{
						_Resta_Numero();
					}
					return false;
				}
				// Any dialog value other than 1, 2 or 3 falls back to the invoice date as the
				// origin for due dates.
				_FechaOrigenGenVencim = loFrmVenci._TipoVencimientos == 1 ? FechaOrigenGenVencim.FechaFactura :
										loFrmVenci._TipoVencimientos == 2 ? FechaOrigenGenVencim.FechaAsiento :
										loFrmVenci._TipoVencimientos == 3 ? FechaOrigenGenVencim.FechaOperacion :
										FechaOrigenGenVencim.FechaFactura;
				_ProrrataRegEspAplicar = loFrmVenci._ProrrataRegEspAplicar;
				_ProrrataRegEspOperNoDeducible = loFrmVenci._ProrrataRegEspOperNoDeducible;
				if (llRepeticion)
				{
					lnRetorno = loFrmVenci._Retorno;
				}
				
				_lCrearAutoFactura = loFrmVenci._CrearAutoFactura;
				_cSerieAutoFactura = loFrmVenci._SerieAutoFactura;
				_eSistemaCertificacionProveedorAutoFactura = loFrmVenci._SistemaCertificacionProveedorAutoFactura;
			}
			else
			{
				_FechaOrigenGenVencim = FechaOrigenGenVencim.FechaFactura;
				_ProrrataRegEspAplicar = false;
				_ProrrataRegEspOperNoDeducible = false;
				// Without the dialog, missing invoice and entry dates default to today so the
				// generator always receives dates.
				if (_Cabecera._FechaFac == null) _Cabecera._FechaFac = DateTime.Today;
				if(_Cabecera._Fecha_Asi == null) _Cabecera._Fecha_Asi = DateTime.Today;
				_lCrearAutoFactura = false;
				_cSerieAutoFactura = string.Empty;
				_eSistemaCertificacionProveedorAutoFactura = Proveedor.SistemaCertificacionProveedor.NoDeclarado;
			}

			// The bank of the existing payment forecast is read before any deletion, because
			// regenerating the entry removes the forecast and the bank would otherwise be lost; it
			// is only passed on when a new entry will be generated.
			if (lnRetorno == repefac || !string.IsNullOrWhiteSpace(_Asi))
			{
				lcBancoPrevis = Convert.ToString(DB.SQLValor("PREVIS", new string[] { "empresa", "proveedor", "factura", "periodo" }, new object[] { _Empresa, _Cabecera._Proveedor, _Numero, _lcAny }, "BANCO", "COMUNES"));
				if (lnRetorno == repefac)
				{
					// Si viene de  repeticion factura, Si la factura existe en contabilidad la borro para volverla a contabilizar.
					// Primero comprobar si la factura existe en contabilidad. 
					BorrarFacturaExistenteContabilidad(_Empresa, _Cabecera._Proveedor, _Numero);
				}
			}

			// A return of 7 means the invoice comes from an automatically generated self-invoice:
			// the notes are only linked, not invoiced again. A return of 6 means a repeated
			// invoice whose accounting entry has just been deleted.
			llRepreLoad = lnRetorno == factucom;
			// An existing entry number or a self-invoice origin both force the entry to be
			// regenerated inside the invoicing run.
			llFacturarAlbaranesGenerarAsientoFactura = !string.IsNullOrWhiteSpace(_Asi) || lnRetorno == factucom;
			_cFacturarAlbaranes_BancoGenPrevis = llFacturarAlbaranesGenerarAsientoFactura ? lcBancoPrevis : "";
			
			// In multi-currency mode every note is saved with the invoice's exchange rate before
			// invoicing, so the amounts of notes and invoice agree in the posted entry.
			if (_Multidivisa)
			{
				foreach (ewDocCompraALBARAN loAlbaran in _ListaAlbaranesCompra)
				{
					if (loAlbaran._Cabecera._Cambio != _Cabecera._Cambio)
					{
						loAlbaran._Cabecera._Cambio = _Cabecera._Cambio;
						loAlbaran._SaveDocumento(true);
					}
				}
			}

			llBueno = true;
			if (llRepreLoad)
			{
				llBueno = FacturarAlbaranes_Enlazar_Albaranes();
			}
			else
			{
				llBueno = _Facturar(llFacturarAlbaranesGenerarAsientoFactura);
			}
			if (llBueno)
			{
				
				_Mensaje_Error = "";
				if (!llRepeticion)
				{
					lcEmpresa = _Empresa;
					lcNumero = _Numero;
					lcProveedor = _Cabecera._Proveedor;
					// After a normal invoicing the document is unloaded and reloaded from the
					// database so that costs are recalculated on the stored data, not on stale
					// in-memory values.
					_DescargarDatos();
					_Load(lcEmpresa, lcNumero, lcProveedor);

					bool lcExistenGastos = _Cabecera._oGastosAdicionales != null && _Cabecera._oGastosAdicionales._Articulos.Rows.Count > 0;
					RecalcularCosteFactura(lcExistenGastos);

				}
				else
				{
					_Cabecera._Factura = _Numero;
					SavePropiedadesAdicionales();
				}
			}
			else
			{
				// On failure the entry date is cleared only when no entry was being regenerated,
				// so a pre-existing entry keeps its date.
				if (!llFacturarAlbaranesGenerarAsientoFactura) _Cabecera._Fecha_Asi = null;
			}
			return llBueno;
		}

		/// <summary>
		/// Without additional expenses the notes' reference update is switched off during the cost
		/// recalculation and switched back on afterwards; the flag must be restored even though
		/// nothing checks the recalculation result.
		/// </summary>
		private void RecalcularCosteFactura (bool tlHayGastos) 
		{
			if(!tlHayGastos && _ListaAlbaranesCompra != null)
			{
				_ListaAlbaranesCompra.ForEach(albaran => albaran._llActualizaReferencia = false); // Bug 6262
			}

			_RecalcularCosteAlbaranesFactura();

			if(!tlHayGastos && _ListaAlbaranesCompra != null)
			{
				_ListaAlbaranesCompra.ForEach(albaran => albaran._llActualizaReferencia = true); // Bug 6262
			}

		}
		
		/// <summary>
		/// Método para borrar una Factura contabilizada existente en la contabilidad
		/// </summary>
		/// <param name="tcEmpresa"></param>
		/// <param name="tcProveedor"></param>
		/// <param name="tcFactura"></param>
		private void BorrarFacturaExistenteContabilidad(string tcEmpresa, string tcProveedor, string tcFactura)
		{
			// 21370 - Nace por en la regeneracion una factura (si el asiento esta liquidado) no caía dentro de los registros consultados en la tabla "asientos_cads" y se
			// generaba una factura incorrecta, por eso se ha realizado esta funcionalidad aqui en lugar de en la factura, es muy específico el caso así que se ha hecho por aquí.
			var lcQuery = "";
			var loTable = new DataTable();

			// The invoice number is left-padded to the configured purchase-invoice field length,
			// so it matches the stored value in the tax tables; a trimmed or unpadded number would
			// find no rows and nothing would be deleted.
			tcFactura = tcFactura.Trim().PadLeft(Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_factcompra)));
			// Looks for the entry in both the supported-VAT table and the exempt table (tipo = 1);
			// only the first row's entry is deleted, so one invoice is expected to map to a single
			// entry.
			lcQuery = " select asi from " + DB.SQLDatabase("gestion", "ivasopor") + " where empresa = " + DB.SQLString(tcEmpresa) + " and cuenta = " + DB.SQLString(tcProveedor) + " and numfra = " + DB.SQLString(tcFactura) + " ";
			lcQuery = lcQuery + " union all Select asi from " + DB.SQLDatabase("gestion", "iva_exen") + " where empresa = " + DB.SQLString(tcEmpresa) + " and cuenta = " + DB.SQLString(tcProveedor) + " and factura = " + DB.SQLString(tcFactura) + " and tipo = 1";


			if (DB.SQLExec(lcQuery, ref loTable) && loTable.Rows.Count > 0)
			{
				var loAsiento = new Asientos(Convert.ToString(loTable.Rows[0]["asi"]), eTipoOrigenAsiento.Defecto);
				loAsiento._Delete();
			}

			loTable.Clear();
			loTable = null;
		}

		/// <summary> Método para facturar los albaranes y contabilizar la factura. </summary>
		/// <param name="tlRepeticion"> Parámetro de entrada. Repetición </param>
		/// <returns> Parámetro de salida. A true si se produce facturación. </returns>
		public bool _Facturar(bool tlRepeticion = false)
		{
			bool llBueno = true;

			// Modificación para realizar repeticiones. Si no se marca como repetición, seguimos como hasta ahora.
			if (tlRepeticion)
			{
				// The repetition flag is set before the preliminary tasks, which read it, and is
				// reset at the end of a run that reaches the final step; the early returns leave
				// it set.
				_llRepeticionFactura = true;
				if (!FacturarAlbaranes_Repefac_TareasPrevias()) return false;
			}

			if (!FacturarAlbaranes_Inicio()) return false;

			// Si tiene un asiento generado anteriormente lo recargo. 
			if (_loAsiento != null)
			{
				_loAsiento._DescargarDatos();
				_loAsiento = null;
			}

			if (!_Addons_Facturar(TipoExecute.Before, tlRepeticion))
			{
				_Addons_FacturarError(TipoExecute.Before);
				return false;
			}

			FacturarAlbaranes_Preparar_GestionErroresGenerador();

			llBueno = FacturarAlbaranes_ConfigurarGenerador(tlRepeticion);

			if (!llBueno)
			{
				FacturarAlbaranes_Salida_Anormal();
				_Addons_FacturarError(TipoExecute.Before);
				return false;
			}

			if (!FacturarAlbaranes_CuadrarFactura())
			{
				FacturarAlbaranes_Salida_Anormal();
				_Addons_FacturarError(TipoExecute.Before);
				return false;
			}

			if (_ContabilizarFactura)
			{
				if (_LinkForm)
				{
					if (!_Warnings_Factura())
					{
						FacturarAlbaranes_Salida_Anormal();
						return false;
					}
				}

				if(!FacturarAlbaranes_GenerarAsientoFactura())
				{
					FacturarAlbaranes_Salida_Normal();
					_Addons_FacturarError(TipoExecute.Before);
					return false;
				}

				// If the notes cannot be updated with the invoice, the entry just generated is
				// deleted so no entry exists without linked notes.
				if (!FacturarAlbaranes_ActualizarFacturaAlbaranes())
				{
					_oGeneradorFactura._AsientoGenerado._Delete();
					FacturarAlbaranes_Salida_Anormal();
					_Addons_FacturarError(TipoExecute.Before);
					return false;
				}

				// This result is overwritten by the next call, so a forecast failure does not stop
				// invoicing.
				llBueno = FacturarAlbaranes_GenerarPrevisiones();

				// Also overwritten, this time by the final step when the invoice is posted.
				llBueno = FacturarAlbaranes_Recc();

				//20690 Crear autofactura del proveedor.
				if (_lCrearAutoFactura)
				{
					if (!FacturarAlbaranes_CrearAutoFactura())
					{
						FacturarAlbaranes_Salida_Anormal();
						_Addons_FacturarError(TipoExecute.Before);
						return false;
					}
				}

				llBueno = FacturarAlbaranes_Final();
			}
			else
			{
				// Without posting, each note is only stamped with invoice number and date; llBueno
				// stays false if any note fails, but all notes are still attempted.
				bool llOkActualizaAlbaran = false;
				foreach (ewDocCompraALBARAN loDocAlbaran in _oGeneradorFactura._ListaAlbaranesFacturarGenerador)
				{
					llOkActualizaAlbaran = loDocAlbaran._Actualizar_Campo_Factura(_oGeneradorFactura._Factura, _oGeneradorFactura._Fecha_Factura, "");
					llBueno &= llOkActualizaAlbaran;
				}
			}

			llBueno = llBueno && _Addons_Facturar(TipoExecute.After, tlRepeticion);
			if (!llBueno)
			{
				_Addons_FacturarError(TipoExecute.After);
			}
			else _lLog = FUNCTIONS._LogController()?._Log(this, null, string.IsNullOrWhiteSpace(_Numero) ? null : _GetPropiedades());
					
			// Modificación para realizar repeticiones. Si no se marca como repetición, seguimos como hasta ahora.
			_llRepeticionFactura = false;

			return llBueno;
		}
		/// <summary> Borrar la factura, quitarla de la base de datos. </summary>
		/// <param name="tlMensaje"> Parametro de entrada booleano. Mensaje </param>
		/// <returns> Parametro de saldia booleano </returns>
		public bool _Delete(bool tlMensaje = true)
		{
			bool llBueno = true;
			var lcNumeroFactura = _Numero;

			// With messages off, the deletion checks run here silently; with messages on they are
			// expected to have run already through the pre-delete check.
			if (!tlMensaje && !Comprobaciones_Factura(false)) return false;

			// The supported-VAT counters are decremented before the invoice data is removed,
			// because they are computed from the invoice number.
			if (!RestaNumeroOrdenesSoportados(lcNumeroFactura))
			{
				_Mensaje_Error = "Error al actualizar los contadores soportados";
				return false;
			}

			if (!_Addons_Delete(TipoExecute.Before)) return false;
			
			if (!_Delete_InfoFacturaBd(lcNumeroFactura)) return false;

			// Revisamos este caso por si se ha renumerado la factura y hay algún contador que no se ha actualizado (caso de marca).
			if (!_llRepeticionFactura) llBueno = _Resta_Numero();
						

			if (llBueno)
			{
				DesmarcarFacturaEjercicioAnterior();

				_Addons_Delete(TipoExecute.After);

				// Company, supplier and note number are copied before unloading, since unloading
				// clears the document fields needed to delete the linked note of a direct invoice.
				string lcEmpresa = _Empresa;
				string lcProveedor = string.Empty;
				string lcFactura = string.Empty;
				bool llFacturaDirecta = _Cabecera != null && _Cabecera._FacturaDirecta;

				if (llFacturaDirecta && !string.IsNullOrWhiteSpace(_NumeroAlb))
				{
					lcProveedor = _Cabecera._Proveedor;
					lcFactura = _NumeroAlb;
				}
				_lLog = functions.FUNCTIONS._LogController()?._Log(this, _dicGetPropiedadesInicio, null);

				_DescargarDatos();

				if (llFacturaDirecta && !string.IsNullOrWhiteSpace(lcFactura) && !string.IsNullOrWhiteSpace(lcProveedor))
				{
					using (var poAlbaran = new ewDocCompraALBARAN())
					{
						poAlbaran._Load(lcEmpresa, lcFactura, lcProveedor, "GESTION");
						poAlbaran._Delete();
					}
				}
			}
			else
			{
				_Mensaje_Error = "Error al restar el número de factura.";
			}
			return llBueno;
		}

		/// <summary>
		/// Comprobaciones antes borrar la factura de compra.
		/// </summary>
		/// <param name="tlPreguntaBorrar">Pregunta si se debe borrar documento.</param>
		/// <returns>Devuelve si el documento es borrable.</returns>
		public override bool _Comprobaciones_Antes_Delete_Documento(bool tlPreguntaBorrar = true)
		{
			// The base check is called with false so the user is not asked twice; the invoice
			// checks ask instead.
			return base._Comprobaciones_Antes_Delete_Documento(false) && Comprobaciones_Factura(true, false);
		}

		/// <summary> Método para Consultar Albaranes que componen la factura. 
		/// </summary>
		/// <returns> Devolucion del datatable. </returns>
		public DataTable _Albaranes_Factura(string tcEjercicio = "GESTION")
		{
			return ConsultaAlbaranesCompra(" and c.factura= " + DB.SQLString(_Numero), tcEjercicio);
		}

		/// <summary> Método para Consultar Albaranes que componen la factura. </summary>
		/// <returns> Devolucion del datatable.  
		/// Se filtra por el documento y se le aporta el ejercicio 
		/// por defecto gestion
		/// </returns>
		[Obsolete]
		public DataTable _Albaranes_Factura()
		{
			return ConsultaAlbaranesCompra(" and c.factura= " + DB.SQLString(_Numero), "GESTION");
		}
		#endregion

		/// <summary> Verifica si un Plan Contable tiene registros duplicados por combinación de dos campos.. </summary>
		/// <returns></returns>
		public bool _Existen_Duplicados_Nivel1_Nivel2_Vacio(string tcNivel1, string tcPlan)
		{
			if (_FacturaPlanes != null)
			{
				// True only when the same first-level key in a plan has rows both with and without
				// a second level, a mix the distribution cannot resolve.
				var filtradoNivel1 = _FacturaPlanes._Items.Where(x => x._Secundaria.Trim() == tcNivel1.Trim() && x._Plancont == tcPlan);                 
				var countWithStringNullOfEmpty = filtradoNivel1.Where(x => string.IsNullOrWhiteSpace(x._Secnivel2)).Count();
				var countWithValue = filtradoNivel1.Where(x => !string.IsNullOrWhiteSpace(x._Secnivel2)).Count();

                if (countWithStringNullOfEmpty > 0 && countWithValue > 0)
					return true;
				else
                    return false;
			}
			else
				return false;
		}

		/// <summary> Verifica si un Plan Contable tiene registros duplicados por combinación de dos campos. </summary>
		/// <returns></returns>
		public bool _Existen_Duplicados_Secundarias()
		{
			if (_FacturaPlanes != null)
            {
				// Trims each key part, so values differing only in spaces count as duplicates; a
				// null field would throw on Trim.
				var duplicados = _FacturaPlanes._ToDataTable()
					.AsEnumerable()
					.GroupBy(i => new {
						Secnivel1 = i.Field<string>("_Secundaria").Trim(),
						Secnivel2 = i.Field<string>("_Secnivel2").Trim(),
						Plancont = i.Field<string>("_Plancont").Trim()  // Incluir _Plancont en el grupo
					})
					.Where(g => g.Count() > 1)
					.Select(g => new
					{
						Secnivel1 = g.Key.Secnivel1,
						Secnivel2 = g.Key.Secnivel2,
						Plancont = g.Key.Plancont,
					}).ToList();

				if (duplicados.Count > 0)
					return true;
				else
					return false;
			}
			else
				return false;
		}

		/// <summary> Método para Importar un plan analítico al documento. UNIFICACION</summary>
		///<returns>Booleano informando el resultado de la operación</returns>
		public bool ImportarPlanAnalitico(string tcPlan)
		{
			if (string.IsNullOrEmpty(tcPlan))
			{
				_Mensaje_Error = "El plan analítico orígen no puede estar en blanco.";
				return false;
			}

			var loPlanContable = new brinoria.contabilidad.PlanContable(tcPlan);
			loPlanContable._Load();

			if (loPlanContable._Existe_Registro())
			{
				//Agregar lo necesario en la base de datos.
				var tableSecundarias = loPlanContable._SecundariasPlan._Items.Where(loEle => loEle._PlanContable == tcPlan).ToList();
				if (!tableSecundarias.Any())
				{
					_Mensaje_Error = "No hay datos que copiar para este plan analítico.";
					return false;
				}


				foreach (var loSecundaria in tableSecundarias)
				{

					//Vamos de uno a uno viendo su existenicia dentro del arrayList existente y añadiendo lo necesario
					if (!_FacturaPlanes._Items.Where(loEle => loEle._Plancont == loSecundaria._PlanContable && loEle._Secundaria == loSecundaria._Secundaria1 && loEle._Secnivel2 == loSecundaria._Secundaria2).Any())
					{
						var loNuevo = _FacturaPlanes._NewItem();
						loNuevo._Plancont = loSecundaria._PlanContable;
						loNuevo._Secundaria = loSecundaria._Secundaria1;
						loNuevo._Secnivel2 = loSecundaria._Secundaria2;
						// The analytic code is level1.level2, or level1 alone when there is no
						// second level; for example "A1" and "02" give "A1.02".
						loNuevo._CodAnalit = string.IsNullOrEmpty(loSecundaria._Secundaria2) ? loSecundaria._Secundaria1 : (loSecundaria._Secundaria1).ToString().Trim() + "." + loSecundaria._Secundaria2;
						loNuevo._NomAnalit = FUNCTIONS._AnalitNombre(loSecundaria._Secundaria1 + "." + loSecundaria._Secundaria2);
					}

				}

				// Percentages are redistributed only when automatic distribution is enabled, so
				// manually entered percentages are otherwise kept.
				if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_repasi")) || Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_distsec")))
				{
					_FacturaPlanes._RepartirPorcentaje(tcPlan);
				}
			}
			else
			{
				_Mensaje_Error = "El plan analítico orígen no existe.";
				return false;
			}
			
			return true;
		}
				
		#endregion
	}
}
