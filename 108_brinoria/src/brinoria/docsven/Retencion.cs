/*
 * Holds the retention settings of a sales document: whether it applies over the base, its amount,
 * percentage, type, fiscal or non-fiscal kind, and whether any retention exists. Each setting has
 * a plain get/set property. Company settings such as currency, year, decimal places and several
 * flags are read from the global variable store when an instance is created, through field
 * initializers that run before the constructor body. Three string-keyed dictionaries start empty
 * for per-instance lookups of tables and values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using brinoria.@global;

namespace brinoria.docsven
{
    /// <summary>
    /// Clase Retencion en docs-ven - Cálculo de retenciones para documentos de venta
    /// </summary>
    public partial class Retencion : IDisposable
    {
        // Privadas
        private bool _lSobreBase = false;
        private decimal _nImporteRetencion = 0.0m;
        private decimal _nRetencionPorcen = 0.0m;
        private string _cRetencionTipo = "";
        private TipoRetencionVentas _eTipoRetFiscNoFisc = TipoRetencionVentas.Fiscal;
        private bool _lHayRetencion = false;
        /// <summary>
        /// Declared dynamic, so member access on it is resolved only at run time; it starts null.
        /// </summary>
        private dynamic _oDocRef = null;

        /// <summary>
        /// Each initializer queries the global store on construction. A null value becomes an empty
        /// string, 0 or false, and a value that cannot be converted throws, which stops the object
        /// from being created.
        /// </summary>
        private string _lcMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        private string _cAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        private int _lnDecimales = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));
        private bool _lPverde = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_pverde"));
        private bool _lRecivainc = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_recivainc"));
        private bool _lDivisa = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa"));

        /// <summary>
        /// Created empty for each instance, so these caches are never shared between Retencion
        /// objects.
        /// </summary>
        private Dictionary<string, DataTable> _DicRetEmpCli = new Dictionary<string, DataTable>();
        private Dictionary<string, DataTable> _DicRetSoporFact = new Dictionary<string, DataTable>();
        private Dictionary<string, Dictionary<string, object>> _DicIvareperFact = new Dictionary<string, Dictionary<string, object>>();

        #region "Propiedades"
        /// <summary>
        /// DefaultValue only informs designers and serializers; the actual starting value comes
        /// from the field initializer and the constructor.
        /// </summary>
        [DefaultValue(false)]
        public bool _SobreBase {
            get {
                return _lSobreBase;
            }

            set {
                _lSobreBase = value;
            }
        }

        [DefaultValue(0.0d)]
        public decimal _ImporteRetencion {
            get {
                return _nImporteRetencion;
            }

            set {
                _nImporteRetencion = value;
            }
        }

        [DefaultValue(0.0d)]
        public decimal _RetencionPorcen {
            get {
                return _nRetencionPorcen;
            }

            set {
                _nRetencionPorcen = value;
            }
        }

        [DefaultValue("")]
        public string _RetencionTipo {
            get {
                return _cRetencionTipo;
            }

            set {
                _cRetencionTipo = value;
            }
        }

        [DefaultValue(TipoRetencionVentas.Fiscal)]
        public TipoRetencionVentas _TipoRetFiscNoFisc {
            get {
                return _eTipoRetFiscNoFisc;
            }

            set {
                _eTipoRetFiscNoFisc = value;
            }
        }

        [DefaultValue(false)]
        public bool _HayRetencion {
            get {
                return _lHayRetencion;
            }

            set {
                _lHayRetencion = value;
            }
        }

        #endregion

        #region "Constructor"
        /// <summary>
        /// Sets the six state fields to the values their initializers already gave, so a new
        /// instance starts with no retention, a zero amount and percentage, and the fiscal kind.
        /// </summary>
        public Retencion()
        {
            _lSobreBase = false;
            _nImporteRetencion = 0.0m;
            _nRetencionPorcen = 0.0m;
            _cRetencionTipo = "";
            _eTipoRetFiscNoFisc = TipoRetencionVentas.Fiscal;

            _lHayRetencion = false;
        }


        #endregion

        #region IDisposable Support
        private bool disposedValue = false;

        #endregion
    }
}
