using System;

namespace gardenix.factucert.DataAccess.Dto
{
    /// <summary>
    /// Ticket version of the correction link. It also carries the series letter and fiscal year of
    /// the corrected ticket, because a ticket is identified by those as well as by its number.
    /// </summary>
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
        public string Letra { get; set; }
        public string Letra_rect { get; set; }
        public string Ejer_rect { get; set; }
    }
}
