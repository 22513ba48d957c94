/*
 * Models a miscellaneous cash-desk collection (a till movement of type CobrosVarios) that can be
 * shown in its form, loaded, printed and fed to Sage Reports. _Asi finds the accounting entry of
 * the detail lines and also stores it in _cAsi, which the report data method then filters on. So
 * _Asi must be read (for example by _Print) before _Obtener_Datos_SageReports. _Load recovers the
 * bridge account from the posted entry, and the report uses it for the CLIENTE column.
 */
using brinoria.interficies;
using brinoria.tpv.Forms;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.tpv.Clases
{
    public class CobrosVarios : MovCaja, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider
    {
        string _cAsi = "";
        public string _Asi
        {
            get
            {
                // Assigns over blank values until one is not blank. The result is the first line's
                // non-blank _Asi, or the last line's blank value if every line is blank, and ""
                // with no lines.
                _cAsi = "";
                foreach (MovCajaLinea loMov in _lisDetalleMov)
                {
                    if (String.IsNullOrWhiteSpace(_cAsi))
                        _cAsi = loMov._Asi;
                }
                return _cAsi;
            }
        }

        public CobrosVarios()
        {
            // Fixes the movement type and the additional-maintenance key for every instance.
            _Tipo = TipoCobro.CobrosVarios;
            _ManteAdic = "COBROSVARIOS";
        }

        public override Boolean _Show()
        {
            // The form gets this instance and edits it in place. The method returns true however
            // the dialog closes.
            new frmCobrosVarios { _CobrosVarios = this }._ShowDialog();

            return true;
        }

        public override Boolean _Load()
        {
            bool llCargado = base._Load();

            // The bridge account is only recovered for collected movements that have a posted
            // listing entry.
            if (llCargado && _Cobrado && !String.IsNullOrWhiteSpace(_Asi_Listado))
            {
                var oAsiento = new brinoria.contabilidad.Asientos(_Asi_Listado, brinoria.contabilidad.eTipoOrigenAsiento.Defecto);

                // Takes the account of the first entry line with a non-zero credit amount (_Haber)
                // as the income account.
                var _Cuenta_Ingreso = (from loLinea in oAsiento._Lineas
                    where loLinea._Haber != 0
                    select loLinea._Cuenta).FirstOrDefault();

                if (!String.IsNullOrEmpty(_Cuenta_Ingreso))
                {
                    _CuentaPuenteCobro = _Cuenta_Ingreso;
                }
            }

            return llCargado;
        }

        public override void _Print()
        {
            // Addons run before and after in every case, even when nothing is printed.
            _Addons_Print(TipoExecute.Before);

            // With no accounting entry there is nothing to print. The copy count comes from the
            // miscellaneous-collections setting, not the receipts setting that _DocPrint uses.
            if (!String.IsNullOrWhiteSpace(_Asi))
            {
                DocPrintTPVCobrosVarios _Cobros_Varios = new DocPrintTPVCobrosVarios(this) { _Numero_Copias = EW_GLOBAL._Empresa._ConfigTPV._NumImpresionCobrosVarios };

                _Cobros_Varios._Print();
            }

            _Addons_Print(TipoExecute.After);
        }

        private DocPrintTPVCobrosVarios _oDocPrintTPV = null;
        public IDocPrint _DocPrint
        {
            get
            {
                // Built lazily once; the setter ignores documents of any other type.
                if (_oDocPrintTPV == null)
                {
                    _oDocPrintTPV = new DocPrintTPVCobrosVarios(this) { _Numero_Copias = EW_GLOBAL._Empresa._ConfigTPV._NumImpresionComprobantes };
                }
                return _oDocPrintTPV;
            }
            set
            {
                if (value is DocPrintTPVCobrosVarios document)
                {
                    _oDocPrintTPV = document;
                }
            }
        }
        string IDocumentoImprimible._Fecha => _Fecha.ToString(EW_GLOBAL._CustomFormatDate);
        string IDocumentoImprimible._Nombre => "COBRO";

        public string _ReportBase { get => "COBRO"; set{} }

        public string _ReportTitlePreview { get => _Nombre; set {} }

        public bool _Show_Print(int tnAbrirEn)
        {
            // Preview and print through this interface are not supported and always throw.
            throw new NotSupportedException();
        }

        public Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            // Filters come from the movement's company. If no company object is returned, the
            // result is null, and the parameters are ignored.
            var oEmpresa = empresa.Empresa._NewEmpresa(_Empresa);

            return oEmpresa?._Obtener_Filtros_SageReports(null);
        }
        public DataTable _Obtener_Datos_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            DataTable dtbDataTable = new DataTable();
            ewbase.ewMascara oMascaraGen = new ewbase.ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(@global.Diccionarios.KeyDiccionarioMascara.wc_grantotal)));


            dtbDataTable.Columns.Add("FECHA");
            dtbDataTable.Columns.Add("OPERARIO");
            dtbDataTable.Columns.Add("NOMBRE_OPERARIO");
            dtbDataTable.Columns.Add("CAJA");
            dtbDataTable.Columns.Add("NOMBRE_CAJA");
            dtbDataTable.Columns.Add("IMPORTE");
            dtbDataTable.Columns.Add("CONCEPTO");
            dtbDataTable.Columns.Add("CLIENTE");
            dtbDataTable.Columns.Add("FORMACOBRO");
            dtbDataTable.Columns.Add("NOMBRE_FORMACOBRO");



            dtbDataTable.Columns["IMPORTE"].ExtendedProperties.Add("Mascara", oMascaraGen._Mascara_Net);


            // The till name is looked up once, before the loop.
            var _cNombreCaja = (db.DB.SQLValor("CAJAS", "CODIGO", _Caja.Trim(), "NOMBRE", "TPV")).ToString();

            // Uses the _cAsi field, set only by the _Asi getter, so before any read of _Asi it is
            // "".
            foreach (MovCajaLinea loMov in _lisDetalleMov.Where(loMov => loMov._Asi == _cAsi))
            {
                DataRow nuevaFila = dtbDataTable.NewRow();


                nuevaFila["FECHA"] = _Fecha.ToString(EW_GLOBAL._CustomFormatDate);
                nuevaFila["OPERARIO"] = _Operario;

                // The operator is loaded on first use and cached for later rows and calls.
                if (_oOperario == null)
                    _oOperario = new ewbase.Operario(_Operario);

                nuevaFila["NOMBRE_OPERARIO"] = _oOperario._Nombre;
                nuevaFila["CAJA"] = _Caja;
                nuevaFila["NOMBRE_CAJA"] = _cNombreCaja;
                // Amounts are shown unsigned: -25 becomes 25.
                nuevaFila["IMPORTE"] = loMov._Importe < 0 ? loMov._Importe * -1 : loMov._Importe;
                nuevaFila["CONCEPTO"] = _Concepto;
                // Torbetro companies show each line's own ERP account, while the rest show the single
                // bridge account found when the document was loaded.
                nuevaFila["CLIENTE"] = _Torbetro ? loMov._CuentaERP : _CuentaPuenteCobro;

                nuevaFila["FORMACOBRO"] = loMov._Forma_Cob;
                
                string _Forma_Cob_Nombre, _cFAM, _cCodigoAutOp;
                _Forma_Cob_Nombre = _cFAM = _cCodigoAutOp = "";
                _Forma_Cob_Nombre = loMov._Forma_Cob_Nombre;
                // May replace the payment-method name with card operation data. The other two
                // outputs are discarded.
                _DatosOperacionTarjeta(loMov, ref _Forma_Cob_Nombre, ref _cFAM, ref _cCodigoAutOp);

                nuevaFila["NOMBRE_FORMACOBRO"] = _Forma_Cob_Nombre;

                dtbDataTable.Rows.Add(nuevaFila);
            }

            return dtbDataTable;
        }
    }
}
