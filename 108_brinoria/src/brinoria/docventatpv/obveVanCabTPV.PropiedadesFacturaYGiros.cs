/*
 * Holds the header properties of a sales document. Most setters report to the owning document
 * whether the value changed, and the related data is loaded the first time it is read. Changing
 * the payment method rebuilds the drafts for document types other than 1. When the document is
 * editable, it also takes the financing surcharge from the payment-method table. Single-currency
 * documents without a mandate get one after the base currency validation.
 */
using System;
using System.ComponentModel;
using brinoria.ewbase.Clases;
using brinoria.interficies;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using static brinoria.docsven.Docsven;
using brinoria.docsven;
using Newtonsoft.Json.Linq;
using Sage.DriveManagement.Interfaces;
using brinoria.ewbase;
using CallaBex.SII.Interfaces;

namespace brinoria.docventatpv {
	/// <summary>
    /// obveVanCabTPV
	/// </summary>
    /// <remarks>
    /// Gestion de Documento de Venta - Cabecera
    /// </remarks>
	public partial class obveVanCabTPV : obveVanCab, IMarcaFacturable {


        #region Propiedades


        /// <summary>
        /// _GirosMesesCompletos  :  Giros aplicados a los periodos derivados al importe
        /// </summary>
        /// <remarks>De uso en facturas que necesiten ser generadas por meses completos</remarks>
        public bool _GirosMesesCompletos {
            get { return _lGirosMesesCompletos; }
            // The comparison is made before the assignment, because once the field is overwritten
            // the change can no longer be detected.
            set { _oDocVentaRef._Control_Modificado((_lGirosMesesCompletos != value)); _lGirosMesesCompletos = value; }
        }


        /// <summary>
        /// _FormaPago  :  EN REDEFINICION PARA PODER REGULARIZAR RECIBO UNICO
        /// </summary>
        public override string _FormaPago {
            get {
                return base._FormaPago;
            }
            set {

                // The previous method is kept so it can be passed to _CambiarGirosDocumento. The
                // check compares the value read back from the base property, so a set that leaves
                // the stored value unchanged triggers nothing.
                string cFormaPagoAntes = base._FormaPago;
                base._FormaPago = value;
                if (cFormaPagoAntes != base._FormaPago) {
                    if (_Tipo_Doc != 1)
                    {
                        _CambiarGirosDocumento(cFormaPagoAntes);

                        if (!_oDocVentaRef._Solo_Lectura)
                        {
                            // Reads rec_finan for the fpag row whose codigo equals the new method.
                            // A result of zero leaves the current surcharge in the footer
                            // untouched.
                            decimal nRecFinan = Convert.ToDecimal(brinoria.db.DB.SQLValor("fpag","codigo", value, "rec_finan", "GESTION"));
                            if (nRecFinan != 0) { _oDocVentaRef._Pie._RecFinan = nRecFinan; }
                        }
                    }

                    // Runs on every real change, including type 1 documents that skip the draft
                    // recalculation.
                    _Banc_Cli = _Bancli_99(_oCliente, _FormaPago);
                }
            }
        }


        /// <summary>
		/// _DescFac    :  Descripción de las Facturas
        /// </summary>
        public string _DescFac {
            get { return _cDescFac; }
            // Values are compared after trimming, so whitespace-only edits do not mark the
            // document modified, but the untrimmed value is still stored.
            set { _oDocVentaRef._Control_Modificado(_cDescFac.Trim() != value.Trim()); _cDescFac = value; }
        }


        /// <summary>
        /// _Certific : Numero Certificacion
        /// </summary>
        public int _Certific {
            get { return _nCertific; }
        }


        /// <summary>
        /// _CertifObra  :  Certificaciones de Obra
        /// </summary>
        public CertifObra _CertifObra
        {
            get
            {
                // Builds and loads the certification only once, and only for a positive number.
                // With 0 it returns whatever was last set, possibly null.
                if (_Certific > 0 && _oCertifObra == null)
                {
                    _oCertifObra       = new CertifObra();

                    _oCertifObra._Empresa = _oDocVentaRef._Empresa;
                    _oCertifObra._Presuven = _Presup;
                    _oCertifObra._Letra   = _oDocVentaRef._Letra;
                    _oCertifObra._Obra    = _Obra;
                    // The number is right-aligned to a width of 10, so 42 becomes eight spaces
                    // followed by "42".
                    _oCertifObra._Numero  = Convert.ToString(_Certific).Trim().PadLeft(10);
                    _oCertifObra._Load();
                }
                return _oCertifObra;
            }
            set { _oCertifObra = value; }
        }


        /// <summary>
        /// _Presup  : Numero de Presupuesto de venta asociado a el documento.
        /// </summary>
        public string _Presup { get { return _cPresup; } }


        /// <summary>
        ///  _TFactura  :  Factura resumen en Tarifas
        /// </summary>
        public string _TFactura { get { return _cTFactura; } set { _cTFactura = value; } }
        /// <summary>
        /// True only for "TFAC" plus exactly four digits after trimming: " TFAC0012 " matches,
        /// while "TFAC12" and null do not.
        /// </summary>
        public bool _EsDocumentoTFAC { get { return Regex.IsMatch(_TFactura?.Trim() ?? string.Empty, @"^TFAC[0-9]{4}$"); } }

        [Obsolete("Propiedad obsoleta a partir de 1 de Octubre 2023, a raiz de las adaptaciones realizadas para poder aplicar % de reparto del importe de la factura entre los diferentes giros, permitiendo aplicar una distribución no proporcional entre los diferentes giros contrariamente a como hacía hasta ahora. Utilice en su lugar la propiedad _GirosPrc")]
        public BindingList<int> _Giros
        {
            get
            {
                if (_blGiros == null)
                {
                    _blGiros = new BindingList<int>();
                }
                // While the list is empty and the document has a number, every read calls
                // _Load_Giros again. A saved document with no drafts therefore reloads on each
                // access.
                if (!String.IsNullOrWhiteSpace(_oDocVentaRef._Numero) && (_blGiros == null || (_blGiros != null && _blGiros.Count == 0)))
                {
                    _Load_Giros();
                }

                return _blGiros;
            }
        }

        public BindingList<LineaGiro> _GirosPrc
        {
            get
            {
                if (_blGirosPrc == null)
                {
                    _blGirosPrc = new BindingList<LineaGiro>();
                }
                // Shares _Load_Giros with _Giros, so the same reload-while-empty rule applies to
                // the percentage list.
                if (!String.IsNullOrWhiteSpace(_oDocVentaRef._Numero) && (_blGirosPrc == null || (_blGirosPrc != null && _blGirosPrc.Count == 0)))
                {
                    _Load_Giros();
                }

                return _blGirosPrc;
            }
        }

        #endregion

        #region Overrides


        protected override void _ValidacionesDivisa() {

            base._ValidacionesDivisa();

            if (!_Multidivisa && String.IsNullOrWhiteSpace(_Mandato)) { _AsignarMandato(); }

            return;
        }

        #endregion
    }
}
