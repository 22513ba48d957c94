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
    public class btBrowAgrupPrevCobro : btBrowDocuments
    {
        /// <summary>
        /// Lists grouped collection forecasts of the current year and company: invoice numbers
        /// starting with A that some forecast references through refundir.
        /// </summary>
        protected internal override void _PopulateBrowser()
        {
            _Campo_Predet = "Numero";
            _Campos = "numero, emision, cliente, nombre, importe, importediv, moneda";
            _Clave = "numero";
            _Condicion = "";
            _DataBase = "COMUNES";
            _Tabla = "PREVI_CL";
            _Titulo = "Agrupaciones de previsiones de cobro";
            _Titulos_Campos = "Número, Fecha, Cliente, Nombre, Importe, Importe divisa, Divisa";
            NombreMantenimiento = "";

            // Columns are aggregated because the query groups by empresa and factura.
            _Campos = "p1.factura as numero, max(p1.emision) as emision, max(p1.cliente) as cliente, " +
                      "" +
                       DB.SQLNvl("max(c.nombre)", "'" + new string(' ', 50) + "'") + " as nombre, " +
                      "sum(p1.importe) as importe, " +
                      "sum(p1.importediv) as importediv, " +
                      "LTRIM(RTRIM(" + DB.SQLNvl("max(m.nombre)", "'" + new string(' ', 8) + "'") + "))+ (case when Max(m.SIMBOLO) <> '' then ' (' + RTRIM(LTRIM(Max(m.SIMBOLO))) + ')' else (case when Max(m.ABREV) <> '' then ' (' + RTRIM(LTRIM(Max(m.ABREV))) + ')' else '' end) end) as moneda";
            // The empresa is filtered both here and inside the subquery; forecasts marked as
            // unpaid are left out.
            _Tabla = DB.SQLDatabase("comunes", "previ_cl") + " p1 left join " + DB.SQLDatabase("gestion", "clientes") + " c on p1.cliente=c.codigo " +
                                " left join " + DB.SQLDatabase("gestion", "moneda") + " m on p1.divisa=m.codigo " +
                                "where p1.periodo=" + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any"))) + " and p1.empresa = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"))) + " " +
                                "and p1.impagado=0 " +
                                "and p1.factura in (select p2.refundir as factura from " + DB.SQLDatabase("comunes", "previ_cl") + " p2 where p2.empresa=" + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"))) + " and p2.empresa=p1.empresa and " +
                                "p2.refundir=p1.factura) and left(ltrim(rtrim(p1.factura)),1)='A' " +
                                " group by p1.empresa, p1.factura ";

            _OrderBy = "p1.factura";
            _GroupBy = "";
            _Codigo = "";
            _TipoDocumento = eTipoDocumento.AgrupacionPrevisionesCobro;

        }
    }
}
