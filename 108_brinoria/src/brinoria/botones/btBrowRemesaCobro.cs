using System;
using System.Windows.Forms;

using brinoria.netvfp;
using brinoria.@global;
using brinoria.db;
namespace brinoria.botones
{
    /// <summary>
    ///     Botones diversos.
    /// </summary>
    public class btBrowRemesaCobro : btBrowDocuments
    {
        /// <summary>
        /// Replaces the defaults with a union of two grouped queries, one row per remittance
        /// number, so the list shows both remittance kinds together.
        /// </summary>
        protected internal override void _PopulateBrowser()
        {
            _Campo_Predet = "Numero";
            _Campos = "numero, fecha, tipo, banco, importe, recibos, esquema, abono, cerrada, asentada";
            _Clave = "numero";
            _Condicion = "";
            _DataBase = "GESTION";
            _Tabla = "REMESA";
            _Titulo = "Remesas bancarias de cobro";
            _Titulos_Campos = "Número, Fecha, Tipo,Cuenta bancaria, Importe, Recibos, Esquema SEPA, Abono, Cerrada, Contabilizada";
            NombreMantenimiento = "";

            // Maps the largest tiporemesa of each group to a label: 0 gives Ninguno, 1 Core, 2
            // B2b, and any other value Cor1.
            string lcEsquema = DB.SQLIif("max(c.tiporemesa)=0", "'Ninguno'", DB.SQLIif("max(c.tiporemesa)=1", "'Core'", DB.SQLIif("max(c.tiporemesa)=2", "'B2b'", "'Cor1'"))) + " as esquema, ";
            string lcEmpresa = DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")));
            // A bank with no name in bancos still shows its code, followed by a dash and 30
            // spaces.
            string lcBanco = "max(c.banco+'-'+" + DB.SQLNvl("b.nombre", "'" + new string(' ', 30) + "'") + ") as banco";
            string lcCerrada = DB.SQLIif("max(c.emesa)='S'", DB.SQLTrue(), DB.SQLFalse()) + " as cerrada,";
            string lcAsentada = DB.SQLIif("max(c.asentada)='S'", DB.SQLTrue(), DB.SQLFalse()) + " as asentada";

            // Every non-grouped column goes through max() because the query groups only by
            // c.numero; importe and recibos are the sum and count of the joined lines.
            _Campos = "c.numero as numero, max(c.fecha) as fecha, Max('Previsiones') as tipo, " + lcBanco + ", " +
                      "sum(p.importe) as importe, count(*) as recibos, " + lcEsquema +
                      " cast(max(cast(c.abono as int)) as bit) as abono, " + lcCerrada + lcAsentada + " ";

            // _Tabla carries the join, the filter and the group by of the first half; the second
            // half starts after the union all.
            _Tabla = "remesa c inner join " + DB.SQLDatabase("comunes", "previ_cl") + " p on c.empresa=p.empresa and c.numero=p.remesa " +
                     "left join " + DB.SQLDatabase("gestion", "bancos") + " b on c.banco=b.codigo " +
                     "where c.empresa=" + lcEmpresa + " and c.tipodoc=1 group by c.numero ";
            _Tabla += "union all ";
            // The second half must return the same columns in the same order as the first, or the
            // union all fails. Its scheme is always Ninguno.
            _Tabla += "select c.numero as numero, max(c.fecha) as fecha, Max('Pagarés') as tipo, " + lcBanco + ", " +
                      "sum(p.importe) as importe, count(*) as recibos, 'Ninguno' as esquema, " +
                      "cast(max(cast(c.abono as int)) as bit) as abono, " + lcCerrada + lcAsentada + " " +
                      "from " + DB.SQLDatabase("gestion", "remesa") + " c inner join " + DB.SQLDatabase("gestion", "pagare_c") + " p on c.empresa=p.empresa and c.numero=p.remesa " +
                      "left join " + DB.SQLDatabase("gestion", "bancos") + " b on c.banco=b.codigo " +
                      "where c.empresa=" + lcEmpresa + " and c.tipodoc=2 group by c.numero";

            // The ordering is applied to the combined result.
            _OrderBy = "c.numero";
            _GroupBy = "";
            _Codigo = "";
        }
    }
}
