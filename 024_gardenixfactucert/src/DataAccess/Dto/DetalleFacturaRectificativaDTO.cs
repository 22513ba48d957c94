/*
 * Plain property bag for one detail line of a corrective invoice: the invoice key and line number,
 * the tax base, VAT and surcharge amounts, and then the line fields. It has no constructor logic.
 * Strings start as null, numbers as zero, flags as false and dates as DateTime.MinValue until a
 * caller sets them.
 */
using System;

namespace gardenix.factucert.DataAccess.Dto
{
    public class DetalleFacturaRectificativaDTO
    {
        public string Empresa { get; set; }
        public string Factura { get; set; }
        public int Linea { get; set; }
        public string Factu_rect { get; set; }
        /// <summary>
        /// Fecha and Fecha_op are not nullable, so an unset date reads as DateTime.MinValue rather
        /// than null, and callers must check for that value themselves.
        /// </summary>
        public DateTime Fecha { get; set; }
        public decimal Base_iva { get; set; }
        public decimal Iva { get; set; }
        public decimal Recargo { get; set; }
        public string Ejercicio { get; set; }
        public DateTime Fecha_op { get; set; }
        public bool Ultfact { get; set; }

        // Line fields of the corrected document, as CertificationDA fills them from its
        // rectified-lines query (written from that caller).
        public string Id { get; set; }
        public string Concepto { get; set; }
        public decimal Cantidad { get; set; }
        public decimal PrecioUnidad { get; set; }
        public decimal ImporteLinea { get; set; }
        public decimal PorcentajeIVA { get; set; }
        public int Tipo { get; set; }
        public int Signo { get; set; }
        public bool Detalle { get; set; }
        public int EsHosteleria { get; set; }
        public string Comentario { get; set; }
        public string CodigoBarras { get; set; }
        public string Producto { get; set; }
        public string Articulo { get; set; }
        public bool Senalado { get; set; }
        public bool Acumulado { get; set; }
        public int NatServicio { get; set; }
        public int ProdRec { get; set; }
        public string CCoste { get; set; }
    }
}
