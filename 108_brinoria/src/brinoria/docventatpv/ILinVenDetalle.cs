using brinoria.interficies;
using System.ComponentModel;

namespace brinoria.docventatpv
{
    /// <summary>
    /// Esta interfaz se usará para implementar las trazabilidades o la recuperación de datos para las ventas
    /// </summary>
    public interface ILinVenDetalle<T>
    {
        #region Propiedades
        /// <summary>
		/// Propiedad Codigo del Articulo the DetalleLinVen
		/// </summary>		
        string _Codigo { get; set; }

        /// <summary>
		/// Propiedad Unidades the DetalleLinVen
		/// </summary>		
        decimal _Unidades { get; set; }

        /// <summary>
		/// Propiedad Peso the DetalleLinVen
		/// </summary>		
        decimal _Peso { get; set; }

        /// <summary>
		/// Propiedad Talla the DetalleLinVen
		/// </summary>		
        string _Talla { get; set; }

        /// <summary>
		/// Propiedad Color the DetalleLinVen
		/// </summary>		
        string _Color { get; set; }

        /// <summary>
		/// Propiedad Ubicacion the DetalleLinVen
		/// </summary>		
        string _Ubicacion { get; set; }

        /// <summary>
        /// _DocEntrada marks an incoming document. _Abono is nullable, so "not known" differs from
        /// false.
        /// </summary>
        bool _DocEntrada { get; set; }
        bool? _Abono { get; set; }
        #endregion
        /// <summary>
        /// tlAbono defaults to null, so a caller that omits it leaves the return status undecided.
        /// </summary>
        BindingList<T> _Load(interficies.IDocumentLinea toDocumentoLinea, bool tlAutomatico = false, bool tlPedido = false, bool? tlAbono=null);
        bool _Save();
        /// <summary>
        /// Two _Show overloads exist. A call with only toPadre binds to the one-parameter overload,
        /// not to the one with a default tlReadOnly.
        /// </summary>
        bool _Show(object toPadre,bool tlReadOnly=false);
        bool _Show(object toPadre);
        bool _Delete();
        void _Refrescar_Stocks();
    }
}
