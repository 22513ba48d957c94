/*
 * Adds a certification-status column to the AUTOFACTUR browser when the configured system is
 * VeriFactu, supplying a SQL CASE expression as the field and a LEFT JOIN on AUTOFACTUR as the
 * table. For any other system, the constructor clears the field and title.
 */
using gardenix.factucert.Negocio.Enums;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Diagnostics.CodeAnalysis;

namespace gardenix.factucert.Negocio.Clases
{
    public class AutofacturBrowserColumnsExtender : IBrowserColumnsExtender
    {
        /// <inheritdoc />
        public string _Campos { get; set; } = "estadocertificacion";
        /// <inheritdoc />
        public string _Titulos_Campos { get; set; } = "Estado certificación";

        /// <inheritdoc />
        public string _DataBase { get; set; } = FACTUCERT._NombreAddOn;

        /// <inheritdoc />
        public string _Tabla { get; set; } = "AUTOFACTUR";

        [ExcludeFromCodeCoverage]
		public AutofacturBrowserColumnsExtender()
		{
            // Current fiscal year, used to limit the join to AUTOFACTUR rows of that year.
            string lcAny = EW_GLOBAL._GetVariable("wc_any").ToString();
            // Formatted as yyyyMMdd with the invariant culture, so the CAST to date in the SQL
            // does not depend on the machine's culture.
            string lcFechaAlta = FACTUCERT._FactuCertConfig._Fec_Alta.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);

            if (FACTUCERT._FactuCertConfig._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.VeriFactu))
            {
                // The WHEN branches are checked in order: rows dated before the registration date
                // show an empty status, then tipo_cert 0 and 1 are labelled before any estado
                // check.
                _Campos = "case when max(a.fecha) < CAST('" + lcFechaAlta + "' AS date) then '' when max(autofactur.tipo_cert) = 0 then 'No certificable' when max(autofactur.tipo_cert) = 1 then 'Borrador' ";
                _Campos += "when max(autofactur.sistema) = 3 and max(autofactur.tipo_cert) = 2 then 'Certificada' ";
                _Campos += "when max(autofactur.tipo_cert) = 2 and max(autofactur.estado) = 1 then 'Certificada no enviada' ";
                // For the demo company, estados 2 to 4 are caught here, so the later estado 4 'con
                // avisos' branch only applies outside demo.
                if (FunctionsFactuCert._EsEmpresaDemo(""))
                {
                    _Campos += "when max(autofactur.tipo_cert) = 2 and max(autofactur.estado) >= 2 and max(autofactur.estado) <= 4 then 'Certificada pruebas no enviada' ";
                }
                else
                {
                    _Campos += "when max(autofactur.tipo_cert) = 2 and (max(autofactur.estado) = 2 or max(autofactur.estado) = 3 ) and max(autofactur.estado) <= 4 then 'Certificada enviada' ";

                }
                _Campos += "when max(autofactur.tipo_cert) = 2 and max(autofactur.estado) = 4 then 'Certificada enviada con avisos' when max(autofactur.tipo_cert) = 2 and max(autofactur.estado) = 5 then 'Certificada enviada rechazada' when max(autofactur.tipo_cert) = 2 and max(autofactur.estado) = 6 then 'Certificada incidencia envío' else '' end as estadocertificacion ";
                // Joins on empresa and factura against the outer alias a, limited to the current
                // year, so invoices without an AUTOFACTUR row still appear.
                _Tabla = "Left join " + DB.SQLDatabase(_DataBase, "AUTOFACTUR") + " on a.empresa = autofactur.empresa and a.factura = autofactur.factura and autofactur.ejercicio = " + DB.SQLString(lcAny);
            }
            else
            {
                //no es versifactu y este extender no se puede usar
                _Campos = "";
                // _Tabla keeps its default "AUTOFACTUR" in this case; only the field and title are
                // emptied.
                _Titulos_Campos = "";
            }
            
		}
    }
}
