using System;

using CallaBex.Framework;
using Sage.DRALALIA.CoreComun.BLL;
using Sage.DRALALIA.CoreComun.BLL.Empresa.Parametros;
using Sage.DRALALIA.CorePersistencia.Entidades;
using Sage.DRALALIA.CorePersistencia;
using Sage.DRALALIA.Sav3Presentacion;
using CallaBex.SII.Domain.Entities;
using Sage.Core.Extensions;
using Sage.Core.Types;
using CallaBex.SII.Domain.Entities.Respuesta;
using CallaBex.SII.Domain.Comunicacion;
using CallaBex.SII.Domain.Entities.Request;
using CallaBex.SII.Domain.Entities.Informe;
using CallaBex.SII.Domain.Interfaces;
using Sage.DRALALIA.Sav3Negocio.Sage200;
using CallaBex.SII.Info.AdaptadorServicios.Types;
using CallaBex.SII.Info.AdaptadorServicios.Mappers;
using CallaBex.SII.Info.AdaptadorServicios;
using CallaBex.SII.Domain.Security;
using CallaBex.S50.ServicioModelos.Contratos.WcfContratos;
using CallaBex.S50.ServicioModelos.ConsumoWCF;
using CallaBex.S50.ServicioModelos.Contratos.WcfContratos.Requests;
using CallaBex.S50.Modelos.Clases;
using CallaBex.SII.Presentation;
using System.Windows.Forms;
using Sage.DRALALIA.Sav3Presentacion.Modelos;
using Sage.DRALALIA.CoreComun.BLL.Bancos;
using CallaBex.SII.Domain.Log;
using CallaBex.S50.ServicioModelos.Contratos.WcfContratos.Requests.RequestCertificados;
using CallaBex.S50.Controles.pantallas;
using CallaBex.S50.ServicioModelos.Contratos.WcfContratos.Requests.RequestModelos;
using Sage.DRALALIA.Sav3Presentacion.TributosYSII.TributosYSII;
using Sage.Core48.Extensions.DateTimes;
using Sage.Core.Log;
using Sage.DRALALIA.Sav3Modelos;
using CallaBex.S50.Modelos.ModelosFiscalLibros.SII;
using Sage.DRALALIA.Modelos;

namespace CallaBex.S50.Modelos.ModelosFiscalLibros.SII
{
    public partial class AdaptadorComponenteSII
    {
        /// <summary>
        /// Builds the filing result for one invoice record from a dynamic reply; members are
        /// resolved at run time, so a reply type lacking any member used here throws when this
        /// runs.
        /// </summary>
        private void GenerarRespuestaModelosFactura(dynamic toResSII, CallaBex.S50.Modelos.Clases.TipoEnvioModelos teTipoEnvio, string tcTerritorio)
        {
            // Every field starts empty rather than null, so the base step always receives strings
            // even when the reply has no counterparty.
            string nif = "";
            string cuenta = "";
            string xmlCabecera = "";
            string claveOperacion = "";
            string codigoErrorRegistro = "";
            string descripcionErrorRegistro = "";
            // Never assigned here, so the presentation date always goes through as null.
            DateTime? daFechaPresentacion = null;

            // Only this reply type carries an operation key; for others it stays empty.
            if (toResSII is RespuestaOperacionSeguro)
            {
                claveOperacion = Convert.ToString(toResSII.ClaveOperacion);
            }

            // Without a counterparty, the tax ID, account and error fields are all left empty, and
            // only the record state is passed on.
            if (toResSII.ContraparteInstantiated)
            {
                if (toResSII.Contraparte.NIFInstantiated)
                {
                    nif = toResSII.Contraparte.NIF;
                }

                // The foreign ID is a fallback, used only when the counterparty has no tax ID or
                // it is blank.
                if (String.IsNullOrWhiteSpace(nif) && toResSII.Contraparte.IDOtroInstantiated)
                {
                    nif = toResSII.Contraparte.IDOtro.ID;
                }

                // Runs even when the tax ID is empty; the header XML comes back through the ref
                // argument.
                cuenta = ObtenerCuentaDesdeDatosRespuestaAnual(ref xmlCabecera, nif);

                // Null error values are kept as empty strings.
                if (toResSII.CodigoErrorRegistro != null)
                {
                    codigoErrorRegistro = toResSII.CodigoErrorRegistro;
                }

                if (toResSII.DescripcionErrorRegistro != null)
                {
                    descripcionErrorRegistro = toResSII.DescripcionErrorRegistro;
                }
            }

            GenerarRespuestaModelosBase(teTipoEnvio, toResSII.EstadoRegistro, codigoErrorRegistro, descripcionErrorRegistro, nif, cuenta, xmlCabecera, claveOperacion, tcTerritorio, daFechaPresentacion);
        }
    }
}
