using System.Windows.Forms;

using brinoria.docsven;
using brinoria;
using brinoria.netvfp;
using brinoria.@global;
using brinoria.db;
namespace brinoria.botones
{
    /// <summary>
    ///     Botones diversos.
    /// </summary>
    public class btBrowStockInicial : btBrowDocuments
    {
        /// <summary>
        /// Opening stock has no document number, so rows are identified by warehouse and date.
        /// </summary>
        protected internal override void _PopulateBrowser()
        {
            base._PopulateBrowser();
            _Titulo = "Stock inicial";
            _Campos = "CAST(a.FECHA AS date) as fecha, a.ALMACEN, b.NOMBRE as NOMBREALMACEN, a.ARTICULO, c.NOMBRE as NOMBREARTICULO";
            if (this.llCajas)
            {
                _Campos += ", a.cajas";
            }
            if (this.llPeso)
            {
                _Campos += ", a.peso";
            }
            if (this.llTallaColor)
            {
                _Campos += ", a.talla, a.color";
            }
            _Campos += ", a.UNIDADES";

            // The titles must stay aligned one to one with _Campos.
            _Titulos_Campos = "Fecha, Almacén, Nombre almacén, Artículo, Nombre artículo";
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
            _DataBase = "GESTION";
            _Tabla = "STOCKINI as a";
            _Tabla = _Tabla + " inner join " + DB.SQLDatabase("almacen") + " as b on a.ALMACEN=b.CODIGO";
            _Tabla = _Tabla + " inner join " + DB.SQLDatabase("articulo") + " as c on a.ARTICULO=c.CODIGO";
            _OrderBy = "a.FECHA desc, a.LINIA";
            // The default search field is the date.
            _Campo_Predet = "FECHA";
            _Clave = "ALMACEN,FECHA";
            _TipoDocumento = eTipoDocumento.StockInicial;
        }
    }
}
