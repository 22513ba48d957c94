/*
 * Sets up a browser that lists recipient groups from c_grude. It left-joins d_grude and c_grudei,
 * groups by code and shows each group's name, recipient count and recipient type label, and opens
 * the maintenance named GRUPODESTCOM.
 */
using System;
using System.Linq;
using brinoria.botones;
using CallaBex.S50.Comunicados.Negocio.Clases;
using brinoria.db;
using brinoria.functions;

namespace CallaBex.S50.Comunicados.Visual.UserControls
{
    public class btBrowGruposDestinatarios : btBrowser
    {
        public btBrowGruposDestinatarios()
        {
            var _TipoDestinatario = "";
            int _bucle = 1;
            var _DescDestinatario = "";
            // Builds nested SQL conditionals from the highest enum value to the lowest, each one
            // wrapping the previous, so any unmatched tipo falls back to SPACE(30). With values 1
            // and 2, the outer test is c.tipo=1, the inner test is c.tipo=2, and the innermost
            // else is SPACE(30).
            foreach (TipoDestinatarios _TipoDestIterar in Enum.GetValues(typeof(TipoDestinatarios)).Cast<TipoDestinatarios>().OrderByDescending(x => (int)x).ToList())
            {
                _DescDestinatario = FUNCTIONS._GetEnumDescription(_TipoDestIterar);
                if (_bucle == 1)
                {
                    _TipoDestinatario = DB.SQLIif("c.tipo=" + Convert.ToString((int)_TipoDestIterar), "'" + _DescDestinatario + "'", "SPACE(30)");
                }
                else
                {
                    _TipoDestinatario = DB.SQLIif("c.tipo=" + Convert.ToString((int)_TipoDestIterar), "'" + _DescDestinatario + "'", _TipoDestinatario);
                }
                _bucle++;
            }
            _Campo_Predet = "c.nombre";
            // The count is replaced by 0 when no joined row has a code, because the left joins
            // still yield one row for an empty group.
            _Campos = "c.codigo, max(c.nombre) as nombre, " + DB.SQLIif("max(d.codigo)!='' or max(i.codigo)!=''", "count(*)", "0") + " as numdestinatarios, max(" + _TipoDestinatario + ") as tipodestinatarios";
            _Clave = "codigo";
            _DataBase = "gestion";
            _GroupBy = "c.codigo";
            _Tabla = "c_grude c left join " + DB.SQLDatabase("gestion", "d_grude") + " d on c.codigo=d.codigo left join " + DB.SQLDatabase("gestion", "c_grudei") + " i on c.codigo = i.codigo";
            _Titulo = "Listado de grupos de destinatarios";
            _Titulos_Campos = "Código, Nombre, Nº destinatarios, Tipo destinatarios";
            _Campo_Imagen = "";
            _Condicion = "";
            _OrderBy = "c.codigo";
            _Codigo = "";
            NombreMantenimiento = "GRUPODESTCOM";
        }
    }
}
