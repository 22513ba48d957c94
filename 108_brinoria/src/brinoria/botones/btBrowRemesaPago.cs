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
    public class btBrowRemesaPago : btBrowDocuments
    {
        /// <summary>
        /// One row per remittance number for the current company, with the amount and count of the
        /// linked forecasts.
        /// </summary>
        protected internal override void _PopulateBrowser()
        {
            _Codigo = "";
            _Condicion = "a.EMPRESA = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")));
            _DataBase = "GESTION";
            _Tabla = "REMESAPA";
            NombreMantenimiento = "";
            _Titulo = "Remesas bancarias de pago";
            _Clave = "NUMERO";
            _Campo_Predet = "NUMERO";

            // When a bank code exists but has no row in bancos, Max(b.nombre) is null, so the
            // whole BANCO text becomes null.
            _Campos = "a.NUMERO, Max(a.FECHA) As FECHA, Max(a.BANCO) + case when Max(a.BANCO) is null then '' else ' - ' +  Max(b.nombre) end As BANCO ";
            _Campos += ", Sum(p.importe) as IMPORTE";
            // Counts linked forecasts only; a remittance with no forecasts shows 0 receipts and a
            // null amount because of the left join.
            _Campos += ", Count(p.remesa) as RECIBOS";
            // Any tiporemesa other than 0 shows as Sepa-Sct.
            _Campos += ",  " + DB.SQLIif("max(a.tiporemesa) = 0", "'Ninguno'", "'Sepa-Sct'") + " as ESQUEMA";
            _Campos += ", Cast(Case when Max(a.EMESA) = 'S' then 1 else 0 end as bit) As CERRADA";
            _Campos += ", Cast(Case when Max(a.ASENTADA) = 'S' then 1 else 0 end as bit) As ASENTADA";

            _Titulos_Campos = "Número, Fecha, Cuenta bancaria, Importe, Recibos, Esquema SEPA, Cerrada, Contabilizada";

            _Tabla = "REMESAPA as a ";
            _Tabla += "Left Join " + DB.SQLDatabase("COMUNES", "PREVIS") + " as p" + " on a.empresa = p.empresa and" + " a.numero = p.remesa ";
            _Tabla += "Left Join " + DB.SQLDatabase("GESTION", "BANCOS") + " as b on a.banco = b.codigo ";

            _OrderBy = "a.NUMERO desc";
            _GroupBy = "a.numero";

        }
    }
}
