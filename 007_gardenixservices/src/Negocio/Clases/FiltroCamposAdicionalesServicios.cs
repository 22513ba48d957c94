/*
 * Filters service listings by additional fields, keeping only the fields whose family matches the
 * chosen service type. The type is written to and read from XML alongside the base settings,
 * narrows the list in GetFiltros, and selects the definitions joined in the value query, so it has
 * to be set before filters or queries are built. Code filtering produces SQL that returns
 * composite service codes, and the value query joins services, their field values and the field
 * definitions, restricted to those codes.
 */
namespace gardenix.services.Negocio.Clases
{
	using brinoria.db;
	using brinoria.ewbase;
	using brinoria.interficies;
	using brinoria.listados.Clases;
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Linq;
	using System.Xml.Linq;


	public class FiltroCamposAdicionalesServicios : CamposAdicionalesParaListados
	{
		private string _cTipoServicio;
		private string _cWhereAdicional;
		public string _TipoServicio { get { return _cTipoServicio; } set { _cTipoServicio = value; } }
		public string _WhereAdicional { get { return _cWhereAdicional; } set { _cWhereAdicional = value; } }

		public override List<XElement> _ToXElement()
		{
			var loLista = base._ToXElement();
			// The element is written even when the type is null; XElement then ignores the null
			// content and writes an empty element, which reads back as an empty string.
			loLista.Add(new XElement("TipoServicio", _TipoServicio));
			return loLista;
		}

		

		public override bool _FromXElement(XElement toElement)
		{
			// A missing element leaves the current type unchanged, and the base settings are read
			// in either case.
			if (toElement.Element("TipoServicio") != null)
			{
				_TipoServicio = toElement.Element("TipoServicio").Value;
			}
			return base._FromXElement(toElement);
		}

		public override IEnumerable<FiltroCampoAdicional> GetFiltros()
		{
			var filtros = base.GetFiltros();
			// Only definitions whose Familia equals the service type survive, so a type that no
			// family matches leaves no filters at all.
			return filtros.Where(a => a.Familia == _cTipoServicio).ToList();
		}

		/// <summary>
		/// Definitions come from MCAMPOS rows with CLIENTE = 1 across every family, with LOTES
		/// always returned as a false bit; GetFiltros narrows them by family afterwards.
		/// </summary>
		protected override DataTable _ObtenerDataTableDefinicionesCamposAdicionales()
		{
			DataTable dtResultado = new DataTable();

			//La familia se utiliza para obtener los campos de la lista
			DB.SQLExec(string.Format("SELECT 1 as SELEC, CODIGO, NOMBRE, CLIENTE, PROVEEDOR, ARTICULO, cast(0 as bit) as LOTES, LONGITUD, TIPO, FAMILIA " +
							" FROM {0} WHERE CLIENTE = 1 "
							, DB.SQLDatabase("SERVICES", "MCAMPOS")), ref dtResultado);

			return dtResultado;
		}

		

		protected override string ObtenerWhereFiltradoPorCamposAdicionales(string tcTableTmp, string alias)
		{
			List<string> querys = new List<string>();
			var where = string.Empty;


			// A filter is used only when it is selected and both its Desde and Hasta values are
			// non-blank after trimming.
			foreach (var filtro in GetFiltros().Where(loCampo => loCampo.Seleccionado && !string.IsNullOrEmpty(loCampo.Desde?.Trim()) && !string.IsNullOrEmpty(loCampo.Hasta?.Trim())).ToList())
			{
				where = filtro.CrearFiltro(alias);
				// Each filter becomes a subquery of codes built from fichero, empresa, letra and
				// numero, joined to the temporary table on the column named by _campoCodigo.
				querys.Add(string.Format(@"SELECT CAST(mc.fichero AS varchar) + CAST(mc.empresa AS varchar)  + CAST(mc.letra AS varchar) + CAST(mc.numero AS varchar) as codigo FROM {1} {3} " +
					  "INNER JOIN {4} t ON CAST(mc.fichero AS varchar) + CAST(mc.empresa AS varchar)  + CAST(mc.letra AS varchar) + CAST(mc.numero AS varchar) = t.{0} {2} ", _campoCodigo, DB.SQLDatabase(_database, "multica2"),
				  !string.IsNullOrEmpty(where) ? $"WHERE {where}" : "",
				  alias, tcTableTmp));
			}
			// With no usable filter, a single unfiltered join is returned, giving every code in
			// the temporary table that has at least one multica2 row.
			if (querys.Count <= 0)
			{
				return string.Format(@"SELECT CAST(mc.fichero AS varchar) + CAST(mc.empresa AS varchar)  + CAST(mc.letra AS varchar) + CAST(mc.numero AS varchar) as codigo FROM {1} {3} " +
					  "INNER JOIN {4} t ON CAST(mc.fichero AS varchar) + CAST(mc.empresa AS varchar)  + CAST(mc.letra AS varchar) + CAST(mc.numero AS varchar) = t.{0} {2} ", _campoCodigo, DB.SQLDatabase(_database, "multica2"),
				  "",
				  alias, tcTableTmp);
			}
			else
			{
				// INTERSECT keeps only codes that pass every filter, so three filters give three
				// subqueries that all have to match.
				return String.Join(" INTERSECT ", querys);
			}
		}

		protected override string QueryObtenerValoresDatosAdicionales(string tcWhere)
		{
			// The code is built from ejercicio, empresa, letra and numero, and only ejercicio is
			// right-trimmed.
			string CampoCodigo = "rtrim(cast(serv.ejercicio as varchar)) + cast(serv.empresa as varchar) + cast(serv.letra as varchar) + cast(serv.numero as varchar)";
			// A non-empty _WhereAdicional takes the place of the WHERE keyword and is followed by
			// AND, so it must begin with WHERE itself; for example "WHERE serv.EMPRESA = '01'"
			// ends up as "WHERE serv.EMPRESA = '01' AND <code> IN (...)".
			return
				String.Format("SELECT {1} as codigo, mc.CAMPO, cam.NOMBRE as nombrecampo, mc.valor, cam.tipo FROM {0} serv ", DB.SQLDatabase("SERVICES", "C_SERVICIOS"), CampoCodigo) +
				String.Format("INNER JOIN {0} mc ON mc.EMPRESA = serv.EMPRESA AND mc.LETRA = serv.LETRA AND mc.NUMERO = serv.NUMERO AND mc.FICHERO = serv.EJERCICIO ", DB.SQLDatabase("SERVICES", "MULTICA2")) +
				String.Format("INNER JOIN {0} cam ON mc.campo = cam.codigo AND FAMILIA = {1} ", DB.SQLDatabase("SERVICES", "MCAMPOS"), DB.SQLString(_TipoServicio)) +
				(String.IsNullOrEmpty(_WhereAdicional) ?
				String.Format("WHERE {1} IN ({0}) ", tcWhere, CampoCodigo) :
				String.Format("{0} AND {2} IN ({1}) ", _WhereAdicional, tcWhere, CampoCodigo));
		}

		/// <summary>
		/// The default setup reads from the SERVICES database, table C_SERVICIOS, key CODIGO, in
		/// clientes mode.
		/// </summary>
		public FiltroCamposAdicionalesServicios() : base(ModoCampos.clientes, "SERVICES", "C_SERVICIOS", "CODIGO", "CLIENTES")
		{

		}

		public FiltroCamposAdicionalesServicios(ModoCampos modo, string database, string tabla, string codigo, string fichero) :
			base(modo, database, tabla, codigo, fichero)
		{

		}
	}

}
