/*
 * Represents a miscellaneous payment as a cash movement that is shown in its own form, printed,
 * and used as Sage Reports data. Its accounting entry number is the first non-blank entry among
 * the detail lines. Printing happens only when such an entry exists. Loading a collected movement
 * recovers the bridge account from the debit side of its listed entry. Report rows keep only
 * detail lines whose entry equals the cached _cAsi, which the _Asi getter refreshes. Reading _Asi,
 * as _Print does, must therefore come before building report data, or only lines with an empty
 * entry will match.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using brinoria.ewbase;
using brinoria.interficies;
using brinoria.@global;
using brinoria.tpv.Forms;

using brinoria.contabilidad;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.tpv.Clases
{
    public class PagosVarios : MovCaja, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider
    {
        private DocPrintTPVPagosVarios _oDocPrintTPV;
        private String _cAsi = "";

        /// <summary>
        /// Each read clears the cache and scans every line, keeping the first non-blank entry.
        /// Lines with "", "120" and "121" give "120". An empty list gives "".
        /// </summary>
        public String _Asi {
            get
            {
                _cAsi = "";
                foreach (MovCajaLinea loDetalleMov in _lisDetalleMov)
                {
                    if (String.IsNullOrWhiteSpace(_cAsi))
                        _cAsi = loDetalleMov._Asi;
                }
                return _cAsi;
            }
        }

        public PagosVarios()
        {
            this._Tipo = TipoCobro.PagosVarios;
            this._ManteAdic = "PAGOSVARIOS";
        }

        public override bool _Show()
        {
            // Opens the payments form modally, bound to this instance, and always returns true.
            new frmPagosVarios { _PagosVarios = this }._ShowDialog();
            return true;
        }

        public override bool _Load()
        {
            var lbLoaded = base._Load();
            // The bridge account is looked up only when the base load succeeded, the movement is
            // marked as collected, and it has a listing entry.
            if (lbLoaded && _Cobrado && !String.IsNullOrWhiteSpace(_Asi_Listado))
            {
                var loAsientos = new brinoria.contabilidad.Asientos(_Asi_Listado, eTipoOrigenAsiento.Defecto);
                // Takes the account of the first entry line with a non-zero debit. A null or empty
                // result leaves _CuentaPuentePago unchanged.
                var lcCuenta = loAsientos._Lineas.Where(loLinea => loLinea._Debe != Decimal.Zero).Select(loLinea => loLinea._Cuenta).FirstOrDefault();
                if (!String.IsNullOrEmpty(lcCuenta))
                    _CuentaPuentePago = lcCuenta;
            }

            return lbLoaded;
        }

        public override void _Print()
        {
            _Addons_Print(TipoExecute.Before);
            // With no entry number among the lines, nothing is printed, but both add-on hooks
            // still run.
            if (!String.IsNullOrWhiteSpace(_Asi))
                _DocPrint._Print();
            _Addons_Print(TipoExecute.After);
        }

        /// <summary>
        /// Created lazily with the company's configured number of receipt copies. The setter keeps
        /// only values of the matching print type.
        /// </summary>
        public IDocPrint _DocPrint
        {
            get
            {
                if (_oDocPrintTPV == null)
                {
                    _oDocPrintTPV = new DocPrintTPVPagosVarios(this);
                    _oDocPrintTPV._Numero_Copias = EW_GLOBAL._Empresa._ConfigTPV._NumImpresionComprobantes;
                }
                return _oDocPrintTPV;
            }
            set
            {
                if (value is DocPrintTPVPagosVarios)
                    _oDocPrintTPV = (DocPrintTPVPagosVarios)value;
            }
        }

        string IDocumentoImprimible._Fecha {
            get
            {
                return _Fecha.ToString(EW_GLOBAL._CustomFormatDate);
            }
        }

        string IDocumentoImprimible._Nombre
        {
            get
            {
                return "PAGOVAR";
            }
        }

        /// <summary>
        /// The report base "IPAGOVAR" differs from the printable name "PAGOVAR". Assignments are
        /// ignored.
        /// </summary>
        public string _ReportBase { get { return "IPAGOVAR"; } set { } }

        public string _ReportTitlePreview { get {return _Nombre;} set { } }

        public bool _Show_Print(int tnAbrirEn = 1)
        {
            return true;
        }

        #region ISageReportsFilterProvider Members
        public Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            var lcVariables = empresa.Empresa._NewEmpresa(_Empresa)?._Obtener_Filtros_SageReports();

            return lcVariables;
        }
        #endregion ISageReportsFilterProvider Members

        #region ISageReportsDataProvider Members
        public DataTable _Obtener_Datos_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            DataTable loTablaDatos = new DataTable();

            ewMascara loMascaraGenerica = new ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal)));
            loTablaDatos.Columns.Add("FECHA");
            loTablaDatos.Columns.Add("OPERARIO");
            loTablaDatos.Columns.Add("NOMBRE_OPERARIO");
            loTablaDatos.Columns.Add("CAJA");
            loTablaDatos.Columns.Add("NOMBRE_CAJA");
            loTablaDatos.Columns.Add("IMPORTE");
            loTablaDatos.Columns.Add("CONCEPTO");
            loTablaDatos.Columns.Add("PROVEEDOR");
            loTablaDatos.Columns.Add("FORMAPAGO");
            loTablaDatos.Columns.Add("NOMBRE_FORMAPAGO");

            // Only IMPORTE gets a mask: the generic grand-total mask, not one taken from the
            // currency.
            loTablaDatos.Columns["IMPORTE"].ExtendedProperties.Add("Mascara", loMascaraGenerica._Mascara_Net);

            var lvDescCaja = brinoria.db.DB.SQLValor("CAJAS", "CODIGO", _Caja.Trim(), "NOMBRE", "TPV").ToString();
            // Filters on the _cAsi field rather than the property, so the result depends on the
            // last read of _Asi.
            foreach (var loMov in _lisDetalleMov.Where(loMov => loMov._Asi == _cAsi))
            {
                DataRow loRow = loTablaDatos.NewRow();
                loRow["FECHA"] = _Fecha.ToString(EW_GLOBAL._CustomFormatDate);
                loRow["OPERARIO"] = _Operario;
                if (_oOperario == null)
                    _oOperario = new Operario(_Operario);
                loRow["NOMBRE_OPERARIO"] = _oOperario._Nombre;
                loRow["CAJA"] = _Caja;
                loRow["NOMBRE_CAJA"] = lvDescCaja;
                // Negative amounts are stored as positive values. For example, -40 becomes 40.
                loRow["IMPORTE"] = (loMov._Importe < 0) ? loMov._Importe * -1 : loMov._Importe;
                loRow["CONCEPTO"] = _Concepto;
                // With _Torbetro, each row shows the movement's ERP account. Otherwise every row shows
                // the bridge account loaded in _Load.
                loRow["PROVEEDOR"] = _Torbetro ? loMov._CuentaERP : _CuentaPuentePago;
                loRow["FORMAPAGO"] = loMov._Forma_Cob;
                loRow["NOMBRE_FORMAPAGO"] = loMov._Forma_Cob_Nombre;
                loTablaDatos.Rows.Add(loRow);
            }
            return loTablaDatos;
        }

        #endregion ISageReportsDataProvider Members
    }
}
