using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using CallaBex.ERP.SEPA;

using brinoria.@global;
using brinoria.db;
using brinoria.functions;
using brinoria.formul;

namespace brinoria.contabilidad
{
	/// <summary>
	/// Clase de recursos de Contabilidad
	/// </summary>
	public partial class CONTABILIDAD
	{
        /// <summary>
        /// Visualizar fichero SEPA generado
        /// </summary>
        /// <param name="tcRutaFicheroSepa">Ruta del fichero SEPA a visualizar</param>
        public static void _Visualizar_Fichero_SEPA(string tcRutaFicheroSepa)
        {
            // Trim throws on a null path, so the empty check below only catches empty or blank
            // text.
            string lcRutaFicheroSepa = tcRutaFicheroSepa.Trim();
            if (string.IsNullOrWhiteSpace(lcRutaFicheroSepa))
            {
                FUNCTIONS._MessageBox("No se recibido el parámetro del fihero SEPA a visualizar.", "Visualización de fichero SEPA", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop, System.Windows.Forms.MessageBoxDefaultButton.Button1, null);
                return;
            }

            // Comprobar que existe el fichero indicado en la ruta
            if (!System.IO.File.Exists(lcRutaFicheroSepa))
            {
                FUNCTIONS._MessageBox("No es posible visualizar el fichero SEPA." + System.Environment.NewLine + System.Environment.NewLine + lcRutaFicheroSepa + System.Environment.NewLine + System.Environment.NewLine +
                       "El fichero no existe en la ruta especificada o no se puede acceder al fichero debido a problemas de permisos de acceso a archivos y carpetas del equipo desde el que está intentando acceder. Revise dichos permisos.",
                       "Visualización de fichero SEPA", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop, System.Windows.Forms.MessageBoxDefaultButton.Button1, null);
                return;
            }
            
            string lcPathExe = FUNCTIONS.GetSage50PathLibrerias();
            System.Diagnostics.Process lrv_visor_sepa = new System.Diagnostics.Process();

            // Se ejecuta Sage.SEPA.Visor.exe con -NORENAME y -VIEWONLY (no se desea renombrar el fichero a visualizar y sólo se desea visualizar el mismo)
            System.Diagnostics.ProcessStartInfo processStartInfo = new System.Diagnostics.ProcessStartInfo("Sage.SEPA.Visor.exe")
            {
                WorkingDirectory = lcPathExe,
                Arguments = "\"" + lcRutaFicheroSepa + "\" -NORENAME -VIEWONLY"
            };

            lrv_visor_sepa.StartInfo = processStartInfo;

            try
            {
                // Any launch failure, such as a missing viewer, is shown to the user and not
                // thrown to the caller.
                lrv_visor_sepa.Start();
            }
            catch (Exception ex)
            {
                FUNCTIONS._MessageBox("No ha sido posible ejecutar el visor SEPA" + System.Environment.NewLine + System.Environment.NewLine +
                                      "Error: " + ex.Message,
                                      "Visualización de fichero SEPA", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop, System.Windows.Forms.MessageBoxDefaultButton.Button1, null);
            }
        }


        /// <summary>
        /// Carga los prefijos del nivel3 de los proveedores
        /// </summary>
        /// <returns></returns>
        public static DataTable _PrefijosProveedores()
		{
			DataTable ldtPrefijo = new DataTable();
			DB.SQLExec("select codigo from " + DB.SQLDatabase("nivel3") + " where proveedor=" + DB.SQLTrue(), ref ldtPrefijo);
			return ldtPrefijo;
		}
		
		/// <summary>
		/// Carga de cuentas contables que no son clientes ni proveedores
		/// </summary>
		public static DataTable _CuentasDeudaCortoLargoPlazo()
		{
			DataTable ldtClientesSAGE50 = new DataTable();
			DB.SQLExec("select codigo from " + DB.SQLDatabase("nivel4") + " order by codigo ", ref ldtClientesSAGE50);
			
			// Rows are deleted walking backwards, and AcceptChanges then removes them physically,
			// so the returned table holds only codes for which _GetCuentasPrevisiones is true.
			for (int i = ldtClientesSAGE50.Rows.Count - 1; i >= 0; --i)
			{
				if (!EW_GLOBAL._GetCuentasPrevisiones(ldtClientesSAGE50.Rows[i]["codigo"].ToString()))
					ldtClientesSAGE50.Rows[i].Delete();
			}
			ldtClientesSAGE50.AcceptChanges();
			
			return ldtClientesSAGE50;
		}

		/// <summary>
		/// Obtener codigos de cuentas de proveedores con sus subintrudicciones.
		/// </summary>
		/// <param name="tcSelect"> Seleccionar codigos de cuentas.</param>
		/// <returns> Subconsulta SQL con las cuentas de proveedores. </returns>
		public static string _CuentasProveedores(string tcSelect = "*")
		{
			// Only the first three characters of each configured account are used as LIKE
			// prefixes. A value shorter than three characters throws in Substring. "465" is used
			// as the default when wc_remupenpag is not set.
			string lcCuentPref = " AND (CODIGO LIKE '" + (EW_GLOBAL._GetVariable("wc_remupenpag", "465")).ToString().Substring(0, 3) + "%' ";
			lcCuentPref += " OR CODIGO LIKE '" + (EW_GLOBAL._GetVariable("wc_proveed")).ToString().Substring(0, 3) + "%' ";
			lcCuentPref += " OR CODIGO LIKE '" + (EW_GLOBAL._GetVariable("wc_acreed")).ToString().Substring(0, 3) + "%' ";

			// Every supplier level-3 prefix and every provision account found below is added as
			// another OR condition. This grows the query with each row.
			foreach (DataRow r in brinoria.contabilidad.CONTABILIDAD._PrefijosProveedores().Rows)
			{
				lcCuentPref += " OR CODIGO LIKE '" + Convert.ToString(r["codigo"]).TrimEnd() + "%' ";
			}

			foreach (DataRow r in brinoria.contabilidad.CONTABILIDAD._CuentasDeudaCortoLargoPlazo().Rows)
			{
				lcCuentPref += " OR CODIGO LIKE '" + Convert.ToString(r["codigo"]).TrimEnd() + "%' ";
			}

			lcCuentPref += " ) ";
			// Returns a parenthesized subquery meant to be used as a table source. Ledger accounts
			// that are already in PROVEED are excluded so the UNION does not list them twice.
			return " ( select " + tcSelect + " from " + DB.SQLDatabase("GESTION", "PROVEED") + " union  select " + tcSelect + " from " + DB.SQLDatabase("GESTION", "CUENTAS") + " WHERE codigo not in (select codigo from " + DB.SQLDatabase("GESTION", "PROVEED") + ") " + lcCuentPref + " ) ";
		}

		/// <summary>
		/// Obtener codigos de cuentas de clientes con sus subintrudicciones.
		/// </summary>
		/// <param name="tcSelect"> Seleccionar codigos de cuentas.</param>
		/// <returns> Subconsulta SQL con las cuentas de clientes. </returns>
		public static string _CuentasClientes(string tcSelect = "*")
		{
			// The OR list starts with a false term, so only accounts under a customer prefix are
			// added to CLIENTES.
			string lcCuentPref = " AND ( 1 = 0 "; // Para evitar el caso excepcional de que la cuenta de clientes empiece por 430.  Ej: wc_clientTJ: 430999
			foreach (DataRow r in brinoria.contabilidad.CONTABILIDAD._PrefijosClientes().Rows)
			{
				lcCuentPref += " OR CODIGO LIKE '" + Convert.ToString(r["codigo"]).TrimEnd() + "%' ";
			}

			lcCuentPref += " ) ";
			return " ( select " + tcSelect + " from " + DB.SQLDatabase("GESTION", "CLIENTES") + " union  select " + tcSelect + " from " + DB.SQLDatabase("GESTION", "CUENTAS") + " WHERE codigo not in (select codigo from " + DB.SQLDatabase("GESTION", "CLIENTES") + ") " + lcCuentPref + " ) ";
		}
		
		private static void Nivel3Cuentas()
		{
			// The level-3 dictionaries are loaded only once and then kept as global variables.
			// Later changes to nivel3 are not picked up while they exist.
			if(EW_GLOBAL._GetVariable("wo_Nivel3Clientes") == null || EW_GLOBAL._GetVariable("wo_Nivel3Proveedores") == null)
			{
				DataTable ldtNivel3Cuenta = new DataTable();
				if (DB.SQLExec("select codigo, cliente, proveedor from " + DB.SQLDatabase("nivel3") + " where cliente= " + DB.SQLTrue() + " or proveedor = " + DB.SQLTrue(), ref ldtNivel3Cuenta))
				{
					//Variable global que contiene los codigos de cliente y tipo de nivel3 cliente.
					Dictionary<string, bool> llistaNivel3ClientesCod = ldtNivel3Cuenta.AsEnumerable()
					   .Where(r => r.Field<bool>("cliente")==true)
					   .ToDictionary(r => r.Field<string>("codigo"), r => r.Field<bool>("cliente"));

					//Variable global que contiene los codigos de proveedor y tipo de nivel3 proveedor.
					Dictionary<string, bool> llistaNivel3ProveedorCod = ldtNivel3Cuenta.AsEnumerable()
					   .Where(r => r.Field<bool>("proveedor")==true)
					   .ToDictionary(r => r.Field<string>("codigo"), r => r.Field<bool>("proveedor"));

					EW_GLOBAL.ValorEnClave_VarGlob("wo_Nivel3Clientes", llistaNivel3ClientesCod);
					EW_GLOBAL.ValorEnClave_VarGlob("wo_Nivel3Proveedores", llistaNivel3ProveedorCod);
				}
				// The table is disposed even when the query fails, in which case the globals stay
				// unset and the next call tries again.
				FUNCTIONS._DisposeDatatable(ref ldtNivel3Cuenta);
			}
		}

		/// <summary>
		/// Para extraer los prefijos NIVEL3 de clientes en un dataTable
		/// </summary>
		/// <returns></returns>
		public static DataTable _PrefijosClientes()
		{
			DataTable ldtPrefijo = new DataTable();
			DB.SQLExec("select codigo from " + DB.SQLDatabase("nivel3") + " where cliente=" + DB.SQLTrue(), ref ldtPrefijo);
			return ldtPrefijo;
		}
		
		/// <summary>
		/// Esta función se ejecuta tanto en facturas emitidas como en las facturas recibidas.
		/// </summary>
		/// <param name="tnDiaPago1">Dia del primer pago del proveedor</param>
		/// <param name="tnDiaPago2">Dia del segundo pago del proveedor</param>
		/// <param name="tlisGiros">Lista de giros</param>
		/// <param name="tnReg">Registro al cual calculas vencimiento</param>
		/// <param name="tnDiasIntento">Dias intento</param>
		/// <param name="toCliPro">Id cliente - proveedor</param>
		/// <param name="tdFechaVencim">Fecha vencimiento</param>
		/// <returns></returns>
		public static DateTime Obtener_Fecha_Vencimiento(int tnDiaPago1, int tnDiaPago2, List<int> tlisGiros, int tnReg, ref int tnDiasIntento, IVacaciones toCliPro, DateTime tdFechaVencim, bool tlMesesCompletos)
		{
			return obtenerFechaVencimiento(tnDiaPago1, tnDiaPago2, tlisGiros, tnReg, ref tnDiasIntento, toCliPro, tdFechaVencim, tlMesesCompletos);
		}

		/// <summary>
		/// Compatibilidad con versiones anteriores
		/// </summary>
		/// <param name="tnDiaPago1"></param>
		/// <param name="tnDiaPago2"></param>
		/// <param name="tlisGiros"></param>
		/// <param name="tnReg"></param>
		/// <param name="tnDiasIntento"></param>
		/// <param name="toCliPro"></param>
		/// <param name="tdFechaVencim"></param>
		/// <returns></returns>
		public static DateTime Obtener_Fecha_Vencimiento(int tnDiaPago1, int tnDiaPago2, List<int> tlisGiros, int tnReg, ref int tnDiasIntento, IVacaciones toCliPro, DateTime tdFechaVencim)
		{
			// Here the whole-month setting is taken from the customer or supplier, so toCliPro
			// must not be null.
			return obtenerFechaVencimiento(tnDiaPago1, tnDiaPago2, tlisGiros, tnReg, ref tnDiasIntento, toCliPro, tdFechaVencim, toCliPro._GirosMesesCompletos);
		}

		/// <summary>
		/// Obtener fecha vencimiento
		/// </summary>
		/// <param name="tnDiaPago1"></param>
		/// <param name="tnDiaPago2"></param>
		/// <param name="tlisGiros"></param>
		/// <param name="tnReg"></param>
		/// <param name="tnDiasIntento"></param>
		/// <param name="toCliPro"></param>
		/// <param name="tdFechaVencim"></param>
		/// <param name="tlMesesCompletos"></param>
		/// <returns></returns>
		private static DateTime obtenerFechaVencimiento(int tnDiaPago1, int tnDiaPago2, List<int> tlisGiros, int tnReg, ref int tnDiasIntento, IVacaciones toCliPro, DateTime tdFechaVencim, bool tlMesesCompletos)
		{
			DateTime ldVencimiento = DateTime.Today;
			DateTime ldFecha = DateTime.Today;
			DateTime? lnVencim1 = null;
			DateTime? lnVencim2 = null;
			bool llComprobar = Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_DIAVENCIM"));
			bool llCondicionDias = false;
			int lnDiasGiro = 0;

			do
			{
				// Negative day counts in the installment list are treated as zero, so an
				// installment never falls before the base date. The value goes through Int16, so
				// it must fit in that range.
				lnDiasGiro = Convert.ToInt16(tlisGiros[tnReg] < 0 ? 0 : tlisGiros[tnReg]);
				// Whole-month mode applies only when there are no payment days and the day count
				// is an exact multiple of 30. For example, 60 days from 31 January gives the last
				// day of March, not 1 April. With payment days set, or with a count such as 45,
				// plain days are added.
				if (tnDiaPago1 == 0 && tnDiaPago2 == 0 && tlMesesCompletos && lnDiasGiro % 30 == 0)
				{
					var lnNumMesesSumr = lnDiasGiro / 30;
					ldVencimiento = tdFechaVencim.AddMonths(lnNumMesesSumr);
				}
				else
				{
					ldVencimiento = Convert.ToDateTime(tdFechaVencim);
					ldVencimiento = ldVencimiento.AddDays(lnDiasGiro);
				}
				// tnDiasIntento is both an input and an output. It carries the extra days pushed
				// forward by earlier failed attempts of this loop, and it is only used when
				// WL_DIAVENCIM is on.
				if (llComprobar && tnDiasIntento > 0)
				{
					ldVencimiento = ldVencimiento.AddDays(tnDiasIntento);
				}
				if (tnDiaPago1 != 0 || tnDiaPago2 != 0)
				{
					// The day is put in front of "/month/year" and parsed with Convert.ToDateTime,
					// so this depends on the current culture reading the string as day/month/year.
					string lcMesAnyo = "/" + ldVencimiento.Month.ToString() + "/" + ldVencimiento.Year.ToString();
					/* Evitar Fecha inválida */
					if (tnDiaPago1 > 0)
					{
						// A payment day that does not exist in the month, such as 31 in April or
						// 30 in February, fails to parse. It is replaced by the last day of that
						// month, e.g. day 31 in April 2024 becomes 30/4/2024.
						try
						{
							lnVencim1 = Convert.ToDateTime(tnDiaPago1.ToString() + lcMesAnyo);
						}
						catch (FormatException)
						{
							lnVencim1 = null;
						}
						if (!lnVencim1.HasValue)
						{
							lnVencim1 = Convert.ToDateTime((DateTime.DaysInMonth(ldVencimiento.Year, ldVencimiento.Month)).ToString() + lcMesAnyo);
						}
					}
					if (tnDiaPago2 > 0)
					{
						try
						{
							lnVencim2 = Convert.ToDateTime(tnDiaPago2.ToString() + lcMesAnyo);
						}
						catch (FormatException)
						{
							lnVencim2 = null;
						}
						if (!lnVencim2.HasValue)
						{
							lnVencim2 = Convert.ToDateTime((DateTime.DaysInMonth(ldVencimiento.Year, ldVencimiento.Month)).ToString() + lcMesAnyo);
						}
					}

					// The payment days are built in the same month as the provisional due date.
					// The due date is then moved to the next payment day on or after it, or to the
					// first payment day of the following month.
					ldVencimiento = Calcular_Fecha_Vencimiento(lnVencim1, lnVencim2, ldVencimiento);
				}
				// ldFecha is always today. With WL_DIAVENCIM on, the loop repeats until the due
				// date falls after today. Each retry adds one more day through tnDiasIntento. The
				// loop stops once Es_Valido_Vencimiento gives up after 91 retries.
				if (llComprobar)
				{
					llCondicionDias = Es_Valido_Vencimiento(ldFecha, ldVencimiento, ref tnDiasIntento);
				}
				else
				{
					llCondicionDias = true;
				}
			} while (!llCondicionDias);

			// Holidays are applied only once, after the loop, so a date moved by a holiday is not
			// checked against today again.
			ldVencimiento = _RevisarVacaciones(ldVencimiento, toCliPro, tnDiaPago1, tnDiaPago2);
			
			return ldVencimiento;
		}
		
		/// <summary>
		/// Moves a provisional due date onto the customer's or supplier's payment days, which must
		/// be in the same month as the due date. Only payment day 1, or both days, are handled. If
		/// only day 2 is given, the date is returned unchanged.
		/// </summary>
		public static DateTime Calcular_Fecha_Vencimiento(DateTime? tdDiaPago1, DateTime? tdDiaPago2, DateTime tdDiaVencimiento)
		{
			DateTime ldVencim = tdDiaVencimiento;
			if (tdDiaPago1 != null && tdDiaPago2 != null)
			{
				// Between the two payment days, the date goes to day 2. For example, with days 10
				// and 25, a date of the 15th becomes the 25th.
				if ((tdDiaVencimiento > tdDiaPago1) && (tdDiaVencimiento < tdDiaPago2))
				{
					ldVencim = Convert.ToDateTime(tdDiaPago2);
				}
				else if ((tdDiaVencimiento > tdDiaPago1) && (tdDiaVencimiento > tdDiaPago2))
				{
					// After both payment days, the date goes to day 1 of the next month. AddMonths
					// clamps the day, so day 31 in January becomes 28 or 29 February.
					DateTime ldPagoVencimiento = Convert.ToDateTime(tdDiaPago1);
					ldVencim = ldPagoVencimiento.AddMonths(1);
				}
				else if (tdDiaVencimiento <= tdDiaPago1)
				{
					ldVencim = Convert.ToDateTime(tdDiaPago1);
				}
			}
			else if (tdDiaPago1 != null && tdDiaPago2 == null)
			{
				if (tdDiaVencimiento > tdDiaPago1)
				{
					DateTime ldPagoVencimiento = Convert.ToDateTime(tdDiaPago1);
					ldVencim = ldPagoVencimiento.AddMonths(1);
				}
				else if (tdDiaVencimiento <= tdDiaPago1)
				{
					ldVencim = Convert.ToDateTime(tdDiaPago1);
				}
			}
			return ldVencim;
		}
		
		/// <summary>
		/// Checks that a new due date is later than the previous one. Each failure adds one day to
		/// tnDiasIntento for the caller's next attempt, and a success resets it to 0. A null
		/// previous date always counts as valid.
		/// </summary>
		public static bool Es_Valido_Vencimiento(DateTime? tdVencimientoAnterior, DateTime? tdVencimiento, ref int tnDiasIntento)
		{
			bool lcondicio = false;

			if (tdVencimientoAnterior != null)
				lcondicio = (tdVencimiento > tdVencimientoAnterior);
			else
				lcondicio = true;

			if (lcondicio) 
			{
				tnDiasIntento = 0;
			}
			else 
			{
				tnDiasIntento = tnDiasIntento + 1;
			}
			//No poder encontrar una fecha válida.
			if (tnDiasIntento > 91) 
			{
				lcondicio = true;
			}
			return lcondicio;
		}
		
		/// <summary>
		/// Comprueba si la la sumatoria de los porcentajes de reparto de los giros equivale a 100 y cada uno está entre 0 y 100.
		/// Si no la regulariza.
		/// </summary>
		/// <param name="tlisGiros"></param>
		public static void LineasGirosPrcRepartoDeclaradosOk(List<LineaGiro> tlisGiros)
		{
			// - Es válido si están informados entre 0,01 y 100,00
			// - En el conjunto es válido si la lista está informada  OK en porcentajes de reparto.
			bool llPrcRepartoKo = false; // Indica si algún porcentaje está fuera de rango.
			// Si la suma de estos prc declarados es 100 se considera correcto.
			decimal lnPrcRepartoTot = 0;
			foreach (LineaGiro loLineaGiro in tlisGiros)
			{
				if(loLineaGiro._Porcentaje <= 0 || loLineaGiro._Porcentaje > 100)
				{
					llPrcRepartoKo = true;
				}				
				lnPrcRepartoTot += loLineaGiro._Porcentaje;
			}
			// The sum is rounded to whole units. For example, 33.33 + 33.33 + 33.33 = 99.99 rounds
			// to 100 and is left untouched.
			if(!llPrcRepartoKo && FUNCTIONS._Round(lnPrcRepartoTot, 0) == 100)
			{
				return;
			}

			// Se regulariza el reparto.
			int lnContGiros = 0;
			decimal lnPrcRepartoAcum = 0;
			// Each installment except the last gets 100 divided by the count, rounded to two
			// decimals. An empty list divides by zero and throws here.
			decimal lnPrcRepartoIndividual = FUNCTIONS._Round((100m / tlisGiros.Count), 2);
			foreach (LineaGiro loLineaGiro in tlisGiros)
			{
				lnContGiros++;
				if(lnContGiros < tlisGiros.Count)
				{
					loLineaGiro._Porcentaje = lnPrcRepartoIndividual;
					lnPrcRepartoAcum += lnPrcRepartoIndividual;
				}
				else // Último giro: Para evitar decimales eternos y problemas de redondeo se calcula por diferencia entre 100% y la suma de los prc distribuidos
				{
					// For example, with three installments the first two get 33.33 each and the
					// last gets 33.34, so the total is exactly 100.
					loLineaGiro._Porcentaje = FUNCTIONS._Round((100 - lnPrcRepartoAcum), 2);
				}
			}

		}

	    private static DataTable PeriodosIVA(bool tlDesglosarEmpresa = false, bool tlLiquidados = false)
		{
			bool llParti = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Parti"));
		    var gldtPeriodos = new DataTable();
		    string lcPeriodosTrimestrales = string.Empty;
		    string lcFiltro = string.Empty;
		    if (llParti)
		    {
		        // In a split fiscal year, periods of the current year are kept, plus periods whose
		        // reper date falls inside the period start and end dates. When broken down by
		        // company, the year of the period end is also included.
		        string lcAnyo = EW_GLOBAL._GetVariable("wc_any").ToString();
		        DateTime ldFechaIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
		        DateTime ldFechaFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
		        string lcAnyoNext = ldFechaFin.Year.ToString();
		        if (tlLiquidados)
		        {
		            // Cuando es partido fraccionado filtramos por liquidado: 
		            lcFiltro = " AND liquidado = " + DB.SQLTrue();
		        }
		        if (tlDesglosarEmpresa)
		        {
		            lcPeriodosTrimestrales = "SELECT empresa,"
		                                     + "SPACE(5) As periodo, ejercicio, periodo AS periodoew ,reper ,sopor ,liquidado " +
		                                     " FROM " + DB.SQLDatabase("COMUNES", "DATA_IV2") +
		                                     " WHERE " + EW_GLOBAL._Consolida("Empresa") +
		                                     " AND ((ejercicio = " + lcAnyo + " OR ejercicio = " + lcAnyoNext + ") OR (reper>= " +
		                                     DB.SQLString(ldFechaIni) + " AND reper<=  " + DB.SQLString(ldFechaFin) + "))" + lcFiltro + " ORDER BY ejercicio,reper";

		        }
		        else
		        {
		            // Grouping by periodo merges rows from different companies and years that
		            // share a period code, using the MAX of each column.
		            lcPeriodosTrimestrales = "SELECT SPACE(5) As periodo, MAX(ejercicio) AS ejercicio, MAX(periodo) AS periodoew, MAX(reper) AS reper, MAX(sopor) As sopor " +
		                                    " FROM " + DB.SQLDatabase("COMUNES", "DATA_IV2") +
		                                    " WHERE " + EW_GLOBAL._Consolida("Empresa") +
		                                    " AND (ejercicio = " + lcAnyo + " OR (reper>= " +
		                                    DB.SQLString(ldFechaIni) + " AND reper<=  " + DB.SQLString(ldFechaFin) + "))" + lcFiltro +
		                                    " GROUP BY periodo ORDER BY ejercicio,reper";
		        }
		    }
		    else
		    {
		        if (tlDesglosarEmpresa)
		        {
		            if (tlLiquidados)
		            {
		                lcFiltro = " AND p.liquidado = " + DB.SQLTrue();
		            }
		            // Without a split fiscal year, the liquidated flag comes from LLIS_PER, so
		            // only periods that have a row there are returned.
		            lcPeriodosTrimestrales = "SELECT d.empresa,d.periodo, d.reper, d.sopor, p.liquidado " +
		                                     " FROM " + DB.SQLDatabase("GESTION", "DATA_IVA") + " d " +
                                             " INNER JOIN " + DB.SQLDatabase("GESTION", "LLIS_PER") + " p " +
                                             " ON p.empresa = d.empresa AND p.periodo = d.periodo " +
										     " WHERE " + EW_GLOBAL._Consolida("d.Empresa") + lcFiltro;
		        }
		        else
		        {
		            if (tlLiquidados)
		            {
		                lcFiltro = " AND EXISTS (SELECT 1 FROM " + DB.SQLDatabase("GESTION", "LLIS_PER") + " p WHERE p.empresa = d.empresa AND p.periodo = d.periodo AND p.liquidado = " + DB.SQLTrue() + ")";
		            }
		            lcPeriodosTrimestrales = "SELECT MAX(d.periodo) as periodo, MAX(d.reper) as reper, MAX(d.sopor) as sopor" +
		                                   " FROM " + DB.SQLDatabase("GESTION", "DATA_IVA") + " d " +
											" WHERE " + EW_GLOBAL._Consolida("d.Empresa") + lcFiltro + " GROUP BY d.periodo";
		        }
		    }
		    // Only in a split fiscal year is the label rebuilt as "YY/period", e.g. year 2024 and
		    // period 1T become "24/1T". Substring needs a year of at least four characters.
		    if (DB.SQLExec(lcPeriodosTrimestrales, ref gldtPeriodos) && llParti)
		    {
            	foreach (DataRow dr in gldtPeriodos.Rows)
				{
					dr["periodo"] = Convert.ToString(dr["ejercicio"]).Substring(2, 2) + "/" + Convert.ToString(dr["periodoew"]).Trim();
				}
				if (!tlDesglosarEmpresa)
				{
					// The helper column periodoew is dropped only from the summary result. The
					// per-company result keeps it.
					gldtPeriodos.Columns.Remove("periodoew");
				}
			}

			return gldtPeriodos;;
		}

		/// <summary>
		/// This mirrors PeriodosIVA for withholding tax. It uses DATA_RE2, DATA_RET and LLIS_RET
		/// and the liqui_ret flag, which is returned as liquidado so callers read the same column
		/// name.
		/// </summary>
		private static DataTable PeriodosRetencion(bool tlDesglosarEmpresa = false, bool tlLiquidados = false)
		{
			bool llParti = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Parti"));
			var gldtPeriodos = new DataTable();
			string lcPeriodosTrimestrales = string.Empty;
			string lcFiltro = string.Empty;
			if (llParti)
			{
				string lcAnyo = EW_GLOBAL._GetVariable("wc_any").ToString();
				DateTime ldFechaIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
				DateTime ldFechaFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
				string lcAnyoNext = ldFechaFin.Year.ToString();
				if(tlLiquidados)
				{
					// Cuando es partido fraccionado filtramos por liquidado: 
					lcFiltro = " AND liqui_ret = " + DB.SQLTrue();
				}
				if(tlDesglosarEmpresa)
				{
					lcPeriodosTrimestrales = "SELECT empresa,"
											 + "SPACE(5) As periodo, ejercicio, periodo AS periodoew ,reper ,sopor ,liqui_ret as liquidado " +
											 " FROM " + DB.SQLDatabase("COMUNES", "DATA_RE2") +
											 " WHERE " + EW_GLOBAL._Consolida("Empresa") +
											 " AND ((ejercicio = " + lcAnyo + " OR ejercicio = " + lcAnyoNext + ") OR (reper>= " +
											 DB.SQLString(ldFechaIni) + " AND reper<=  " + DB.SQLString(ldFechaFin) + "))" + lcFiltro + " ORDER BY ejercicio,reper";
				}
				else
				{
					lcPeriodosTrimestrales = "SELECT SPACE(5) As periodo, MAX(ejercicio) AS ejercicio, MAX(periodo) AS periodoew, MAX(reper) AS reper, MAX(sopor) As sopor " +
											" FROM " + DB.SQLDatabase("COMUNES", "DATA_RE2") +
											" WHERE " + EW_GLOBAL._Consolida("Empresa") +
											" AND (ejercicio = " + lcAnyo + " OR (reper>= " +
											DB.SQLString(ldFechaIni) + " AND reper<=  " + DB.SQLString(ldFechaFin) + "))" + lcFiltro +
											" GROUP BY periodo ORDER BY ejercicio,reper";
				}
			}
			else
			{
				if(tlDesglosarEmpresa)
				{
					if(tlLiquidados)
					{
						lcFiltro = " AND p.liqui_ret = " + DB.SQLTrue();
					}
					lcPeriodosTrimestrales = "SELECT d.empresa,d.periodo, d.reper, d.sopor, p.liqui_ret as liquidado " +
											 " FROM " + DB.SQLDatabase("GESTION", "DATA_RET") + " d " +
											 " INNER JOIN " + DB.SQLDatabase("GESTION", "LLIS_RET") + " p " +
											 " ON p.empresa = d.empresa AND p.periodo = d.periodo " +
											 " WHERE " + EW_GLOBAL._Consolida("d.Empresa") + lcFiltro;
				}
				else
				{
					if(tlLiquidados)
					{
						lcFiltro = " AND EXISTS (SELECT 1 FROM " + DB.SQLDatabase("GESTION", "LLIS_RET") + " p WHERE p.empresa = d.empresa AND p.periodo = d.periodo AND p.liqui_ret = " + DB.SQLTrue() + ")";
					}
					lcPeriodosTrimestrales = "SELECT MAX(d.periodo) as periodo, MAX(d.reper) as reper, MAX(d.sopor) as sopor" +
										   " FROM " + DB.SQLDatabase("GESTION", "DATA_RET") + " d " +
											" WHERE " + EW_GLOBAL._Consolida("d.Empresa") + lcFiltro + " GROUP BY d.periodo";
				}
			}
			if (DB.SQLExec(lcPeriodosTrimestrales, ref gldtPeriodos) && llParti)
			{
            	foreach (DataRow dr in gldtPeriodos.Rows)
				{
					// This builds the same "YY/period" label as for VAT, so the year must have at
					// least four characters.
					dr["periodo"] = Convert.ToString(dr["ejercicio"]).Substring(2, 2) + "/" + Convert.ToString(dr["periodoew"]).Trim();
				}
				if (!tlDesglosarEmpresa)
				{
					gldtPeriodos.Columns.Remove("periodoew");
				}
			}

			return gldtPeriodos;;
		}

		private static void ObtenerCuentasCambio(string lcDivisa, string tcCuentaPositiva, string tcCuentaNeg, ref string tcCuentaAsiPos, ref string tcCuentaAsiNeg)
		{
			tcCuentaAsiPos = tcCuentaPositiva;
			tcCuentaAsiNeg = tcCuentaNeg;

			if (!string.IsNullOrWhiteSpace(lcDivisa))
			{
				Divisa divisa = new Divisa(lcDivisa);
				// The currency's own exchange-difference accounts replace the defaults only when
				// they are not blank.
				tcCuentaAsiPos = (divisa != null && !String.IsNullOrEmpty(divisa._DiferenciaPositiva.Trim()) ? divisa._DiferenciaPositiva : tcCuentaAsiPos);
				tcCuentaAsiNeg = (divisa != null && !String.IsNullOrEmpty(divisa._DiferenciaNegativa.Trim()) ? divisa._DiferenciaNegativa : tcCuentaAsiNeg);
			}
		}

		/// <summary>
		/// Consultar periodos liquidados de IVA distinguiendo empresa o no
		/// </summary>
		/// <param name="tlDesglosarEmpresa">true: completo, false: sólo periodos</param>
		/// <returns></returns>
		public static DataTable _PeriodosIVALiquidados(bool tlDesglosarEmpresa = false)
		{
			return PeriodosIVA(tlDesglosarEmpresa, true);
		}


		/// <summary>
		/// Consultar períodos de IVA distinguiendo empresa o no
		/// </summary>
		/// <param name="tlDesglosarEmpresa">true: completo, false: sólo periodos</param>
		/// <returns></returns>
		public static DataTable _PeriodosIVA(bool tlDesglosarEmpresa = false)
		{
			return PeriodosIVA(tlDesglosarEmpresa);
		}

		/// <summary>
		/// Consultar períodos de retenciones distinguiendo empresa o no
		/// </summary>
		/// <param name="tlDesglosarEmpresa">true: completo, false: sólo periodos</param>
		/// <returns></returns>
		public static DataTable _PeriodosRetencion(bool tlDesglosarEmpresa = false)
		{
			return PeriodosRetencion(tlDesglosarEmpresa);
		}


		/// <summary>
		/// Consultar períodos liquidados de retenciones distinguiendo empresa o no
		/// </summary>
		/// <param name="tlDesglosarEmpresa">true: completo, false: sólo periodos</param>
		/// <returns></returns>
		public static DataTable _PeriodosRetencionLiquidados(bool tlDesglosarEmpresa = false)
		{
			return PeriodosRetencion(tlDesglosarEmpresa, true);
		}
		
		public static DataTable _Ejercicios()
		{
			DataTable ldt = new DataTable();
			DB.SQLExec("SELECT [any], conexion, predet, periodoini, periodofin " +
								" FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") + " ORDER BY [any] DESC", ref ldt);
			return ldt;
		}
		/// <summary>
		/// Consultar periodos de IVA en fraccionado de ejercicio
		/// </summary>
		/// <returns></returns>
		public static DataTable _PeriodosEjercicioPartido()
		{
			DataTable ldt = new DataTable();
			DB.SQLExec("SELECT empresa, periodo, ejercicio, " +
								"SPACE(5) AS periodoejer, reper AS reper, sopor AS sopor, reper AS fechaini, reper As fechafin, liquidado " +
			" FROM " + DB.SQLDatabase("COMUNES", "DATA_IV2") + " d WHERE " + EW_GLOBAL._Consolida("d.empresa")
								+ " ORDER BY d.ejercicio,d.empresa,d.reper", ref ldt);
			foreach (DataRow row in ldt.Rows)
			{
				// periodoejer is filled as "YY/period" from ejercicio, which needs a year text of
				// at least four characters.
				row["periodoejer"] = Convert.ToString(row["ejercicio"]).Substring(2, 2) + "/" + Convert.ToString(row["periodo"]).Trim();
			}
			return ldt;
			
		}


		/// <summary>
		/// Consultar periodos de retenciones fraccionado de ejercicio
		/// </summary>
		/// <returns></returns>
		public static DataTable _PeriodosEjercicioPartidoRetencion()
		{
			DataTable ldt = new DataTable();
			DB.SQLExec("SELECT empresa, periodo, ejercicio, " +
								"SPACE(5) AS periodoejer, reper AS reper, sopor AS sopor, reper AS fechaini, reper As fechafin, liqui_ret AS liquidado " +
			" FROM " + DB.SQLDatabase("COMUNES", "DATA_RE2") + " d WHERE " + EW_GLOBAL._Consolida("d.empresa")
								+ " ORDER BY d.ejercicio,d.empresa,d.reper", ref ldt);
			foreach (DataRow row in ldt.Rows)
			{
				row["periodoejer"] = Convert.ToString(row["ejercicio"]).Substring(2, 2) + "/" + Convert.ToString(row["periodo"]).Trim();
			}
			return ldt;
			
		}

		/// <summary>
		/// Devuelve un DataTable que contiene todos los periodos confeccionados en el programa vigente.
		/// </summary>
		/// <returns></returns>
		public static DataTable _ConsultarPeriodos()
		{
			return ConsultarPeriodos(false);
		}
	}
}
