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
    public class btBrowAlbaranRegularizacion : btBrowDocuments
    {
        /// <summary>
        /// Same layout as the transfer list but with a single warehouse; the optional columns are
        /// fixed at construction time.
        /// </summary>
        public btBrowAlbaranRegularizacion()
        {
            _Titulo = "Albaranes de regularización";
            _Campos = "a.NUMERO as DOCUMENTO,CAST(a.FECHA AS date) as fecha, a.ALMACEN, c.NOMBRE as NOMBREALMACEN, b.ARTICULO, e.NOMBRE as NOMBREARTICULO";
            if (this.llCajas)
            {
                _Campos += ", b.cajas";
            }
            if (this.llPeso)
            {
                _Campos += ", b.peso";
            }
            if (this.llTallaColor)
            {
                _Campos += ", b.talla, b.color";
            }
            _Campos += ", b.UNIDADES ";

            // The titles must stay aligned one to one with the columns in _Campos.
            _Titulos_Campos = "Documento, Fecha, Almacén, Nombre almacén, Artículo, Nombre artículo";
            if (this.llCajas)
            {
                _Titulos_Campos += ", Cajas";
            }
            if (this.llPeso)
            {
                _Titulos_Campos += ", Peso";
            }
            if (this.llTallaColor)
            {
                _Titulos_Campos += ", Talla, Color";
            }
            _Titulos_Campos += ", Unidades";

            _Tabla = "C_ALBARE as a";
            // Inner joins hide lines whose warehouse or article cannot be found.
            _Tabla = _Tabla + " inner join " + DB.SQLDatabase("D_ALBARE") + " as b on a.NUMERO=b.NUMERO And a.Empresa=b.Empresa ";
            _Tabla = _Tabla + " inner join " + DB.SQLDatabase("almacen") + " as c on a.ALMACEN=c.CODIGO";
            _Tabla = _Tabla + " inner join " + DB.SQLDatabase("articulo") + " as e on b.ARTICULO=e.CODIGO";

            _OrderBy = "a.FECHA desc, a.NUMERO desc, b.LINIA";

            _Campo_Predet = "DOCUMENTO";
            _Clave = "DOCUMENTO";
            _TipoDocumento = eTipoDocumento.AlbaranRegularizacion;

        }
    }
}
