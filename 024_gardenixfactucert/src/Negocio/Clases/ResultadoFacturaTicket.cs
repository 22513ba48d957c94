namespace gardenix.factucert.Negocio.Clases
{
#region "Imports"
    using System;

#endregion
#region "Definición de la clase 'ResultadoFacturaTicket'"
    /// <summary>
    /// Clase que almacena la información de las facturas que se van a comparar para posteriormente plasmar las coincidencias y diferencias
    /// </summary>
    public class ResultadoFacturaTicket
    {
#region "Atributos de entorno"
        // Campos privados para preservar los datos aportados por el usuario al crear una nueva instancia de la clase.
        private TipoValidacion _eResultado = TipoValidacion.Correcto; // Resultado del chequeo
        /// <summary>
        /// Left at zero until assigned, so zero means no entry was set.
        /// </summary>
        private int _nAsiento; // Número de asiento de la factura
        /// <summary>
        /// No initializer, so this holds the enum member with value zero until assigned.
        /// </summary>
        private OrigenFactura _eOrigenFactura; // Origen de la factura
        /// <summary>
        /// Text fields start as empty strings rather than null, so a record with nothing filled in
        /// can be shown or compared without null checks.
        /// </summary>
        private string _cFactura = ""; // Factura correspondiente
        private string _cTicket = ""; // Ticket correspondiente
        /// <summary>
        /// A new record counts as not certified until a type is set.
        /// </summary>
        private TipoFactura _eTipoFactura = TipoFactura.NoCertificada; // Tipo de factura
        private string _cFicheroXML = ""; // Fichero XML de la factura
        private bool _lMultifactura = false; // Indica si la factura es multifactura
        /// <summary>
        /// Null means no date and time were read; kept separate from _Fecha, which can hold its own
        /// value.
        /// </summary>
        private DateTime? _dFechaHora = null; // Fecha de la factura
        /// <summary>
        /// Amounts start at 0.00, so a zero here cannot be told apart from an amount that was never
        /// filled in.
        /// </summary>
        private decimal _nImporte = 0.00M; // Importe de la factura
        private decimal _nBase = 0.00M; // Importe base de la factura
        private string _cNumSerieDisp = ""; // Número de serie del dispositivo
        /// <summary>
        /// Also nullable; stays null when no date is available, independent of _FechaHora.
        /// </summary>
        private DateTime? _dFecha = null; // Fecha de la factura
        private string _cError = ""; // Mensaje de error
        private bool _lRetificativo = false; // Indica si la factura es retificativa
#endregion
#region "Propiedades"
        /// <summary>
        /// Starts as correct, so a comparison that never changes it is reported as correct.
        /// </summary>
        public TipoValidacion _Resultado
        {
            get { return _eResultado; }
            set { _eResultado = value; }
        }
        public int _Asiento
        {
            get { return _nAsiento; }
            set { _nAsiento = value; }
        }
        public OrigenFactura _OrigenFactura
        {
            get { return _eOrigenFactura; }
            set { _eOrigenFactura = value; }
        }
        public string _Factura
        {
            get { return _cFactura; }
            set { _cFactura = value; }
        }
        public string _Ticket
        {
            get { return _cTicket; }
            set { _cTicket = value; }
        }
        public TipoFactura _TipoFactura
        {
            get { return _eTipoFactura; }
            set { _eTipoFactura = value; }
        }
        public string _FicheroXML
        {
            get { return _cFicheroXML; }
            set { _cFicheroXML = value; }
        }
        public bool _Multifactura
        {
            get { return _lMultifactura; }
            set { _lMultifactura = value; }
        }
        public DateTime? _FechaHora
        {
            get { return _dFechaHora; }
            set { _dFechaHora = value; }
        }
        public decimal _Importe
        {
            get { return _nImporte; }
            set { _nImporte = value; }
        }
        public decimal _Base 
        {
            get { return _nBase; }
            set { _nBase = value; }
        }
        public string _NumSerieDisp
        {
            get { return _cNumSerieDisp; }
            set { _cNumSerieDisp = value; }
        }
        public DateTime? _Fecha
        {
            get { return _dFecha; }
            set { _dFecha = value; }
        }
        public string _Error
        {
            get { return _cError; }
            set { _cError = value; }
        }
        public bool _Retificativo
        {
            get { return _lRetificativo; }
            set { _lRetificativo = value; }
        }
#endregion
    }
#endregion
}
