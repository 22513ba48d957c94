/*
 * Builds SII cash-collection (metálico) requests from book rows, for both altas and bajas, and
 * feeds each response back to those rows. Header and counterparty helpers fill the request, then
 * the Envio methods either only write a SOAP file when _lEnvioAEAT is false, or save the request,
 * send it through the dynamically invoked _Sii object, save the response and pass every response
 * line to GenerarRespuestaModelosFactura. The shared _cErrorMessage field carries status text and
 * errors, and the send methods report success only when it ends empty. Two row predicates at the
 * end filter selected rows by the book's generation territory and SII fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;

using CallaBex.SII.Interfaces.Enum;

namespace CallaBex.S50.Modelos.ModelosFiscalLibros.SII
{
    public partial class AdaptadorComponenteSII
    {
        private void GenerarMetalicoCabecera(ref CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta.IAltaCobrosMetalicos toAltasMet, ILibroFila toFila)
        {
            toAltasMet.Cabecera.IDVersionSii = _VersionSII;

            // The row's next send decides the communication type: Alta gives A0 and any other
            // value gives A1.
            if (toFila._ProximoEnvio == TipoEnvioModelos.Alta)
                toAltasMet.Cabecera.TipoComunicacion = ClaveTipoComunicacionType.A0;
            else
                toAltasMet.Cabecera.TipoComunicacion = ClaveTipoComunicacionType.A1;

            toAltasMet.Cabecera.Titular.NIF = _cNifEmpresa;
            toAltasMet.Cabecera.Titular.NombreRazon = _cNombreEmpresa;
        }

        private void GenerarMetalicoContraparte(ref CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta.ICobroMetalico toFC, DatosIVABase toReg)
        {
            brinoria.contabilidad.TipoIdentificacionFiscal tcTipoIdentificacion = toReg._TipoIdentificacion;

            string cNIF = toReg._NIF.Trim();
            string cPaisISO = toReg._LetraPais.Trim();

            toFC.Contraparte.NombreRazon = toReg._NombreRazonSocial.Trim();

            // Only the NIF identification type uses the plain NIF field; every other type is
            // written under IDOtro with country, ID type and ID.
            if (tcTipoIdentificacion == brinoria.contabilidad.TipoIdentificacionFiscal.NIF)
            {
                toFC.Contraparte.NIF = cNIF;
            }
            else
            {
                // A blank identifier falls back to the trimmed country letters, so an empty NIF
                // with country FR sends FR as the ID.
                if (string.IsNullOrWhiteSpace(cNIF))
                    cNIF = cPaisISO;
                toFC.Contraparte.IDOtro.CodigoPaisSpecified = true;
                toFC.Contraparte.IDOtro.CodigoPais = ObtenerCodigoPais(cPaisISO);
                toFC.Contraparte.IDOtro.IDType = ObtenerIdentificacionFiscal(tcTipoIdentificacion);
                toFC.Contraparte.IDOtro.ID = cNIF;
            }
        }

        private bool GenerarMetalicoEnvio(CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta.IAltaCobrosMetalicos toAltasMet, List<ILibroFila> toFilas)
        {
            // Without sending, the method appends a success note to _cErrorMessage and still
            // returns false, so callers cannot read false as a failure here.
            if (!_lEnvioAEAT)
            {
                GenerarFicheroSIISoapLevel1("METALICO", toAltasMet, false);
                GenerarRespuestaModelosSinEnvio(toFilas, false);
                _cErrorMessage += "Ficheros de metálico generados correctamente." + Environment.NewLine;
                return false;
            }

            // If the request cannot be saved, nothing is sent.
            if (!GuardarFicheroSII("METALICO", false, toAltasMet))
                return false;
            CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta.Respuesta.IRespuestaAltaCobrosMetalicos loRespuestaSii = null;
            try
            {
                // _Sii is called through dynamic, so AltaCobrosMetalicos is resolved at runtime;
                // any exception replaces _cErrorMessage rather than appending, and the method
                // returns false.
                loRespuestaSii = ((CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta.Respuesta.IRespuestaAltaCobrosMetalicos)(((dynamic)_Sii).AltaCobrosMetalicos(toAltasMet)));
            }
            catch (Exception ex)
            {
                _cErrorMessage = ex.Message;
                return false;
            }
            // The result of saving the response is ignored, and the rows are updated regardless.
            GuardarFicheroSII("METALICO", true, loRespuestaSii);
            GenerarRespuestaModelos(loRespuestaSii, toFilas);
            // Success means _cErrorMessage is blank after the response lines are processed.
            return string.IsNullOrWhiteSpace(_cErrorMessage);
        }

        private bool GenerarMetalicoBajas(List<ILibroFila> toFilas)
        {
            // An empty list counts as success and builds no request.
            if (toFilas.Count() <= 0) return true;

            // Unlike the alta header, this header sets no communication type.
            CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Baja.IBajaCobrosMetalicos loBajas = ((CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Baja.IBajaCobrosMetalicos)(((dynamic)_Sii).CreateBajaCobrosMetalicos()));
            loBajas.Cabecera.IDVersionSii = _VersionSII;
            loBajas.Cabecera.Titular.NIF = _cNifEmpresa;
            loBajas.Cabecera.Titular.NombreRazon = _cNombreEmpresa;

            DatosIVABase toReg = null;
            for (int nReg = 0; nReg < toFilas.Count; nReg++)
            {
                // Every row must be a DatosIVABase, or this cast throws.
                toReg = (DatosIVABase)toFilas[nReg];
                CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta.ICobroMetalico Baja = loBajas.RegistroBaja.Create();
                // Each baja record carries only the row's year, period 0A and counterparty.
                Baja.PeriodoImpositivo.Ejercicio = Convert.ToString(toReg._Ejercicio).Trim();
                Baja.PeriodoImpositivo.Periodo = TipoPeriodoType.Item0A;

                GenerarMetalicoContraparte(ref Baja, toReg);
                loBajas.RegistroBaja.Add(Baja);
            }

            return GenerarMetalicoBajasEnvio(loBajas, toFilas);
        }

        private bool GenerarMetalicoBajasEnvio(CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Baja.IBajaCobrosMetalicos loBajasFMet, List<ILibroFila> toFilas)
        {
            // This follows the same save, send and response flow as GenerarMetalicoEnvio, with the
            // baja flag passed to the file and no-send helpers.
            if (!_lEnvioAEAT)
            {
                GenerarFicheroSIISoapLevel1("METALICO", loBajasFMet, true);
                GenerarRespuestaModelosSinEnvio(toFilas, true);
                _cErrorMessage += "Ficheros de metálico(bajas) generados correctamente." + Environment.NewLine;
                return false;
            }

            if (!GuardarFicheroSII("METALICO", false, loBajasFMet))
                return false;
            CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Baja.Respuesta.IRespuestaBajaCobrosMetalicos loRespuestaSii = null;
            try
            {
                loRespuestaSii = ((CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Baja.Respuesta.IRespuestaBajaCobrosMetalicos)
                    (((dynamic)_Sii).BajaCobrosMetalicos(loBajasFMet)));
            }
            catch (Exception leEx)
            {
                // A failed send replaces _cErrorMessage with the exception text and returns false.
                _cErrorMessage = leEx.Message;
                return false;
            }
            GuardarFicheroSII("METALICO", true, loRespuestaSii);
            GenerarRespuestaModelos(loRespuestaSii, toFilas);
            return string.IsNullOrWhiteSpace(_cErrorMessage);
        }

        private void GenerarRespuestaModelos(CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta.Respuesta.IRespuestaAltaCobrosMetalicos toRespuestaSII, List<ILibroFila> toFilas)
        {
            // A null response, or one with no instantiated lines, leaves the rows untouched.
            if (toRespuestaSII != null && toRespuestaSII.RespuestaLineaInstantiated)
            {
                //se usa al primera por que solo trae un envio
                TipoEnvioModelos tcTipoEnvio = (TipoEnvioModelos)((((DatosIVABase)toFilas[0])._SIITeSig == 1) || (toFilas[0]._ProximoEnvio == TipoEnvioModelos.Alta) ? 1 : 2);
                // The territory also comes from the first row, so toFilas must not be empty when
                // lines exist.
                String lcTerritorio = toFilas[0]._Territorio;
                for (int nLin = 0; nLin < toRespuestaSII.RespuestaLinea.Count; nLin++)
                {
                    // Each line is cast to the concrete RespuestaOperacionTributaria that
                    // GenerarRespuestaModelosFactura takes.
                    CallaBex.SII.Domain.Entities.Respuesta.RespuestaOperacionTributaria loRespuestaSII = ((CallaBex.SII.Domain.Entities.Respuesta.RespuestaOperacionTributaria)toRespuestaSII.RespuestaLinea.Get(nLin));
                    GenerarRespuestaModelosFactura(loRespuestaSII, tcTipoEnvio, lcTerritorio);
                }
            }
        }

        private void GenerarRespuestaModelos(CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Baja.Respuesta.IRespuestaBajaCobrosMetalicos toRespuestaSII, List<ILibroFila> toFilas)
        {
            if (toRespuestaSII != null && toRespuestaSII.RespuestaLineaInstantiated)
            {
                String lcTerritorio = toFilas[0]._Territorio;
                for (int nLin = 0; nLin < toRespuestaSII.RespuestaLinea.Count; nLin++)
                {
                    CallaBex.SII.Domain.Entities.Respuesta.RespuestaOperacionTributaria loRespuestaSII = ((CallaBex.SII.Domain.Entities.Respuesta.RespuestaOperacionTributaria)toRespuestaSII.RespuestaLinea.Get(nLin));
                    // Every baja response line is recorded as Baja, whatever the row's own send
                    // type.
                    GenerarRespuestaModelosFactura(loRespuestaSII, TipoEnvioModelos.Baja, lcTerritorio);
                }
            }
        }

        private Boolean EsFilaDevengoFraIni(ILibroFila f)
        {
            // This matches selected rows in the book's generation territory that have a non-blank
            // _SIIDevengoFraIni and an _Operacion of 11 or 28.
            return (f._Seleccion && f._Territorio == _Libro._TerritorioGeneracion && !string.IsNullOrWhiteSpace(((DatosIVABase)f)._SIIDevengoFraIni) && (((DatosIVABase)f)._Operacion == 11 || ((DatosIVABase)f)._Operacion == 28));
        }

        private Boolean EsFilaOrigenFra(ILibroFila f)
        {
            // This applies the same selection and territory test but requires a non-blank
            // _SIIOriFra instead, with no check on the operation.
            return (f._Seleccion && f._Territorio == _Libro._TerritorioGeneracion && !string.IsNullOrWhiteSpace(((DatosIVABase)f)._SIIOriFra));
        }
    }
}
