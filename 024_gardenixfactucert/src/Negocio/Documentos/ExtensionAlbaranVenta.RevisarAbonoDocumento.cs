/*
 * Certifies a type-1 document once it has a number and letter, provided certified invoicing is
 * active and the series check on its letter and date returns false. When the ticket's additional
 * data has no rectified ticket yet, it then records which original document is rectified, with
 * that original's summed VAT base, VAT and surcharge, and saves that data.
 */
using gardenix.factucert.Negocio.Clases;
using brinoria.docventatpv;
using System;
using System.Data;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace gardenix.factucert.Negocio.Documentos
{
    public partial class ExtensionAlbaranVenta : ExtensionBaseAlbaran
    {

        [ExcludeFromCodeCoverage]
        public override bool _RevisarAbonoDocumento(dynamic toDocumentoOriginal)
        {
            bool audit = true;
            // Acts only in the After phase, for header type 1, and only when both number and
            // letter are non-blank.
            if (_eBeforeAfter == brinoria.interficies.TipoExecute.After && _Documento._Cabecera._Tipo_Doc == 1 &&
                !string.IsNullOrWhiteSpace(_Documento._Numero) && !string.IsNullOrWhiteSpace(_Documento._Letra))
            {

                if (FACTUCERT.SeConsideraActivadaFacturacionCertificada() == true)
                {
                    if (!FACTUCERT.SerieCertificadaFacturaAnteriorAlta(_Documento._Letra, _Documento._Fecha))
                    {
                        // Certification runs before the rectification check, so it happens even
                        // when rectification data is already present.
                        CertificarDocumento(toDocumentoOriginal);
                        decimal baseIva = 0, iva = 0, recargo = 0;

                        // A non-blank _TicketRecti means the data was already filled, so nothing
                        // is overwritten. Otherwise the stored reference is the letter plus the
                        // number trimmed and left-padded with spaces to 8 characters: 'A' and
                        // '123' give 'A     123'.
                        if (string.IsNullOrWhiteSpace(((DatosTicket)(object)_oDatosAdicionales)._DatosRectificativa._TicketRecti))
                        {
                            if (toDocumentoOriginal._Pie._Iva != null && toDocumentoOriginal._Pie._Iva.Rows.Count > 0)
                            {
                                // Each total sums one column over every row of the original's VAT
                                // table. Two rows with baseiva 100 and 50 give 150. A null or
                                // empty table leaves all three at 0.
                                baseIva = ((obveVanTPV)toDocumentoOriginal)._Pie._Iva.AsEnumerable().Sum(lin => lin.Field<decimal>("baseiva"));
                                iva = ((obveVanTPV)toDocumentoOriginal)._Pie._Iva.AsEnumerable().Sum(lin => lin.Field<decimal>("impiva"));
                                recargo = ((obveVanTPV)toDocumentoOriginal)._Pie._Iva.AsEnumerable().Sum(lin => lin.Field<decimal>("imprec"));

                                System.Data.DataTable datableIdDoc = toDocumentoOriginal._Pie._Iva;

                                // The totals pass by ref, so this hook can change them before they
                                // are stored.
                                _AddonsDatosAlbaranRectificativaAbono(ref baseIva, ref iva, ref recargo, datableIdDoc);
                            }

                            ((DatosTicket)(object)_oDatosAdicionales)._DatosRectificativa._TicketRecti = toDocumentoOriginal._Letra + toDocumentoOriginal._Numero.Trim().PadLeft(8);
                            ((DatosTicket)(object)_oDatosAdicionales)._DatosRectificativa._FechaRecti = toDocumentoOriginal._Fecha;
                            ((DatosTicket)(object)_oDatosAdicionales)._DatosRectificativa._EjercicioRecti = toDocumentoOriginal._Cabecera._Ejercicio;
                            ((DatosTicket)(object)_oDatosAdicionales)._DatosRectificativa._TipoRecti = "S";
                            ((DatosTicket)(object)_oDatosAdicionales)._DatosRectificativa._BaseRecti = baseIva;
                            ((DatosTicket)(object)_oDatosAdicionales)._DatosRectificativa._IVARecti = iva;
                            ((DatosTicket)(object)_oDatosAdicionales)._DatosRectificativa._RecargoRecti = recargo;
                            ((DatosTicket)(object)_oDatosAdicionales)._Save();
                        }
                    }
                }
            }


            // audit is never reassigned, so every path returns true.
            return audit;
        }


    }
}
