namespace gardenix.factucert.Negocio.Clases
{
    /// <summary>
    /// Valor inmutable. Entidad de dominio.
    /// </summary>
    internal class NumeroFacturaCertificacion
    {
        #region ATRIBUTOS

        private readonly string _serie = "";
        private readonly string _numero = "";

        #endregion
        #region CONSTRUCTOR

        private NumeroFacturaCertificacion() { }

        /// <summary>
        /// Extrae el número sobre el que se enviará el documento a la agencia.
        /// </summary>
        /// <param name="factura"></param>
        /// <param name="operacion"></param>
        /// <param name="siinumder"></param>
        /// <param name="siiframod"></param>
        public NumeroFacturaCertificacion(string factura, int operacion, string siinumder, string siiframod) : this()
        {
            // Invoices of length 2 or less, or blank ones, keep an empty series and number, so
            // GetFactura returns an empty string.
            if (!string.IsNullOrWhiteSpace(factura) 
                && factura.Length > 2)
            {
                // Partimos del numero completo como si de una factura normal se tratase
                _serie = factura.Substring(0, 2).Trim();
                _numero = factura.Substring(2).Trim();

                // Ajustamos los datos según el caso concreto.
                // 1) si es de tipo rectificativa (frag o timb), le pasamos la info de facturas del campo cabecera.
                if (!string.IsNullOrWhiteSpace(siiframod))
                {
                    _serie = "";
                    _numero = siiframod.Trim();
                }
                else if (operacion.Equals(12))
                {
                    // Es una factura rectificativa, debe localizarse así la original para el envío:
                    if (!string.IsNullOrWhiteSpace(siinumder))
                    {
                        _serie = "";
                        _numero = siinumder.ToString().Trim();
                    }
                }
            }
        }

        #endregion
        #region FUNCIONES (PÚBLICAS)

        public string GetSerie()
        {
            return _serie;
        }

        public string GetNumero()
        {
            return _numero;
        }

        /// <summary>
        /// Devueve la factura en un string con el formato pertinente.
        /// </summary>
        /// <returns></returns>
        public string GetFactura()
        {
            // The series and number are joined with no separator, so an empty series yields just
            // the number.
            return $"{_serie}{_numero}";
        }

        public override string ToString()
        {
            return GetFactura();
        }

        #endregion
    }
}
