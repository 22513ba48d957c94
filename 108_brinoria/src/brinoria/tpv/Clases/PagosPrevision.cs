/*
 * Represents a supplier payment forecast as a cash movement that can be printed and can feed Sage
 * Reports. Printing asks whether to use a ticket or a normal printer. A ticket goes through a
 * print document that is created lazily. A normal print opens a special receipt form filled from
 * this movement's supplier, concept, amount and currency. Report data has one row per detail
 * movement, with positive amounts and masks taken from the movement's currency. Report filters
 * come from the company object for the movement's company.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.@global;
using System.Linq;
using brinoria.tpv.Forms;
using Diccionarios = brinoria.@global.Diccionarios;


namespace brinoria.tpv.Clases
{
    public class PagosPrevision : MovCaja, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider
    {
        private String lcProveedor;
        private DocPrintTPVPrevisionPago _oDocPrintTPV;

        public String _Proveedor
        {
            get
            {
                return lcProveedor;
            }
            set
            {
                lcProveedor = value;
            }
        }

        public PagosPrevision()
        {
            this._ManteAdic = "PAGOSPREVISION";
        }

        public override void _Print()
        {
            _Addons_Print(TipoExecute.Before);

            // The condition reduces to "Sage 50 is active or the company prints through Sage
            // Reports". When both are false, no dialog is shown and only the before and after
            // add-on hooks run.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")) && EW_GLOBAL._Empresa._ImprimirSageReports || Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")))
            {
                var frm = new brinoria.formul.Forms.frmSeleccionarImpresora() { _Label = "¿ Desea imprimir por impresora o ticket ?", _Caption = "Previsiones de cobro" };
                frm._ShowDialog();

                switch (frm.DialogResult)
                {
                    //Imprimir ticket
                    case System.Windows.Forms.DialogResult.Yes:
                        ((DocPrintTPVPrevisionPago)_DocPrint)._Print(DocPrintTPV.TipoImpresion.Ticket);
                        break;
                    case System.Windows.Forms.DialogResult.No:
                        // A supplier value that contains a comma is left blank on the receipt. The
                        // concept wraps this movement's concept text inside the invoice-payment
                        // wording.
                        var loReciboEspecial = new brinoria.cliente.ReciboEspecial
                        {
                            _Proveedor = _Proveedor.Contains(",") ? String.Empty : _Proveedor,
                            _Concepto = String.Format("Pagos de facturas nº  {0} ", _Concepto),
                            _Importe = _Importe,
                            _Fecha_Expedicion = DateTime.Now,
                            _Divisa = _Divisa
                        };

                        ((DocPrintTPV)_DocPrint)._TipoImpresion = DocPrintTPV.TipoImpresion.Normal;
                        // The print type is set to Normal first, and the receipt then reuses the
                        // TPV print document's printer, so both print to the same device.
                        loReciboEspecial._Printer = ((DocPrintTPV)_DocPrint)._Printer;
                        var frmEspecial = new brinoria.cliente.Forms.frmReciboEspecial(loReciboEspecial);
                        frmEspecial._ShowDialog();

                        break;
                    case System.Windows.Forms.DialogResult.Cancel:
                        break;
                }
            }

            _Addons_Print(TipoExecute.After);
        }

        /// <summary>
        /// Built on first read and kept in the field, so the copy count from the company's TPV
        /// configuration is applied only once, when it is created.
        /// </summary>
        public IDocPrint _DocPrint
        {
            get
            {
                if (_oDocPrintTPV == null)
                {
                    _oDocPrintTPV = new DocPrintTPVPrevisionPago(this);
                    _oDocPrintTPV._Numero_Copias = EW_GLOBAL._Empresa._ConfigTPV._NumImpresionComprobantes;
                }

                return _oDocPrintTPV;
            }
            set
            {
                if (value is DocPrintTPVPagosVarios)
                    _oDocPrintTPV = (DocPrintTPVPrevisionPago)value;
            }
        }

        string IDocumentoImprimible._Fecha
        {
            get
            {
                return _Fecha.ToString(EW_GLOBAL._CustomFormatDate);
            }
        }

        string IDocumentoImprimible._Nombre
        {
            get
            {
                return "PAGOFACTU";
            }
        }

        /// <summary>
        /// The report base matches the printable name "PAGOFACTU". Assignments are ignored.
        /// </summary>
        public string _ReportBase { get { return "PAGOFACTU"; } set { } }

        public string _ReportTitlePreview { get { return _Nombre; } set { } }

        /// <summary>
        /// Always returns true, whatever opening mode is passed.
        /// </summary>
        public bool _Show_Print(int tnAbrirEn = 1)
        {
            return true;
        }

        #region ISageReportsFilterProvider Members

        public Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            // The null-conditional call returns null when no company object is produced for
            // _Empresa.
            var filtros = empresa.Empresa._NewEmpresa(_Empresa)?._Obtener_Filtros_SageReports();

            return filtros;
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
            loTablaDatos.Columns.Add("TOTAL");
            loTablaDatos.Columns.Add("DIVISA");
            loTablaDatos.Columns.Add("SIMBOLO_DIVISA");
            loTablaDatos.Columns.Add("NOMBRE_DIVISA");
            loTablaDatos.Columns.Add("TOTAL_SIMBOLO");

            // The currency's amount mask is attached to IMPORTE and TOTAL as the "Mascara"
            // extended property, so the report formats both columns with the movement's currency.
            Divisa loDivisa = new Divisa(_Divisa);
            loMascaraGenerica = loDivisa._MascaraImporte;
            loTablaDatos.Columns["IMPORTE"].ExtendedProperties.Add("Mascara", loMascaraGenerica._Mascara_Net);
            loTablaDatos.Columns["TOTAL"].ExtendedProperties.Add("Mascara", loMascaraGenerica._Mascara_Net);

            // The box name is read from the CAJAS table once, using the trimmed box code, and
            // shared by every row.
            var lvDescCaja = brinoria.db.DB.SQLValor("CAJAS", "CODIGO", _Caja.Trim(), "NOMBRE", "TPV").ToString();
            // Each detail movement becomes exactly one row. An empty detail list gives a table
            // with all its columns and no rows.
            foreach (var loMov in _lisDetalleMov.Select(loMov => loMov))
            {
                DataRow loRow = loTablaDatos.NewRow();
                loRow["FECHA"] = _Fecha.ToString(EW_GLOBAL._CustomFormatDate);
                loRow["OPERARIO"] = _Operario;
                // The operator is loaded on first use and cached in _oOperario, so later rows and
                // later calls reuse it.
                if (_oOperario == null)
                    _oOperario = new Operario(_Operario);
                loRow["NOMBRE_OPERARIO"] = _oOperario._Nombre;
                loRow["CAJA"] = _Caja;
                loRow["NOMBRE_CAJA"] = lvDescCaja;
                // Negative amounts are flipped so the report shows magnitudes. For example, -25.50
                // is stored as 25.50.
                loRow["IMPORTE"] = (loMov._Importe < 0) ? loMov._Importe * -1 : loMov._Importe;
                // TOTAL always equals the row's own IMPORTE. No sum across rows is made.
                loRow["TOTAL"] = loRow["IMPORTE"];
                loRow["CONCEPTO"] = _Concepto;
                loRow["PROVEEDOR"] = _Proveedor;
                loRow["FORMAPAGO"] = loMov._Forma_Cob;
                loRow["NOMBRE_FORMAPAGO"] = loMov._Forma_Cob_Nombre;

                loRow["DIVISA"] = _Divisa;
                loRow["SIMBOLO_DIVISA"] = loDivisa._ObtenerSimboloDivisa();
                loRow["NOMBRE_DIVISA"] = loDivisa._Nombre;
                // Formats the positive amount with the currency symbol, using the same value as
                // IMPORTE.
                loRow["TOTAL_SIMBOLO"] = loDivisa._FormatImporte(Convert.ToDecimal(loRow["IMPORTE"]), true);

                loTablaDatos.Rows.Add(loRow);
            }
            return loTablaDatos;
        }

        #endregion ISageReportsDataProvider Members
    }
}
