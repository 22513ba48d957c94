/*
 * Holds one validation finding about a fiscal record: severity, incidence type, the record's
 * company, entry, invoice, account, tax percentage and fiscal year, plus a message and extra
 * guidance. The parameterized constructor copies those fields from the record and then builds the
 * texts, trying the VAT-related incidence types first and the retention ones only if no
 * description was produced. The parameterless constructor leaves severity Ok and every text empty
 * for callers to fill through the setters; nothing regenerates the texts afterwards.
 */
using CallaBex.S50.Modelos.enumerados;
using CallaBex.S50.Modelos.Interficies;
using brinoria.enumerations;
using brinoria.interficies;
using System;


namespace CallaBex.S50.Modelos.Clases
{
    public class ValidacionRegistro : IValidacionRegistroModelo, IValidacionRegistro
    {
        #region Variables

        /// <summary>
        /// Tax name inserted into the VAT-related messages; no member changes it, so those messages
        /// always say IGIC, e.g. "con un % de IGIC diferente al 1 %".
        /// </summary>
        private string _cIVA = "IGIC";

        /// <summary>
        /// Defaults to Ok, so an instance built without arguments reports no problem until a
        /// severity is set.
        /// </summary>
        private TipoValidacion _oTipoValidacion = TipoValidacion.Ok;
        private string _cDescripcion = String.Empty;
        private string _cParametrosAdicionales = String.Empty;
        /// <summary>
        /// Without an initializer this holds the enum's default value (0) until set.
        /// </summary>
        private TipoIncidenciaModelo _oTipoIncidencia;
        /// <summary>
        /// NIF, name and entry date are not filled from the record by the constructor; they change
        /// only through their setters.
        /// </summary>
        private string _cNif = String.Empty;
        private int _nAsiento;
        /// <summary>
        /// Defaults to the date part of the current time when the instance is created, e.g. 14:30
        /// on some day gives midnight of that day.
        /// </summary>
        private DateTime _dFechaAsiento = DateTime.Now.Date;
        private string _cEmpresa = string.Empty;
        private string _cFactura = string.Empty;
        private string _cCuenta = string.Empty;
        private string _cNombre = string.Empty;
        /// <summary>
        /// Printed with decimal.ToString, which follows the current culture and keeps the stored
        /// scale: 21.50 prints as "21,50" under a Spanish culture.
        /// </summary>
        private decimal _nPorcenIVA;
        private string _cEjercicio = string.Empty;

        #endregion Variables

        #region Propiedades

        /// <summary>
        /// Nivel de validación (Error, Warning, Ok)
        /// </summary>
        public TipoValidacion _TipoValidacion
        {
            get
            {
                return _oTipoValidacion;
            }
            set
            {
                // Any level can be set; the texts built by the constructor don't depend on it.
                _oTipoValidacion = value;
            }
        }
        /// <summary>
        /// Descripción del error/incidencia
        /// </summary>
        public string _Descripcion
        {
            get
            {
                return _cDescripcion;
            }
            set
            {
                _cDescripcion = value;
            }
        }
        /// <summary>
        /// Datos adicionales sobre la descripción (explicación de parámetros, sugerencia, etc)
        /// </summary>
        public string _ParametrosAdicionales
        {
            get
            {
                return _cParametrosAdicionales;
            }
            set
            {
                _cParametrosAdicionales = value;
            }
        }
        /// <summary>
        /// Tipo de incidencia
        /// </summary>
        public TipoIncidenciaModelo _TipoIncidencia
        {
            get
            {
                return _oTipoIncidencia;
            }
            // Changing the incidence type here does not rebuild _Descripcion or
            // _ParametrosAdicionales; they are built only in the constructor.
            set
            {
                _oTipoIncidencia = value;
            }
        }
        /// <summary>
        /// Número asiento
        /// </summary>
        public int _Asiento
        {
            get
            {
                return _nAsiento;
            }
            set
            {
                _nAsiento = value;
            }
        }
        /// <summary>
        /// Fecha del asiento
        /// </summary>
        public DateTime _FechaAsiento
        {
            get
            {
                return _dFechaAsiento;
            }
            set
            {
                _dFechaAsiento = value;
            }
        }
        /// <summary>
        /// Empresa
        /// </summary>
        public string _Empresa
        {
            get { return _cEmpresa; }
            set { _cEmpresa = value; }
        }
        /// <summary>
        /// Factura
        /// </summary>
        public string _Factura
        {
            get { return _cFactura; }
            // Messages already built keep the invoice number they were made with; setting a new
            // one doesn't update them.
            set { _cFactura = value; }
        }
        /// <summary>
        /// Cuenta
        /// </summary>
        public string _Cuenta
        {
            get { return _cCuenta; }
            set { _cCuenta = value; }
        }
        /// <summary>
        /// Nombre
        /// </summary>
        public string _Nombre
        {
            get { return _cNombre; }
            set { _cNombre = value; }
        }
        /// <summary>
        /// Nif
        /// </summary>
        public string _Nif
        {
            get { return _cNif; }
            set { _cNif = value; }
        }
        /// <summary>
        /// IVA
        /// </summary>
        public decimal _PorcenIVA
        {
            get { return _nPorcenIVA; }
            set { _nPorcenIVA = value; }
        }
        /// <summary>
        /// Ejercicio
        /// </summary>
        public string _Ejercicio
        {
            get { return _cEjercicio; }
            set { _cEjercicio = value; }
        }

        #endregion Propiedades

        #region Constructores

        /// <summary>
        /// Constructor por defecto
        /// </summary>
        public ValidacionRegistro() { }

        /// <summary>
        /// Constructor con parámetros
        /// </summary>
        /// <param name="toTipoValidacion">Tipo de validación (los diferentes niveles de gravedad de la informacion debajo Ok)</param>
        /// <param name="toTipoIncidenciaModelo">Tipo de incidencia ocurrida (sugerencia, error, otra incidencia...)</param>
        /// <param name="toRegistroFiscal">Registro fiscal al que se refiere la incidencia</param>
        public ValidacionRegistro(TipoValidacion toTipoValidacion, TipoIncidenciaModelo toTipoIncidenciaModelo, IRegistroFiscal toRegistroFiscal)
        {
            _oTipoValidacion = toTipoValidacion;
            _oTipoIncidencia = toTipoIncidenciaModelo;

            // The record must be a non-null RegistroFiscal: another IRegistroFiscal type fails the
            // cast with InvalidCastException, and null passes the cast but fails on the next line.
            RegistroFiscal loRegistroFiscal = (RegistroFiscal)toRegistroFiscal;

            _cEmpresa = toRegistroFiscal._Empresa;
            _nAsiento = loRegistroFiscal._Asiento;
            _cFactura = toRegistroFiscal._Factura;
            _cCuenta = loRegistroFiscal._Cuenta;
            _nPorcenIVA = toRegistroFiscal._PorcenIVA;
            _cEjercicio = loRegistroFiscal._Ejercicio;

            // Must run after the fields are copied, since the messages embed the invoice, account
            // and percentage; run earlier they would show an empty invoice and 0 %.
            Incidencia();
        }

        #endregion Constructores

        #region Métodos

        private void Incidencia()
        {
            // The VAT step runs first and the retention step only if it left the description
            // blank. Example: Nif has no case in the VAT switch, so _cDescripcion stays empty and
            // the retention step writes the NIF message. A type handled by neither switch leaves
            // both texts empty.
            IncidenciaIVA();
            if (string.IsNullOrWhiteSpace(_cDescripcion))
            {
                IncidenciaRetencion();
            }
        }

        private bool IncidenciaRetencion()
        {
            bool lbOk = true;

            // Handles only the three retention types; any other type leaves the texts as the VAT
            // step left them.
            switch (_oTipoIncidencia)
            {
                case TipoIncidenciaModelo.Nif:
                    // Embeds the account as stored, while the invoice messages trim the invoice
                    // number.
                    _cDescripcion = "La cuenta  " + _cCuenta + " no tiene informado NIF.";
                    // Environment.NewLine splits the guidance into two lines: the consequence and
                    // what to change.
                    _cParametrosAdicionales = "Existen retenciones repercutidas cuya cuenta contable asociada no tiene informado NIF. Estas retenciones no se incluirán en el modelo." + Environment.NewLine + "Si desea incorporarlas al modelo deberá deberá informar NIF en las cuentas contables correspondientes.";
                    break;
                case TipoIncidenciaModelo.RetencionCompraSobreTotalFactura:
                    // Trim needs a non-null invoice; a record whose _Factura is null makes this
                    // and every invoice message throw NullReferenceException.
                    _cDescripcion = "La factura " + _cFactura.Trim() + " tiene retenciones sobre total factura.";
                    _cParametrosAdicionales = "Existen retenciones repercutidas cuyo cálculo se ha realizado sobre total factura. Estas retenciones no se incluirán en el modelo. Si desea incorporarlas al modelo deberá modificar el tipo de cálculo de la retención en el mantenimiento de la cuenta contable asociada a la retención y modificar el asiento.";
                    break;
                case TipoIncidenciaModelo.RetencionVentaSobreTotalFactura:
                    _cDescripcion = "La factura " + _cFactura.Trim() + " tiene retenciones sobre total factura.";
                    _cParametrosAdicionales = "Existen retenciones de facturas de venta con el tipo de retención sobre el total de la factura. Estas retenciones no se incluirán en el modelo. Si desea incorporarlas al modelo deberá modificar el tipo de cálculo de la retención en el mantenimiento del cliente de la factura y repetir la factura.";
                    break;
            }

            return lbOk;
        }

        private bool IncidenciaIVA()
        {
            bool lbOk = true;

            // Covers eight VAT incidence types; each sets a one-line description naming the
            // invoice and a general explanation.
            switch (_oTipoIncidencia)
            {
                case TipoIncidenciaModelo.CompensacionREAGyPPorcentaje1:
                    // With _cFactura " F7 " the text reads "La factura F7 tiene registros de
                    // compensación de REAGP con un % de IGIC diferente al 1 %."
                    _cDescripcion = "La factura " + _cFactura.Trim() + " tiene registros de compensación de REAGP con un % de " + _cIVA + " diferente al 1 %.";
                    // This explanation and the next end with a line break, unlike the others.
                    _cParametrosAdicionales = "Existen registros de compensación régimen especial de agricultura, ganadería y pesca con un % de " + _cIVA + " diferente al 1 %." + Environment.NewLine;
                    break;
                case TipoIncidenciaModelo.OperacionesBienesInversionArt25:
                    _cDescripcion = "La factura " + _cFactura.Trim() + " no es una operación interior de bienes de inversión exentas por artículo 25.";
                    _cParametrosAdicionales = "Existen registros de operaciones interiores de bienes de inversión exentas por artículo 25 que no son operaciones interiores de bienes de inversión exentas por artículo 25." + Environment.NewLine;
                    break;
                case TipoIncidenciaModelo.TipoImpositivoExentoExportaciones:
                    _cDescripcion = "Factura " + _cFactura.Trim() + " de exportación con un % de " + _cIVA + " diferente al 0 %.";
                    _cParametrosAdicionales = "Existen exportaciones con un % de " + _cIVA + " diferente al 0 %.";
                    break;
                case TipoIncidenciaModelo.TipoImpositivoVigente:
                    // With _nPorcenIVA 4 and invoice "F12", the text is "La factura F12 tiene
                    // gravamen no vigente del 4 %."
                    _cDescripcion = "La factura " + _cFactura.Trim() + " tiene gravamen no vigente del " + _nPorcenIVA.ToString() + " %.";
                    _cParametrosAdicionales = "Existen facturas con un gravamen no vigente del " + _nPorcenIVA.ToString() + " %. Estas facturas no se tendrán en cuenta en la generación del modelo.";
                    break;
                case TipoIncidenciaModelo.TipoImpositivoExentoOperacionesInteriorExentasArt25:
                    _cDescripcion = "La factura " + _cFactura.Trim() + " no es una operación interior exenta Art25.";
                    _cParametrosAdicionales = "Existen registros de operaciones interiores exentas Art25 que no son operaciones exentas Art25.";
                    break;
                case TipoIncidenciaModelo.TipoImpositivoExentoOperacionesAreasExentas:
                    _cDescripcion = "La factura " + _cFactura.Trim() + " no es una operación de areas exentas.";
                    _cParametrosAdicionales = "Existen registros de operaciones de areas exentas que no son opereraciones de areas exentas.";
                    break;
                case TipoIncidenciaModelo.TipoImpositivoExentoOperacionesExentasZEC:
                    _cDescripcion = "La factura " + _cFactura.Trim() + " no es una operación de areas exentas ZEC.";
                    _cParametrosAdicionales = "Existen registros de operaciones exentas ZEC que no son operaciones exentas ZEC.";
                    break;
                case TipoIncidenciaModelo.TipoImpositivoExentoOperacionesExentasDerechoDeduccion:
                    _cDescripcion = "La factura " + _cFactura.Trim() + " no es una operación exenta con derechoa a deducción.";
                    _cParametrosAdicionales = "Existen registros de operaciones exentas con de derecho a deducción que no son opereraciones exentas con derecho a deducción.";
                    break;
            }

            return lbOk;
        }

        #endregion Métodos
    }
}
