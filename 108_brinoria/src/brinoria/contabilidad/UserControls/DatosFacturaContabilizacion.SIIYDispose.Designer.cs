using System.Collections.Generic;

namespace brinoria.contabilidad.UserControls
{
	public partial class DatosFacturaContabilizacion : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components = null;

		private bool _lIGIC = false;

		public System.Data.DataTable _ObtenerCausasExencionSII(eTipoOperacionEmitidasSII toTipoOper)
		{
			Dictionary<int, string> oDictCausasExencion = new Dictionary<int, string>();

			eTipoOperacionEmitidasSII oTipoOperacionEmitidasSII = toTipoOper;

			if (oTipoOperacionEmitidasSII == 0)
			{
				//No han llamado este método con la lista de valores posibles
				//Lo obtenemos en base al contexto actual
				oTipoOperacionEmitidasSII = _oTipoOperacionEmitidasSII._TipoOperacionEmitidasSII();
			}

			if (_lIGIC == false)
			{
				if (EsTipoOperacion(eOperacionesAsientos.EntregasOperacionesFinancierasNoHabituales) ||
					EsTipoOperacion(eOperacionesAsientos.EntregasNoHabitualesOroInversion))
				{
					oDictCausasExencion.Add(1, "E1-Art.20. Exenciones en operaciones interiores");
					oDictCausasExencion.Add(7, "E6-Exenciones por otros");
				}
				else
				{
					switch (oTipoOperacionEmitidasSII)
					{
						case eTipoOperacionEmitidasSII.NacionalSujetaExenta:
							{
								oDictCausasExencion.Add(1, "E1-Art.20. Exenciones en operaciones interiores");
								oDictCausasExencion.Add(2, "E2-Art.21. Exenciones en las exportaciones de bienes");
								oDictCausasExencion.Add(3, "E3-Art.22. Exenciones en las operaciones asimiladas a las exportaciones");
								oDictCausasExencion.Add(4, "E4-Art.23. Exenciones relativas a las zonas francas, depósitos francos y otros");
								oDictCausasExencion.Add(7, "E6-Exenciones por otros");
								break;
							}
						case eTipoOperacionEmitidasSII.ComunitariaSujetaExenta:
							{
								if (EsTipoOperacion(eOperacionesAsientos.Arrendamientos))
								{
									oDictCausasExencion.Add(1, "E1-Art.20. Exenciones en operaciones interiores");
								}
								oDictCausasExencion.Add(6, "E5-Art.25. Exenciones en las entregas de bienes a otro estado miembro");
								oDictCausasExencion.Add(7, "E6-Exenciones por otros");
								break;
							}
						case eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta:
							{
								if (EsTipoOperacion(eOperacionesAsientos.Arrendamientos))
								{
									oDictCausasExencion.Add(1, "E1-Art.20. Exenciones en operaciones interiores");
								}
								oDictCausasExencion.Add(2, "E2-Art.21. Exenciones en las exportaciones de bienes");
								oDictCausasExencion.Add(3, "E3-Art.22. Exenciones en las operaciones asimiladas a las exportaciones");
								oDictCausasExencion.Add(4, "E4-Art.23. Exenciones relativas a las zonas francas, depósitos francos y otros");
								oDictCausasExencion.Add(5, "E4-Art.24. Exenciones relativas a regímenes aduaneros y fiscales");
								oDictCausasExencion.Add(7, "E6-Exenciones por otros");
								break;
							}
					}
				}
			}
			else
			{
				if (EsTipoOperacion(eOperacionesAsientos.EntregasOperacionesFinancierasNoHabituales) ||
					EsTipoOperacion(eOperacionesAsientos.EntregasNoHabitualesOroInversion))
				{
					oDictCausasExencion.Add(1, "E1-Art.50. Exenciones en operaciones interiores");
					oDictCausasExencion.Add(7, "E8-Exenciones por otros");
				}
				else
				{
					switch (oTipoOperacionEmitidasSII)
					{
						case eTipoOperacionEmitidasSII.NacionalSujetaExenta:
							{
								oDictCausasExencion.Add(1, "E1-Art.50. Exenciones en operaciones interiores");
								oDictCausasExencion.Add(4, "E4-Art.13. Exenciones relativas a las zonas francas, depósitos francos y regímenes arancelarios no sujetos");
								oDictCausasExencion.Add(5, "E5-Art.25. Exenciones por incentivos a la inversión");
								oDictCausasExencion.Add(6, "E6-Art.47. Exenciones en el IGIC (Entidades Zona Especial Canaria – ZEC)");
								oDictCausasExencion.Add(7, "E8-Exenciones por otros");
								break;
							}
						case eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta:
							{
								oDictCausasExencion.Add(2, "E2-Art.11. Exenciones en las exportaciones de bienes");
								oDictCausasExencion.Add(3, "E3-Art.12. Exenciones en las operaciones asimiladas a las exportaciones");
								oDictCausasExencion.Add(7, "E8-Exenciones por otros");
								break;
							}
					}
				}
			}


			var tabla = new System.Data.DataTable();
			tabla.Columns.Add("codigo", typeof(int));
			tabla.Columns.Add("nombre", typeof(string));

			foreach (var item in oDictCausasExencion)
			{
				var row = tabla.NewRow();
				row["codigo"] = item.Key;
				row["nombre"] = item.Value;
				tabla.Rows.Add(row);
			}

			return tabla;
		}

		/// <summary>
		/// Retorna la operacion SII en funcion de la localizacion, el tipo de fichero y el tipo de operacion
		/// </summary>
		public eTipoOperacionEmitidasSII _TipoOperacionEmitidasSII()
		{
			return _oTipoOperacionEmitidasSII._TipoOperacionEmitidasSII();
		}

		public brinoria.objetos.ewtabcontrol _GetTabCtrDatosAdiAsientos()
		{
			return this.ewtcAsiento;
		}

		/// <summary>
		/// Limpia los recursos que se estén utilizando.
		/// </summary>
		/// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_oAsientosValidacionesOperaciones != null)
				{
					_oAsientosValidacionesOperaciones.Dispose();
				}

				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
