/*
 * Supplies an extra column for the sales invoice browser that turns certification data from the
 * addon database into a status text. The constructor builds a SQL CASE expression into _Campos and
 * the joins it needs into _Tabla, so FACTUCERT._FactuCertConfig must be loaded before
 * construction. Both depend on the current configuration and on whether the company is a demo one.
 * The host query provides alias a, and every column is wrapped in max(), so the expression fits a
 * grouped query.
 */
using brinoria.interficies;

namespace gardenix.factucert.Negocio.Clases
{
    public class FactuvenBrowserColumnsExtender : IBrowserColumnsExtender
    {
        /// <summary>
        /// These initial values for _Campos and _Tabla are replaced by the constructor; only
        /// _Titulos_Campos and _DataBase keep theirs.
        /// </summary>
        public string _Campos { get; set; } = "estadocertificacion";
        public string _Titulos_Campos { get; set; } = "Estado certificación";
        public string _DataBase { get; set; } = FACTUCERT._NombreAddOn;
        public string _Tabla { get; set; } = "FCFACTUVEN";

        /// <summary>
        /// Constructor. Se crea el case para el estado de certificación de cobro de factura
        /// </summary>
        public FactuvenBrowserColumnsExtender()
        {
            // The year from global variable wc_any restricts the fcfactuven join to that exercise.
            string lcAno = brinoria.@global.EW_GLOBAL._GetVariable("wc_any").ToString();
            string lcEstado = string.Empty;

            // With VeriFactu, the status comparisons that use lcEstado read anfactuven.estado,
            // passed through DB.SQLNvl with default 0; otherwise they read fcfactuven.estado.
            if (FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu)
            {
                lcEstado = brinoria.db.DB.SQLNvl("anfactuven.estado", "0");
            }
            else
            {
                lcEstado = "fcfactuven.estado";
            }

            // CASE branches are tested in order and the first match wins, so their sequence
            // decides the label. Invoices dated before _Fec_Alta get an empty label. The date is
            // written as yyyyMMdd with the invariant culture so the CAST reads it the same way
            // under any locale.
            _Campos = $@"case when max(a.fecha_fac) < CAST('{FACTUCERT._FactuCertConfig._Fec_Alta.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture)}' AS date)
                                then ''
                            when max(fcfactuven.tipo_cert) = 0 and max(fcfactuven.anulado) = 0 then 'No certificable' 
                                when max(fcfactuven.tipo_cert) = 1 and max(fcfactuven.anulado) = 0 then 'Borrador' ";
            if (FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu)
            {
                // Unmodified invoices use their own sistema; modified ones use the sistema of the
                // newest modocert row, taken from the OUTER APPLY in _Tabla.
                _Campos += $@"when(case when max(fcfactuven.modificado) = 0
                                      then max(fcfactuven.sistema)
                                   else max(ult_modocert.sistema_modocert)
                                   end
                                  ) = 3 
                              and max(fcfactuven.tipo_cert) = 2 and max(fcfactuven.anulado) = 0 then 'Certificada' ";
            }
            else
            {
                _Campos += @"when max(fcfactuven.sistema) = 3 and max(fcfactuven.tipo_cert) = 2 and max(fcfactuven.anulado) = 0 then 'Certificada' ";
            }

            // Any non-annulled certified row with sistema 3 was already labelled 'Certificada'
            // above, so this label and the later certified labels only reach other systems.
            _Campos += "when max(fcfactuven.tipo_cert) = 2 and max(fcfactuven.anulado) = 0 and max(fcfactuven.estado) = 1 then 'Certificada no enviada' ";
            if (FunctionsFactuCert._EsEmpresaDemo())
            {
                _Campos += $@"when max(fcfactuven.tipo_cert) = 2 and max(fcfactuven.anulado) = 0 and max(fcfactuven.estado) >= 2 and max({lcEstado}) <= 4 then 'Certificada pruebas no enviada' ";
            }
            else if (FACTUCERT._FactuCertConfig._Sistema == 1)
            {
                _Campos += $@"when max(fcfactuven.tipo_cert) = 2 and max(fcfactuven.anulado) = 0 and max(fcfactuven.estado) >= 2 and max({lcEstado}) <= 4 then 'Certificada enviada' ";
            }
            else
            {
                _Campos += $@"when max(fcfactuven.tipo_cert) = 2 and max(fcfactuven.anulado) = 0 and (max(fcfactuven.estado) = 2 or max(fcfactuven.estado) = 3 ) and max({lcEstado}) <= 4 then 'Certificada enviada' ";
            }

            if (FACTUCERT._FactuCertConfig._Sistema == 1)
            {
                // For _Sistema 1 these branches come before the generic ones below, so estado 5
                // reads 'Certificada rechazada' rather than 'Certificada enviada rechazada'.
                _Campos += $@"when max(fcfactuven.tipo_cert) = 2 and max(fcfactuven.anulado) = 0 and max(fcfactuven.estado) = 5 then 'Certificada rechazada' 
                                     when max(fcfactuven.tipo_cert) = 2 and max(fcfactuven.anulado) = 0 and max(fcfactuven.estado) = 6 then 'Certificada incidencia de envío' ";
            }

            _Campos += @"when max(fcfactuven.tipo_cert) = 2 and max(fcfactuven.anulado) = 0 and max(fcfactuven.estado) = 4 then 'Certificada enviada con avisos' 
                                 when max(fcfactuven.tipo_cert) = 2 and max(fcfactuven.anulado) = 0 and max(fcfactuven.estado) = 5 then 'Certificada enviada rechazada' 
                                 when max(fcfactuven.tipo_cert) = 2 and max(fcfactuven.anulado) = 0 and max(fcfactuven.estado) = 6 then 'Certificada incidencia envío' ";

            // An annulled row with sistema 3 is labelled 'Anulada' whatever its status; the
            // remaining annulment labels only cover other systems.
            _Campos += $@"when max(fcfactuven.sistema) = 3 and max(fcfactuven.tipo_cert) = 2 and (max(fcfactuven.anulado) = 1 or max(fcfactuven.anulado) = 2) then 'Anulada' 
                                 when max(fcfactuven.tipo_cert) = 2 and max(fcfactuven.anulado) = 1 and max({lcEstado}) = 1 then 'Anulada no enviada' ";
            if (FunctionsFactuCert._EsEmpresaDemo())
            {
                _Campos += $@"when max(fcfactuven.tipo_cert) = 2 and max(fcfactuven.anulado) = 2 and max({lcEstado}) >= 2 and max({lcEstado}) <= 4 then 'Anulada pruebas no enviada' ";
            }
            else
            {
                _Campos += $@"when max(fcfactuven.tipo_cert) = 2 and max(fcfactuven.anulado) = 2 and max({lcEstado}) >= 2 and max({lcEstado}) <= 4 then 'Anulada enviada' ";
            }
            _Campos += $@"when max(fcfactuven.tipo_cert) = 2 and max(fcfactuven.anulado) = 2 and max({lcEstado}) = 5 then 'Anulada rechazada' 
                                 when max(fcfactuven.tipo_cert) = 2 and max(fcfactuven.anulado) = 2 and max({lcEstado}) = 6 then 'Anulada incidencia de envío' else '' end as estadocertificacion ";

            // Left joins keep invoices that have no certification rows; their columns come back
            // null and the label ends up empty. The OUTER APPLY picks one modocert row per
            // invoice, the one with the largest modificado.
            _Tabla = $@"Left join {brinoria.db.DB.SQLDatabase(_DataBase, "fcfactuven")} on a.empresa = fcfactuven.empresa and a.factura = fcfactuven.numero and fcfactuven.ejercicio = {brinoria.db.DB.SQLString(lcAno)}
                        Left join {brinoria.db.DB.SQLDatabase(_DataBase, "anfactuven")} on fcfactuven.empresa = anfactuven.empresa and fcfactuven.numero = anfactuven.factura and fcfactuven.ejercicio = anfactuven.ejercicio
                        OUTER APPLY ( SELECT TOP 1 mc.sistema AS sistema_modocert
			                          FROM {brinoria.db.DB.SQLDatabase(_DataBase, "modocert")} mc
			                          WHERE mc.empresa = fcfactuven.empresa  AND mc.ejercicio = fcfactuven.ejercicio AND mc.numero = fcfactuven.numero
			                          ORDER BY mc.modificado DESC
	                                ) AS ult_modocert";
        }
    }
}
