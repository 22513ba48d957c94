/*
 * Defines the browser that lists annulled sales invoices for the current company and fiscal year.
 * Each row of ANFACTUVEN is joined to its client, its certification record in FCFACTUVEN and its
 * currency. The SQL expression that builds the status text is chosen when _PopulateBrowser runs,
 * using the configured certification system and whether the company is a demo company. The status
 * is always the first column, followed by a fixed set of document, client, date, currency and
 * total columns.
 */
using brinoria.botones;
using brinoria.db;
using brinoria.@global;
using gardenix.factucert.Visual.Forms;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;

namespace gardenix.factucert.Visual.UserControls
{
    internal class btBrowFacturaAnulada : btBrowDocumentoBase
    {
        /// <summary>
        /// The fiscal year ("wc_any") and the company ("wc_empresa") are read once, when the
        /// control is created, and together they form the row filter.
        /// </summary>
        private string ejercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
        private string empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();

        protected override void _PopulateBrowser()
        {
            _TipoDocumento = brinoria.docsven.eTipoDocumento.DocumentoBase;
            base._PopulateBrowser();

            _Titulo = "Facturas anuladas";
            _Clave = "DOCUMENTO";

            _DataBase = "FACTUCERT";
            _Tabla = "ANFACTUVEN as a ";
            // Left joins keep an invoice in the list even when it has no matching client,
            // certification record or currency. In that case the joined columns are null, and the
            // status CASE falls through to its empty else.
            _Tabla += $" left join {DB.SQLDatabase("gestion", "clientes")} as b ON a.CLIENTE=b.CODIGO ";
            _Tabla += $" left join {DB.SQLDatabase("FACTUCERT", "FCFACTUVEN")} as c ON a.IDFCFACTU=c.GUID_ID ";
            _Tabla += $" left join {DB.SQLDatabase("gestion", "moneda")} as m ON a.divisa=m.codigo ";
            
            // The status text depends on the configured certification system; if neither branch
            // applies, the status column is left blank so every title still matches a field.
            if (FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu)
            {
                // The CASE checks its branches in order, so the first match wins. For example,
                // with a.sistema = 3, tipo_cert = 2 and anulado = 2, the result is 'Certificada'
                // before any 'Anulada' branch is reached. In this branch the annulment states test
                // a.estado, the invoice's own status, while the certified states test c.estado.
                _Campos = " case when c.tipo_cert = 0 and c.anulado = 0 then 'No certificable' when c.tipo_cert = 1 and c.anulado = 0 " +
                 "then 'Borrador' when c.tipo_cert = 2 and c.anulado = 0 and c.estado = 1 then 'Certificada no enviada' when c.tipo_cert = 2 and c.estado >= 2 and c.estado < 4 and c.anulado = 0 then 'Certificada enviada' " +
                 "when c.tipo_cert = 2 and c.anulado = 0 and c.estado = 4 then 'Certificada enviada con avisos' when c.tipo_cert = 2 and c.anulado = 0 and c.estado = 5 then 'Certificada enviada rechazada' when c.tipo_cert = 2 and c.anulado = 0 and c.estado = 6 then 'Certificada incidencia envío' " +
                 "when a.sistema=3 and c.tipo_cert = 2 and (c.anulado = 1 or c.anulado=2) then 'Certificada' " +
                 "when c.tipo_cert = 2 and c.anulado = 1 and a.estado<=1 then 'Anulada no enviada' ";

                // Only the text changes for a demo company. For tipo_cert = 2, anulado = 2 and
                // a.estado = 3, the row shows 'Anulada pruebas no enviada' instead of 'Anulada
                // enviada'.
                if (FunctionsFactuCert._EsEmpresaDemo(""))
                {
                    _Campos += "when c.tipo_cert = 2 and c.anulado = 2 and a.estado>=2 and a.estado <=4 then 'Anulada pruebas no enviada' ";
                }
                else
                {
                    _Campos += "when c.tipo_cert = 2 and c.anulado = 2 and a.estado>=2 and a.estado <=4 then 'Anulada enviada' ";
                }
                
                _Campos += "when c.tipo_cert = 2 and c.anulado = 2 and a.estado=5 then 'Anulada rechazada' when c.tipo_cert = 2 and c.anulado = 2 and a.estado=6 then 'Anulada incidencia de envío' else '' end as ESTADO, ";
            }
            else if (FACTUCERT._FactuCertConfig._Sistema == 1)
            {
                // In this branch every annulment state is taken from c.estado, and anulado = 1 is
                // paired only with estado = 1.
                _Campos = " case when c.tipo_cert = 0 and c.anulado = 0 then 'No certificable' when c.tipo_cert = 1 and c.anulado = 0 " +
                    "then 'Borrador' when c.tipo_cert = 2 and c.estado = 1 and c.anulado = 0 then 'Certificada no enviada' when c.tipo_cert = 2 and c.estado >= 2 and c.estado <= 4 and c.anulado = 0 then 'Certificada enviada' " +
                    "when c.tipo_cert = 2 and c.estado = 5 and c.anulado = 0 then 'Certificada rechazada' when c.tipo_cert = 2 and c.estado = 6 and c.anulado = 0 then 'Certificada incidencia de envío' " +
                    "when c.tipo_cert = 2 and c.estado = 1 and c.anulado = 1 then 'Anulada no enviada' ";
                
                if (FunctionsFactuCert._EsEmpresaDemo(""))
                {
                    _Campos += "when c.tipo_cert = 2 and c.estado >= 2 and c.estado <= 4 and c.anulado = 2 then 'Anulada pruebas no enviada' ";
                }
                else
                {
                    _Campos += "when c.tipo_cert = 2 and c.estado >= 2 and c.estado <= 4 and c.anulado = 2 then 'Anulada enviada' ";
                }
                
                _Campos += "when c.tipo_cert = 2 and c.estado = 5 and c.anulado = 2 then 'Anulada rechazada' " +
                    "when c.tipo_cert = 2 and c.estado = 6 and c.anulado = 2 then 'Anulada incidencia de envío' else '' end as ESTADO, ";
            }
            else
            {
                // An empty ESTADO column keeps the leading comma-separated shape, so the fields
                // appended below still follow a valid select item.
                _Campos = " '' as ESTADO, ";
            }

            _Campos += "a.factura as DOCUMENTO, ";
            _Campos += "a.cliente as CLIENTE, ";
            _Campos += "RTRIM(LTRIM(b.NOMBRE)) AS NOMBRE, ";
            _Campos += "CAST(a.FECHA AS date) as FECHA, ";
            // This builds the currency name followed by its symbol in parentheses, or its
            // abbreviation if there is no symbol, or nothing if there is neither. For example,
            // name 'Euro' with symbol '€' gives 'Euro (€)'.
            _Campos += "RTRIM(LTRIM(m.nombre)) + (case when m.SIMBOLO <> '' then ' (' + RTRIM(LTRIM(m.SIMBOLO)) + ')' else (case when m.ABREV <> '' then ' (' + RTRIM(LTRIM(m.ABREV)) + ')' else '' end) end) as DIVISA, ";
            _Campos += "a.totaldoc as TOTALDOC, ";
            _Campos += "a.totaldiv as TOTALDIV ";

            _Campos_No_Visibles = "";
            // The two title strings join into eight titles, one for each selected column, from
            // ESTADO to TOTALDIV.
            _Titulos_Campos = "Estado anulación, Documento, Cliente, Nombre cliente / Contado, Fecha, Divisa";
            _Titulos_Campos += ",Total documento, Total documento divisa";

            _Condicion = "a.empresa = " + DB.SQLString(empresa) + $" AND a.ejercicio = {DB.SQLString(ejercicio)}";

            _GroupBy = "";
        }

        protected override bool _Cargar_Documento(bool aceptar)
        {
            aceptar = base._Cargar_Documento(aceptar);           

            return aceptar;
        }

    }
}
