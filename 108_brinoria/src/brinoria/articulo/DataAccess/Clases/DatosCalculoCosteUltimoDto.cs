/*
 * Settable properties with no logic: company, article and warehouse codes, a nullable date that
 * may be left unset, two currency strings, a size-and-colour flag with an integer and size and
 * colour codes, and two decimal costs.
 */
using System;

namespace brinoria.articulo.DataAccess.Clases
{
    public class DatosCalculoCosteUltimoDto
    {
        public string _Empresa { set; get; }
        public string _Articulo { set; get; }
        public string _Almacen { set; get; }
        public DateTime? _Fecha { set; get; }
        public string _Divisa { set; get; }
        public string _Moneda { set; get; }
        public Boolean _Con_TallasyColores { set; get; }
        public Int32 _Actua_Colo { set; get; }
        public string _Talla { set; get; }
        public string _Color { set; get; }

        public decimal _Cost_Ult1 { set; get; }
        public decimal _Cost_Ult { set; get; }
    }
}
