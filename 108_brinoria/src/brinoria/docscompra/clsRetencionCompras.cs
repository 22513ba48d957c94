/*
 * Holds the withholding state of a purchase document (amount, percentage, type, whether it applies
 * and whether it is computed on the tax base) and looks up withholding settings per company and
 * supplier. The constructor resets that state and reads the digit length from global
 * configuration. The lookup joins TIPO_RET with RET_EMP and caches each result by company and
 * supplier. Repeated calls for the same pair therefore reach the database only once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.global;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docscompra
{
    public partial class clsRetencionCompras : IDisposable
    {
        //Indica que la retencion se realiza sobre la baseimponible, si es false se te calcular sobre el total Documento
        private bool _lSobreBase;

        //Indica si hay retencion a aplicar, segun su base impobline del documento
        bool disposedValue;
        private bool _lHayRetencion;

        [System.ComponentModel.DefaultValue(false)]
        public bool _SobreBase
        {
            get
            {
                return _lSobreBase;
            }
            set
            {
                _lSobreBase = value;
            }
        }

        [System.ComponentModel.DefaultValue(0d)]
        public decimal _ImporteRetencion
        {
            get
            {
                return _nImporteRetencion;
            }
            set
            {
                _nImporteRetencion = value;
            }
        }
        [System.ComponentModel.DefaultValue(0d)]
        public decimal _RetencionPorcen
        {
            get
            {
                return _nRetencionPorcen;
            }
            set
            {
                _nRetencionPorcen = value;
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public String _RetencionTipo
        {
            get
            {
                return _cRetencionTipo;
            }
            set
            {
                _cRetencionTipo = value;
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool _HayRetencion
        {
            get
            {
                return _lHayRetencion;
            }
            set
            {
                _lHayRetencion = value;
            }
        }


        /// <summary>
        /// Read once per instance when it is created; _cAny is compared with _oDocRef._EjercicioDB
        /// to choose the database resource.
        /// </summary>
        private string _lcMonedaEmpresa = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        private string _cAny = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        /// <summary>
        /// This default is always replaced by the constructor with the configured length of
        /// wn_digitos.
        /// </summary>
        private int _lnDigitos = 8;

        /// <summary>
        /// Cache of lookup results keyed as company + "/" + supplier, filled by
        /// _Informacion_RetEmpPro.
        /// </summary>
        Dictionary<String, DataTable> _DicRetEmpPro = new Dictionary<String, DataTable>();
        Dictionary<String, DataTable> _DicRetReperFact = new Dictionary<String, DataTable>();
        Dictionary<String, Dictionary<String, Object>> _DicIvasoporFact = new Dictionary<string, Dictionary<string, Object>>();

        decimal _nImporteRetencion = 0.0M;
        decimal _nRetencionPorcen = 0.0M;
        String _cRetencionTipo = "";

        public clsRetencionCompras()
        {
            _nImporteRetencion = 0.0M;
            _nRetencionPorcen = 0.0M;
            _cRetencionTipo = "";
            _lHayRetencion = false;
            _lSobreBase = false;
            _lnDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
        }

        /// <summary>
        /// Returns the withholding type and mode rows for a company and supplier, querying only on
        /// the first request for that pair.
        /// </summary>
        private DataTable _Informacion_RetEmpPro(String tcEmpresa, String tcProveedor)
        {
            DataTable dt = new DataTable();
            // A blank company or supplier gives a new empty table that is not cached.
            if (String.IsNullOrWhiteSpace(tcEmpresa) || String.IsNullOrWhiteSpace(tcProveedor))
            {
                return dt;
            }
            if (!_DicRetEmpPro.ContainsKey(tcEmpresa + "/" + tcProveedor))
            {
                // With _EjercicioDB "E1" and _cAny "E2" the query uses resource "E1". If
                // _EjercicioDB is blank, "GESTION" or equal to _cAny, it uses "GESTION".
                String lcRecurso = "GESTION";
                if (!string.IsNullOrWhiteSpace(_oDocRef._EjercicioDB) && _oDocRef._EjercicioDB.Trim() != "GESTION" && _oDocRef._EjercicioDB.Trim() != _cAny.Trim())
                {
                    lcRecurso = _oDocRef._EjercicioDB.Trim();
                }

                // RECARGO and TIPO_IVA are constant columns; no matching RET_EMP row yields an
                // empty table.
                DB.SQLExec("SELECT a.RETENCION, b.MODO_RET, " + DB.SQLFalse() + " AS RECARGO, " + DB.SQLString("") + " AS TIPO_IVA FROM " + DB.SQLDatabase(lcRecurso, "TIPO_RET") + " a INNER JOIN " + DB.SQLDatabase(lcRecurso, "RET_EMP")
                    + " b ON a.CODIGO=b.TIPO_RET WHERE b.empresa = " + DB.SQLString(tcEmpresa) + " and  b.cuenta = " + DB.SQLString(tcProveedor) + "", ref dt);
                // Empty results are cached too, so a supplier without withholding is not queried
                // again.
                _DicRetEmpPro.Add(tcEmpresa + "/" + tcProveedor, dt);
            }
            // Every call for the same pair returns the same cached table instance, so changes made
            // by a caller are seen by later callers.
            return _DicRetEmpPro[tcEmpresa + "/" + tcProveedor];
        }
    }
}
