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
    public class btBrowAlbaranTraspaso : btBrowDocuments
    {
        /// <summary>
        /// Built in the constructor, so the optional columns depend on the llCajas, llPeso and
        /// llTallaColor values that are in force at construction time.
        /// </summary>
        public btBrowAlbaranTraspaso()
        {
            _Titulo = "Albaranes de traspaso";
            // One row per document line; DOCUMENTO repeats for each article.
            _Campos = "a.NUMERO as DOCUMENTO,CAST(a.FECHA AS date) as fecha, a.ALMORIG, c.NOMBRE as ALMACENORIGEN, a.ALMDEST, d.NOMBRE as ALMACENDESTINO, b.ARTICULO, e.NOMBRE as NOMBREARTICULO";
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
            _Campos += ", b.UNIDADES";

            // The titles must add columns in the same order as _Campos, or the headers no longer
            // match their columns.
            _Titulos_Campos = "Documento, Fecha, Almacén origen, Nombre almacén origen, Almacén destino, Nombre almacén destino,";
            _Titulos_Campos += "Artículo, Nombre artículo";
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

            _Tabla = "C_ALBATR as a";
            // Lines are joined on number and company; warehouses and articles are inner joined, so
            // lines without a match are hidden.
            _Tabla = _Tabla + " inner join " + DB.SQLDatabase("d_albatr") + " as b on a.NUMERO=b.NUMERO And a.Empresa=b.Empresa ";
            _Tabla = _Tabla + " inner join " + DB.SQLDatabase("almacen") + " as c on a.ALMORIG=c.CODIGO";
            _Tabla = _Tabla + " inner join " + DB.SQLDatabase("almacen") + " as d on a.ALMDEST=d.CODIGO";
            _Tabla = _Tabla + " inner join " + DB.SQLDatabase("articulo") + " as e on b.ARTICULO=e.CODIGO";

            // Newest documents first, with lines in their own order.
            _OrderBy = "a.FECHA desc, a.NUMERO desc, b.LINIA";
            _Campo_Predet = "DOCUMENTO";
            _Clave = "DOCUMENTO";
            _TipoDocumento = eTipoDocumento.AlbaranTraspaso;


        }
    }
}
