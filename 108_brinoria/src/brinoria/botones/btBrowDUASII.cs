/*
 * Lists input-VAT invoices from earlier entries so the user can pick one for the current
 * accounting entry. When the browser is populated, it sets defaults over IVASOPOR and hooks a
 * pre-click handler. On click, DatatablePersonalizado gathers the fiscal years from four before
 * the current one onward. It takes the account of the entry's first VAT-supported line and runs
 * one query across those years, limited to the entry's company, that account and its currency.
 * Rows are merged per year and invoice, leaving out the entry's own invoice in the current year.
 * _Asiento must be set before a click, because the query and the filter read it.
 */
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.contabilidad;
using System;
using System.Collections;
using System.Collections.Generic;
using brinoria.db;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.functions;
using brinoria.global;
using System.Linq;

namespace brinoria.botones
{
	public class btBrowDUASII : btBrowser
	{
		/// <summary>
		/// Backing field for _Asiento; AgruparFacturas reads the entry's invoice number straight
		/// from it.
		/// </summary>
		private IAsientos _oAsiento;

		protected internal override void _PopulateBrowser()
		{
			if (!this.DesignMode)
			{
				//default values
				this._Campo_Predet = "FACTURA";
                // These columns only hold until a click, when DatatablePersonalizado sets _Campos
                // again for the single- or multi-currency mode.
                this._Campos = "ejercicio,factura,foriginal,fecha,bimpo,iva";
                this._Clave = "ejercicio,factura,foriginal,fecha,bimpo,iva";
				this._Condicion = "";
				this._DataBase = "GESTION";
				this._Tabla = "IVASOPOR";
				this._Titulo = "Listado de facturas DUA";

				// The global wc_iva label is built into the base and tax column titles.
				string tcIva = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));

                this._Titulos_Campos = "Ejercicio,Factura,Factura original,Fecha,Base " + tcIva + "," + tcIva;

				this._Codigo = "";
				this._DatatablePersonalizado = new DataTable();
				// Before each click the handler rebuilds the data, and its result is written to
				// tlOk.
				this._Click_Before += new brinoria.botones.btBrowser._Click_Before_Handler(btBrowDUASII__Click_Before);
			}
		}

		private bool _lMultidivisa
		{
			get
			{
				// True only when an entry is set, the global wl_divisaconta flag is on, and the
				// entry's currency is non-blank and differs from the base currency code. In every
				// other case the single-currency columns are used.
				return this._Asiento != null && System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaconta")) && !string.IsNullOrWhiteSpace(this._Asiento._Divisa) && this._Asiento._Divisa != EW_GLOBAL._Moneda._Codigo;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IAsientos _Asiento
		{
			get
			{
				return this._oAsiento;
			}
			set
			{
				this._oAsiento = value;
			}
		}

		private void btBrowDUASII__Click_Before(ref bool tlOk)
		{
			tlOk = this.DatatablePersonalizado();
		}

		/// <summary>
		/// Only VAT rows whose entry has operacion 9 survive the join. The day, month and year of
		/// the date are selected as separate columns so AgruparFacturas can carry them.
		/// </summary>
		private string Consulta(string tcTabla, string tcCuenta)
		{
			return @"SELECT ivasopor.numfra AS factura," +
                " ivasopor.siiframod AS foriginal," +
				" ivasopor.fecha AS fecha," +
                " ivasopor.bimpo as bimpo," +
                " ivasopor.iva AS iva," +
                " ivasopor.basediv as bimpodiv," +
                " ivasopor.ivadiv AS ivadiv," +
				" ivasopor.empresa AS empresa," +
				" ivasopor.cuenta AS cuenta," +
				" Day(ivasopor.fecha) As ___DAY_fecha, Month(ivasopor.fecha) As ___MONTH_fecha, Year(ivasopor.fecha) As ___YEAR_fecha" +
				"  FROM [multiples_ejercicios].dbo.ivasopor INNER JOIN [multiples_ejercicios].dbo.asientos ON ivasopor.empresa = asientos.empresa AND ivasopor.asi = asientos.asi AND asientos.operacion = 9 " +
                " WHERE ivasopor.empresa = " + brinoria.db.DB.SQLString(this._Asiento._Empresa) + " AND ivasopor.cuenta = " + brinoria.db.DB.SQLString(tcCuenta) + " AND ivasopor.divisa = " + brinoria.db.DB.SQLString(this._Asiento._Divisa);
		}

		/// <summary>
		/// Takes the first entry line that is VAT supported, has VAT data and a non-blank VAT type,
		/// and writes its account and "ivasopor" to the refs. If no line matches, both refs keep
		/// their incoming values.
		/// </summary>
		private void BuscarTablaCuenta (ref string tcTabla, ref string tcCuenta)
		{
			brinoria.interficies.IAsientosLinea oAsientosLineaIva = null;
			// Buscamos la cuenta a la que hacerle los asientos con _DatosIva
			IEnumerable<IAsientosLinea> loRow = from iva in this._Asiento._Lineas
												where iva._DatosIva != null && iva._TipoLinea == eTipoCuenta.IVASoportado && !string.IsNullOrWhiteSpace(iva._DatosIva._TipoIva)
												select iva;
			if (loRow != null)
			{
				if (loRow.Count() > 0)
				{
					oAsientosLineaIva = loRow.First();
					tcCuenta = oAsientosLineaIva._DatosIva._Cuenta;
					tcTabla = "ivasopor";
				}
			}
		}

		/// <summary>
		/// The filter drops a row only when both its invoice and its year match the entry's, so the
		/// same invoice number from a previous year is kept. Rows are grouped by year and invoice:
		/// amounts are summed, while the original invoice, the date and its parts take the maximum.
		/// For example, two rows of one invoice with BIMPO 100 and 50 become one row with 150.
		/// </summary>
		private DataTable AgruparFacturas(DataTable tdFacturas, string tcAnyAct)
		{
			DataTable loRetorno;

			if (this._lMultidivisa)
			{
				// Only this branch sums bimpodiv and ivadiv, which match the extra columns that
				// DatatablePersonalizado shows in multi-currency mode.
				loRetorno = (from facturas in tdFacturas.AsEnumerable()
                             where facturas.Field<string>("FACTURA").Trim() != this._oAsiento._Factura.Trim() || (facturas.Field<string>("EJERCICIO").Trim() != tcAnyAct)
                             group facturas by new { ejercicio = facturas.Field<string>("EJERCICIO"), factura = facturas.Field<string>("FACTURA") } into afacturas
							 select new
							 {
								 ejercicio = afacturas.Key.ejercicio,
								 factura = afacturas.Key.factura,
								 foriginal = afacturas.Max(max => max.Field<string>("FORIGINAL")),
								 fecha = afacturas.Max(max => max.Field<DateTime>("FECHA")),
								 bimpo = afacturas.Sum(suma => suma.Field<decimal>("BIMPO")),
								 iva = afacturas.Sum(suma => suma.Field<decimal>("IVA")),
                                 bimpodiv = afacturas.Sum(suma => suma.Field<decimal>("BIMPODIV")),
                                 ivadiv = afacturas.Sum(suma => suma.Field<decimal>("IVADIV")),
                                 ___day_fecha = afacturas.Max(max => max.Field<int>("___DAY_fecha")),
								 ___month_fecha = afacturas.Max(max => max.Field<int>("___MONTH_fecha")),
								 ___year_fecha = afacturas.Max(max => max.Field<int>("___YEAR_fecha")),
							 }).__CopyToDataTable();
			}
			else
			{
				loRetorno = (from facturas in tdFacturas.AsEnumerable()
                             where facturas.Field<string>("FACTURA").Trim() != this._oAsiento._Factura.Trim() || (facturas.Field<string>("EJERCICIO").Trim() != tcAnyAct)
							 group facturas by new { ejercicio = facturas.Field<string>("EJERCICIO"), factura = facturas.Field<string>("FACTURA") } into afacturas
							 select new
							 {
								 ejercicio = afacturas.Key.ejercicio,
								 factura = afacturas.Key.factura,
								 foriginal = afacturas.Max(max => max.Field<string>("FORIGINAL")),
								 fecha = afacturas.Max(max => max.Field<DateTime>("FECHA")),
								 bimpo = afacturas.Sum(suma => suma.Field<decimal>("BIMPO")),
								 iva = afacturas.Sum(suma => suma.Field<decimal>("IVA")),
								 ___day_fecha = afacturas.Max(max => max.Field<int>("___DAY_fecha")),
								 ___month_fecha = afacturas.Max(max => max.Field<int>("___MONTH_fecha")),
								 ___year_fecha = afacturas.Max(max => max.Field<int>("___YEAR_fecha")),
							 }).__CopyToDataTable();
			}

			return loRetorno;
		}

		private bool DatatablePersonalizado()
		{
			string tcAnyIni = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            string tcTabla = string.Empty;
            string tcCuenta = string.Empty;
            // Vamos a inicializar los datos de la datatable a la que apuntemos los datos del browser
			// inicialmente tenemos que guardar la consulta
			DataTable ldDt1 = new DataTable();
			DataTable ldDt2 = new DataTable();

			// Vamos a buscar las facturas del ultimo periodo trfacort para coger esos ejercicios correspondientes y montar la consulta que nos arroje los resultados
			string tcAnyAnt = Convert.ToString(Convert.ToInt32(tcAnyIni) - 4);
			// For example, wc_any "2024" gives "2020", so years 2020 onward are read, newest
			// first; their names are then passed to SQLExecEjer.
			DB.SQLExec(@"SELECT * FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") + " WHERE [any] >= " + tcAnyAnt + " ORDER BY [any] DESC", ref ldDt2, 0, false);

			// Sized to the row count so that each year fills one slot in the query's order.
			var lsEjercicios = new string[ldDt2.Rows.Count];
			int lni = 0;
			foreach (DataRow liRow in ldDt2.Rows)
			{
				lsEjercicios[lni] = Convert.ToString(liRow["any"]).Trim();
				lni++;
			}

            // Buscamos la tabla y la cuenta para montar la consulta
            this.BuscarTablaCuenta(ref tcTabla, ref tcCuenta);

            // con la consulta vamos a obtener todos los datos que queremos
            DB.SQLExecEjer(this.Consulta(tcTabla, tcCuenta), ref ldDt1, lsEjercicios);

			if (ldDt1 != null)
			{
				// Si no tenemos rows no tiene sentido que acutalicemos el _DatatablePersonalizado
				if (ldDt1.Rows.Count == 0)
				{
                    // With no rows the user is told so, and false goes back through tlOk, leaving
                    // the previous _DatatablePersonalizado in place.
                    FUNCTIONS._MessageBox("No se han encontrado facturas disponibles.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.No, true);
					return false;
				}

				// The current year is trimmed to match the trimmed EJERCICIO comparison in the
				// filter.
				this._DatatablePersonalizado = this.AgruparFacturas(ldDt1, tcAnyIni.Trim());

                // The column list must match the columns AgruparFacturas produced in the same
                // mode, since bimpodiv and ivadiv exist only when _lMultidivisa is true.
                if (this._lMultidivisa)
                {
                    string tcDivisaBase = " (" + EW_GLOBAL._Moneda._ObtenerSimboloDivisa() + ")";
                    string tcDivisaInforme = " (" + this._Asiento._oDivisa._ObtenerSimboloDivisa() + ")";
                    string tcIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim();
                    // En _Titulos_Campos tenemos que quedarnos con el simbolo
                    this._Campos = "ejercicio,factura,foriginal,fecha,bimpo,iva,bimpodiv,ivadiv";
                    // Base-currency amounts are tagged with the base currency symbol and the extra
                    // pair with the entry currency symbol, in the same order as _Campos.
                    this._Titulos_Campos = "Ejercicio,Factura,Factura original,Fecha,Base " + tcIva + tcDivisaBase + "," + tcIva + tcDivisaBase + ", Base " + tcIva + tcDivisaInforme + "," + tcIva + tcDivisaInforme;
                }
                else
                {
                    string tcIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
                    this._Campos = "ejercicio,factura,foriginal,fecha,bimpo,iva";
                    this._Titulos_Campos = "Ejercicio,Factura,Factura original,Fecha,Base " + tcIva + "," + tcIva;
                }
			}
			return true;
		}
		public btBrowDUASII() {}
	}
}
