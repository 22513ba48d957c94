using System;
using System.Collections.Generic;
using System.Data;
using CallaBex.S50.ValidationsAttribute;
using brinoria.objetos.UserControls;
using brinoria.functions;

namespace brinoria.serie
{
    /// <summary>
    /// Factory for the in-memory opening-stock line, usable from outside this assembly because the
    /// line's constructor is internal.
    /// </summary>
    public static class UTILES
    {
        public static LineaDocStockInicialVirtual ObtenerLineaStockInicialVirtual()
        {
            // Each call returns a new line whose string properties start empty rather than null,
            // and whose numbers and date start at their defaults.
            return new LineaDocStockInicialVirtual();
        }
    }

    /// <summary>
    /// Línea virtual en memoria para sincronización con grid
    /// Solo usado para vista en memoria
    /// </summary>
    public  class LineaDocStockInicialVirtual : brinoria.interficies.IDocumentLinea
    {
        /// <summary>
        /// Propiedad unidades
        /// </summary>
        public decimal _Unidades { get; set; }
        /// <summary>
        /// Códgo de línea
        /// </summary>
        public int _Linea { get; set; }
        /// <summary>
        /// Número de línea
        /// </summary>
        public int _LineaReal { get; set; }
        /// <summary>
        /// Codigo del articulo
        /// </summary>
        public string _Articulo { get; set; } = string.Empty;
        /// <summary>
        /// Fecha de la línea
        /// </summary>
        public DateTime _Fecha { get; set; }
        /// <summary>
        /// Código de la empresa
        /// </summary>
        public string _Empresa { get; set; } = string.Empty;
        /// <summary>
        /// Número del documento
        /// </summary>
        public string _Numero { get; set; } = string.Empty;
        /// <summary>
        /// Serie del documento (letra)
        /// </summary>
        public string _Letra { get; set; } = string.Empty;
        /// <summary>
        /// Código del almacén de la línea
        /// </summary>
        public string _Almacen { get; set; } = string.Empty;
        /// <summary>
        /// Código de la talla de la línea
        /// </summary>
        public string _Talla { get; set; } = string.Empty;
        /// <summary>
        /// Código del color de la línea
        /// </summary>
        public string _Color { get; set; } = string.Empty;
        /// <summary>
        /// Constructor
        /// </summary>
        internal LineaDocStockInicialVirtual()
        {

        }


        /// <summary>
        /// Always false, so this line never reports a form link.
        /// </summary>
        public bool _LinkForm => false;

        /// <summary>
        /// Does nothing: values passed here are discarded and the line keeps its current state.
        /// </summary>
        public void _UpdateSilent(Dictionary<string, object> toValores)
        {
        }
    }

    /// <summary>
    /// Every member returns immediately; TestFactura always returns the same fixed text whatever
    /// row it is given.
    /// </summary>
    public class TestExec
    {
        public static void MostrarMensaje(string tcMensaje)
        {
        }

        public static void ShowForm(string Codigo)
        {
        }

        public static string TestFactura(DataRow tdrDatos)
        {
            return "Test factura";
        }

        
    }
}
