/*
 * Declares and implements a lookup that, among the selected detail rows, finds the clients whose
 * rows carry both values of the tsucesivo flag.
 */
using brinoria.ewbase.DataAccess;
using brinoria.db;
using brinoria.interficies;
using brinoria.listados.Clases;
using System;
using System.Data;
using System.Linq;
using brinoria.@global;

namespace brinoria.listados.DataAccess
{
    // Interfaz
    public interface IFacturacionCuotasDA : IBaseDA
    {
        DataTable GetClientesConceptos(DataTable ldtDetalle);
    }

    // Implementación de la interfaz
    public class FacturacionCuotasDA : BaseDA, IFacturacionCuotasDA
    {
        public DataTable GetClientesConceptos(DataTable ldtDetalle)
        {
            // Null or empty input returns null, not an empty table.
            if (ldtDetalle == null || ldtDetalle.Rows.Count == 0) { return null; }

            // Rows with sel true are grouped by trimmed CLIENTE and tsucesivo, then regrouped by
            // client. Since tsucesivo is a bool, more than one subgroup means the client has both
            // true and false rows. For example, client "A" with one selected true row and one
            // selected false row is returned, while "B" with only true rows is not. Field<bool>
            // throws on DBNull, so sel and tsucesivo must hold values.
            var ldtContiensConceptos = ldtDetalle.AsEnumerable()
                                                 .Where(row => row.Field<bool>("sel"))
                                                 .GroupBy(
                                        row => new { Cliente = row.Field<string>("CLIENTE").Trim(), Sucesivo = row.Field<bool>("tsucesivo") },
                                        row => row)  // Detalles agrupados por cliente y sucesivo
                                                 .GroupBy(g => g.Key.Cliente)  // Agrupar por cliente
                                                 .Where(clienteGroup => clienteGroup.Count() > 1)  // Seleccionar los que tienen más de un sucesivo
                                                 .Select(clienteGroup => new { Cliente = clienteGroup.Key }).ToList();

            return ldtContiensConceptos.__CopyToDataTable();
        }
    }
}
