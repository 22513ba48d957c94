using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Xml;
using brinoria.db;
using brinoria.interficies;
using CallaBex.S50.Modelos.Interficies;
using System.Xml.Linq;
using System.Linq;
using CallaBex.ERP.SignXAdES;
using System.IO;
using CallaBex.S50.WebView;
using Newtonsoft.Json;
using Sage.AppMirror.Pendo;
using Enumerable = System.Linq.Enumerable;

namespace CallaBex.S50.Modelos
{
    /// <summary>
    /// La clase ModeloFiscal contiene el método base para generar cualquier modelo fiscal
    /// No se puede instanciar directamente.
    /// </summary>
    public partial class ModeloFiscal : IModeloFiscal, System.IDisposable
    {
        #region RegistroFiscal
        /// <summary>
        /// import { tipoOperacionFiscal } from '@sage/whitebox-ui-domain/lib/localization/tipoOperacionFiscal';
        /// 'EntregasBienesInmueblesNoHabituales'
        /// </summary>
        /// <param name="toRegFiscal"></param>
        /// <returns></returns>
        private brinoria.contabilidad.eOperacionFiscal DescOper_EntregasBienesInmueblesNoHabitualesDevengado(IRegistroFiscal toRegFiscal)
        {
            // The record is not inspected. Every record in this group maps to the same operation.
            return brinoria.contabilidad.eOperacionFiscal.EntregasBienesInmueblesNoHabituales;
        }
        /// <summary>
        /// import { tipoOperacionFiscal } from '@sage/whitebox-ui-domain/lib/localization/tipoOperacionFiscal';
        /// 'VentasInversionSujetoPasivo'
        /// </summary>
        /// <param name="toRegFiscal"></param>
        /// <returns></returns>
        private brinoria.contabilidad.eOperacionFiscal DescOper_OperacionesNoSujetosOConInversionSujetoPasivoDevengado(IRegistroFiscal toRegFiscal)
        {
            brinoria.contabilidad.eOperacionFiscal loRegFiscalOper = brinoria.contabilidad.eOperacionFiscal.NoDefinida;
            // ISP is checked first. A record that is both ISP and not subject is classed as an ISP
            // sale.
            if (toRegFiscal._ISP)
            {
                loRegFiscalOper = brinoria.contabilidad.eOperacionFiscal.VentasInversionSujetoPasivo;
            }
            else if (toRegFiscal._OperacionNoSujeta)
            {
                loRegFiscalOper = brinoria.contabilidad.eOperacionFiscal.OperacionesNoSujetasDerechoDeduccion;
            }
            // Records that are neither ISP nor not subject stay NoDefinida.
            return loRegFiscalOper;
        }
        /// <summary>
        /// import { tipoOperacionFiscal } from '@sage/whitebox-ui-domain/lib/localization/tipoOperacionFiscal';
        /// VentasRegimenGeneral
        /// </summary>
        /// <param name="toRegFiscal"></param>
        /// <returns></returns>
        private brinoria.contabilidad.eOperacionFiscal DescOper_CriterioCajaDevengado(IRegistroFiscal toRegFiscal)
        {
            // Every cash-basis accrued record is reported as a general-regime sale, whatever its
            // flags.
            return brinoria.contabilidad.eOperacionFiscal.VentasRegimenGeneral;
        }

        /// <summary>
        /// [_ModeloFiscal] <br>Operaciones de inversión del sujeto pasivo (ISP) deducible</br>
        /// </summary>
        /// import { tipoOperacionFiscal } from '@sage/whitebox-ui-domain/lib/localization/tipoOperacionFiscal';
        /// "OperacionesInversionSujetoPasivoDeducible"
        /// case 'Importacion':
        /// 'ComprasISPBienesInversion'
        /// default:
        /// 'ComprasISP'
        /// <returns></returns>
        private brinoria.contabilidad.eOperacionFiscal DescOper_OperacionesInversionSujetoPasivoDeducible(IRegistroFiscal toRegFiscal)
        {
            brinoria.contabilidad.eOperacionFiscal loRegFiscalOper;
            // Only the capital-goods VAT flag decides here. The ISP flag is not consulted.
            if (toRegFiscal._TipoIVABienInversion)
            {
                loRegFiscalOper = brinoria.contabilidad.eOperacionFiscal.ComprasISPBienesInversion;
            }
            else
            {
                loRegFiscalOper = brinoria.contabilidad.eOperacionFiscal.ComprasISP;
            }
            return loRegFiscalOper;
        }

        /// <summary>
        /// [_ModeloFiscal] <br>Compras exentas de Documento de ingreso art 25</br>
        /// </summary>
        /// import { tipoOperacionFiscal } from '@sage/whitebox-ui-domain/lib/localization/tipoOperacionFiscal';
        /// "DocumentoIngresoArt25"
        /// 
        /// <returns></returns>
        private brinoria.contabilidad.eOperacionFiscal DescOper_DocumentoIngresoArt25Deducible(IRegistroFiscal toRegFiscal)
        {
            return brinoria.contabilidad.eOperacionFiscal.DocumentoIngresoArt25;
        }

        /// <summary>
        /// [_ModeloFiscal] <br>Compensación de libros de compra (régimen especial agrario)</br>
        /// </summary>
        /// import { tipoOperacionFiscal } from '@sage/whitebox-ui-domain/lib/localization/tipoOperacionFiscal';
        /// "CompensacionAgriculturaAndGanaderiaDeducible"
        /// 
        /// <returns></returns>
        private brinoria.contabilidad.eOperacionFiscal DescOper_CompensacionAgriculturaGanaderiaDeducible(IRegistroFiscal toRegFiscal)
        {
            return brinoria.contabilidad.eOperacionFiscal.CompensacionREAGyP;
        }

        /// <summary>
        /// [_ModeloFiscal] <br>Operaciones con criterio de caja para registros deducibles</br>
        /// </summary>
        /// import { tipoOperacionFiscal } from '@sage/whitebox-ui-domain/lib/localization/tipoOperacionFiscal';
        /// 'ComprasBienesInversion'
        /// default:
        /// "ComprasBBySSCorrientes"
        /// <param name="toRegFiscal"></param>
        /// <returns></returns>
        private brinoria.contabilidad.eOperacionFiscal DescOper_CriterioCajaDeducible(IRegistroFiscal toRegFiscal)
        {
            brinoria.contabilidad.eOperacionFiscal loRegFiscalOper;
            // Capital goods go to their own operation type, and everything else is treated as
            // current goods and services.
            if (toRegFiscal._TipoIVABienInversion)
            {
                loRegFiscalOper = brinoria.contabilidad.eOperacionFiscal.ComprasBienesInversion;
            }
            else
            {
                loRegFiscalOper = brinoria.contabilidad.eOperacionFiscal.ComprasBBySSCorrientes;
            }
            return loRegFiscalOper;

        }

        /// <summary>
        /// [_ModeloFiscal] <br>Operaciones interiores de bienes corrientes para registros deducibles</br>
        /// </summary>
        /// import { tipoOperacionFiscal } from '@sage/whitebox-ui-domain/lib/localization/tipoOperacionFiscal';
        /// 'ComprasBienesInversion'
        /// default:
        /// "ComprasBBySSCorrientes"
        /// <param name="toRegFiscal"></param>
        /// <returns></returns>
        private brinoria.contabilidad.eOperacionFiscal DescOper_OperacionesInterioresBienesCorrientesDeducible(IRegistroFiscal toRegFiscal)
        {
            brinoria.contabilidad.eOperacionFiscal loRegFiscalOper;
            // The same capital-goods split as the cash-basis deductible case, so both groups
            // report alike.
            if (toRegFiscal._TipoIVABienInversion)
            {
                loRegFiscalOper = brinoria.contabilidad.eOperacionFiscal.ComprasBienesInversion;
            }
            else
            {
                loRegFiscalOper = brinoria.contabilidad.eOperacionFiscal.ComprasBBySSCorrientes;
            }
            return loRegFiscalOper;

        }

        /// <summary>
        /// [_ModeloFiscal] <br>Operaciones interiores de bienes de inversión para registros deducibles</br>
        /// </summary>
        /// import { tipoOperacionFiscal } from '@sage/whitebox-ui-domain/lib/localization/tipoOperacionFiscal';
        /// 
        /// "ComprasBienesInversion"
        /// 'ComprasISPBienesInversion'
        /// <param name="toRegFiscal"></param>
        /// <returns></returns>
        private brinoria.contabilidad.eOperacionFiscal DescOper_OperacionesInterioresBienesInversionDeducible(IRegistroFiscal toRegFiscal)
        {
            brinoria.contabilidad.eOperacionFiscal loRegFiscalOper;
            // Here the ISP flag chooses the type. Every record in this group is treated as a
            // capital good whatever its VAT type flag.
            if (toRegFiscal._ISP)
            {
                loRegFiscalOper = brinoria.contabilidad.eOperacionFiscal.ComprasISPBienesInversion;
            }
            else
            {
                loRegFiscalOper = brinoria.contabilidad.eOperacionFiscal.ComprasBienesInversion;
            }
            return loRegFiscalOper;
        }

        /// <summary>
        /// [_ModeloFiscal] <br>Operaciones de Importación de LBBSS para registros deducibles</br>
        /// </summary>
        /// <sumary>
        /// 'ImportacionBBySSCorrientes'
        /// </sumary>
        /// <param name="toRegFiscal"></param>
        /// <returns></returns>
        private brinoria.contabilidad.eOperacionFiscal DescOper_ImportacionBienesCorrientesDeducible(IRegistroFiscal toRegFiscal)
        {
            return brinoria.contabilidad.eOperacionFiscal.ImportacionBBySSCorrientes;
        }

        /// <summary>
        /// [_ModeloFiscal] <br>Operaciones de Importancion de LBI para registros deducibles</br>
        /// </summary>
        /// import { tipoOperacionFiscal } from '@sage/whitebox-ui-domain/lib/localization/tipoOperacionFiscal';
        /// 'ImportacionBienesInversion'
        /// 
        /// <param name="toRegFiscal"></param>
        /// <returns></returns>
        private brinoria.contabilidad.eOperacionFiscal DescOper_ImportacionBienesInversionDeducible(IRegistroFiscal toRegFiscal)
        {
            return brinoria.contabilidad.eOperacionFiscal.ImportacionBienesInversion;

        }

        /// <summary>
        /// import { tipoOperacionFiscal } from '@sage/whitebox-ui-domain/lib/localization/tipoOperacionFiscal';
        /// "ModificacionByCporConcurso"
        /// </summary>
        /// <param name="toRegFiscal"></param>
        /// <returns>eOperacionFiscal</returns>
        private brinoria.contabilidad.eOperacionFiscal DescOper_Modificaciones_Bases_Cuotas_Concurso_Creditos_Incobrables(IRegistroFiscal toRegFiscal)
        {
            return brinoria.contabilidad.eOperacionFiscal.ModificacionByCporConcurso;
        }

        /// <summary>
        /// (Bloque-4-AIOT-002) [modeloFiscal] <br>Marca como devolución los registros deducibles cuyo tipo de IVA está en la configuración del modelo.</br>
        /// Ahora la configuración será opcional.
        /// </summary>
        /// <returns></returns>
        protected virtual bool _DevolucionConfiguracionTiposOperacionDeducible()
        {
            // Only configuration entries of type "DED_REC" are used. With none, no record is
            // marked.
            var loConfModelo = ConfiguracionOperacionModelo("DED_REC");

            if (loConfModelo != null && loConfModelo.Count() > 0)
            {
                foreach (var conf in loConfModelo)
                {
                    // A record is marked only when all of these hold: it is not accrued, its type
                    // is IVA_DED or EXEN_DED, it is not flagged as intra-community, its
                    // intra-community account value is 1, and its VAT type matches the entry.
                    // Duplicate entries just mark the same records again.
                    _lstRegistrosFiscales.AsEnumerable()
                        .Where(reg => !reg._Devengado
                            && (reg._TipoRegistro == "IVA_DED" || reg._TipoRegistro == "EXEN_DED")
                            && !reg._Comunitario
                            && reg._CuentaComunitaria == 1
                            && reg._TipoIVA == conf._Tipo_Iva
                        )
                        .ToList()
                        .ForEach(reg =>
                        {
                            // Records are only ever set to refundable here, never reset. A mark
                            // set by an earlier run stays.
                            reg._Devolucion = true;
                        });
                }
            }
            // Always true. The configuration is optional, so having none is not a failure.
            return true;
        }

        /// <summary>
        /// [modeloFiscal] <br>Obtiene las configuraciones de operaciones del modelo por tipo.</br>
        /// </summary>
        /// <param name="tcTipo"></param>
        /// <returns></returns>
        private List<ITipoModelo> ConfiguracionOperacionModelo(string tcTipo)
        {
            // Each call rereads the whole model configuration and keeps the entries of the given
            // type. The list can be empty but is never null.
            return _ConfiguracionModelo().AsEnumerable().Where(conf => conf._Tipo == tcTipo).ToList();
        }
        #endregion RegistroFiscal

        /// <summary>
        /// (Bloque-3-AIOT-022) [_ModeloFiscal] <br>Obtención de los resultados de la declaración</br>
        /// 
        /// </summary>
        /// <param name="tcFilePath"></param>
        private void ResultadosDeclaracion(string tcFilePath)
        {
            // The whole file is read into memory. A missing file or malformed XML throws to the
            // caller before anything is stored.
            string txtContenido = System.IO.File.ReadAllText(tcFilePath);
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.LoadXml(txtContenido);

            IResultadosModelo loResultados = new ResultadosModelo();

            XmlElement loDocRoot = xmlDocument.DocumentElement;
            // Only the attributes of the root element are read.
            ResultadoDeclaracionComplementaria(loResultados, loDocRoot);
        }

        /// <summary>
        /// [modeloFiscal] <br>Conversión de string a importe.</br>
        /// </summary>
        /// <param name="tcImporte"></param>
        /// <returns></returns>
        private decimal StrToImporte(string tcImporte)
        {
            // Amounts in the result file are whole numbers in hundredths, so "12345" becomes
            // 123.45. Convert.ToDecimal uses the current culture, and a null string gives 0. Text
            // that is not a number throws FormatException to the caller.
            decimal lnImporte = Convert.ToDecimal(tcImporte);
            // Zero is returned as is. Every other value, negative ones too, is scaled down by 100.
            if (lnImporte != 0)
            {
                lnImporte = lnImporte / 100;
            }
            return lnImporte;
        }

        /// <summary>
        /// (Bloque-3-AIOT-021) [modeloFiscal] <br>Obtiene los valores para la declaración complementaria del modelo y albergarlos en la información de resultados.</br>
        /// </summary>
        /// <param name="toResultadosModelo"></param>
        /// <param name="toDocRoot"></param>
        private void ResultadoDeclaracionComplementaria(IResultadosModelo toResultadosModelo, System.Xml.XmlElement toDocRoot)
        {
            bool guardar = false;
            // The result file is only looked at for supplementary returns. In any other case
            // nothing is stored, saved or reported.
            if (_DeclaracionComplementaria)
            {
                System.Xml.XmlNode loObCom = toDocRoot.Attributes.GetNamedItem("COM");
                // The receipt is only read when the COM attribute is exactly "X". A missing
                // attribute, or any other value, means this is not a supplementary filing and
                // falls to the else branch.
                if (loObCom != null && loObCom.Value == "X")
                {
                    toResultadosModelo.AddResultado("COM", loObCom.Value);
                    System.Xml.XmlNode loObNja = toDocRoot.Attributes.GetNamedItem("NJA");
                    // A missing or blank NJA leaves COM recorded but changes nothing else. The
                    // history is not saved.
                    if (loObNja != null && !string.IsNullOrWhiteSpace(loObNja.Value))
                    {
                        // Only trailing spaces are trimmed. The comparison below uses the trimmed
                        // value, so a receipt that differs only by trailing padding counts as
                        // unchanged.
                        string lcJustificante = Convert.ToString(loObNja.Value).TrimEnd();
                        toResultadosModelo.AddResultado("NJA", lcJustificante);
                        // Nothing is saved when the receipt matches the one already in the
                        // history, so reloading the same result file is a no-op.
                        if (_oHistoricoGeneracion._NumeroJustificante != lcJustificante)
                        {
                            // During a Load the public receipt number is left as it is. Only the
                            // history generation is updated.
                            if (_oAccion != brinoria.contabilidad.eComplianceAcciones.Load)
                            {
                                _NumeroJustificante = lcJustificante;
                            }

                            // This runs before the save so that the replaced declaration is
                            // already removed from the history when _Save persists it.
                            ComprobarCambioSustitutiva(lcJustificante);

                            guardar = true;
                        }
                    }
                }
                else
                {
                    // A return that is not supplementary is not a replacement. The flag is cleared
                    // and the receipt emptied, and this branch always saves.
                    _oHistoricoGeneracion._Sustitutiva = false;
                    if (_oAccion != brinoria.contabilidad.eComplianceAcciones.Load)
                    {
                        _NumeroJustificante = string.Empty;
                    }
                    // Passing an empty receipt still removes any matching earlier declaration and
                    // blanks the generation number.
                    ComprobarCambioSustitutiva("");
                    guardar = true;
                }
            }
            if (guardar)
            {
                // At most one save per call, whichever branch set the flag.
                _Save();

                // Compliance is told of the refresh only for user actions. A Load saves silently
                // so that opening a return does not report a change.
                if (_oAccion != brinoria.contabilidad.eComplianceAcciones.Load)
                {
                    _ComunicacionCompliance(brinoria.contabilidad.eComplianceStates.Refresh, new List<string>() { "Complementaria" });
                }
            }
        }

        /// <summary>
        /// (Bloque-3-AIOT-021-p2) [modeloFiscal] <br>Comprueba si ha existido un cambio en la sustitutiva y actúa en consecuencia.</br>
        /// </summary>
        /// <param name="tcJustificante"></param>
        private void ComprobarCambioSustitutiva(string tcJustificante)
        {
            // The earlier filing being replaced is taken out of the history before the new number
            // is written. If none exists, only the number is set.
            HistoricoModelo.Generacion loDeclaracion = _ExisteDeclaracion();
            if (loDeclaracion != null)
            {
                _oHistoricoModelo._DeleteItem(loDeclaracion);
            }
            // This is set even when the number is empty, so the generation never keeps a stale
            // receipt.
            _oHistoricoGeneracion._Numero = tcJustificante;

        }
        /// <summary>
        /// (Bloque-4-AIOT-020) [modeloFiscal] <br>Comprueba que la cuenta del asiento cumple o no la condición exigida en el filtro.</br>
        /// Se comprueba la cuenta de la liquidación.
        /// </summary>
        /// <param name="myrow"></param>
        /// <returns></returns>
        private bool EsCuentaLiquidacion(DataRow myrow)
        {
            // A row matches when its account equals either of the two settlement accounts.
            return ((Convert.ToString(myrow["cuenta"]) == _cCuentaPrtrgapii) || (Convert.ToString(myrow["cuenta"]) == _cCuentaPrtrganii));
        }


        /// <summary>
        /// (Bloque-4-AIOT-019) [modeloFiscal] <br>Realiza la suma de los elementos encontrados con la cuenta de la liquidación en el asiento.</br>
        /// </summary>
        /// <param name="myrow"></param>
        private void SumarCuentaLiquidacion(DataRow myrow)
        {
            // Rows are handed on one at a time, so the caller decides which rows count by
            // filtering first with EsCuentaLiquidacion.
            AsientosLiquidacionesAssets(myrow);
        }
    }
}
