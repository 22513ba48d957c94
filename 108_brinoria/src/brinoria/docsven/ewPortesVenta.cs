/*
 * Holds the shipping-charge state for a sales document, and implements IPortes as part of a
 * partial class: a dynamic reference to the parent document, flags, distances and a charges table.
 * Some property setters keep related fields in step.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using brinoria.interficies;

namespace brinoria.docsven
{
    public partial class ewPortesVenta : IPortes
    {
        private dynamic _oDocVentaRef = null;
        private bool _lIva_Incluido = false;
        private bool _lManual = false;
        private DataTable _dtPortes;
        private bool _lSaveRecalcularPortes = false;
        private decimal _nGastosNF = 0;
        private decimal _nKmDestino = 0;
        private decimal _nKmFrontera = 0;
        private bool _lTriangular = false;
        private Dictionary<string, object> _dicLineaCopia = new Dictionary<string, object>();
        public bool _Error = false;
        private bool _lCambioCuenta = false;
        public string _TablaPortes
        {
            get { return _cTablaPortes; }
            set
            {
                _cTablaPortes = value;
                // A table named "portes" (ignoring case and surrounding spaces) is numbered by the
                // "albaran" column, and any other name uses "numero".
                if (_cTablaPortes.Trim().ToLower() == "portes")
                    _cTablaCampoNumero = "albaran";
                else
                    _cTablaCampoNumero = "numero";

            }
        }

        /// <summary>
        /// Falls back to "gestion" while no parent document is attached.
        /// </summary>
        private string EjercicioDB { get { return _oDocVentaRef != null ? _oDocVentaRef._EjercicioDB : "gestion"; } }

        public string _Empresa { get { return _cEmpresa; } set { _cEmpresa = value; } }
        public string _Numero { get { return _cNumero; } set { _cNumero = value; } }
        public string _Letra { get { return _cLetra; } set { _cLetra = value; } }
        public string _Cliente { get { return _cCliente; } set { 
                // The VAT type is recomputed only for a different, non-blank client. The field is
                // assigned afterwards, so a blank value is still stored.
                if(value != _cCliente && !string.IsNullOrWhiteSpace(value))
                {
                    _cTipo_Iva = Iva_Portes(value);
                }
                _cCliente = value; } }
    }

}
