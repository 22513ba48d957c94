/*
 * Builds the fiscal-year list for input VAT under cash-basis accounting from the distinct
 * EJERCICIO values in ivacjsopor, restricted by the active filters, and falls back to the current
 * year _cEjercicio.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.db;
using System.Data;
using System.ComponentModel.DataAnnotations;
using System.Windows.Forms;
using System.Collections;

namespace brinoria.contabilidad
{
    public partial class IVASoportado : IVA
    {
        /// Para criterio de caja, hay que mostrar en el combo de ejercicios todos los ejercicios que contenga la tabla ivacjsopor
        private IEnumerable<string> GetEjerciciosIvaCj()
        {
			DataTable tbDatosEjerciciosIva = new DataTable();
			// GROUP BY yields one row per year, so with two or more years those are returned as
			// found, without adding _cEjercicio.
			if (DB.SQLExec("SELECT EJERCICIO FROM " + DB.SQLDatabase("comunes", "ivacjsopor") + " datosicj " + _WhereFiltros("datosicj", true, false) + " GROUP BY EJERCICIO", ref tbDatosEjerciciosIva) && tbDatosEjerciciosIva.Rows.Count > 1)
			{
				return tbDatosEjerciciosIva.AsEnumerable().Cast<DataRow>().Select(r => Convert.ToString(r.Field<int>("EJERCICIO"))).ToList();
			}
			else if (tbDatosEjerciciosIva != null && tbDatosEjerciciosIva.Rows.Count == 1)
			{
				var listIvas = tbDatosEjerciciosIva.AsEnumerable().Cast<DataRow>().Select(r => Convert.ToString(r.Field<int>("EJERCICIO"))).ToList();
				// A single stored year, e.g. 2023 while _cEjercicio is 2024, yields both years; a
				// matching year yields just one entry.
				if (listIvas[0] != _cEjercicio)
				{
					return new List<string>() { listIvas[0] , _cEjercicio };
                }
				return new List<string>() { _cEjercicio };
			}
			// With no rows, only the current year is offered.
			return new List<string>() { _cEjercicio };
		}
	}
}
