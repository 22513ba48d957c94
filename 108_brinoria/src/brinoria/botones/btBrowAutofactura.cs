/*
 * Builds a browser listing self-invoices joined to their supplier, adding currency columns when
 * llDivisaVenta is set, and on acceptance moves the attached document to the chosen invoice. The
 * grid also gets a row pre-paint handler once the browser is configured.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using brinoria.botones;
using brinoria.db;
using brinoria.formul.Clases;
using brinoria.objetos;
using System.Drawing.Drawing2D;
using brinoria.docsven;

namespace brinoria.botones
{
    [ExcludeFromCodeCoverage]
    public class btBrowAutofactura : btBrowDocsVenta
    {
        protected internal override void _PopulateBrowser()
        {
            // Set before the base call; every field assigned with "=" afterwards replaces whatever
            // the base left in it.
            _TipoDocumento = eTipoDocumento.Autofactura;
            base._PopulateBrowser();

            _Titulo = "Autofactura";
            _Clave = "DOCUMENTO";
            _Tabla = "AUTOFACTUR as a INNER JOIN " + DB.SQLDatabase("proveed") + " as b ON a.PROVEEDOR=b.CODIGO ";
            _Tabla += llDivisaVenta ? lcTablMoneda : "";

            // Columns are aggregated because rows are grouped by invoice, supplier and printed
            // flag; FECHAOPER falls back to FECHA when null.
            _Campos = "a.IMPRESO, a.FACTURA as DOCUMENTO, a.PROVEEDOR as PROVEEDOR, RTRIM(LTRIM(min(b.NOMBRE))) as NOMBRE, CAST(Max(a.FECHA) AS date) as FECHA, case when Max(a.FECHAOPER) IS null then CAST(Max(a.FECHA) AS date) else CAST(Max(a.FECHAOPER) AS date) END as FECHAOPER ";
            // Uses alias m, which exists only through the lcTablMoneda join added above; e.g. name
            // "Dólar" with symbol "$" gives "Dólar ($)", otherwise the abbreviation, otherwise the
            // name alone.
            string lcCamp = ", RTRIM(LTRIM(Max(m.nombre))) +(case when Max(m.SIMBOLO) <> '' then ' (' + RTRIM(LTRIM(Max(m.SIMBOLO))) + ')' else (case when Max(m.ABREV) <> '' then ' (' + RTRIM(LTRIM(Max(m.ABREV))) + ')' else '' end) end) as DIVISA";
            _Campos += llDivisaVenta ? lcCamp : "";
            _Campos += ", max(a.TOTALDOC) As TOTALDOC" + (llDivisaVenta ? ", max(a.TOTALDIV) As TOTALDIV" : "");

            // Titles must stay in the same order and count as the columns in _Campos, including
            // the optional currency ones.
            _Titulos_Campos = "Impreso, Documento, Proveedor, Nombre proveedor, Fecha, Fecha operación ";
            _Titulos_Campos += llDivisaVenta ? ", Divisa" : "";
            _Titulos_Campos += ", Total documento";
            _Titulos_Campos += llDivisaVenta ? ", Total documento divisa" : "";

            // Drops empty numbers, numbers starting with TFAC after trimming left spaces, "T" plus
            // six digits plus a space, and rows without a date.
            _Condicion = lcCondicion + " AND a.FACTURA <> '' AND NOT LTRIM(a.FACTURA) LIKE 'TFAC%' AND NOT a.FACTURA LIKE 'T[0-9][0-9][0-9][0-9][0-9][0-9] %' AND a.FECHA is not null ";
            _GroupBy = "a.FACTURA, a.PROVEEDOR, a.IMPRESO ";
            _OrderBy = "a.FECHA desc, a.FACTURA desc";
        }

        protected internal override bool _Cargar_Documento(bool aceptar)
        {
            // No document means nothing to load, reported as success; cancelling or reselecting
            // the current number returns false without navigating.
            if (_Documento == null) return true;
            if (!aceptar || _Codigo == _Documento._Numero)
            {
                return false;
            }

            Dictionary<string, object> lcColumns = new Dictionary<string, object>();
            lcColumns.Add("A.EMPRESA", lcEmpresa);
            lcColumns.Add("A.FACTURA", _Codigo);

            // Locates the invoice by company and number together.
            _Documento._GoTo(_Documento._Navegacion, lcColumns);

            return true;
        }

        protected internal override bool _Validar_Documento()
        {
            return true;
        }
        
        public override void _Browser_Configurado(Browser browser)
        {
            base._Browser_Configurado(browser);
            if (browser == null) return;

            //Implementación del evento RowPrePaint. 
            ewgrid grid = (ewgrid)browser._Grid;
            if (grid != null)
            {
                grid.RowPrePaint += EwdataGridViewDades_RowPrePaint;
            }
        }

        private void EwdataGridViewDades_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            ewgrid grid = (ewgrid)sender;
        }
    }
}
