/*
 * Accumulates loyalty points for a sales document as part of a document-extension class. The
 * single method first runs three checks: the global "wl_puntos" switch, the subscription flag and
 * a helper check on the document. If any check fails, it returns true and does nothing. Otherwise
 * it decides whether to modify points (a "Trasven" clipboard entry matches the document) or to
 * generate them (configuration flags, the TARJETAFID field, the sign of the total and the
 * FACTUCERT addon). It then saves an AcumulacionPuntosTarjetaFidelizacion directly, shows it on
 * screen, or both. The result is false only when loading or saving that object fails.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.global;
using gardenix.fideliza;
using CallaBex.S50.Addons;

namespace gardenix.fideliza.Negocio.Clases
{
    public partial class ExtDocVenta_Fideliza : _ExtensionDocVentaDocumento
    {
        /// <summary>
        /// Returns true both when nothing needs doing and when processing succeeds. On a failed
        /// load or save it copies _Error_Message from the accumulation object and returns false.
        /// </summary>
        private bool _Acumular_Puntos()
        {
            // Each early exit returns true, so a disabled feature, a cancelled subscription or a
            // document refused by _PuedeAcumularPuntosFactucert all count as success.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_puntos")))
            {
                return true;
            }

            if (_ofideliza._BajaSuscripcion)
            {
                return true;
            }

            if (!_ofideliza._FidelizaFuncs._PuedeAcumularPuntosFactucert(_Documento._Empresa, _Documento._Numero, _Documento._Letra, _cAny, _Documento._TipoDocumento))
            {
                return true;
            }

            bool _creado = true;
            bool _modificar_puntos = false;
            bool _generar_puntos = false;
            bool _mostrar_pantalla = false;

            // Holds the document number. It is only tested for blankness below, so a document
            // without a number never generates points.
            string _documento_anterior_tarjetaregalo = _Documento._Numero;

            if (_ofideliza._Configuracion._AcumularPuntos)
            {
                if (_ofideliza._dicClipBoard.ContainsKey("Trasven"))
                {
                    string _trasven = _ofideliza._dicClipBoard["Trasven"].ToString();
                    if (!string.IsNullOrWhiteSpace(_trasven))
                    {
                        // The key joins company, number and letter with no separator, e.g. company
                        // "01", number "123", letter "A" must equal "01123A". On a match the entry
                        // is removed, so a later call for the same document no longer counts as a
                        // modification.
                        if (_trasven == _Documento._Empresa + _Documento._Numero + _Documento._Letra)
                        {
                            _modificar_puntos = true;

                            _ofideliza._dicClipBoard.Remove("Trasven");
                        }
                    }
                }
            }

            _ofideliza._FidelizaFuncs._Mensaje_TarjetasRegalo(_Documento);

            // Unless one of these flags or a pending modification holds, the method returns true
            // having only shown the gift-card message.
            if (_ofideliza._Configuracion._PresentarPantalla || _ofideliza._Configuracion._OrigenAbonos || _ofideliza._Configuracion._AcumularDirectamente || _modificar_puntos)
            {
                // Generation is considered only when V_CAB_AV has no TARJETAFID value and the
                // document has a number.
                if (string.IsNullOrWhiteSpace(V_CAB_AV._Value("TARJETAFID", "")) && !string.IsNullOrWhiteSpace(_documento_anterior_tarjetaregalo))
                {
                    // A negative total with _OrigenAbonos generates points only when both EJER_AB
                    // and NUM_AB are blank.
                    if (_ofideliza._Configuracion._OrigenAbonos && _Documento._Pie._TotalDocumento < 0)
                    {
                        if (string.IsNullOrWhiteSpace(V_CAB_AV._Value("EJER_AB", "")) && string.IsNullOrWhiteSpace(V_CAB_AV._Value("NUM_AB", "")) && (!_ofideliza._Configuracion._AcumularDirectamente || _ofideliza._Configuracion._OrigenAbonos))
                        {
                            _generar_puntos = true;
                        }
                    }
                    else
                    {
                        // Covers everything else, including a negative total without
                        // _OrigenAbonos. It needs direct accumulation or screen presentation and a
                        // non-zero total.
                        if ((_ofideliza._Configuracion._AcumularDirectamente || _ofideliza._Configuracion._PresentarPantalla) && _Documento._Pie._TotalDocumento != 0)
                        {
                            _generar_puntos = true;
                        }
                    }
                    // A document carrying an invoice reference generates nothing unless the
                    // FACTUCERT addon is loaded, overriding both branches above. _modificar_puntos
                    // is not affected.
                    if (!string.IsNullOrWhiteSpace(_Documento._Cabecera._Factura) && !AddonsController.Instance.AddonsManager.IsLoaded("FACTUCERT"))
                    {
                        _generar_puntos = false;
                    }
                }

                if ((_modificar_puntos || _generar_puntos))
                {
                    // With direct accumulation, zero or positive totals are saved without user
                    // interaction. Negative totals are passed to the screen instead.
                    if (_ofideliza._Configuracion._AcumularDirectamente)
                    {
                        if (_Documento._Pie._TotalDocumento < 0)
                        {
                            _mostrar_pantalla = true;
                        }
                        else
                        {
                            AcumulacionPuntosTarjetaFidelizacion _oAcumPuntos = new AcumulacionPuntosTarjetaFidelizacion();

                            _oAcumPuntos._Documento = _Documento;
                            _oAcumPuntos._TipoProceso = AcumulacionPuntosTarjetaFidelizacion._TiposProceso.Acumulacion;

                            if (!_oAcumPuntos._Load(""))
                            {
                                _Error_Message = _oAcumPuntos._Error_Message;
                                if (!string.IsNullOrWhiteSpace(_Error_Message))
                                {
                                    _Documento._MessageBox(_oAcumPuntos._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                                }
                                _creado = false;
                            }
                            else
                            {
                                if (_oAcumPuntos._Save())
                                {
                                    _mostrar_pantalla = false;
                                }
                                else
                                {
                                    _Error_Message = _oAcumPuntos._Error_Message;
                                    if (!string.IsNullOrWhiteSpace(_Error_Message))
                                    {
                                        // For cash-sale customers the missing-card-code message is
                                        // suppressed, but the failure still makes the method
                                        // return false.
                                        if (!_Documento._Cabecera._oCliente._Es_Contado() || _Error_Message != "Debe informar un código de tarjeta de fidelización.")
                                        {
                                            _Documento._MessageBox(_oAcumPuntos._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                                        }
                                    }
                                    _creado = false;
                                    // A failed save falls back to the screen so the user can
                                    // complete it, subject to the condition below.
                                    _mostrar_pantalla = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        _mostrar_pantalla = true;
                    }

                    // Without direct accumulation _mostrar_pantalla is set to true, so the screen
                    // opens when presentation is configured, points are being modified, or the
                    // document is a credit under _OrigenAbonos. A fresh object is loaded rather
                    // than reusing the one whose save failed.
                    if (_mostrar_pantalla && (_ofideliza._Configuracion._PresentarPantalla || _modificar_puntos || (_ofideliza._Configuracion._OrigenAbonos && _Documento._Pie._TotalDocumento < 0)))
                    {
                        AcumulacionPuntosTarjetaFidelizacion _oAcumPuntos = new AcumulacionPuntosTarjetaFidelizacion();

                        _oAcumPuntos._Documento = _Documento;
                        _oAcumPuntos._TipoProceso = AcumulacionPuntosTarjetaFidelizacion._TiposProceso.Acumulacion;

                        if (!_oAcumPuntos._Load(""))
                        {
                            _Error_Message = _oAcumPuntos._Error_Message;
                            if (!string.IsNullOrWhiteSpace(_Error_Message))
                            {
                                _Documento._MessageBox(_oAcumPuntos._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            }
                            _creado = false;
                        }
                        else
                        {
                            // The outcome of _Show is not inspected, so the return value reflects
                            // only earlier load or save failures.
                            _oAcumPuntos._Show();
                        }
                    }

                }
            }
            return _creado;
        }
    }
}
