using System;
using System.Windows.Forms;

using brinoria.docsven;
using brinoria.netvfp;
using brinoria.@global;
using brinoria.db;
namespace brinoria.botones
{
    /// <summary>
    ///     Botones diversos.
    /// </summary>
    public class btBrowAgrupPrevPago : btBrowDocuments
    {
        /// <summary>
        /// Same as the collection grouping, but keyed per supplier, since the same grouping number
        /// can occur for several suppliers.
        /// </summary>
        protected internal override void _PopulateBrowser()
        {
            _Campo_Predet = "Numero";
            _Clave = "numeroprov";
            _Condicion = "";
            _DataBase = "COMUNES";
            _Tabla = "PREVIS";
            _Titulo = "Agrupaciones de previsiones de pago";
            _Titulos_Campos = "Número, Fecha, Proveedor, Nombre, Importe, Importe divisa,  Divisa, NumeroProv";
            NombreMantenimiento = "";
            // A hidden key made of number plus supplier identifies a row, because the number alone
            // may repeat across suppliers.
            _Campos_No_Visibles = "p1.factura + max(p1.proveedor) as numeroprov ";


            _Campos = "p1.factura as numero, max(p1.emision) as emision, max(p1.proveedor) as proveedor, " +
                      "" + DB.SQLNvl("max(p.nombre)", "'" + new string(' ', 50) + "'") + " as nombre, " +
                      "sum(p1.importe) as importe, " +
                      "sum(p1.importediv) as importediv, " +
                      "LTRIM(RTRIM(" + DB.SQLNvl("max(m.nombre)", "'" + new string(' ', 8) + "'") + "))+ (case when Max(m.SIMBOLO) <> '' then ' (' + RTRIM(LTRIM(Max(m.SIMBOLO))) + ')' else (case when Max(m.ABREV) <> '' then ' (' + RTRIM(LTRIM(Max(m.ABREV))) + ')' else '' end) end) as moneda";
            // The supplier name comes from cuentas, not from a supplier table.
            _Tabla = DB.SQLDatabase("comunes", "previs") + " p1 left join " + DB.SQLDatabase("gestion", "cuentas") + " p on p1.proveedor=p.codigo " +
                                " left join " + DB.SQLDatabase("gestion", "moneda") + " m on p1.divisa=m.codigo " +
                                "where p1.periodo=" + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any"))) + " and p1.empresa=" + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"))) + " " +
                                " and p1.factura in (select p2.refundir as factura from "
                                +
                                DB.SQLDatabase("comunes", "previs") + " p2 where p2.empresa=" + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"))) + " and p2.empresa=p1.empresa and p2.proveedor=p1.proveedor and " +
                                " p2.refundir=p1.factura) and left(ltrim(rtrim(p1.factura)),1)= 'A' " +
                                " group by p1.empresa, p1.proveedor, p1.factura ";

            _OrderBy = "p1.factura";
            _GroupBy = "";
            // _Codigo and _Clave both use the composite hidden column.
            _Codigo = "numeroprov";
            _TipoDocumento = eTipoDocumento.AgrupacionPrevisionesPago;
        }
    }
}
