using System;
using System.Data;
using brinoria.db;
using brinoria.global.Diccionarios;
using brinoria.@global;

namespace brinoria.listados.Clases
{
	public sealed class CamposAdicionalesDeLotesParaListados : CamposAdicionalesParaListados
	{
		#region Constructor
		public CamposAdicionalesDeLotesParaListados() :
			base(ModoCampos.lotes, "LOTES", "", "idartlote", "ARTLOTES")
		{
		}
		#endregion

		#region Métodos protegidos redefinidos
		/// <summary>
		/// Se redefine el método ya que la lista de códigos separados por comas en esta sobrecarga posee más necesidades de separación.
		/// </summary>
		protected override string QueryObtenerValoresDatosAdicionales(string where)
		{
			int anchuraCampoArticulo = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_articulo));
			int anchuraCampoLote = DB.SQLAnchuraCampo("LOTES", "artlotes", "lote");

			string cSql = String.Empty;

			// The stored code is the item code at its full field width followed by the batch code,
			// so the batch starts at item width + 1; with width 15 it is read from position 16.
			cSql = $@" SELECT mc.CODIGO as codigo, left(mc.CODIGO,{anchuraCampoArticulo}) as articulo, 
					SUBSTRING(mc.CODIGO,{(anchuraCampoArticulo + 1)}, {anchuraCampoLote}) AS lote, 
					mc.campo, cam.nombre as nombrecampo, mc.valor, cam.tipo 
					FROM {DB.SQLDatabase("LOTES", "multicam")} as mc 
					INNER JOIN {DB.SQLDatabase("LOTES", "mcampos")} as cam on mc.campo = cam.codigo 
					WHERE mc.fichero = {DB.SQLString(_fichero)}";

			if (!String.IsNullOrWhiteSpace(where))
			{
				// The filter is put in as given, so it must already be a comma-separated list of
				// quoted codes.
				cSql += $" AND mc.codigo IN ({where}) ";
			}

			// Results come sorted by the full code, so all fields of one item-batch pair are next
			// to each other.
			cSql += " ORDER by mc.codigo ";

			return cSql;
		}
		protected override DataTable PrepararDatosListado(DataTable dtDatosListado)
		{
			/// Este listado posee placeholder de la forma idartlote (Código de artículo + Código de lote)
			/// Ahora, en realidad tenemos el código de artículo y el código de lote por separado,
			/// así que tenemos que crear el campo calculado idartlote.
			int anchuraCampoArticulo = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_articulo));
			int anchuraCampoLote = DB.SQLAnchuraCampo("LOTES", "artlotes", "lote");
			/// Genero el campo
			DataColumn dcidartlote = new DataColumn("idartlote", typeof(String));
			/// El campo calculado será la concatenación del código de artículo (se cuenta con la anchura del artículo)
			/// más el código de lote (como vamos a eliminar blancos al final, hay que concatenar ya por padright).
			dcidartlote.DefaultValue = "";
			// Adding a column that already exists throws, so this must run only once per table.
			dtDatosListado.Columns.Add(dcidartlote);
			foreach (DataRow filaDatos in dtDatosListado.Rows)
			{
				// Pad then cut to exactly the item width so the batch part always starts at the
				// same position, e.g. width 15 with item "A1" gives "A1" plus 13 spaces; a longer
				// value is cut to 15.
				String codigoArticulo = Convert.ToString(filaDatos["articulo"]).PadRight(anchuraCampoArticulo).Substring(0, anchuraCampoArticulo);
				String codigoLote = Convert.ToString(filaDatos["lote"]);
				// Only the batch part loses trailing blanks, so the key matches the stored code
				// with its right padding removed.
				filaDatos["idartlote"] = codigoArticulo + codigoLote.TrimEnd(Array.Empty<Char>());
			}
			return dtDatosListado;
		}
		#endregion
	}
	public sealed class CamposAdicionalesDeClientesParaListados : CamposAdicionalesParaListados
	{
		public CamposAdicionalesDeClientesParaListados() :
			base(ModoCampos.clientes, "GESTION", "CLIENTES", "CODIGO", "CLIENTES")
		{
		}
	}

	public sealed class CamposAdicionalesDeProveedoresParaListados : CamposAdicionalesParaListados
	{
		public CamposAdicionalesDeProveedoresParaListados() :
			base(ModoCampos.proveedores, "GESTION", "PROVEED", "CODIGO", "PROVEEDO")
		{
		}
	}
}
