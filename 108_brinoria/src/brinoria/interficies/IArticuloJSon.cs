/*
 * Carries one article's data as plain read/write properties. It holds the codes and description,
 * the quantities in units, boxes and weight as decimals, and the lot, expiry, serial, size and
 * colour as strings.
 */
namespace brinoria.interficies
{
    #pragma warning disable 1591
    /// <summary>
    /// Representación gráfica de Interfaz IArticuloJSon
    /// </summary>
    public interface IArticuloJSon
    {
        #region Atributos

        string Articulo
        {
            get;
            set;
        }

        string ReferenciaProveedor
        {
            get;
            set;
        }

        string Descripcion
        {
            get;
            set;
        }

        decimal Unidades
        {
            get;
            set;
        }

        decimal Cajas
        {
            get;
            set;
        }

        decimal Peso
        {
            get;
            set;
        }

        string NumLote
        {
            get;
            set;
        }

        /// <summary>
        /// Caducidad is a string rather than a DateTime, so any date format and parsing is left to
        /// whoever fills or reads it.
        /// </summary>
        string Caducidad
        {
            get;
            set;
        }

        string Serie
        {
            get;
            set;
        }

        string Talla
        {
            get;
            set;
        }

        string Color
        {
            get;
            set;
        }
        #endregion
    }
    #pragma warning restore 1591
}
