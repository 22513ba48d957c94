// English:
// Client master record: editing, cancellation, deletion (checks usage,
// cascades to related tables), tariff lookup and vacation checks.
// Spanish:
// Ficha de cliente: edicion, cancelacion, borrado (comprueba relaciones,
// propaga a tablas relacionadas), busqueda de tarifa y bajas.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Reflection;			// Para Invocar Metodos Localmente
using brinoria.functions;
using brinoria.@global;
using brinoria;
using brinoria.db;
using brinoria.ewbase;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.cliente.Clases;



namespace brinoria.cliente
{
	public partial class Cliente : ewMante, IDirecciones, ITelefonos, IVacaciones, IDatosContacto, ISageReportsFilterProvider, INotifyPropertyChanged, IEntidadComunicado, ICliente, IMante, IGestionTipoIVA, IDisposable, IManteEntidadComunicados
	{
        #region Métodos / Methods
        #region Métodos Virtuales Reescritos / Overridden Virtual Methods
        // Before copying the record to a later year, checks that the records the
        // client depends on exist there; afterwards decides whether the
        // additional fields are copied too.
        // English: validates and completes the copy of the client to year tcEjercicio.
        protected override bool _TraspasarSiguienteEjercicio(TipoExecute toTipoExecute, string tcEjercicio, bool tbIsNew)
		{
			if (toTipoExecute == TipoExecute.Before)
			{
                List<string> loErrores = new List<string>();
                if (!ValidaRelacionTraspaso(tcEjercicio, "CLIFINAL", "CLIENTES", "CODIGO", tbIsNew))
                {
                    loErrores.Add("el cliente factura");
                }

                if (!ValidaRelacionTraspaso(tcEjercicio, "CONTRAPAR", "CUENTAS", "CODIGO", tbIsNew))
                {
                    loErrores.Add("la contrapartida");
                }

                if (!ValidaRelacionTraspaso(tcEjercicio, "TARIFA", "TARIFAS", "CODIGO", tbIsNew))
                {
                    loErrores.Add("la tarifa");
                }

                if (!ValidaRelacionTraspaso(tcEjercicio, "LIN_DES", "LINEAS", "CODIGO", tbIsNew))
                {
                    loErrores.Add("la línea de descuento");
                }

                // All missing relations are gathered first so the user sees them in a single
                // message.
                ShowMessageValidacionTrapaso(loErrores, tcEjercicio, tbIsNew);
            }
            else if (toTipoExecute == TipoExecute.After)
			{
				string lcTipoReg = (tbIsNew) ? "Nuevo registro" : "Registro modificado";
				string lcMessageEj = "Se han modificado datos de campos adicionales." + Environment.NewLine + Environment.NewLine + "¿Desea actualizarlos en el ejercicio " + tcEjercicio + "?";
                // The action is reset first so that a value left over from an earlier copy never
                // carries into this one.
                _ListCamposAdicionales._TraspasoUltimoEjercicio = enumerations.AccionTraspasoUltimoEjercicio.Nada;
                // Additional fields are always forced across for a new record; for a changed one
                // they are forced when there is no form, or when a FormBase form gets a Yes
                // answer. Any other form type leaves the action at Nada.
                if (tbIsNew || (_ListCamposAdicionales._HasChanges() && (_FormMante == null || (_FormMante is formul.FormBase && ((formul.FormBase)_FormMante)._MessageBox(lcMessageEj, lcTipoReg, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes))))
                {
                    _ListCamposAdicionales._TraspasoUltimoEjercicio = enumerations.AccionTraspasoUltimoEjercicio.Forzar;
                }

                ActualizarRetEmp(tcEjercicio);
			}

			// The copy is never blocked here; validation problems are only reported.
			return true;
		}
		
		public override bool _Delete()
		{
			List<string> loTablas = new List<string>();
			loTablas.Clear();
			
			loTablas.Add("C_ALBVEN");
			loTablas.Add("C_PEDIVE");
			loTablas.Add("C_ALBDEP");
			loTablas.Add("C_PRESUV");
			loTablas.Add("ENTRE_CL");
			
			// The checks run in a fixed order and stop at the first table still using the client;
			// each failure sets _Error_Message and returns false before anything is deleted.
			if (!_Existen_Registros("GESTION", loTablas, "CLIENTE"))
			{
				loTablas.Clear();
				loTablas.Add("D_PLANTCLI");
				if (!_Existen_Registros("GESTION", loTablas, "CLIENTE"))
				{
					loTablas.Clear();
					loTablas.Add("CUOTAS");
					if (!_Existen_Registros("COMUNES", loTablas, "CLIENTE"))
					{
						loTablas.Clear();
						loTablas.Add("ASIENTOS");
						loTablas.Add("IVAREPER");
						// Entries and output-tax rows are searched by account, because the client
						// code is also its ledger account code.
						if (!_Existen_Registros("GESTION", loTablas, "CUENTA"))
						{
							// Collection forecasts are only checked for an existing record; a
							// record still being entered as new skips this check.
							if (_Estado != _EstadosMantenimiento.EntrandoNuevo)
							{
								loTablas.Clear();
								loTablas.Add("PREVI_CL");

								if (_Existen_Registros("COMUNES", loTablas, "CLIENTE"))
								{
									_Error_Message = "Este cliente tiene declaradas previsiones de cobro en alguno de los ejercicios de la instalación de Sage50." + Environment.NewLine + Environment.NewLine + "Para poder borrar el cliente, antes deberá eliminar dichas previsiones de cobro.";
									loTablas.Clear();
									loTablas = null;
									return false;
								}
							}
						}
						else
						{
							_Error_Message = "Este código de cliente está siendo utilizado por el programa (ASIENTOS-IVAREPER). No se puede borrar el cliente.";
							loTablas.Clear();
							loTablas = null;
							return false;
						}
					}
				}
				else
				{
					_Error_Message = "El cliente está en plantillas de documentos. No se puede borrar el cliente.";
					loTablas.Clear();
					loTablas = null;
					return false;
				}
			}
			else
			{
				_Error_Message = "Este código de cliente está siendo utilizado por el programa. No se puede borrar el cliente.";
				loTablas.Clear();
				loTablas = null;
				return false;
			}

            // The per-year check runs before base._Delete so that, when other fiscal years still
            // hold rows, the quota and mandate relations are taken out of the list and are not
            // deleted with the record.
            bool lbExisteRegistrosEjercicio = _Existen_Registros_Ejercicios();
            // Si existen registros no se borrarán y nos hacen falta que sigan en la lista de ManteTRels
            if (lbExisteRegistrosEjercicio)
            {
                if (_ListewManteTRel.Contains(_TRelCuotas))
                {
                    _ListewManteTRel.Remove(_TRelCuotas);
                }

                if (_ListewManteTRel.Contains(_TRelMandatos))
                {
                    _ListewManteTRel.Remove(_TRelMandatos);
                }
            }

            bool lbReturn = base._Delete();
            if (lbReturn)
			{
				deleteManteTRels();
				// The linked ledger account is deleted only when the deletion did not start from
				// the accounts side, which avoids deleting the account twice.
				if (!this._VeDeCuentas)
				{
					contabilidad.Cuenta loCuenta = new contabilidad.Cuenta(this._Codigo);
					loCuenta._VeDeClientProveidor = true;
					loCuenta._Delete();
				}
				clsLimiteCredito loLimite = new clsLimiteCredito();
				loLimite._Cliente = this;
				loLimite._DeleteRiesgo();

                // Si no existen registros en los ejercicios, será porque el cliente estaba en el mismo ejercicio actual y la llamada será BEFORE
                // El problema viene cuando el router lo borra y aquí todavía no está borrado y se aplica la lógica de siguiente ejercicio
                // Dejará el estado del ManteTRel en Load y es cuando entraría ninguna de las siguientes condiciones
                // Esto lo hacemos porque hasta el momento del Before no conocíamos si habia o no registros en el ejercicio para explotar este atributo en el post
                if (!lbExisteRegistrosEjercicio)
				{
					// This branch relies on the flag taken before base._Delete; the relations may
					// still be loaded under another key, so the client code is set again before
					// reloading and deleting them.
					if (Convert.ToString(_TRelCuotas._Claves._Cliente._Valor) != _Codigo)
					{
						_TRelCuotas._Claves._Cliente._Valor = _Codigo;
					}
					_TRelCuotas._Load();
					_TRelCuotas._Delete();

                    if (Convert.ToString(_TRelMandatos._Claves._Cliente._Valor) != _Codigo)
					{
						_TRelMandatos._Claves._Cliente._Valor = _Codigo;
					}
					_TRelMandatos._Load();
					_TRelMandatos._Delete();

                    // Quotas are removed from every company only when no other fiscal year keeps
                    // records for this client.
                    EliminarCuotasTodasEmpresas();
				}
			}
			loTablas.Clear();
			loTablas = null;
			return lbReturn;
		}
	
		public override void _Cancel()
		{
			// Each related collection is reloaded only when it is already loaded for this same
			// client; collections loaded for another code are left alone.
			if (_oContacTelefs != null && Convert.ToString(_oContacTelefs._Claves._Cliente._Valor) == _Codigo)
			{
				_oContacTelefs._Load();
			}
			
			if (_oDirecciones != null && Convert.ToString(_oDirecciones._Claves._Cliente._Valor) == _Codigo)
			{
				_oDirecciones._Load();
			}
			
			if (_oDatosBancarios != null && Convert.ToString(_oDatosBancarios._Claves._Cliente._Valor) == _Codigo)
			{
				_oDatosBancarios._Load();
			}
			
			if (_oActividades != null && Convert.ToString(_oActividades._Claves._Cliente._Valor) == _Codigo)
			{
				_oActividades._Load();
			}
			
			if (_oVacaciones != null && Convert.ToString(_oVacaciones._Claves._Cliente._Valor) == _Codigo)
			{
				_oVacaciones._Load();
			}
			
			if (_oDescuentos != null && Convert.ToString(_oDescuentos._Claves._Cliente._Valor) == _Codigo)
			{
				_oDescuentos._Load();
			}
			
			if (_oGiros != null && Convert.ToString(_oGiros._Claves._Cliente._Valor) == _Codigo)
			{
				_oGiros._Load();
			}
			
			// Images are keyed by article code with a "CLI-" prefix on the trimmed client code, so
			// a client "0001 " matches "CLI-0001".
			if (_oImagenes != null && Convert.ToString(_oImagenes._Claves._Articulo._Valor) == "CLI-" + _Codigo.Trim())
			{
				_oImagenes._Load();
			}
			
			if (_oEntregas != null && Convert.ToString(_oEntregas._Claves._Codigo._Valor) == _Codigo)
			{
                // The original deliveries are kept before reloading so that items present after
                // the reload but absent before can be told apart.
                List<ILinTRel> loItemsOrig = _oEntregas.ToList();
                _oEntregas._Load();
                foreach (var loItem in _oEntregas._Items)
                {
                    // Only items carried over from an earlier year, with an origin guid, have
                    // their settled amount pushed back to the previous year, using the reloaded
                    // _Liquidado.
                    if (!string.IsNullOrWhiteSpace(loItem._Guid_Ori))
                    {
                        if (loItemsOrig.Where(ent => ((ewbase.EntregasFactura.Entrega)ent)._Guid_Id == loItem._Guid_Id).Count() == 0)
                        {
                            decimal ldLiquidado = loItem._Liquidado;
                            loItem.lActualizarLiquidadoEjercicioAnterior(ldLiquidado);
                        }
                    }
                }
            }

			if (_oMandatos != null && Convert.ToString(_oMandatos._Claves._Cliente._Valor) == _Codigo)
			{
				_oMandatos._Load();
			}
			
			if (_oCuotas != null && Convert.ToString(_oCuotas._Claves._Cliente._Valor) == _Codigo)
			{
				_oCuotas._Load();
			}

            if (_oCentrosAdmin != null && Convert.ToString(_oCentrosAdmin._Claves._Cliente._Valor) == _Codigo)
            {
                _oCentrosAdmin._Load();
            }

            // Cancelo la clase para que en el proximo NEW vuelva a cargar los datos adicionales nuevos
            if (_oListCamposAdicionales != null && _oListCamposAdicionales._GetCodigo() == _Codigo)
			{
				_oListCamposAdicionales._Load();
			}

			// Phone numbers are only reloaded when _Torbetro is set.
			if (_Torbetro && _oTelefonos != null && Convert.ToString(_oTelefonos._Claves._Cliente._Valor) == _Codigo)
			{
				_oTelefonos._Load();
			}
			base ._Cancel();
		}
		#endregion

		#region Métodos Públicos / Public Methods
		// Returns the tariff that applies to the client (the form's default first,
		// then the construction site, the client record, the POS till and the
		// default tariff) and, through tlIVaInc, whether its prices include tax.
		// English: fills tlIVaInc and returns the tariff code for the client.
		public string _Tarifa_Cliente(ref bool tlIVaInc, string tcObra = "", dynamic toForm = null)
		{
			string lcReturn = "";
			string lcCajaTPV = "";
			string lcTarifaCampo = "";
			object loResult = null;

			// Without a client code the result is two spaces, not an empty string, and tlIVaInc is
			// left unchanged.
			if (String.IsNullOrWhiteSpace(_Codigo))
			{
				return new string(' ', 2);
			}

			if (toForm != null)
			{
				loResult = toForm._Obtener_Valor_Defecto_CampoCap("_Tarifa");
				if (loResult != null)
				{
					lcTarifaCampo = Convert.ToString(loResult);
				}
			}
			// Obtengo del Cliente
			if (!String.IsNullOrWhiteSpace(lcTarifaCampo) && lcTarifaCampo != "tari_cli")
			{
				// A tariff taken from the form default skips the tax-included lookup, so tlIVaInc
				// keeps the caller's value.
				lcReturn = lcTarifaCampo;
			}
			else
			{
                lcCajaTPV = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));
                // The POS till's tariff is used only when a till is set and the TPV module is
                // present.
                bool lbTPV = !String.IsNullOrWhiteSpace(lcCajaTPV) && Convert.ToString(db.DB.SQLValor("MODULOS", "NOMBRE", "TPV", "NOMBRE", "COMUNES")).Trim().ToUpper() == "TPV";

                // Si es cliente-obra, miro tarifa a nivel de obra
                // Para esto tengo que mirarlo primero porque buscará la del cliente si no encuentra la obra
                if (!String.IsNullOrWhiteSpace(tcObra))
                {
                    lcReturn = Convert.ToString(db.DB.SQLValor("obra", new string[] { "cliente", "codigo" }, new string[] { _Codigo, tcObra }, "tarifa", "comunes"));
                }

                if (String.IsNullOrWhiteSpace(lcReturn))
                {
                    lcReturn = Convert.ToString(_Campo("tarifa"));
                }

                // Non-short-circuit & is used here; both operands are plain booleans so the
                // outcome is the same as &&.
                if (String.IsNullOrWhiteSpace(lcReturn) & lbTPV)
                {
                    lcReturn = Convert.ToString(db.DB.SQLValor("cajas", "codigo", lcCajaTPV, "tarifa", "tpv"));
                }

                if (string.IsNullOrWhiteSpace(lcReturn)) 
				{
					lcReturn = Convert.ToString(EW_GLOBAL._GetVariable("wc_tarifapret"));
				}

				if (!String.IsNullOrWhiteSpace(lcReturn)) 
				{					
					// tlIVaInc is only written when some tariff was found; otherwise the caller's
					// value stands.
					tlIVaInc = Convert.ToBoolean(db.DB.SQLValor("tarifas", "codigo", lcReturn, "iva_inc", "GESTION"));
				}
			}
			return lcReturn;
		}
		
		// Returns true when a date falls inside any of the client's vacation
		// periods, filling the date range containing it.
		// English: checks whether tdFecha belongs to one of the client's vacations.
		public bool _Vacaciones(DateTime tdFecha, ref DateTime tdFechaIVaca, ref DateTime tdFechaFVaca)
		{
			DataTable loVaca = new DataTable();
			bool lbEsVaca = false;
			if (String.IsNullOrWhiteSpace(_Codigo))
			{
				return false;
			}
			// Vacation periods are stored as day/month; the year of tdFecha is appended to each so
			// they can be compared with the date.
			DB.SQLExec("SELECT inicio,final FROM " + DB.SQLDatabase("GESTION", "VACA_CLI") + " WHERE cliente=" + DB.SQLString(_Codigo), ref loVaca);
			string lcAnio = tdFecha.Year.ToString();
			foreach (DataRow loVacas in loVaca.Rows)
			{
				if (FUNCTIONS._CheckDayMonthDate(loVacas["inicio"].ToString()))
				{
					// For example, "15/08" with a 2023 date becomes 15/08/2023. A period crossing
					// the year end, such as 20/12 to 10/01, gives a start later than its end and
					// is carried into the adjacent year before comparing.
					tdFechaIVaca = Convert.ToDateTime(loVacas["inicio"].ToString().Trim() + "/" + lcAnio);
				}
				else
				{
					// A single badly formed start or end date makes the whole check return false,
					// even when a later row would have matched.
					FUNCTIONS._DisposeDatatable(loVaca);
					return false;
				}
				if (FUNCTIONS._CheckDayMonthDate(loVacas["final"].ToString()))
				{
					tdFechaFVaca = Convert.ToDateTime(loVacas["final"].ToString().Trim() + "/" + lcAnio);
				}
				else
				{
					FUNCTIONS._DisposeDatatable(loVaca);
					return false;
				}
				if (tdFechaIVaca > tdFechaFVaca)
				{
					if (tdFecha >= tdFechaIVaca)
					{
						tdFechaFVaca = tdFechaFVaca.AddYears(1);
					}
					else
					{
						tdFechaIVaca = tdFechaIVaca.AddYears(-1);
					}
				}
				if (tdFecha >= tdFechaIVaca && tdFecha <= tdFechaFVaca)
				{
					// The first matching period wins, and the ref dates keep its range. When none
					// matches they hold the last row read, so callers should rely on the return
					// value.
					lbEsVaca = true;
					break;
				}
			}
            FUNCTIONS._DisposeDatatable(loVaca);            
            return lbEsVaca;
		}
		#endregion
		#endregion
	}		
}
