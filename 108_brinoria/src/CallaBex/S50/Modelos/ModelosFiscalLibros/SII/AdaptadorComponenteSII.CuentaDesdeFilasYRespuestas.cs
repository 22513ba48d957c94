/*
 * Resolves the ledger account for each SII response record and hands the record to
 * GenerarRespuestaModelosBase. The two GenerarRespuestaModelosFactura overloads read the invoice
 * number, issue date and issuer NIF (or IDOtro.ID when the NIF is blank) from a RespuestaFactura
 * or a RespuestaBienInversion. They then ask ObtenerCuentaDesdeDatosRespuesta or its annual
 * variant for the account, passing the invoice number and identifier by ref so the lookup can
 * replace them. ObtenerCuentaDesdeFilas and ObtenerCuentaDesdeFilasAnual do the same kind of
 * matching against a list of book rows and return the first matching row's _Codigo.
 */
using Newtonsoft.Json;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.S50.ValidationsAttribute;
using brinoria.contabilidad;
using brinoria.db;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CallaBex.S50.Modelos.ModelosFiscalLibros.SII
{
    public partial class AdaptadorComponenteSII
    {
        #region SII - Métodos comunes

        #region Facturas
        /// <summary>
        /// Tries a cascade of filters and stops at the first that finds rows. It first matches
        /// number, issue date and NIF, trying _Factura, _NumeroFacturaExpedicion, _SIINumder,
        /// _SIINumIni and _SIIDevengoFraIni in turn. It then tries the same five fields with date
        /// only, then the Canarias DUA fields, and finally _SIIDUALC alone. Row values are trimmed
        /// and uppercased but tcFactura and tcNif are compared as given, so callers must pass them
        /// trimmed and uppercase. For example, row " a-12 " matches "A-12" but not "a-12". From the
        /// third filter on, rows are cast to DatosIVABase, so the list must hold that type.
        /// </summary>
        private string ObtenerCuentaDesdeFilas(List<ILibroFila> tlstFilas, 
            ref string tcIdFactura,  ref string tcFactura, string tcNif, DateTime tdFecha)
        {
            IEnumerable<ILibroFila> lEnumFiltrado = null;
            string lcCuenta = "";
            // A local copy is needed because a ref parameter cannot be used inside a lambda; the
            // filters read lcFactura while tcFactura is rewritten at the end.
            string lcFactura = tcFactura;

            if (tlstFilas != null && tlstFilas.Count > 0)
            {
                lEnumFiltrado = tlstFilas.Where(l =>
                   l._Factura.Trim().ToUpper() == lcFactura &&
                   l._FechaExpedicion == tdFecha &&
                   l._NIF.Trim().ToUpper() == tcNif
                   );

                // Where returns a deferred query, so each Count() here re-runs the filter over the
                // whole list; a stage runs only when every earlier stage matched nothing.
                if (lEnumFiltrado == null || (lEnumFiltrado != null && lEnumFiltrado.Count() <= 0))
                {
                    lEnumFiltrado = tlstFilas.Where(l =>
                      l._NumeroFacturaExpedicion.Trim().ToUpper() == lcFactura &&
                      l._FechaExpedicion == tdFecha &&
                      l._NIF.Trim().ToUpper() == tcNif
                      );
                }

                if (lEnumFiltrado == null || (lEnumFiltrado != null && lEnumFiltrado.Count() <= 0))
                {
                    lEnumFiltrado = tlstFilas.Where(l =>
                      ((DatosIVABase)l)._SIINumder.Trim().ToUpper() == lcFactura &&
                      l._FechaExpedicion == tdFecha &&
                      l._NIF.Trim().ToUpper() == tcNif
                      );
                }

                if (lEnumFiltrado == null || (lEnumFiltrado != null && lEnumFiltrado.Count() <= 0))
                {
                    lEnumFiltrado = tlstFilas.Where(l =>
                      ((DatosIVABase)l)._SIINumIni.Trim().ToUpper() == lcFactura &&
                      l._FechaExpedicion == tdFecha &&
                      l._NIF.Trim().ToUpper() == tcNif
                      );
                }

                if (lEnumFiltrado == null || (lEnumFiltrado != null && lEnumFiltrado.Count() <= 0))
                {
                    lEnumFiltrado = tlstFilas.Where(l =>
                      ((DatosIVABase)l)._SIIDevengoFraIni.Trim().ToUpper() == lcFactura &&
                      l._FechaExpedicion == tdFecha &&
                      l._NIF.Trim().ToUpper() == tcNif
                      );
                }

                // Second pass without the NIF, for rows whose stored NIF differs from the one in
                // the response but whose number and date agree.
                if (lEnumFiltrado == null || (lEnumFiltrado != null && lEnumFiltrado.Count() <= 0))
                {
                    lEnumFiltrado = tlstFilas.Where(l =>
                      l._Factura.Trim().ToUpper() == lcFactura &&
                      l._FechaExpedicion == tdFecha
                      );

                }

                if (lEnumFiltrado == null || (lEnumFiltrado != null && lEnumFiltrado.Count() <= 0))
                {
                    lEnumFiltrado = tlstFilas.Where(l =>
                      l._NumeroFacturaExpedicion.Trim().ToUpper() == lcFactura &&
                      l._FechaExpedicion == tdFecha
                      );
                }

                if (lEnumFiltrado == null || (lEnumFiltrado != null && lEnumFiltrado.Count() <= 0))
                {
                    lEnumFiltrado = tlstFilas.Where(l =>
                      ((DatosIVABase)l)._SIINumder.Trim().ToUpper() == lcFactura &&
                      l._FechaExpedicion == tdFecha
                      );
                }

                if (lEnumFiltrado == null || (lEnumFiltrado != null && lEnumFiltrado.Count() <= 0))
                {
                    lEnumFiltrado = tlstFilas.Where(l =>
                      ((DatosIVABase)l)._SIINumIni.Trim().ToUpper() == lcFactura &&
                      l._FechaExpedicion == tdFecha
                      );
                }

                if (lEnumFiltrado == null || (lEnumFiltrado != null && lEnumFiltrado.Count() <= 0))
                {
                    lEnumFiltrado = tlstFilas.Where(l =>
                      ((DatosIVABase)l)._SIIDevengoFraIni.Trim().ToUpper() == lcFactura &&
                      l._FechaExpedicion == tdFecha
                      );
                }

                // Canarias only: a row matches if any of its three DUA or justification fields
                // equals the number, with no date or NIF condition.
                if (_eTerritorio == TipoTerritorio.Canarias)
                {
                    if (lEnumFiltrado == null || (lEnumFiltrado != null && lEnumFiltrado.Count() <= 0))
                    {
                        lEnumFiltrado = tlstFilas.Where(l =>
                          ((DatosIVABase)l)._SIIDUAOri.Trim().ToUpper() == lcFactura ||
                          ((DatosIVABase)l)._SIIDUACLC.Trim().ToUpper() == lcFactura ||
                          ((DatosIVABase)l)._SII412Jus.Trim().ToUpper() == lcFactura
                          );
                    }

                }

                // Last resort for every territory: match on _SIIDUALC alone, ignoring date and
                // NIF.
                if (lEnumFiltrado == null || (lEnumFiltrado != null && lEnumFiltrado.Count() <= 0))
                {
                    lEnumFiltrado = tlstFilas.Where(l =>
                      ((DatosIVABase)l)._SIIDUALC.Trim().ToUpper() == lcFactura
                      );
                }

                // The first matching row wins. tcFactura is overwritten with that row's _Factura
                // even when the match came through another field; if that is blank, its
                // _IdentificacionFactura is returned through tcIdFactura instead. With no match,
                // both ref values stay unchanged and "" is returned.
                if (lEnumFiltrado != null && lEnumFiltrado.Count() > 0)
                {
                    lcCuenta = lEnumFiltrado.FirstOrDefault()._Codigo;

                    tcFactura = lEnumFiltrado.FirstOrDefault()._Factura;

                    if (string.IsNullOrWhiteSpace(tcFactura))
                    {
                        tcIdFactura = lEnumFiltrado.FirstOrDefault()._IdentificacionFactura;
                    }
                }
            }

            return lcCuenta;
        }
        #endregion

        #region Facturas Anual
        /// <summary>
        /// Annual variant: takes the first row whose trimmed, uppercased NIF equals tcNif as given,
        /// and returns its _Codigo and _IdentificacionFactura; number and date play no part.
        /// </summary>
        private string ObtenerCuentaDesdeFilasAnual(List<ILibroFila> tlstFilas,
            ref string tcIdFactura, string tcNif)
        {
            IEnumerable<ILibroFila> lEnumFiltrado = null;
            string lcCuenta = "";

            if (tlstFilas != null && tlstFilas.Count > 0)
            {
                lEnumFiltrado = tlstFilas.Where(l =>
                   l._NIF.Trim().ToUpper() == tcNif
                   );

                if (lEnumFiltrado != null && lEnumFiltrado.Count() > 0)
                {
                    lcCuenta = lEnumFiltrado.FirstOrDefault()._Codigo;
                    tcIdFactura = lEnumFiltrado.FirstOrDefault()._IdentificacionFactura;
                }
            }

            return lcCuenta;
        }
        #endregion
        #endregion

        #region Generar Excel
        /// <summary>
        /// When IDFactura is not instantiated, the record is still reported with its
        /// EstadoRegistro, but NIF, account, number, identifier and error texts are empty and the
        /// date is null.
        /// </summary>
        private void GenerarRespuestaModelosFactura(
            CallaBex.SII.Domain.Entities.Respuesta.RespuestaFactura toResSII,
            TipoEnvioModelos teTipoEnvio, string tcTerritorio)
        {
            #region Variables
            string lcNif = "";
            string lcCuenta = "";
            string lcIdFactura = "";
            string lcFactura = "";
            string lcDetalleResultado = "";
            string lcDescripcionResultado = "";
            DateTime? ldFechaExpedicion = null;
            #endregion

            if (toResSII.IDFacturaInstantiated)
            {
                lcFactura = toResSII.IDFactura.NumSerieFacturaEmisor;
                ldFechaExpedicion = Convert.ToDateTime(toResSII.IDFactura.FechaExpedicionFacturaEmisor);
                if (toResSII.IDFactura.IDEmisorFacturaInstantiated)
                {
                    if (toResSII.IDFactura.IDEmisorFactura.NIFInstantiated)
                    {
                        lcNif = toResSII.IDFactura.IDEmisorFactura.NIF;
                    }

                    // IDOtro.ID is used only when no NIF value was obtained, so a present NIF
                    // always takes precedence.
                    if (string.IsNullOrWhiteSpace(lcNif) && toResSII.IDFactura.IDEmisorFactura.IDOtroInstantiated)
                    {
                        lcNif = toResSII.IDFactura.IDEmisorFactura.IDOtro.ID;
                    }
                }

                // The date was assigned just above, so converting the nullable back is non-null
                // here; lcFactura may come back replaced by the row's number, or lcIdFactura
                // filled when that number is blank.
                lcCuenta = ObtenerCuentaDesdeDatosRespuesta(ref lcIdFactura, ref lcFactura, lcNif, Convert.ToDateTime(ldFechaExpedicion));
                // Null error code and description become empty strings for the base report.
                if (toResSII.CodigoErrorRegistro != null)
                {
                    lcDetalleResultado = toResSII.CodigoErrorRegistro;
                }

                if (toResSII.DescripcionErrorRegistro != null)
                {
                    lcDescripcionResultado = toResSII.DescripcionErrorRegistro;
                }
            }

            // Runs for every response, matched or not, so each record produces one call with
            // whatever values were resolved.
            GenerarRespuestaModelosBase(teTipoEnvio, toResSII.EstadoRegistro, lcDetalleResultado, lcDescripcionResultado, lcNif, lcCuenta,
                        lcIdFactura, lcFactura, tcTerritorio, ldFechaExpedicion);

        }

        /// <summary>
        /// Same flow for capital-goods (bien de inversión) records, but the account lookup uses
        /// only the NIF, so the issue date is reported but not used for matching.
        /// </summary>
        private void GenerarRespuestaModelosFactura(
            CallaBex.SII.Domain.Entities.Respuesta.RespuestaBienInversion toResSII,
            TipoEnvioModelos teTipoEnvio, string tcTerritorio)
        {
            #region Variables
            string lcNif = "";
            string lcCuenta = "";
            string lcIdFactura = "";
            string lcFactura = "";
            string lcDetalleResultado = "";
            string lcDescripcionResultado = "";
            DateTime? ldFechaExpedicion = null;
            #endregion

            if (toResSII.IDFacturaInstantiated)
            {
                ldFechaExpedicion = Convert.ToDateTime(toResSII.IDFactura.FechaExpedicionFacturaEmisor);
                // The asset identification is preferred as the reported number; the invoice number
                // is used only when it is blank.
                lcFactura = toResSII.IdentificacionBien;
                if (string.IsNullOrWhiteSpace(lcFactura))
                {
                    lcFactura = toResSII.IDFactura.NumSerieFacturaEmisor;
                }
                if (toResSII.IDFactura.IDEmisorFacturaInstantiated)
                {
                    if (toResSII.IDFactura.IDEmisorFactura.NIFInstantiated)
                    {
                        lcNif = toResSII.IDFactura.IDEmisorFactura.NIF;
                    }

                    if (string.IsNullOrWhiteSpace(lcNif) && toResSII.IDFactura.IDEmisorFactura.IDOtroInstantiated)
                    {
                        lcNif = toResSII.IDFactura.IDEmisorFactura.IDOtro.ID;
                    }
                }

                // The annual lookup can fill lcIdFactura but never changes lcFactura, so the asset
                // identification or invoice number read above is what gets reported.
                lcCuenta = ObtenerCuentaDesdeDatosRespuestaAnual(ref lcIdFactura, lcNif);
                if (toResSII.CodigoErrorRegistro != null)
                {
                    lcDetalleResultado = toResSII.CodigoErrorRegistro;
                }

                if (toResSII.DescripcionErrorRegistro != null)
                {
                    lcDescripcionResultado = toResSII.DescripcionErrorRegistro;
                }
            }

            GenerarRespuestaModelosBase(teTipoEnvio, toResSII.EstadoRegistro, lcDetalleResultado, lcDescripcionResultado, lcNif, lcCuenta,
                        lcIdFactura, lcFactura, tcTerritorio, ldFechaExpedicion);

        }
        #endregion
    }
}
