/*
 * Holds one art_ultcos key (article, warehouse, size, colour) and its cost, which UltimosCostesDA
 * reads to build its SQL; Dispose only marks the object disposed, so repeated calls do nothing
 * more.
 */
using System;

namespace brinoria.articulo.DataAccess.Clases
{
    public class UltimoCosteDto : IDisposable
    {
        public string _Articulo { get; set; }
        public string _Almacen { get; set; }
        public string _Talla { get; set; }
        public string _Color { get; set; }
        public decimal _Cost_ult { get; set; }
        
        private bool isDisposed;

        ~UltimoCosteDto() { Dispose(false); }

        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }

        private void Dispose(bool isFinilizing)
        {
            if (isDisposed) return;
            isDisposed = true;
        }
    }
}
