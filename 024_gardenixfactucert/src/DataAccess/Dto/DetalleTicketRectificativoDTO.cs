/*
 * Plain property bag for one detail line of a corrective ticket: the ticket key, letter and line,
 * the tax amounts, and then the line fields. It has no constructor logic. Strings start as null,
 * numbers as zero, bools as false and Fecha as DateTime.MinValue until set.
 */
using System;

namespace gardenix.factucert.DataAccess.Dto
{
    public class DetalleTicketRectificativoDTO
    {
        public string Empresa { get; set; }
        public string Ticket { get; set; }
        public int Linea { get; set; }
        public string Ticket_rect { get; set; }
        public DateTime Fecha { get; set; }
        public decimal Base_iva { get; set; }
        public decimal Iva { get; set; }
        public decimal Recargo { get; set; }
        public string Ejercicio { get; set; }
        /// <summary>
        /// Letra, Letra_rect and Ejer_rect have no counterpart in DetalleFacturaRectificativaDTO,
        /// which carries Fecha_op and Ultfact instead, so code shared between the two line types
        /// cannot rely on these fields.
        /// </summary>
        public string Letra { get; set; }
        public string Letra_rect { get; set; }
        public string Ejer_rect { get; set; }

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
