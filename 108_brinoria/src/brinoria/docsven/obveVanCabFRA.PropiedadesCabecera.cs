/*
 * Adapts the point-of-sale sales header for invoices by overriding its header properties. The
 * parked, reserve and invoiceable flags read the base value, and writes to them are ignored.
 * Observations are read through ObservacionesFactura, and on a direct invoice they are written to
 * the delivery note the document references. Warehouse, exchange rate, operator, route, seller,
 * channel and work-site writes go through _PuedoModificarValor only when the value really changes.
 * The accounting data access object is created on first use and then reused.
 */
using brinoria.ewbase.DataAccess.Interfaz;
using brinoria.docventatpv;

namespace brinoria.docsven
{
    public partial class obveVanCabFRA : obveVanCabTPV
    {
        public override bool _Aparcado
        {
            get { return base._Aparcado; }
            // Empty setter: the assignment is discarded, so this flag only reflects the base
            // value.
            set { }
        }

        public override bool _Reservar
        {
            get { return base._Reservar; }
            set { }
        }

        public override bool _Facturable
        {
            get { return base._Facturable; }
            set { }
        }

        /// <summary>
        /// Exposes _lFacturaDirecta read-only; it decides where observation writes go.
        /// </summary>
        public bool _FacturaDirecta => _lFacturaDirecta;

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public bool _DiferenteFechaOperacion
        {
            get { return _lDiferenteFechaOperacion; }
            set { _lDiferenteFechaOperacion = value; }
        }

        public override string _Observacio
        {
            get
            {
                return ObservacionesFactura();
            }
            set
            {
                // When the invoice is not direct, nothing is written at all.
                if (_FacturaDirecta)
                {
                    // The key joins letter and number, for example letter "A" and number "12" give
                    // "A12", matching the keys of _dicAlbaranes.
                    string _cNumero = (string)(_oDocVentaRef._LetraAlb + _oDocVentaRef._NumeroAlb);
                    if (!string.IsNullOrWhiteSpace(_oDocVentaRef._NumeroAlb) && _oDocVentaRef._dicAlbaranes.ContainsKey(_cNumero))
                    {
                        // Stores the text on the referenced delivery note's header instead of this
                        // invoice; the early return keeps it off this header.
                        _oDocVentaRef._dicAlbaranes[_cNumero]._Cabecera._Observacio = value;
                        return;
                    }
                    base._Observacio = value;
                }
            }
        }

        public override string _Almacen
        {
            get { return base._Almacen; }
            set
            {
                // The comparison ignores surrounding spaces, so "W1 " over "W1" skips the
                // permission check and is simply assigned.
                if (base._Almacen.Trim() != value.Trim() && !_PuedoModificarValor(CampsDocVentaCab.Almacen, true)) return;
                base._Almacen = value;
            }
        }

        public override decimal _Cambio
        {
            get { return base._Cambio; }
            set
            {
                // Decimal equality ignores scale, so 1.50 over 1.5 counts as unchanged and needs
                // no permission.
                if (base._Cambio != value && !_PuedoModificarValor(CampsDocVentaCab.Cambio, true)) return;
                base._Cambio = value;
            }
        }

        public override string _Operario
        {
            get { return base._Operario; }
            set
            {
                if (base._Operario.Trim() != value.Trim() && !_PuedoModificarValor(CampsDocVentaCab.Operario, true)) return;
                base._Operario = value;
            }
        }

        public override string _Ruta
        {
            get { return base._Ruta; }
            set
            {
                if (base._Ruta.Trim() != value.Trim() && !_PuedoModificarValor(CampsDocVentaCab.Ruta, true)) return;
                base._Ruta = value;
            }
        }

        public override string _Vendedor
        {
            get { return base._Vendedor; }
            set
            {
                if (base._Vendedor.Trim() != value.Trim() && !_PuedoModificarValor(CampsDocVentaCab.Vendedor, true)) return;
                base._Vendedor = value;
            }
        }

        public override string _Canal
        {
            get { return base._Canal; }
            set
            {
                if (base._Canal.Trim() != value.Trim() && !_PuedoModificarValor(CampsDocVentaCab.Canal, true)) return;
                base._Canal = value;
            }
        }

        public override string _Obra
        {
            get { return base._Obra; }
            set
            {
                if (base._Obra.Trim() != value.Trim() && !_PuedoModificarValor(CampsDocVentaCab.Obra, true)) return;
                base._Obra = value;
            }
        }

        public IContabilidadDA ContabilidadDA
        {
            get
            {
                // Lazily builds one instance and caches it in contabilidadDA for later calls.
                if (contabilidadDA == null)
                {
                    contabilidadDA = new brinoria.ewbase.DataAccess.Clases.ContabilidadDA();
                }
                return contabilidadDA;
            }
        }
    }
}
