/*
 * Bundles six values for one entry: an AsientoFactura type, an imported invoice number, an
 * imported currency, a remark, an equivalent account and an invoice-exists flag. Each value sits
 * behind a get/set property that passes values through with no checks.
 */
using System;
using gardenix.imexasi.Negocio.Enums;

namespace gardenix.imexasi.Negocio.Clases
{
    public class DatosAsiento
    {
        #region Variables
        /// <summary>
        /// Has no initializer, so it holds the enum's zero value until _TipoAsiento is set.
        /// </summary>
        private AsientoFactura _eTipoAsiento;
        /// <summary>
        /// String fields start as string.Empty rather than null, so callers can use string methods
        /// before any set, but the setters still store null if given it.
        /// </summary>
        private string _cNumeroFraImportado = string.Empty;
        private string _cDivisaImportada = string.Empty;
        private string _cObservacion = string.Empty;
        private string _cCtaEquivalente = string.Empty;
        /// <summary>
        /// Starts false.
        /// </summary>
        private Boolean _lExisteFactura;
        #endregion
        #region Acceso
        public AsientoFactura _TipoAsiento
        {
            get { return _eTipoAsiento; }
            set { _eTipoAsiento = value; }
        }

        public string _NumeroFraImportado
        {
            get { return _cNumeroFraImportado; }
            set { _cNumeroFraImportado = value; }
        }

        public string _DivisaImportada
        {
            get { return _cDivisaImportada; }
            set { _cDivisaImportada = value; }
        }

        public string _Observacion
        {
            get { return _cObservacion; }
            set { _cObservacion = value; }
        }

        public string _CtaEquivalente
        {
            get { return _cCtaEquivalente; }
            set { _cCtaEquivalente = value; }
        }

        public Boolean _ExisteFactura
        {
            get { return _lExisteFactura; }
            set { _lExisteFactura = value; }
        }
        #endregion

    }
}
