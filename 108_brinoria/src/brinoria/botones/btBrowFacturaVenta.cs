/*
 * Builds and runs the sales-invoice browser and links it to the open sales document.
 * _PopulateBrowser sets the invoice document type and lets the base class fill its defaults. It
 * then replaces the joins, columns, titles, filter, grouping and ordering with invoice-specific
 * SQL. _Cargar_Documento moves the open document to the chosen invoice, and _Validar_Documento
 * validates only a document that has content. _Browser_Configurado hooks row painting, which uses
 * the CONTABILIZADA column from the query to show rows not yet posted in red.
 */
using brinoria.db;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.botones
{
    public class btBrowFacturaVenta : btBrowDocsVenta
    {
        // Métodos
        protected internal override void _PopulateBrowser()
        {
            // Procedimiento para llenar el Browser

            _TipoDocumento = brinoria.docsven.eTipoDocumento.FacturaVenta;

            // _TipoDocumento is set before this call so the base sees the invoice type; every
            // field assigned after it replaces what the base set.
            base._PopulateBrowser();
            _Titulo = "Facturas de venta";
            _Clave = "DOCUMENTO";

            _Tabla = "C_ALBVEN as a INNER JOIN " + DB.SQLDatabase("clientes") + " as b ON a.CLIENTE=b.CODIGO ";
            _Tabla += " left join " + DB.SQLDatabase("gestion", "clientes") + " as b1 ON a.CLIFINAL = b1.CODIGO ";
            _Tabla += " left join " + DB.SQLDatabase("gestion", "contado") + " as c ON a.empresa = c.empresa and a.numero = c.numero and a.letra = c.letra and c.Tipo=1";
            // Takes the default phone of the final client when CLIFINAL is non-empty, otherwise
            // the phone of the invoiced client.
            _Tabla += " Left Join " + DB.SQLDatabase("gestion", "contlf_cli") + " as t on case when a.CLIFINAL <> '' then a.CLIFINAL else a.CLIENTE END = t.cliente and t.predet=" + DB.SQLTrue();
            _Tabla += " left join " + DB.SQLDatabase("gestion", "c_factuven") + " as a1 ON a.empresa = a1.empresa and a.factura = a1.numero ";
            // VAT lines are summed per company and invoice first, so each invoice joins at most
            // one row and the totals are not multiplied.
            _Tabla += " left join (select empresa, numfra, sum(BIMPO) as BIMPO, sum(IVA) As IVA, sum(RECARGO) As RECARGO, sum(BIMPODIV) AS BIMPODIV from " + DB.SQLDatabase("gestion", "ivareper") + " Group by empresa, numfra) as i" +
                " ON a.empresa = i.empresa and a.factura = i.numfra ";
            // Only tipo = 2 exempt amounts are summed, one row per company, account and invoice,
            // matched on the invoicing client.
            _Tabla += "Left Join (select empresa, cuenta, FACTURA, FACTURA as factura_exen, sum(IMPORTE) as IMPORTE from " + DB.SQLDatabase("gestion", "iva_exen") + " Where tipo = 2 Group by empresa, cuenta, FACTURA) as ie ON a.empresa = ie.empresa and a.cliente = ie.cuenta and a.factura = ie.factura ";
            _Tabla += llObra ? lcTablaObra : "";
            _Tabla += llDivisaVenta ? lcTablMoneda : ""; ;

            _Campos = "a1.IMPRESO,";
            // The query groups only by a.FACTURA and a1.IMPRESO, so every other column is wrapped
            // in Max or Min. FECHA_OPER falls back to the delivery date when the invoice header
            // has no operation date.
            _Campos += "a.FACTURA as DOCUMENTO, CAST(Max(a.FECHA_FAC) AS date) as FECHA_FAC, case when Max(a1.Fecha_oper) IS null then CAST(Max(a.FECHA) AS date) else CAST(Max(a1.Fecha_oper) AS date) END as FECHA_OPER, Max(a1.SIIFRAMOD) as SIIFRAMOD, ";
            _Campos += "case when MAX(a.CLIFINAL) <> '' then MAX(a.CLIFINAL) else MAX(a.CLIENTE) END as CLIENTE, ";
            // Uses the final client's name if there is one, else the client's name. A cash-sale
            // name is appended when present, so "ACME " with cash name "X" gives "ACME / X".
            _Campos += "case when max(a.CLIFINAL) <> '' then (case WHEN min(c.nombre) IS null then min(b1.NOMBRE) else RTRIM(LTRIM(min(b1.NOMBRE))) + ' / ' + min(c.NOMBRE) END) else (case WHEN min(c.nombre) IS null then min(b.NOMBRE) else RTRIM(LTRIM(min(b.NOMBRE))) + ' / ' + min(c.NOMBRE) END) END AS NOMBRE, ";
            // Gives 0 when the entry field is empty and 1 otherwise; the row painter reads this
            // alias by name.
            _Campos += "cast(" + DB.SQLIif("max(a.asi) = ''", "0", "1") + " as bit) As CONTABILIZADA, ";
            // Uses the header total when a header exists with a non-zero total. Otherwise it adds
            // base, VAT, surcharge and any exempt amount. A null result, for example from a
            // missing VAT row, becomes 0.
            _Campos += DB.SQLIif("case when max(a1.numero) is not null and max(a1.totaldoc) != 0 then max(a1.totaldoc) else Max(i.BIMPO) + Max(i.IVA) + Max(i.RECARGO) + case when max(ie.factura_exen) is null then 0 else max(ie.IMPORTE) end end is not null ",
                    "case when max(a1.numero) is not null and max(a1.totaldoc) != 0 then max(a1.totaldoc) else Max(i.BIMPO) + Max(i.IVA) + Max(i.RECARGO) + case when max(ie.factura_exen) is null then 0 else max(ie.IMPORTE) end end", " 0") + " As TOTALDOC, ";
            // Applies the prompt-payment discount and then financing on the reduced amount:
            // IMPORTE 100, PRONTO 2, FINAN 5 gives 98 + 4.9 = 102.9.
            string SQLimporte = "Max( a1.IMPORTE - (a1.IMPORTE * a.PRONTO / 100) + ((a1.IMPORTE - (a1.IMPORTE * a.PRONTO / 100)) * a.FINAN / 100) )";
            string SQLimpordiv = "Max( a1.IMPDIVISA - (a1.IMPDIVISA * a.PRONTO / 100) + ((a1.IMPDIVISA - (a1.IMPDIVISA * a.PRONTO / 100)) * a.FINAN / 100) )";
            _Campos += DB.SQLIif("case when max(a1.numero) is not null and max(a1.totaldoc) != 0 then " + SQLimporte + " else Max(i.BIMPO) end is not null ",
                    "case when max(a1.numero) is not null and max(a1.totaldoc) != 0 then " + SQLimporte + " else Max(i.BIMPO) end", " 0") + " as IMPORTE";
            _Campos += llDivisaVenta ? ", " + DB.SQLIif("case when max(a1.numero) is not null and max(a1.totaldoc) != 0 then " + SQLimpordiv + " else Max(i.bimpodiv) end is not null ",
                    "case when max(a1.numero) is not null and max(a1.totaldoc) != 0 then " + SQLimpordiv + " else Max(i.bimpodiv) end", " 0") + " as IMPDIVISA, " + lcCampoMoneda : "";
            _Campos += ", case when MAX(a.CLIFINAL) <> '' then MAX(b1.email) else Max(b.email) END as email, Max(" + DB.SQLNvl("t.telefono", "''") + ") as telefono";
            _Campos += llObra ? lcCamposObra : "";


            // The eight titles follow the first eight columns in order; Nº fra. expedición labels
            // SIIFRAMOD.
            _Titulos_Campos = "Impreso, Documento, Fecha, Fecha operación, Nº fra. expedición, Cliente, Nombre cliente / Contado, Contabilizada";
            _Titulos_Campos += ",Total documento, Base";
            _Titulos_Campos += llDivisaVenta ? lcTitulosMoneda : "";
            _Titulos_Campos += ", Email, Teléfono";
            _Titulos_Campos += llObra ? lcTitulosObra : "";

            // Leaves out rows without an invoice number or invoice date. Also leaves out numbers
            // starting with TFAC after left-trimming, and numbers of T, six digits and a space.
            _Condicion = lcCondicion + " AND a.FACTURA <> '' AND NOT LTRIM(a.FACTURA) LIKE 'TFAC%' AND NOT a.FACTURA LIKE 'T[0-9][0-9][0-9][0-9][0-9][0-9] %' AND a.FECHA_FAC is not null ";
            _GroupBy = "a.FACTURA, a1.IMPRESO";
            _OrderBy = "a.FECHA_FAC desc, a.FACTURA desc";
        }

        protected internal override bool _Cargar_Documento(bool aceptar)
            // Función auxiliar que carga el documento de Ventas en las variables generales
            // de la ventana de Ventas.
        {
            // With no open document it returns true without navigating.
            if (_Documento == null) return true;
            bool cargar_documento = !aceptar;


            // Returns false when not accepting or when the chosen invoice is already the open one.
            if (cargar_documento || _Codigo == _Documento._Numero)
                return false;

            Dictionary<string, object> campos = new Dictionary<string, object>();
            campos.Add("C.EMPRESA", lcEmpresa);
            campos.Add("C.FACTURA", _Codigo);
            // Navigates by company and invoice number, the key the browser's DOCUMENTO column
            // shows.
            _Documento._Navegacion._GoTo(campos);

            return true;
        }

        protected internal override bool _Validar_Documento()
        // Procedimiento para validar los datos del documento
        {
            bool validado = true;

            // Only a document with a number, a client and content goes through base validation;
            // otherwise it counts as valid.
            if (_Documento != null && !string.IsNullOrWhiteSpace(_Documento._Numero) && !string.IsNullOrWhiteSpace(_Documento._Cabecera._Cliente) && !_Documento._Documento_Vacio())
            {
                validado = base._Validar_Documento();
            }

            return validado;
        }

        public override void _Browser_Configurado(brinoria.formul.Clases.Browser browser)
        {
            base._Browser_Configurado(browser);

            if (browser == null) return;
            brinoria.objetos.ewgrid grid = (brinoria.objetos.ewgrid)browser._Grid;
            if (grid != null)
            {
                grid.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.EwdataGridViewDades_RowPrePaint);
            }

        }

        private void EwdataGridViewDades_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            brinoria.objetos.ewgrid sdgv = (brinoria.objetos.ewgrid)sender;

            // Rows whose CONTABILIZADA is false get red text; other rows keep their default style.
            if (!Convert.ToBoolean(sdgv.Rows[e.RowIndex].Cells["CONTABILIZADA"].Value))
            {
                sdgv.Rows[e.RowIndex].DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
            }
        }
    }
}
