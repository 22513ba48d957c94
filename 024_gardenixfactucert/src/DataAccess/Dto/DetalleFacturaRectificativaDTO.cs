using System;

namespace gardenix.factucert.DataAccess.Dto
{
    /// <summary>
    /// One link between an invoice and the invoice it corrects, with the amounts involved. Strings
    /// are not defaulted and can be null.
    /// </summary>
    public class DetalleFacturaRectificativaDTO
    {
        public string Empresa { get; set; }
        public string Factura { get; set; }
        public int Linea { get; set; }
        public string Factu_rect { get; set; }
        public DateTime Fecha { get; set; }
        public decimal Base_iva { get; set; }
        public decimal Iva { get; set; }
        public decimal Recargo { get; set; }
        public string Ejercicio { get; set; }
        public DateTime Fecha_op { get; set; }
        public bool Ultfact { get; set; }
    }
}
