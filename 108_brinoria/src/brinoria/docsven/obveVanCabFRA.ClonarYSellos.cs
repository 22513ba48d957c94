/*
 * Extends the point-of-sale sales header with invoice behaviour: cloning copies invoice fields
 * from another header, loading fills header fields from a DataRow, and seal display toggles
 * overlay controls on the invoice form. Cloning and seal display both defer to the base first and
 * then apply the invoice-specific parts. Seals are touched only when the referenced document is
 * linked to a form.
 */
using brinoria.@global;
using brinoria.objetos.UserControls;
using System;
using System.Data;

namespace brinoria.docsven
{
    public partial class obveVanCabFRA : docventatpv.obveVanCabTPV
    {
        public string _SIIFraMod
        {
            // Returns the stored code as it is; only the setter normalises it.
            get => _cSIIFraMod;
            set
            {
                // A null value is stored as the blank of an invoice issued under its own
                // number.
                if (string.IsNullOrEmpty(value))
                    value = TiposSIIFra.Original;
                _cSIIFraMod = value;
            }
        }

        /// <summary>
        /// The argument must be an obveVanCabFRA, or the cast throws InvalidCastException.
        /// </summary>
        public override void _Clonar(object toCabecera)
        {
            var loCabFactura = (obveVanCabFRA)toCabecera;
            // The base copy runs first, so the invoice fields set below overwrite whatever it set.
            base._Clonar(loCabFactura);
            _lFacturaDirecta = loCabFactura._FacturaDirecta;
            _dFechaFac = loCabFactura._FechaFac;
            // Reads through the getter and writes the field, so the source value is copied without
            // going through the setter.
            _cSIIFraMod = loCabFactura._SIIFraMod;
            _cReferencia = loCabFactura._Referencia;
        }
        protected internal override bool _Load_Cab_TPV(DataRow tdrCab)
        {
            // A DBNull in a boolean, numeric or date column throws here, so the row must be fully
            // populated.
            _lFacturable = Convert.ToBoolean(tdrCab["facturable"]);
            _nCoste = Convert.ToDecimal(tdrCab["coste_cab"]);
            _nPuntos = Convert.ToDecimal(tdrCab["puntos_cab"]);
            _nCot_punt = Convert.ToDecimal(tdrCab["cot_punt"]);
            _nBanc_Cli = Convert.ToInt32(tdrCab["banc_cli"]);
            _lRecc = Convert.ToBoolean(tdrCab["recc"]);
            _cMandato = Convert.ToString(tdrCab["mandato"]);
            _lImprimir_Albaran = Convert.ToBoolean(tdrCab["Imprimir_Albaran"]);
            // Writes to the referenced document's footer, not to this header.
            _oDocVentaRef._Pie._RecEquiv = Convert.ToBoolean(tdrCab["recequiv"]);
            _cDescFac = Convert.ToString(tdrCab["descfac"]);
            _nTpcRetNoFi = Convert.ToDecimal(tdrCab["tpcretnofi"]);
            _cCaja = Convert.ToString(tdrCab["caja"]);
            _nTipo_Doc = Convert.ToInt32(tdrCab["tipo_doc"]);
            _nArqueo = Convert.ToInt32(tdrCab["arqueo"]);
            _cTarifa = Convert.ToString(tdrCab["tarifa"]);
            _nImpAparcad = Convert.ToInt32(tdrCab["impaparcad"]);
            _Aparcado = Convert.ToBoolean(tdrCab["aparcado"]);
            _Reservar = Convert.ToBoolean(tdrCab["reservar"]);
            _lImprimir_Tiquet = Convert.ToBoolean(tdrCab["Imprimir_Tiquet"]);
            _cEjercicio = Convert.ToString(tdrCab["ejercicio"]);
            _dtHora = Convert.ToDateTime(tdrCab["hora"]);
            _lGirosMesesCompletos = Convert.ToBoolean(tdrCab["girmescomp"]);
            _cTFactura = Convert.ToString(tdrCab["tfactura"]);
            // Returns true whenever every conversion succeeds; a failure throws instead.
            return true;
        }
        protected internal override void _Mostrar_Sellos()
        {
            base._Mostrar_Sellos();

            if (_oDocVentaRef._LinkForm)
            {
                // The "accounted" seal shows when an invoice number holds visible text; for
                // example "   " hides it.
                _Mostrar_Sellos(@global._TipoSello.Contabilizada, !string.IsNullOrWhiteSpace(_cFactura));
                _Mostrar_Sellos(@global._TipoSello.TraspEjer, _TraspasadoEjercicio);
            }
        }

        protected internal override void _Mostrar_Sellos(@global._TipoSello teSello, bool tlActivo)
        {
            // With no linked form, or a form of another type, nothing happens, not even the base
            // handling for other seals.
            if (_oDocVentaRef._LinkForm && (_oDocVentaRef._oForm is docsven.Forms.frmDocVentaFra))
            {
                switch (teSello)
                {
                    case @global._TipoSello.Contabilizada:
                        // The seals are loaded on first use, so the Visible assignment below has a
                        // control.
                        if (_loSelloContabilizada == null)
                            _Cargar_Sellos(false);
                        _loSelloContabilizada.Visible = tlActivo;
                        break;
                    // Any other seal type not listed above is handled by the base
                    // implementation.
                    default:
                        base._Mostrar_Sellos(teSello, tlActivo);
                        break;
                }
            }
        }
    }
}
