/*
 * Lists exchange differences on customer receivables. _DataTable initializes options and filters,
 * then runs one SQL query over previ_cl joined to customers, payment forms, bank accounts,
 * currencies and the latest-rate subquery. The base class then rounds, prunes, snapshots and
 * groups the rows. The rate and difference columns reuse the base expressions with CLIENTES as the
 * party alias, and obtenerCriteriosFiltradoSql appends the date, customer, payment-form and
 * currency filters. _InicializarVariables must run before the query is built, because it sets the
 * grouping choice, the origin filter and the customer list filter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.interficies;
using brinoria.db;
using brinoria.@global;
using brinoria.txtbox;
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.listados.Clases;

namespace brinoria.contabilidad
{
	public class DiferenciasCambioCobros : DiferenciasCambio
	{
		/// <summary>
		/// Chooses between unpaid, normal or all receivables; it is set from the nNormalImpagadoTod
		/// option.
		/// </summary>
		private TipoOrigenDiferenciaCambio _eOrigen;

		/// <summary>
		/// Overrides the base settings with the sales-side currency flag and sets cliente as the
		/// party column used for grouping, labels and ordering.
		/// </summary>
		public DiferenciasCambioCobros()
			: base(TipoDiferenciaCambio.Cobros)
		{
			_lUsarDivisa = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa"));
			_cDivisaEmpresa = EW_GLOBAL._GetVariable("wc_moneda").ToString();
			_cNombreControlCombo = "cmbFechaClienteBanco";
			_cClienteProveedor = "cliente";
		}

		#region (Metodos Base)

		#region Metodos Abstractos

		#region _ReportFile

		public override string _ReportFile
		{
			get { return "diferenciascambiocobro.report"; }
		}

		#endregion

		#region _ReportColumns

		/// <summary>
		/// Each read rebuilds _dicDefEntidades, which maps report columns to their source database,
		/// table and field, and returns the column order of the report.
		/// </summary>
		public override List<string> _ReportColumns
		{
			get
			{
				var ldDefEntidades = new List<string>();
				_dicDefEntidades = new Dictionary<string, IDefEntidad>();
				_dicDefEntidades.Add("factura", new brinoria.listados.Clases.DefEntidad { _DB = "COMUNES", _Tabla = "PREVI_CL", _Campo = "LTRIM(FACTURA)", _Relacion = "", _Empresa = true });
				_dicDefEntidades.Add("cliente", new brinoria.listados.Clases.DefEntidad { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
				_dicDefEntidades.Add("f_pago", new brinoria.listados.Clases.DefEntidad { _DB = "GESTION", _Tabla = "FPAG", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
				_dicDefEntidades.Add("empresa", new brinoria.listados.Clases.DefEntidad { _DB = "GESTION", _Tabla = "EMPRESA", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
				ldDefEntidades.Add("factura");
				ldDefEntidades.Add("siiframod");
				ldDefEntidades.Add("referencia");
				ldDefEntidades.Add("emision");
				ldDefEntidades.Add("vencim");
				ldDefEntidades.Add("divisa");
				ldDefEntidades.Add("importe");
				ldDefEntidades.Add("divisa_importe");
				ldDefEntidades.Add("cambio");
				ldDefEntidades.Add("cotiza");
				ldDefEntidades.Add("diferencia");
				ldDefEntidades.Add("codigo");
				ldDefEntidades.Add("cliente");
				ldDefEntidades.Add("pagare");
				if (_TipoDiferenciaCambio == TipoDiferenciaCambio.Pagos)
				{
					_dicDefEntidades.Add("banco", new brinoria.listados.Clases.DefEntidad { _DB = "GESTION", _Tabla = "CUENTAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
					ldDefEntidades.Add("banco");
					ldDefEntidades.Add("nombanc");
				}
				ldDefEntidades.Add("f_pago");
				ldDefEntidades.Add("nomfpag");
				return ldDefEntidades;
			}
		}

		#endregion

		#region _DataTable

		/// <summary>
		/// If the query fails or returns no rows, the table is returned without rounding or
		/// grouping. The copy is taken after rounding but before grouping, so
		/// _ResultadosSinTotalizar holds only detail rows.
		/// </summary>
		public override DataTable _DataTable()
		{
			// Inicializamos propiedades y variables del listado
			_InicializarVariables();
			if (DB.SQLExec(obtenerQueryObtencionDatos(), ref _dtResult) && _dtResult.Rows.Count > 0)
			{
				_RedondearImporteDeLasDiferencias();
				_ResultadosSinTotalizar = _dtResult.Copy();
				agruparResultadosConTotales();
			}
			return _dtResult;
		}
		#endregion
		#endregion
		#endregion
		private string obtenerQueryObtencionDatos()
		{

			#region Declaracion de variables
			string lcQuery = string.Empty;
			// Both expressions refer to the CLIENTES and LASTCOTIZA aliases, so the FROM clause
			// below must declare those exact names.
			string lcQueryCotiza = queryCalculoCampoCotiza("CLIENTES");
			string lcQueryDiferencia = queryCalculoCampoDiferencia("CLIENTES");
			#endregion

			#region construir las columnas del listado
			// p.emision is selected twice: once as fecha and once under its own name further on.
			lcQuery = " SELECT p.empresa, p.vencim, p.cliente, RTRIM(CLIENTES.nombre) as nombrecliente, p.banco, RTRIM(c.nombre) as nombanc, p.f_pago, f.nombre as nomfpag, p.importe, p.factura as factura, p.emision as fecha, p.orden, p.pagare, p.divisa, p.importediv AS divisa_importe, p.cambio, p.pendiente, p.impagado, " + Divisa._ObtenerSqlDivisa("MONEDA", "simbolo") +
				", p.emision, p.periodo,p.siiframod, p.referencia";
			lcQuery = lcQuery +
				",CLIENTES.IDIOMA as divisacliente, CLIENTES.CAMBIO as cambiocliente, CLIENTES.FEC_CAM as fechacambiocliente, " +
				$"{lcQueryCotiza} AS cotiza, {lcQueryDiferencia} AS diferencia ";
			#endregion
			#region construir las tablas del listado
			lcQuery = lcQuery +
				"FROM " + DB.SQLDatabase("comunes", "previ_cl") + " p " +
				$" LEFT OUTER JOIN {DB.SQLDatabase("gestion", "clientes")} CLIENTES ON p.cliente = CLIENTES.codigo " +
				$" LEFT OUTER JOIN {DB.SQLDatabase("gestion", "fpag")} f ON p.f_pago=f.codigo " +
				$" LEFT OUTER JOIN {DB.SQLDatabase("gestion", "cuentas")} c ON p.banco=c.codigo " +
				$" LEFT OUTER JOIN {DB.SQLDatabase("gestion", "moneda")}  MONEDA ON p.divisa= MONEDA.codigo ";
			// A left join keeps documents whose currency has no stored rate; the rate expressions
			// then fall back to p.cambio.
			lcQuery += $" LEFT OUTER JOIN ({obtenerQueryCotizacionMaximaPorFecha()}) AS LASTCOTIZA ON LASTCOTIZA.CODIGO = p.DIVISA ";
			#endregion

			#region construir los criterios del filtrado en el sql

			//Para la cobros (Vencim/emision, desde - hasta. Solo empresas activas, importe <> 0)
			lcQuery = lcQuery + "WHERE " + EW_GLOBAL._Consolida("p.Empresa", false, false) +
							   " AND p.importe != 0 " +
							   " AND p.banco ='' ";

			// The WHERE above keeps only rows with a nonzero amount and an empty banco. This
			// condition tests the unrounded difference; rows that round to zero are removed later
			// by _RedondearImporteDeLasDiferencias.
			if (!_lVerDiferenciasCambioCero)
				lcQuery += $"AND {lcQueryDiferencia} <> 0 ";

			// Impagado keeps rows with impago 'S' and Normal excludes them; any other origin adds
			// no condition.
			if (_eOrigen == TipoOrigenDiferenciaCambio.Impagado)
				lcQuery += "AND p.impago = 'S' ";
			else if (_eOrigen == TipoOrigenDiferenciaCambio.Normal)
				lcQuery += "AND p.impago <> 'S' ";


			// The filters are appended before ORDER BY, which must stay the last clause.
			lcQuery += obtenerCriteriosFiltradoSql();
			lcQuery += obtenerClausulaOrderBy();

			#endregion

			#region Devolvemos el query-resultado

			//Entregamos el resultado

			return lcQuery;

			#endregion
		}

		#region (Metodos Cache) Overrides a los metodos del core del componente de fichas
		/// <summary>
		/// The base runs first, so _Filtros has already been cleared or seeded when the customer
		/// list is added.
		/// </summary>
		protected override void _InicializarVariables()
		{
			base._InicializarVariables();
			// Si has puesto la fecha de proceso es porque estas calculando sobre la cuenta del reporte (No se prueba en guardar dif. cambio avanzada)
			if (_FechaProceso is DateTime && _Cuentas != null && _Cuentas.Count > 0)
				_Filtros.Add("ClienteLista", _Cuentas);
			// Without this option, _nSubtotalesPor keeps its previous value, which is 0 (group by
			// vencim) on a new instance.
			if (_Opciones.ContainsKey("nFechaClienteBanco"))
				_nSubtotalesPor = _Opcion_Entero("nFechaClienteBanco");
			if (_Opciones.ContainsKey("nNormalImpagadoTod"))
				_eOrigen = (TipoOrigenDiferenciaCambio)_Opcion_Entero("nNormalImpagadoTod");
		}
		#endregion

		#region SQL del reporte (obtenerCriteriosFiltradoSql)
		/// <summary>
		/// Método de uso interno para reutilizar los criterios de filtrado dentro del exceso de condiciones del query.
		/// Ya lo usamos para limitar el resultado del listado y en la query base de Diferencias de Cambio
		/// </summary>
		/// <returns>String con los criterios de filtrado formateados de forma que son comprendidos por un query</returns>
		private string obtenerCriteriosFiltradoSql()
		{
			// With the base default _nTipoFecha of 1, the date range applies to emision; only 0
			// selects vencim.
			return "" +
				//Filtro por fechas de vencimiento
				_Filtro_Fecha(_Filtros, Listados._Tipo_Filtro_Fecha.Fecha, "p", _nTipoFecha == 0 ? "vencim" : "emision", Listados._Operador_Condicional.And) +
				//Filtro por cliente/proveedor
				_Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Cliente, "p", "cliente", Listados._Operador_Condicional.And) +
				//Filtro por forma de pago
				_Filtro_String(_Filtros, Listados._Tipo_Filtro_String.FPago, "p", "f_pago", Listados._Operador_Condicional.And) +
				//Filtro de divisas:       
				_DivisaConfig.ObtenerFiltroDivisa("divisa", "p");
		}
		#endregion
	}
}
