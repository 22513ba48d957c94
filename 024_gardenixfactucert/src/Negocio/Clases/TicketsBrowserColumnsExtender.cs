/*
 * Supplies a ticket browser column showing a certification status text for either the ticket
 * itself or the invoice made from it. The constructor builds a SQL CASE into _Campos and two left
 * joins into _Tabla. It reads FACTUCERT._FactuCertConfig, which must be loaded, and demo mode
 * changes some labels. The host query must provide aliases a and a1, and the max() wrappers fit a
 * grouped query.
 */
using brinoria.interficies;

namespace gardenix.factucert.Negocio.Clases
{
    public class TicketsBrowserColumnsExtender : IBrowserColumnsExtender
    {
        /// <summary>
        /// Replaced in the constructor; _Titulos_Campos and _DataBase keep these values.
        /// </summary>
        public string _Campos { get; set; } = "estadocertificacion";
        public string _Titulos_Campos { get; set; } = "Estado certificación";
        public string _DataBase { get; set; } = FACTUCERT._NombreAddOn;
        public string _Tabla { get; set; } = "FCTICKETS";

        /// <summary>
        /// Constructor. Se crea el case para el estado de certificación de ticket / facturas ticket
        /// </summary>
        public TicketsBrowserColumnsExtender()
        {
            // The year from global variable wc_any limits both joins to that exercise.
            string lcAno = brinoria.@global.EW_GLOBAL._GetVariable("wc_any").ToString();

            // Branches are tested in order and the first match wins. Rows with a1.tipo_doc 1 dated
            // before _Fec_Alta, and rows whose invoice date precedes it, get an empty label.
            // Within each group ticket conditions come before invoice ones. When the fctickets
            // join finds no row its columns are null, those comparisons are not true, and
            // evaluation moves on to the fcfactuven conditions.
            _Campos = $@"case when coalesce(Max(a1.tipo_doc), 0) = 1 and max(a.fecha) < CAST('{FACTUCERT._FactuCertConfig._Fec_Alta.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture)}' AS date) then '' 
                            when
	                            max(a.fecha_fac) < CAST('{FACTUCERT._FactuCertConfig._Fec_Alta.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture)}' AS date)
                                then ''
		                        when max(fctickets.tipo_cert) = 0 and max(fctickets.anulado) = 0 then 'No certificable'
                                 when max(fctickets.tipo_cert) = 1 and max(fctickets.anulado) = 0 then 'Borrador'
                                 when max(fctickets.sistema) = 3 and max(fctickets.tipo_cert) = 2 and max(fctickets.anulado) = 0 then 'Certificado'
                                 when max(fctickets.tipo_cert) = 2 and max(fctickets.estado) = 1 and max(fctickets.anulado) = 0 then 'Certificado no enviado'
                                 
                                 when max(fcfactuven.tipo_cert) = 0 and max(fcfactuven.anulado) = 0 then 'No certificable'
                                 when max(fcfactuven.tipo_cert) = 1 and max(fcfactuven.anulado) = 0 then 'Borrador'
                                 when max(fcfactuven.sistema) = 3 and max(fcfactuven.tipo_cert) = 2 and max(fcfactuven.anulado) = 0 then 'Certificado'
                                 when max(fcfactuven.tipo_cert) = 2 and max(fcfactuven.estado) = 1 and max(fcfactuven.anulado) = 0 then 'Certificado no enviado' ";

            // Demo companies get the 'pruebas' label for estado 2 to 4, for tickets and invoices
            // alike.
            if (FunctionsFactuCert._EsEmpresaDemo())
            {
                _Campos += @"when max(fctickets.tipo_cert) = 2 and max(fctickets.estado) >= 2 and max(fctickets.estado) <= 4 and max(fctickets.anulado) = 0 then 'Certificada pruebas no enviado' ";
                _Campos += @"when max(fcfactuven.tipo_cert) = 2 and max(fcfactuven.estado) >= 2 and max(fcfactuven.estado) <= 4 and max(fcfactuven.anulado) = 0 then 'Certificada pruebas no enviado' ";
            }
            else
            {
                _Campos += @"when max(fctickets.tipo_cert) = 2 and max(fctickets.estado) >= 2 and max(fctickets.estado) <= 4 and max(fctickets.anulado) = 0 then 'Certificado enviado' "; //si esta maximo en estado 4 es que se ha enviado
                // With _Sistema 1, invoice estado 4 counts as sent. Otherwise only 2 and 3 do, and
                // estado 4 falls through to 'Certificada enviada con avisos' further down.
                if (FACTUCERT._FactuCertConfig._Sistema == 1)
                {
                    _Campos += @"when max(fcfactuven.tipo_cert) = 2 and max(fcfactuven.estado) >= 2 and max(fcfactuven.estado) <= 4 and max(fcfactuven.anulado) = 0 then 'Certificado enviado' "; //si esta maximo en estado 4 es que se ha enviado
                }
                else
                {
                    _Campos += @"when max(fcfactuven.tipo_cert) = 2 and max(fcfactuven.estado) >= 2 and max(fcfactuven.estado) < 4 and max(fcfactuven.anulado) = 0 then 'Certificado enviado' "; //si esta maximo en estado < 4 es que se ha enviado
                }
            }

            // A ticket with estado 5 shows 'Certificado rechazado' unless sistema is 2, where it
            // shows 'Certificado enviado'. Non-annulled sistema 3 rows never get here because
            // 'Certificado' matched them earlier.
            _Campos += @"when max(fctickets.tipo_cert) = 2 and max(fctickets.estado) = 6 and max(fctickets.anulado) = 0 then 'Certificado incidencia de envío' 
                                 when max(fctickets.tipo_cert) = 2 and max(fctickets.estado) = 5 and max(fctickets.anulado) = 0 and max(fctickets.sistema) != 2 and max(fctickets.sistema) != 3 then 'Certificado rechazado' 
                                 when max(fctickets.tipo_cert) = 2 and max(fctickets.estado) = 5 and max(fctickets.anulado) = 0 and max(fctickets.sistema) = 2 then 'Certificado enviado' 
                                 when max(fctickets.sistema) = 3 and max(fctickets.tipo_cert) = 2 and (max(fctickets.anulado) = 1 or max(fctickets.anulado) = 2) then 'Anulado' 
                                 when max(fctickets.tipo_cert) = 2 and max(fctickets.estado) = 1 and max(fctickets.anulado) = 1 then 'Anulado no enviado' 
                                 when max(fctickets.tipo_cert) = 2 and max(fctickets.estado) >= 2 and max(fctickets.estado) <= 4 and max(fctickets.anulado) = 2 then 'Anulado enviado' 
                                 when max(fctickets.tipo_cert) = 2 and max(fctickets.estado) = 6 and max(fctickets.anulado) = 2 then 'Anulado incidencia de envío' 
                                 when max(fctickets.tipo_cert) = 2 and max(fctickets.estado) = 5 and max(fctickets.anulado) = 2 then 'Anulado rechazado' ";

            // Invoice rejection and incident labels depend on _Sistema; only the other branch has
            // a label for estado 4, 'enviada con avisos'.
            if (FACTUCERT._FactuCertConfig._Sistema == 1)
            {
                _Campos += @"when max(fcfactuven.tipo_cert) = 2 and max(fcfactuven.estado) = 5 and max(fcfactuven.anulado) = 0 then 'Certificado rechazado' 
                                     when max(fcfactuven.tipo_cert) = 2 and max(fcfactuven.estado) = 6 and max(fcfactuven.anulado) = 0 then 'Certificado incidencia de envío' ";
            }
            else
            {
                _Campos += @"when max(fcfactuven.tipo_cert) = 2 and max(fcfactuven.estado) = 4 and max(fcfactuven.anulado) = 0 then 'Certificada enviada con avisos' 
                                     when max(fcfactuven.tipo_cert) = 2 and max(fcfactuven.estado) = 5 and max(fcfactuven.anulado) = 0 then 'Certificado enviada rechazada' 
                                     when max(fcfactuven.tipo_cert) = 2 and max(fcfactuven.estado) = 6 and max(fcfactuven.anulado) = 0 then 'Certificado incidencia envío' ";
            }

            // Annulled invoices with sistema 3 show 'Anulado' regardless of estado; the other
            // annulment labels cover the remaining systems by estado.
            _Campos += @"when max(fcfactuven.sistema) = 3 and max(fcfactuven.tipo_cert) = 2 and (max(fcfactuven.anulado) = 1 or max(fcfactuven.anulado) = 2) then 'Anulado' 
                                 when max(fcfactuven.tipo_cert) = 2 and max(fcfactuven.estado) = 1 and max(fcfactuven.anulado) = 1 then 'Anulado no enviado' 
                                 when max(fcfactuven.tipo_cert) = 2 and max(fcfactuven.estado) >= 2 and max(fcfactuven.estado) <= 4 and max(fcfactuven.anulado) = 2 then 'Anulado enviado' 
                                 when max(fcfactuven.tipo_cert) = 2 and max(fcfactuven.estado) = 6 and max(fcfactuven.anulado) = 2 then 'Anulado incidencia de envío'
                                 when max(fcfactuven.tipo_cert) = 2 and max(fcfactuven.estado) = 5 and max(fcfactuven.anulado) = 2 then 'Anulado rechazado' ";

            // Anything left unmatched, including rows with neither join, ends with an empty label.
            _Campos += "else '' end as estadocertificacion ";

            // The ticket join matches exercise, company, number and letter from a1, and the
            // invoice join matches a.factura to fcfactuven.numero. Both are left joins, so tickets
            // without certification data still appear.
            _Tabla = $@"Left join {brinoria.db.DB.SQLDatabase(_DataBase, "fctickets")} on a1.ejercicio = fctickets.ejercicio and a1.empresa = fctickets.empresa and a1.numero = fctickets.numero  and a1.letra = fctickets.letra and fctickets.ejercicio = {brinoria.db.DB.SQLString(lcAno)} ";
            _Tabla += $@"Left join {brinoria.db.DB.SQLDatabase(_DataBase, "fcfactuven")} on a.empresa = fcfactuven.empresa and a.factura = fcfactuven.numero and fcfactuven.ejercicio = {brinoria.db.DB.SQLString(lcAno)}";
        }
    }
}
