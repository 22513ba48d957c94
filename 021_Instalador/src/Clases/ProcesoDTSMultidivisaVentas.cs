/*
 * Runs as a post-process on each management database and adapts sales data to multi-currency. It
 * fills blank currency codes with '000' and derives currency-side totals from exchange rates. It
 * copies currency and rate from source documents into the payment tables, and logs the customers,
 * tariffs, components and fees that need manual review. _Execute stores the InfoGrupo and then
 * runs the steps in a fixed order. The customer defaults go first, so the later account update
 * copies '000' rather than a blank wherever that default applied. The fee update and the option
 * flag run only when _NumeroEjercicio reports year 1. A failed SQL batch is reported through
 * NotificarError, and the later steps still run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;
namespace Instalador.Clases
{
	public class ProcesoDTSMultidivisaVentas : ProcesoDTSPostBase
	{
		#region Variables
		/// <summary>
		/// Assigned at the start of _Execute; both database-name properties read it.
		/// </summary>
		InfoGrupo _oInfoGrupo;

		string _cDataBaseGestion
		{
			get { return _oInfoGrupo._EjercicioActual._bd; }
		}
		string _cDataBaseComunes
		{
			get { return _oInfoGrupo._ComunesInfo._bd; }
		}
		#endregion
		#region Propiedades
		public override TipoProcesoAdicional _TipoProceso
		{
			get { return TipoProcesoAdicional.PostProceso; }
		}

		/// <summary>
		/// The Gestion action ties this process to the fiscal-year management database that
		/// _cDataBaseGestion resolves to.
		/// </summary>
		public override List<AccionProcesoAdicional> _AccionProcesoAdicional
		{
			get { List<AccionProcesoAdicional> tlstAcciones = new List<AccionProcesoAdicional>();
				tlstAcciones.Add(AccionProcesoAdicional.Gestion);
				return tlstAcciones; }
		}

		public override string _Descripcion
		{
			get { return "Conversión de la multidivisa en ventas"; }
		}
		
		public override bool _EjecutarSiempre 
		{
			get { return true; }
		}
		#endregion
		#region Constructor
		public ProcesoDTSMultidivisaVentas(): base()
		{

        }
		#endregion
	
		#region Metodos
		/// <summary>
		/// toAction is not read. The individual steps' results are discarded, and each step reports
		/// its own SQL failures.
		/// </summary>
		public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
		{
            bool lbCorrecto = true;

			_oInfoGrupo = toInfoGrupo;

			ConversionClientesAdaptar();
			ConversionTablas();
			ConversionDocumentos();
			ConversionClientes();
			ConversionClientesTarifa();
			ConversionArticulos();
			ConversionEntregas();

			// The fee table lives in the common database and the option flag is shared, so running
			// these two only on year 1 keeps them from being repeated for every year of the group.
			if (this._NumeroEjercicio(_oInfoGrupo, _cDataBaseGestion, 1))
			{
				//Este proceso solo se realiza en el primer ejercicio
				ConversionCuotas();
				ConversionDivisaOpcflag();

			}

			return lbCorrecto;
		}

		/// <summary>
		/// Runs one statement or batch. On failure it reports the table label with the database
		/// error and returns nothing, so callers cannot tell whether the batch ran.
		/// </summary>
		private void EjecutarSql(string tcSql, string tcTabla)
		{
			if (!DB.SQLExec(tcSql))
			{
				NotificarError("ERROR Se ha producido un error en la actualización de la tabla " + tcTabla + ". " + Environment.NewLine +
					DB.Error_Message + ".");
			}
		}

		private bool ConversionTablas()
		{
			bool lbCorrecto = true;
			string lcSql = "";

			// Only blank codes change, so rerunning leaves rows that already hold a currency
			// untouched.
			lcSql = "UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, "LIN_DESC") + " SET moneda = '000' where moneda=''";
			EjecutarSql(lcSql, "LIN_DESC");

			lcSql = "UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, "DESCUEN") + " SET moneda = '000' where moneda=''";
			EjecutarSql(lcSql, "DESCUEN");

			lcSql = "UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, "OFERTAS") + " SET moneda = '000' where moneda=''";
			EjecutarSql(lcSql, "OFERTAS");

			// Sets LIM_MON = 1 for customers with credit above zero whose currency (idioma) is
			// '000'.
			lcSql = "UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, "CLIENTES") + " SET LIM_MON = 1 where credito > 0 and idioma = '000'";
			EjecutarSql(lcSql, "CLIENTES");

			// Converts to currency by dividing by the entry's rate. Example: retencio 150 and base
			// 900 with cambio 1.5 give retdiv 100 and basediv 600. Rows with a rate of 0 are
			// excluded, which avoids dividing by zero, and rows with a nonzero retdiv are left as
			// they are. Retentions join their entry through the concatenated company and entry
			// number.
			lcSql = "UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, "RETSOPOR") + @"        set retdiv = sop.retencio * (1 / asi.cambio), basediv = sop.base * (1 / asi.cambio) " + Environment.NewLine +
					@" FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, "RETSOPOR") + " sop "+ @" INNER JOIN " + DB.SQLDatabaseReal(_cDataBaseGestion, "ASIENTOS") + " asi ON sop.empresa + sop.asi = asi.empresa + asi.asi " + Environment.NewLine +
					@" WHERE sop.retdiv = 0 and asi.cambio <> 0";
			EjecutarSql(lcSql, "RETSOPOR");

            // Blank account currencies take the customer's currency first; the supplier update
            // below only reaches accounts that are still blank.
            lcSql = "UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, "CUENTAS") + " set divisa = cl.idioma  " +
                    @" FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, "CUENTAS") + " c " +
                    @" INNER JOIN " + DB.SQLDatabaseReal(_cDataBaseGestion, "CLIENTES") + " cl on c.codigo = cl.codigo " +
                    @" WHERE c.divisa=''";
            EjecutarSql(lcSql, "CUENTAS");

            lcSql = "UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, "CUENTAS") + " set divisa = cl.idioma  " +
                    @" FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, "CUENTAS") + " c " +
                    @" INNER JOIN " + DB.SQLDatabaseReal(_cDataBaseGestion, "PROVEED") + " cl on c.codigo = cl.codigo " +
                    @" WHERE c.divisa=''";
            EjecutarSql(lcSql, "CUENTAS");

            return lbCorrecto;
		}

		/// <summary>
		/// Builds at most two statements into one batch, each included only when the matching
		/// lookup table holds code '000'. When neither table does, lcSql stays empty and nothing is
		/// executed.
		/// </summary>
		private bool ConversionClientesAdaptar()
		{
			string lcSql = "";
			bool lbCorrecto = true;
			DataTable loRow = new DataTable();

			//En el proceso ProcesoDTSAdaptarClientes se ha sustituido IDIOMA por IDIOMA_IMP y MONEDA por IDIOMA
			//Por si el usuario ejecuta solo este proceso, comprobamos si en IDIOMA y en MONEDA existe el codigo = '000'

			if (ExisteRegistro("IDIOMA"))
			{
				lcSql = @"
                       UPDATE  " + DB.SQLDatabaseReal(_cDataBaseGestion, "CLIENTES") + @" 
                       SET idioma_imp = '000'
                       WHERE idioma_imp = ''; ";
			}

			if (ExisteRegistro("MONEDA"))
			{
				lcSql = lcSql + @"
                       UPDATE  " + DB.SQLDatabaseReal(_cDataBaseGestion, "CLIENTES") + @" 
                       SET idioma = '000'
                       WHERE idioma = ''; ";
			}

			if (!string.IsNullOrWhiteSpace(lcSql))
			{
				EjecutarSql(lcSql, "CLIENTES");
			}


			return lbCorrecto;
		}

		/// <summary>
		/// True only when the query succeeds and at least one row with codigo '000' exists in the
		/// named table of the management database.
		/// </summary>
		private bool ExisteRegistro(string tcTabla)
		{
			string lcSql = string.Empty;
			DataTable loDatos = new DataTable();
			bool lbCorrecto = DB.SQLExec(@"
                       SELECT codigo FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, tcTabla) + @" 
                       WHERE codigo = '000'", ref loDatos, 0, false) && (loDatos != null && loDatos.Rows.Count > 0);
			Functions._DisposeDatatable(loDatos);
			return lbCorrecto;
		}

        /// <summary>
        /// Changes no data. It logs recc = 1 customers whose currency is neither blank nor '000'.
        /// The heading is written once before the first row, at Aviso level, and each row is
        /// written at SinAviso.
        /// </summary>
        private bool ConversionClientes()
        {
            bool lbCorrecto = true;
            DataTable loTabla = new DataTable();

            lbCorrecto = DB.SQLExec("SELECT codigo,nombre " + Environment.NewLine +
                " FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, "CLIENTES") + " " + Environment.NewLine +
                " WHERE recc = 1 AND idioma != '' and idioma != '000'",
                ref loTabla, 0, false);

            if (lbCorrecto && loTabla != null && loTabla.Rows.Count > 0)
            {
                bool lbPrimeraLinea = true;

                foreach (DataRow loFila in loTabla.Rows)
                {
                    if (lbPrimeraLinea)
                    {
                        Functions._SaveLog(Params._LogFile, "Lista de clientes acogidos a criterio de caja y con moneda diferente de Euro:", false, true, eTiposAviso.Aviso);
                    }
                    Functions._SaveLog(Params._LogFile, "Código: " + Convert.ToString(loFila["codigo"]) + ", Cliente: " + Convert.ToString(loFila["nombre"]), false, true, eTiposAviso.SinAviso);
                    lbPrimeraLinea = false;
                }
            }

            Functions._DisposeDatatable(loTabla);
            return lbCorrecto;
        }

        /// <summary>
        /// Changes no data. Example: a customer with currency 001 is listed with a 000 tariff
        /// through the first test, and with a 001 tariff through the second. Unlike the other logs,
        /// every row here is written at Aviso level.
        /// </summary>
        private bool ConversionClientesTarifa()
        {
            bool lbCorrecto = true;
            DataTable loTabla = new DataTable();

            lbCorrecto = DB.SQLExec("SELECT cl.codigo, cl.nombre " + Environment.NewLine +
                " FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, "CLIENTES") + " cl " + Environment.NewLine +
                " INNER JOIN " + DB.SQLDatabaseReal(_cDataBaseGestion, "TARIFAS") + " ta ON cl.tarifa = ta.codigo " + Environment.NewLine +
                " WHERE cl.idioma!='000' and (ta.moneda <> cl.idioma or ta.moneda <> '000')",
                ref loTabla, 0, false);

            if (lbCorrecto && loTabla != null && loTabla.Rows.Count > 0)
            {
                bool lbPrimeraLinea = true;

                foreach (DataRow loFila in loTabla.Rows)
                {
                    if (lbPrimeraLinea)
                    {
                        Functions._SaveLog(Params._LogFile, "Lista de clientes que tienen tarifa asociada con divisa diferente al cliente o diferente de la empresa:", false, true, eTiposAviso.Aviso);
                    }
                    Functions._SaveLog(Params._LogFile, "Código: " + Convert.ToString(loFila["codigo"]) + ", Cliente: " + Convert.ToString(loFila["nombre"]), false, true, eTiposAviso.Aviso);
                    lbPrimeraLinea = false;
                }
            }

            Functions._DisposeDatatable(loTabla);
            return lbCorrecto;
        }

        /// <summary>
        /// Changes no data. It lists article-component rows whose tariff is not blank and whose
        /// tariff currency is not '000'.
        /// </summary>
        private bool ConversionArticulos()
        {
            bool lbCorrecto = true;
            DataTable loTabla = new DataTable();

            lbCorrecto = DB.SQLExec("SELECT esc.articulo, esc.componente " + Environment.NewLine +
                " FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, "escandal") + " esc " + Environment.NewLine +
                " INNER JOIN " + DB.SQLDatabaseReal(_cDataBaseGestion, "TARIFAS") + " tar ON esc.TARIFA = tar.CODIGO " + Environment.NewLine +
                " where esc.TARIFA<>'' and tar.MONEDA <> '000'",
                ref loTabla, 0, false);

            if (lbCorrecto && loTabla != null && loTabla.Rows.Count > 0)
            {
                bool lbPrimeraLinea = true;

                foreach (DataRow loFila in loTabla.Rows)
                {
                    if (lbPrimeraLinea)
                    {
                        Functions._SaveLog(Params._LogFile, "Lista de artículos - componentes que tienen una tarifa de venta con divisa diferente a la divisa de la empresa:", false, true, eTiposAviso.Aviso);
                    }
                    Functions._SaveLog(Params._LogFile, "Artículo: " + Convert.ToString(loFila["articulo"]) + ", Componente: " + Convert.ToString(loFila["componente"]), false, true, eTiposAviso.SinAviso);
                    lbPrimeraLinea = false;
                }
            }

            Functions._DisposeDatatable(loTabla);
            return lbCorrecto;
        }

        /// <summary>
        /// For each sales document table, one batch does three things. It sets TOTALDIV = TOTALDOC
        /// / CAMBIO, for example 1200 / 1.2 = 1000, skipping a zero rate. It fills a zero
        /// PORCEN_RET from the customer's retention type. It sets calculo = 3 where the document
        /// currency differs from its company's currency. The whole batch reports under one table
        /// label.
        /// </summary>
        private bool ConversionDocumentos()
        {
            string lcSql = "";
            List<string> tlstTablas = new List<string> { "C_ALBVEN", "C_PRESUV", "C_PEDIVE", "C_ALBDEP" };

            foreach (string lcTabla in tlstTablas)
            {

                lcSql = "UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, lcTabla) + "  SET TOTALDIV = TOTALDOC / CAMBIO WHERE CAMBIO != 0 ; " + Environment.NewLine;

                lcSql = lcSql + "update  " + DB.SQLDatabaseReal(_cDataBaseGestion, lcTabla) + " SET PORCEN_RET = ret.RETENCION " + Environment.NewLine +
                    " FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, lcTabla) + " alb " + Environment.NewLine +
                    " inner join " + DB.SQLDatabaseReal(_cDataBaseGestion, "clientes") + " cli on alb.cliente = cli.CODIGO " + Environment.NewLine +
                    " inner join " + DB.SQLDatabaseReal(_cDataBaseGestion, "tipo_ret") + " ret on cli.tipo_ret = ret.CODIGO " + Environment.NewLine +
                    " where alb.PORCEN_RET = 0 and cli.TIPO_RET<>''; " + Environment.NewLine;

                lcSql = lcSql + "update  " + DB.SQLDatabaseReal(_cDataBaseGestion, lcTabla) + " set calculo = 3 " + Environment.NewLine +
                    " FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, lcTabla) + " c " + Environment.NewLine +
                    " inner join " + DB.SQLDatabaseReal(_cDataBaseGestion, "empresa") + " e on c.empresa = e.codigo " + Environment.NewLine +
                    " WHERE c.divisa != e.moneda; ";

                EjecutarSql(lcSql, lcTabla);
            }

            return true;
        }

        /// <summary>
        /// Reads fees from the common database joined to the management customers. For each CSB19 =
        /// 1 fee of a customer whose currency is not '000', it logs the fee and then clears CSB19
        /// with a separate update keyed by empresa, cliente and linea. The list is read before any
        /// update, so every row in it gets its own update.
        /// </summary>
        private bool ConversionCuotas()
        {
            string lcSql = "";
            DataTable loTabla = new DataTable();

            lcSql = "SELECT cuo.empresa, cuo.cliente, cuo.linea, cuo.concepto, cuo.descripcio " + Environment.NewLine +
                 " FROM " + DB.SQLDatabaseReal(_cDataBaseComunes, "cuotas") + " cuo " + Environment.NewLine +
                 " inner join " + DB.SQLDatabaseReal(_cDataBaseGestion, "clientes") + " cli on cuo.cliente = cli.CODIGO " + Environment.NewLine +
                 " where cuo.CSB19 = 1 and cli.idioma <> '000'";

            if (DB.SQLExec(lcSql, ref loTabla, 0, false) && loTabla != null && loTabla.Rows.Count > 0)
            {
                bool lbPrimeraLinea = true;
                foreach (DataRow loFila in loTabla.Rows)
                {
                    if (lbPrimeraLinea)
                    {
                        Functions._SaveLog(Params._LogFile, "Lista de cuotas de clientes que se ha modificado el valor del campo CSB19 a falso:", false, true, eTiposAviso.Aviso);
                    }
                    Functions._SaveLog(Params._LogFile, "Cliente: " + Convert.ToString(loFila["cliente"]) + ", Concepto: " + Convert.ToString(loFila["concepto"]).Trim() + ", Descripción: " + Convert.ToString(loFila["descripcio"]).Trim(), false, true, eTiposAviso.SinAviso);

                    lcSql = "UPDATE " + DB.SQLDatabaseReal(_cDataBaseComunes, "cuotas") + " set csb19 = 0 " +
                        " WHERE empresa = " + DB.SQLString(Convert.ToString(loFila["empresa"]), 0, ' ', false) + " AND " +
                        "       cliente = " + DB.SQLString(Convert.ToString(loFila["cliente"]), 0, ' ', false) + " AND " +
                        "       linea = " + DB.SQLString(Convert.ToInt16(loFila["linea"]), 0, ' ', false) + " ";
                    EjecutarSql(lcSql, "CUOTAS");
                    lbPrimeraLinea = false;
                }
            }

            Functions._DisposeDatatable(loTabla);
            return true;
        }

        /// <summary>
        /// Turns WL_DIVISAVENTA on when any FLAGS row has DIVISA = 1; it never turns the flag off.
        /// The result is the success of the query.
        /// </summary>
        private bool ConversionDivisaOpcflag()
        {
            DataTable loTabla = new DataTable();
            bool lbCorrecto = DB.SQLExec("SELECT * FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, "FLAGS") + " WHERE DIVISA = 1", ref loTabla, 0, false);

            if (loTabla != null && loTabla.Rows.Count > 0)
            {
                _ActivarOpcflag(_cDataBaseGestion, _cDataBaseComunes, 0, "WL_DIVISAVENTA", true);
            }
            Functions._DisposeDatatable(loTabla);

            return lbCorrecto;
        }

        /// <summary>
        /// Each payment table is paired with its source document table.
        /// </summary>
        private bool ConversionEntregas()
        {
            string lcSql = "";
            Dictionary<string /*tabla entregas*/, string/*tabla documento origen*/> tlstTablas = new Dictionary<string, string> {
                {"ENTREGAS", "C_ALBVEN"},
                {"ENTRE_PR", "C_PRESUV"},
                {"ENTRE_PV", "C_PEDIVE"}
            };

            foreach (KeyValuePair<string, string> loFila in tlstTablas)
            {
                // Sales delivery notes are referenced through the albaran column, while quotes and
                // orders use numero.
                string lcNumExpresion = loFila.Key == "ENTREGAS" ? "e.albaran" : "e.numero";

                // The first statement treats payments where importe equals importediv as home
                // currency, with rate 1 and currency '000'. The second copies rate and currency
                // from the source document. Example: a payment with empresa 01, albaran 123 and
                // letra A matches C_ALBVEN 01 + 123 + A.
                lcSql = "UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, loFila.Key) + " set cambio = 1, divisa = '000' " + Environment.NewLine +
                    " WHERE importe = importediv; " + Environment.NewLine;

                lcSql = lcSql + "UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, loFila.Key) + " set cambio = c.cambio, divisa = c.divisa " + Environment.NewLine +
                    "  FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, loFila.Key) + " e " + Environment.NewLine +
                    " INNER JOIN " + DB.SQLDatabaseReal(_cDataBaseGestion, loFila.Value) + " c on e.empresa + " + lcNumExpresion + " + e.letra = c.empresa + c.numero + c.letra" + Environment.NewLine +
                    " WHERE e.importe <> e.importediv; ";

                EjecutarSql(lcSql, loFila.Key);
            }



            return true;
        }
        #endregion
	}
}
