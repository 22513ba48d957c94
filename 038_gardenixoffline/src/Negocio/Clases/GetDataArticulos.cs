/*
 * Returns every article joined with its brand, family and subfamily names. A sel column is set to
 * 1 for articles linked to the given branch in the SUCURART table and stays 0 for the rest.
 */
using brinoria.db;
using brinoria.formul.Clases;
using System;
using System.Data;
using System.Linq;

namespace gardenix.offline.Negocio.Clases
{
    public class GetDataArticulos: IGridSeleccionable
    {
        DataTable IGridSeleccionable.GetData(string sucursal)
        {
            // Every row starts with sel 0. The LEFT JOINs keep articles whose brand, family or
            // subfamily has no match, and those name columns are left null.
            string sqy = $"SELECT 0 as sel , a.codigo , a.nombre , a.marca , b.nombre as NOMBRE_MARCA , a.familia , c.nombre as NOMBRE_FAMILIA , a.subfamilia , d.nombre as NOMBRE_SUBFAMILIA , a.abrev " +
                 $" , a.ubicacion , a.nombre2 , a.observacio , IIF(a.tipo_art = 1,'Artículo','Servicio') , a.baja , a.fechabaja , '' as ultima " +
                 $" from {DB.SQLDatabase("GESTION", "ARTICULO")} A " +
                 $" LEFT JOIN {DB.SQLDatabase("GESTION", "MARCAS")} b " +
                 $" ON B.codigo = a.marca " +
                 $" LEFT JOIN {DB.SQLDatabase("GESTION", "FAMILIAS")} c " +
                 $" ON C.codigo = a.familia " +
                 $" LEFT JOIN {DB.SQLDatabase("GESTION", "SUBFAM")} d " +
                 $" ON D.codigo = a.subfamilia ";
            DataTable dataTable = new DataTable();
            DB.SQLExec(sqy, ref dataTable, 0, false);
            DataTable articulosSucursal = new DataTable();
            sqy = $"SELECT articulo, sucursal from {brinoria.db.DB.SQLDatabase("OFFLINE", "SUCURART")}";
            // With an empty or null branch no filter is applied, so an article linked to any
            // branch is marked.
            if (!string.IsNullOrEmpty(sucursal))
               sqy += $" WHERE sucursal = {brinoria.db.DB.SQLString(sucursal)}";
            brinoria.db.DB.SQLExec(sqy, ref articulosSucursal, 0, false);
            Action<DataRow> marcarSeleccionado = delegate (DataRow fila)
            {
                string articulo = fila["articulo"].ToString();
                // Codes are compared after trimming both sides, so "A1  " matches "A1". Only the
                // first matching article row is marked, and a link row with no matching article is
                // ignored.
                var encontrados = (from x in dataTable.AsEnumerable() where x.Field<string>("codigo").Trim() == articulo.Trim() select x).ToArray();
                if (encontrados.Count() > 0)
                    encontrados[0]["sel"] = 1;
            };
            foreach (DataRow fila in articulosSucursal.Rows)
            {
                marcarSeleccionado(fila);
            }

            return dataTable;
        }
    }
}
