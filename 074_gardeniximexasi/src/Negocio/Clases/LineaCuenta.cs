/*
 * Holds one account record: code, names, tax identifiers, address, currency, tax rates and keys,
 * plan codes, contact data, two tax flags and a validation state. It also carries a DatosCuenta
 * instance created with it. Every property is a plain pass-through with no formatting or checks,
 * and every string field starts as string.Empty.
 */
using System;
using gardenix.imexasi.Negocio.Enums;
using gardenix.imexasi.Negocio.Interficies;

namespace gardenix.imexasi.Negocio.Clases
{
    /// <summary>
    /// Implements ILineaCuenta implicitly through the public properties below.
    /// </summary>
    public class LineaCuenta : ILineaCuenta
    {
        #region Variables
        /// <summary>
        /// Starts at 0 until set.
        /// </summary>
        private Int32 _nLineaFichero;
        private String _cCodigo = string.Empty;
        private String _cNombre = string.Empty;
        /// <summary>
        /// Stored apart from _cCIFNEW; setting _CIF does not update _CIFNEW, and _IDNIF is a third,
        /// integer-typed identifier field.
        /// </summary>
        private String _cCIF = string.Empty;
        private String _cCIFNEW = string.Empty;
        private String _cDireccion = string.Empty;
        private String _cPoblacion = string.Empty;
        private String _cProvincia = string.Empty;
        private String _cPostal = string.Empty;
        private String _cDivisa = string.Empty;
        private String _cTipoIVA = string.Empty;
        private String _cPlan1 = string.Empty;
        private String _cPlan2 = string.Empty;
        /// <summary>
        /// The rates start at 0.0M, so they print as "0.0" until set. No property checks them
        /// against any range or against _TipoIVA or _ClaveIRPF.
        /// </summary>
        private decimal _nPorcenIVA = 0.0M;
        private decimal _nPorcenRec = 0.0M;
        private String _cEmail = string.Empty;
        private String _cNombreLargo = string.Empty;
        private String _cPais = string.Empty;
        private decimal _nPorcenIRPF = 0.0M;
        private String _cClaveIRPF = string.Empty;
        private String _cDescripcionCuenta = string.Empty;
        /// <summary>
        /// Starts at TipoValidacion.Ok, so a record counts as valid until a caller sets another
        /// value.
        /// </summary>
        private TipoValidacion _eValidacion = TipoValidacion.Ok;
        private string _cCuentaRecargo = string.Empty;
        private string _cFax = string.Empty;
        /// <summary>
        /// These fields have no initializer and start at 0, false and false; nothing here stops
        /// _lSujeCero and _lExento from both being true.
        /// </summary>
        private int _nIDNIF;
        private Boolean _lSujeCero;
        private Boolean _lExento;
        /// <summary>
        /// Created with each LineaCuenta, so its _FicheroCuentas reads true and its _CtaEquivalente
        /// reads empty until changed. It is protected internal with no property, so it is reached
        /// only from the same assembly or from subclasses.
        /// </summary>
        protected internal DatosCuenta _oDatosCuenta = new DatosCuenta();
        #endregion

        #region Accesores
        public Int32 _LineaFichero
        {
            get { return _nLineaFichero; }
            set { _nLineaFichero = value; }
        }

        public String _Codigo
        {
            get { return _cCodigo; }
            set { _cCodigo = value; }
        }

        public String _Nombre
        {
            get { return _cNombre; }
            set { _cNombre = value; }
        }

        /// <summary>
        /// Returned as stored, with no trimming, case change or format check.
        /// </summary>
        public String _CIF
        {
            get { return _cCIF; }
            set { _cCIF = value; }
        }

        public String _Direccion
        {
            get { return _cDireccion; }
            set { _cDireccion = value; }
        }

        public String _Poblacion
        {
            get { return _cPoblacion; }
            set { _cPoblacion = value; }
        }

        public String _Provincia
        {
            get { return _cProvincia; }
            set { _cProvincia = value; }
        }

        public String _CPostal
        {
            get { return _cPostal; }
            set { _cPostal = value; }
        }

        /// <summary>
        /// A plain string, not compared with any currency code list.
        /// </summary>
        public String _Divisa
        {
            get { return _cDivisa; }
            set { _cDivisa = value; }
        }

        public String _TipoIVA
        {
            get { return _cTipoIVA; }
            set { _cTipoIVA = value; }
        }

        public String _Plan1
        {
            get { return _cPlan1; }
            set { _cPlan1 = value; }
        }

        public String _Plan2
        {
            get { return _cPlan2; }
            set { _cPlan2 = value; }
        }

        public decimal _PorcenIVA
        {
            get { return _nPorcenIVA; }
            set { _nPorcenIVA = value; }
        }

        public decimal _PorcenRec
        {
            get { return _nPorcenRec; }
            set { _nPorcenRec = value; }
        }

        public String _Email
        {
            get { return _cEmail; }
            set { _cEmail = value; }
        }

        public String _NombreLargo
        {
            get { return _cNombreLargo; }
            set { _cNombreLargo = value; }
        }

        public String _Pais
        {
            get { return _cPais; }
            set { _cPais = value; }
        }

        public decimal _PorcenIRPF
        {
            get { return _nPorcenIRPF; }
            set { _nPorcenIRPF = value; }
        }

        public String _ClaveIRPF
        {
            get { return _cClaveIRPF; }
            set { _cClaveIRPF = value; }
        }

        public String _DescripcionCuenta
        {
            get { return _cDescripcionCuenta; }
            set { _cDescripcionCuenta = value; }
        }

        public String _CuentaRecargo
        {
            get { return _cCuentaRecargo; }
            set { _cCuentaRecargo = value; }
        }

        public String _Fax
        {
            get { return _cFax; }
            set { _cFax = value; }
        }

        /// <summary>
        /// Keeps only the last value written, so later sets overwrite earlier results.
        /// </summary>
        public TipoValidacion _Validacion
        {
            get { return _eValidacion; }
            set { _eValidacion = value; }
        }

        public int _IDNIF
        {
            get { return _nIDNIF; }
            set { _nIDNIF = value; }
        }

        /// <summary>
        /// Held apart from _CIF; callers choose which one to read.
        /// </summary>
        public String _CIFNEW
        {
            get { return _cCIFNEW; }
            set { _cCIFNEW = value; }
        }

        public Boolean _SujeCero
        {
            get { return _lSujeCero; }
            set { _lSujeCero = value; }
        }

        public Boolean _Exento
        {
            get { return _lExento; }
            set { _lExento = value; }
        }
        #endregion
    }
}
