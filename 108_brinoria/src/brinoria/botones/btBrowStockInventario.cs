using System.Windows.Forms;

using brinoria;
using brinoria.docsven;
using brinoria.netvfp;
using brinoria.@global;
using brinoria.db;
namespace brinoria.botones
{
    /// <summary>
    ///     Botones diversos.
    /// </summary>
    public class btBrowStockInventario : btBrowDocuments
    {
        /// <summary>
        /// Calls the base method first and then overrides the fields it needs.
        /// </summary>
        protected internal override void _PopulateBrowser()
        {
            base._PopulateBrowser();
            _Titulo = "Inventario de regularización";
            // The optional columns come from the same table, because REGULARI holds the lines
            // directly.
            _Campos = "a.DOCUMENTO,CAST(a.FECHA AS date) as fecha, a.ALMACEN, b.NOMBRE as NOMBREALMACEN, a.ARTICULO, c.NOMBRE as NOMBREARTICULO";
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

            // The titles must stay aligned with _Campos.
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
            _DataBase = "GESTION";
            _Tabla = "REGULARI as a";
            _Tabla = _Tabla + " inner join " + DB.SQLDatabase("almacen") + " as b on a.ALMACEN=b.CODIGO";
            _Tabla = _Tabla + " inner join " + DB.SQLDatabase("articulo") + " as c on a.ARTICULO=c.CODIGO";
            _OrderBy = "a.FECHA desc,a.DOCUMENTO desc, a.LINIA";
            _Campo_Predet = "DOCUMENTO";
            // Appends to whatever key the base method left, rather than replacing it.
            _Clave += "DOCUMENTO,ALMACEN,FECHA";
            _TipoDocumento = eTipoDocumento.StockInventario;
        }
    }
}
