using brinoria.contabilidad;

namespace gardenix.factucert.Negocio.Clases
{
    /// <summary>
    /// This is one VAT-rate line of the summary sent to the agency, with advance payments of the
    /// same VAT code netted out.
    /// </summary>
    internal class DetalleIvaConEntregas
    {
        public decimal BaseIva { get; set; }
        public decimal TotalIva { get; set; }
        public decimal TipoImpositivo { get; set; }
        public decimal TipoRecargoEquivalencia { get; set; }
        public decimal CuotaRecargoEquivalencia { get; set; }

        private DetalleIvaConEntregas()
        {

        }

        public DetalleIvaConEntregas(AsientosFacturasGenerador.TipoIvaLinea iva, AsientosFacturasGenerador datosFactura, EntregasEnFactura datosEntregas)
        {
            BaseIva = iva._Base;
            TotalIva = iva._TotalIva;
            CuotaRecargoEquivalencia = iva._TotalRecEquiv;
            TipoImpositivo = iva._PrcIva;

            // The customer's equivalence-surcharge flag is used for sales and the supplier's for
            // purchases; any other generator leaves it false.
            bool clientepaga_re = default;
            if (datosFactura is AsientosFacturasVentaGenerador asientosFacturasVenta)
                clientepaga_re = asientosFacturasVenta._oCliente._Recargo;
            else if (datosFactura is AsientosFacturasCompraGenerador asientosFacturasCompra)
                clientepaga_re = asientosFacturasCompra._oProveedor._Recargo;

            // Aplicamos las entregas e añadimos, como dato del resumen por tipo de iva, aquellos que no fueron pagados, para que haya coincidencia entre agencia y SIAB.
            if (datosEntregas.HayEntregasDelTipoIva(iva._Codigo))
            {
                // Buscamos las entregas pagadas para el IVA de la factura en cuestión.
                EntregasEnFactura.EntregaEnFactura entregaEnFactura = datosEntregas.GetEntregaDelTipoIva(iva._Codigo);

                // En vez de añadir una línea de IVA, se remata con las entregas.
                BaseIva = iva._Base - entregaEnFactura.Base;
                TotalIva = iva._TotalIva - entregaEnFactura.ImporteIva;
                CuotaRecargoEquivalencia = iva._TotalRecEquiv - entregaEnFactura.ImporteRecargo;
            }

            // TipoRecargoEquivalencia stays 0 unless the line has a surcharge rate, or it is a 0%
            // VAT line whose party pays the surcharge.
            if ( iva._PrcRecEquiv != 0 
                || (iva._Iva0 && clientepaga_re))
            {
                // Para poder ajustar con el proveedor a 0 lo datos de IVA es necesario añadir el % R.E. en el caso de operaciones comunitarias.
                TipoRecargoEquivalencia = iva._PrcRecEquiv;
            }
        }
    }
}
