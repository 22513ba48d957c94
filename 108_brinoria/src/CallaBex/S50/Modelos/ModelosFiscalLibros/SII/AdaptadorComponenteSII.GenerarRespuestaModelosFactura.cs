/*
 * Turns one invoice record response from the SII into the flat values that
 * GenerarRespuestaModelosBase takes, using an empty string for anything the response lacks.
 * Counterpart data and error details are read only when a counterpart is present.
 */
using System;

using CallaBex.SII.Domain.Entities;
using CallaBex.SII.Domain.Entities.Respuesta;
using CallaBex.S50.Modelos.Clases;
using System.Windows.Forms;
using CallaBex.S50.Modelos.ModelosFiscalLibros.SII;

namespace CallaBex.S50.Modelos.ModelosFiscalLibros.SII
{
    public partial class AdaptadorComponenteSII
    {
        private void GenerarRespuestaModelosFactura(dynamic toResSII, CallaBex.S50.Modelos.Clases.TipoEnvioModelos teTipoEnvio, string tcTerritorio)
        {
            string nif = "";
            string cuenta = "";
            string xmlCabecera = "";
            string claveOperacion = "";
            string codigoErrorRegistro = "";
            string descripcionErrorRegistro = "";
            DateTime? daFechaPresentacion = null;

            // Only this response type carries an operation key. For any other type, claveOperacion
            // stays empty.
            if (toResSII is RespuestaOperacionSeguro)
            {
                claveOperacion = Convert.ToString(toResSII.ClaveOperacion);
            }

            if (toResSII.ContraparteInstantiated)
            {
                if (toResSII.Contraparte.NIFInstantiated)
                {
                    nif = toResSII.Contraparte.NIF;
                }

                // Falls back to the foreign identifier when the NIF is absent or blank, so a
                // counterpart with both keeps the NIF.
                if (String.IsNullOrWhiteSpace(nif) && toResSII.Contraparte.IDOtroInstantiated)
                {
                    nif = toResSII.Contraparte.IDOtro.ID;
                }

                // xmlCabecera is passed by reference, so the call can fill it alongside the
                // returned account.
                cuenta = ObtenerCuentaDesdeDatosRespuestaAnual(ref xmlCabecera, nif);

                if (toResSII.CodigoErrorRegistro != null)
                {
                    codigoErrorRegistro = toResSII.CodigoErrorRegistro;
                }

                if (toResSII.DescripcionErrorRegistro != null)
                {
                    descripcionErrorRegistro = toResSII.DescripcionErrorRegistro;
                }
            }

            // The presentation date is passed as null on every path.
            GenerarRespuestaModelosBase(teTipoEnvio, toResSII.EstadoRegistro, codigoErrorRegistro, descripcionErrorRegistro, nif, cuenta, xmlCabecera, claveOperacion, tcTerritorio, daFechaPresentacion);
        }
    }
}
