/*
 * Builds a purchase-invoice browser: it assembles the SQL source, columns, headings, filter,
 * grouping and sort order for a grid that lists delivery-note rows grouped by invoice, then
 * handles row selection and row colouring. _PopulateBrowser sets the document type before calling
 * the base, then extends inherited fragments such as lcCondicion, lcFactura and the obra and
 * currency pieces. _Cargar_Documento moves the open document to the selected invoice using the
 * company, supplier and invoice keys. _Browser_Configurado attaches a pre-paint handler that
 * colours rows by the CONTABILIZADA column.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using brinoria.db;
using brinoria.formul;
using brinoria.formul.Clases;
using brinoria.objetos;
using brinoria.@global;

namespace brinoria.botones
{
    public class btBrowFacturaCompra : btBrowDocsCompra
    {
        protected internal override void _PopulateBrowser()
        {
            _TipoDocumento = brinoria.docsven.eTipoDocumento.FacturaCompra;
            base._PopulateBrowser();
            _Titulo = "Facturas de compra";

            _Clave = "PROVEEDOR,DOCUMENTO";

            // Left joins keep delivery-note rows that have no invoice header, VAT, exemption or
            // freight match; only the supplier join is inner.
            _Tabla = "C_ALBCOM as a INNER JOIN " + DB.SQLDatabase("proveed") + " as b ON a.PROVEEDOR=b.CODIGO ";
            _Tabla = _Tabla + "Left Join " + DB.SQLDatabase("gestion", "contlf_pro") + " as t on b.codigo = t.proveedor and t.predet=" + DB.SQLTrue() + " ";
            _Tabla = _Tabla + "Left Join " + DB.SQLDatabase("gestion", "c_factucom") + " as a1 on a1.empresa = a.empresa and a1.proveedor = a.proveedor and a1.numero = a.factura ";
            // VAT rows are summed per company, account and invoice first, so the join adds at most
            // one row per invoice instead of multiplying lines.
            _Tabla = _Tabla + "Left Join (select empresa, cuenta, numfra,  Min(CAST(comunitari AS int)) as comunitari, sum(BIMPO) as BIMPO, sum(IVA) As IVA, sum(BASEDIV) AS BASEDIV, sum(RECARGO) AS RECARGO from " + DB.SQLDatabase("gestion", "ivasopor") + " Group by empresa, cuenta, numfra) as i ON a.empresa = i.empresa and a.proveedor = i.cuenta and a.factura = i.numfra ";
            // Only tipo = 1 exempt rows count; factura_exen exists so the column expressions can
            // test whether any exempt row matched.
            _Tabla = _Tabla + "Left Join (select empresa, cuenta, FACTURA, FACTURA as factura_exen, sum(IMPORTE) as IMPORTE from " + DB.SQLDatabase("gestion", "iva_exen") + " Where tipo = 1 Group by empresa, cuenta, FACTURA) as ie ON a.empresa = ie.empresa and a.proveedor = ie.cuenta and a.factura = ie.factura ";

            _Tabla = _Tabla + " Left Join " + DB.SQLDatabase("gestion", "portesc") + " as p on a.proveedor = p.proveedor and a.numero = p.albaran";

            _Tabla = _Tabla + (llObra ? lcTablaObra : "");
            _Tabla = _Tabla + (llDivisaCompra ? lcTablMoneda : "");

            _Campos = "a1.IMPRESO,";
            _Campos = _Campos + lcFactura + " as DOCUMENTO, CAST(Max(a.FECHA_FAC) AS date) as FECHA_FAC, CAST(Max(a.FECHA) AS date) as FECHA_OPER, ";
            _Campos += "a.PROVEEDOR, Max(b.NOMBRE) As NOMBRE, ";
            // CONTABILIZADA is 0 when the largest a.asi is empty and 1 otherwise; the row
            // pre-paint handler reads this column.
            _Campos = _Campos + "cast(" + DB.SQLIif("max(a.asi) = ''", "0", "1") + " as bit) As CONTABILIZADA";
            if (!_NoVisualizarCostes)
            {
                // A non-zero header total wins; otherwise the total is base plus VAT, surcharge
                // and exempt amount, with all three skipped when COMUNITARI = 1. Example: BIMPO
                // 100, IVA 21, RECARGO 0, exempt 10 gives 131, or 100 when comunitari.
                _Campos += ", case when max(a1.numero) is not null and max(a1.totaldoc) != 0 then max(a1.totaldoc) else Max(i.BIMPO) + case when i.COMUNITARI = 1 then 0 else Max(i.IVA) + Max(i.RECARGO) + case when max(ie.factura_exen) is null then 0 else max(ie.IMPORTE) end end end As TOTALDOC, ";

                // Header amount net of the prompt-payment percentage: IMPORTE 200 with PRONTO 2
                // gives 200 - 4 = 196.
                string cuotaPagoAnticipado = "Max( a1.IMPORTE - (a1.IMPORTE * a.PRONTO / 100) )";
                string cuotaPagoAnticipadoMonDiv = "Max( a1.IMPDIVISA - (a1.IMPDIVISA * a.PRONTO / 100) )";

                _Campos = _Campos + "case when max(a1.numero) is not null and max(a1.totaldoc) != 0 then " + cuotaPagoAnticipado + " else Max(i.BIMPO) + case when max(ie.factura_exen) is null then 0 else  max(ie.IMPORTE) end end as IMPORTE";
                _Campos = _Campos + (llDivisaCompra ? ", case when max(a1.numero) is not null and max(a1.totaldoc) != 0 then " + cuotaPagoAnticipadoMonDiv + " else Max(i.basediv) end as IMPDIVISA, " + lcCampoMoneda : "");
            }
            _Campos = _Campos + ", Max(b.email) as email, Max(" + DB.SQLNvl("t.telefono", "''") + ") as telefono";

            if (llObra)
            {
                _Campos += lcCamposObra;
            }

            if (EW_GLOBAL._Empresa._AutoFacturaComprasCrear)
            {
                _Campos = _Campos + " ," + lcCampoAutofactura + " ";
            }

            // Headings follow the same order and the same conditions as the columns in _Campos, so
            // each added column needs a matching heading here.
            _Titulos_Campos = "Impreso, Documento, Fecha, Fecha operación, ";
            _Titulos_Campos += "Proveedor, Nombre proveedor";
            _Titulos_Campos += ", Contabilizada";
            if (!_NoVisualizarCostes)
            {
                _Titulos_Campos += ",Total documento, Base";
                if (llDivisaCompra)
                {
                    _Titulos_Campos += lcTitulosMoneda;
                }
            }
            _Titulos_Campos += ", Email, Teléfono";
            if (llObra)
            {
                _Titulos_Campos += lcTitulosObra;
            }

            if (EW_GLOBAL._Empresa._AutoFacturaComprasCrear)
            {
                _Titulos_Campos += ", Autofactura";
            }

            // Rows with an empty invoice number are excluded, leaving only invoiced delivery
            // notes.
            _Condicion = lcCondicion + " AND a.factura <> ''";
            // i.COMUNITARI is grouped because TOTALDOC uses it without an aggregate.
            _GroupBy = "a.FACTURA, a.PROVEEDOR, a1.IMPRESO, i.COMUNITARI";
            _OrderBy = "a.FECHA_FAC desc, a.FACTURA desc";
        }

        protected internal override bool _Cargar_Documento(Boolean aceptar)
        {
            // With no document attached there is nothing to navigate, and the result is true.
            if (_Documento == null)
            {
                return true;
            }
            if (!aceptar)
            {
                return false;
            }
            // If the selected row is already the open document, no navigation happens and the
            // result is false.
            if (_CodigosDiccionario["DOCUMENTO"].ToString() == _Documento._Numero &&
                _CodigosDiccionario["PROVEEDOR"].ToString() == _Documento._Cabecera._Proveedor)
            {
                return false;
            }
            // Keys come from the selected row's PROVEEDOR and DOCUMENTO values, which match the
            // _Clave fields.
            Dictionary<string, Object> _claves = new Dictionary<string, Object>();
            _claves.Add("C.EMPRESA", lcEmpresa);
            _claves.Add("C.PROVEEDOR", _CodigosDiccionario["PROVEEDOR"]);
            _claves.Add("C.FACTURA", _CodigosDiccionario["DOCUMENTO"]);
            _Documento._Navegacion._GoTo(_claves);
            return true;
        }

        protected internal override Boolean _Validar_Documento()
        {
            bool validar = true;
            // Base validation runs only for a document with a number, a supplier and content;
            // otherwise the result stays true.
            if (_Documento != null &&
                !string.IsNullOrWhiteSpace(_Documento._Numero) &&
                !string.IsNullOrWhiteSpace(_Documento._Cabecera._Proveedor) &&
                !_Documento._Documento_Vacio())
            {
                validar = base._Validar_Documento();
            }
            return validar;
        }

        public override void _Browser_Configurado(Browser browser)
        {
            base._Browser_Configurado(browser);
            if (browser == null)
            {
                return;
            }

            ewgrid dataGridView;
            dataGridView = (ewgrid)browser._Grid;

            if (dataGridView != null)
            {
                // The handler is added on every call, so configuring the same grid twice would run
                // it twice per row.
                dataGridView.RowPrePaint += EwdataGridViewDades_RowPrePaint;
            }
        }

        private void EwdataGridViewDades_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            ewgrid dataGridView;
            dataGridView = (ewgrid)sender;
            // Rows whose CONTABILIZADA value is false are drawn with red text; other rows keep the
            // default colour.
            if (!Convert.ToBoolean(dataGridView.Rows[e.RowIndex].Cells["CONTABILIZADA"].Value))
            {
                dataGridView.Rows[e.RowIndex].DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
            }
        }
    }
}
