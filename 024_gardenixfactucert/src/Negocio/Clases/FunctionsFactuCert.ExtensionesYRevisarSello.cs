namespace gardenix.factucert.Negocio.Clases
{
    using gardenix.factucert.Negocio.Documentos;
    using brinoria.contabilidad;
    using brinoria.docsven;
    using brinoria.docventatpv;
    using brinoria.formul;
    using brinoria.interficies;
    using brinoria.objetos.UserControls;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;

    public static partial class FunctionsFactuCert
    {
        #region Global

        /// <summary>
        /// Obtiene la extensión del addon de un asiento.
        /// </summary>
        /// <param name="toDocumento">Asiento.</param>
        public static IExtensionAsientos _ExtensionAsiento(dynamic toDocumento)
        {
            // Stays null for anything that is not an Asientos, including null input.
            IExtensionAsientos loExtension = null;

            // The type test runs before the dynamic call so non-entry documents never reach the
            // cast in ExtensionBaseAsiento.
            if (toDocumento != null && toDocumento is Asientos)
            {
                loExtension = ExtensionBaseAsiento(toDocumento);
            }

            return loExtension;
        }

        /// <summary>
        /// Obtiene la extensión del addon de una factura de venta.
        /// </summary>
        /// <param name="toDocumento">Factura de venta.</param>
        private static ExtensionFacturaVenta ExtensionBaseDocumentoFactura(dynamic toDocumento)
        {
            ExtensionFacturaVenta loExtension = null;

            try
            {
                // Any failure, whether the document is not an obveVanFRA, has no addon
                // collection, or the entry is missing or of another type, is swallowed and yields
                // null. Callers must handle null.
                loExtension = (ExtensionFacturaVenta)((obveVanFRA)toDocumento)._Addons[FACTUCERT._NombreAddOn];
            }
            catch (Exception loEx)
            {
                // The message is read only to consume the exception. Nothing is logged or
                // rethrown.
                _ = loEx.Message;
            }

            return loExtension;
        }

        /// <summary>
        /// Obtiene la extensión del addon de un albarán de venta.
        /// </summary>
        /// <param name="toDocumento">Albarán de venta.</param>
        private static ExtensionAlbaranVenta ExtensionBaseDocumentoAlbaran(dynamic toDocumento)
        {
            ExtensionAlbaranVenta loExtension = null;

            try
            {
                // The albarán extension is read through an obveVanTPV cast. Any other document
                // type or a missing entry ends in the catch and returns null.
                loExtension = (ExtensionAlbaranVenta)((obveVanTPV)toDocumento)._Addons[FACTUCERT._NombreAddOn];
            }
            catch (Exception loEx)
            {
                _ = loEx.Message;
            }

            return loExtension;
        }

        /// <summary>
        /// Obtiene la extensión del addon de un asiento.
        /// </summary>
        /// <param name="toDocumento">Asiento.</param>
        private static ExtensionAsientos ExtensionBaseAsiento(dynamic toDocumento)
        {
            ExtensionAsientos loExtension = null;

            try
            {
                // Same contract as the invoice lookup: a wrong type, a missing collection or a
                // missing key all return null rather than throwing.
                loExtension = (ExtensionAsientos)((Asientos)toDocumento)._Addons[FACTUCERT._NombreAddOn];
            }
            catch (Exception loEx)
            {
                _ = loEx.Message;
            }

            return loExtension;
        }

        [ExcludeFromCodeCoverage]
        public static bool _RevisarSello(Control toControlReferencia, ewSello toSello, bool tlVisible, ewSello toSelloRef = null, int tnIncLeft = 0)
        {
            // Returns false without touching visibility when either the reference control or the
            // seal is missing.
            if (toControlReferencia == null || toSello == null)
            {
                return false;
            }
            // A blank Name cannot be looked up on the form, so the seal is neither added nor
            // hidden.
            if (string.IsNullOrWhiteSpace(toSello.Name))
            {
                return false;
            }
            // The reference control must already sit on a form so the seal can be added to that
            // form's Controls.
            Form loFormulario = toControlReferencia.FindForm();
            if (tlVisible)
            {
                // Lookup is by Name, which is why a blank Name is rejected above. Two seals
                // sharing a Name would be treated as the same control.
                if (((FormBase)loFormulario)._FindControl(toSello.Name) == null)
                {
                    loFormulario.Controls.Add(toSello);
                    // Positioning happens only on first insertion, so a seal already on the form
                    // keeps its current location.
                    _PosicionarSelloDocumento(loFormulario, toControlReferencia, toSello, toSelloRef, tnIncLeft);
                }
                if (!toSello.Visible)
                {
                    toSello.Visible = true;
                }
                // Raises the seal above controls added after it so the stamp is not hidden behind
                // them.
                toSello.BringToFront();
            }
            else
            {
                if (toSello != null)
                {
                    toSello.Visible = false;
                }
            }
            // True means the request was handled, whether the seal was shown or hidden.
            return true;
        }


        /// <summary>
        /// Mostrar los sellos del Factucert de los documentos
        /// </summary>
        /// <param name="toControlReferencia">Control de referencia</param>
        /// <param name="toSelloCertifEnv">Sello certificado y enviado</param>
        /// <param name="toSelloCertifNoEnv">Sello certificado y no enviado</param>
        /// <param name="tlCertificada">Indica si el documento está certificado.</param>
        /// <param name="tlCertificadaEnviada">Indica si el documento está enviado.</param>
        /// <param name="toSelloRef">Control de sello de referencia.</param>
        /// <param name="tnIncLeft">Incremento para la posición horizontal del sello.</param>
        [ExcludeFromCodeCoverage]
        public static bool _RevisarSello(Control toControlReferencia, ewSello toSelloCertifEnv, ewSello toSelloCertifNoEnv, bool tlCertificada, bool tlCertificadaEnviada, ewSello toSelloRef = null, int tnIncLeft = 0)
        {
            // The boolean form covers only two states: sent maps to 2 and not sent to 1. The
            // result of the inner call is discarded and this overload always returns true.
            _RevisarSello(toControlReferencia, toSelloCertifEnv, toSelloCertifNoEnv, toSelloCertifIncidEnv: null, toSelloCertifRechaz: null, toSelloCertificado: null,
                tlCertificada: tlCertificada, tnEstadoCertif: tlCertificadaEnviada ? 2 : 1, toSelloRef: toSelloRef, tnIncLeft: tnIncLeft);

            return true;
        }

        /// <param name="toControlReferencia">Control de referencia.</param>
        /// <param name="toSelloCertifEnv">Sello certificado y enviado.</param>
        /// <param name="toSelloCertifNoEnv">Sello certificado y no enviado.</param>
        /// <param name="tlCertificada">Indica si está certificada.</param>
        /// <param name="tnEstadoCertif">
        /// Indica el estado de los datos certificados.
        /// <list type="bullet">
        /// <item>
        /// <description>
        /// 1: Sin enviar.
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// 2: Enviado.
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// 3: Enviado, pendiente de confirmación.
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// 4: Enviado con avisos.
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// 5: Enviado, rechazado.
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// 6: Enviado, con incidencias.
        /// </description>
        /// </item>
        /// </list>
        /// </param>
        /// <param name="toSelloRef">Control de sello de referencia.</param>
        /// <param name="tnIncLeft">Incremento para la posición horizontal del sello.</param>
        [ExcludeFromCodeCoverage]
        public static bool _RevisarSello(Control toControlReferencia, ewSello toSelloCertifEnv, ewSello toSelloCertifNoEnv, ewSello toSelloCertifIncidEnv, ewSello toSelloCertifRechaz, bool tlCertificada, int tnEstadoCertif, ewSello toSelloRef = null, int tnIncLeft = 0)
        {
            // Passes no own-certificate seal, so a state is resolved only through the send-state
            // switch unless a system is given further down. This overload always returns true
            // whatever the inner call returns.
            _RevisarSello(toControlReferencia, toSelloCertifEnv, toSelloCertifNoEnv, toSelloCertifIncidEnv, toSelloCertifRechaz, toSelloCertificado: null,
                tlCertificada: tlCertificada,
                tnEstadoCertif: tnEstadoCertif, toSelloRef: toSelloRef, tnIncLeft: tnIncLeft);

            return true;
        }

        /// <param name="toControlReferencia">Control de referencia.</param>
        /// <param name="toSelloCertifEnv">Sello certificado y enviado.</param>
        /// <param name="toSelloCertifNoEnv">Sello certificado y no enviado.</param>
        /// <param name="tlCertificada">Indica si está certificada.</param>
        /// <param name="tnEstadoCertif">
        /// Indica el estado de los datos certificados.
        /// <list type="bullet">
        /// <item>
        /// <description>
        /// 1: Sin enviar.
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// 2: Enviado.
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// 3: Enviado, pendiente de confirmación.
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// 4: Enviado con avisos.
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// 5: Enviado, rechazado.
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// 6: Enviado, con incidencias.
        /// </description>
        /// </item>
        /// </list>
        /// </param>
        /// <param name="tnSistemaCertif">Indica el sistema de certificación:
        /// <list type="bullet">
        /// <item>
        /// <description>
        /// 1: VERIFACTU.
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// 2: TICKETBAI.
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// 3: CERTIFICADO PROPIETARIO.
        /// </description>
        /// </item>
        /// </list>
        /// </param>
        /// <param name="toSelloRef">Control de sello de referencia.</param>
        /// <param name="tnIncLeft">Incremento para la posición horizontal del sello.</param>
        [ExcludeFromCodeCoverage]
        public static bool _RevisarSello(Control toControlReferencia, ewSello toSelloCertifEnv, ewSello toSelloCertifNoEnv, ewSello toSelloCertifIncidEnv, ewSello toSelloCertifRechaz, ewSello toSelloCertificado, ewSello toSelloCertifEnvConAvisos, bool tlCertificada, int tnEstadoCertif, ewSello toSelloRef = null, int tnIncLeft = 0, int? tnSistemaCertif = null, bool tlEsTicket = false)
        {
            // && binds tighter than ||, so the with-warnings seal is only required when the
            // document is not a ticket. Tickets may pass it as null and still get a seal.
            if (toControlReferencia == null
                || toSelloCertifEnv == null
                || toSelloCertifNoEnv == null
                || !tlEsTicket
                && toSelloCertifEnvConAvisos == null
                )
            {
                return false;
            }

            // The same precedence applies here: the with-warnings seal's Name is checked only for
            // non-tickets, which is why it cannot be dereferenced while null.
            if (string.IsNullOrWhiteSpace(toSelloCertifEnv.Name)
                || string.IsNullOrWhiteSpace(toSelloCertifNoEnv.Name)
                || !tlEsTicket
                && string.IsNullOrWhiteSpace(toSelloCertifEnvConAvisos.Name)
                )
            {
                return false;
            }

            Form loFormulario = toControlReferencia.FindForm();

            // _MostrarSellos acts as a global switch. When it is off, every seal is hidden even
            // for certified documents.
            if (tlCertificada
                && _MostrarSellos
                )
            {
                ewSello loSello = null;

                // Own-certificate mode (3) ignores the send state entirely and always picks
                // toSelloCertificado. If that seal is null, the method returns false below without
                // hiding any seal.
                if (tnSistemaCertif.HasValue
                    && tnSistemaCertif.Value == 3
                    )
                {
                    loSello = toSelloCertificado;
                }
                else
                {
                    // States 2 and 3 share the sent seal, so pending confirmation shows the same
                    // seal as confirmed.
                    switch (tnEstadoCertif)
                    {
                        case 1:

                            loSello = toSelloCertifNoEnv;

                            break;
                        case 2:
                        case 3:

                            loSello = toSelloCertifEnv;

                            break;
                        case 4:

                            // State 4 gets its own with-warnings seal only under system 2 on a
                            // non-ticket. A null tnSistemaCertif compares as not equal to 2, so it
                            // falls back to the plain sent seal, as do systems 1 and 3 and every
                            // ticket.
                            if (tnSistemaCertif != 2 || tlEsTicket)
                            {
                                loSello = toSelloCertifEnv;
                            }
                            else
                            {
                                loSello = toSelloCertifEnvConAvisos;
                            }

                            break;
                        case 5:

                            // The rejected seal is optional. Without it, a rejected document shows
                            // the plain sent seal instead of none.
                            loSello = toSelloCertifRechaz != null ? toSelloCertifRechaz : toSelloCertifEnv;

                            break;
                        case 6:

                            // The incidents seal is optional too and falls back to the sent seal
                            // in the same way.
                            loSello = toSelloCertifIncidEnv != null ? toSelloCertifIncidEnv : toSelloCertifEnv;

                            break;
                    }
                }

                // Any state outside 1 to 6, such as 0 or 7, leaves loSello null. The method
                // returns false here before hiding anything, so whatever seal was visible from an
                // earlier call stays visible.
                if (loSello == null)
                {
                    return false;
                }

                // The seal is added to the form and positioned only the first time its Name is not
                // found there. Later calls reuse the existing control and never reposition it, so
                // tnIncLeft and toSelloRef only matter on the first call. The form must derive
                // from FormBase, or this cast throws.
                if (((FormBase)loFormulario)._FindControl(loSello.Name) == null)
                {
                    loFormulario.Controls.Add(loSello);
                    _PosicionarSelloDocumento(loFormulario, toControlReferencia, loSello, toSelloRef, tnIncLeft);
                }

                if (!loSello.Visible)
                {
                    loSello.Visible = true;
                }

                // BringToFront keeps the stamp above the document's other controls, including ones
                // added after it.
                loSello.BringToFront();

                // The following blocks hide every seal except the chosen one, so at most one
                // certification stamp is visible at a time. Switching from one state to another on
                // the same form relies on this.
                if (loSello != toSelloCertifNoEnv)
                {
                    toSelloCertifNoEnv.Visible = false;
                }

                if (loSello != toSelloCertifEnv)
                {
                    toSelloCertifEnv.Visible = false;
                }

                if (toSelloCertifIncidEnv != null && loSello != toSelloCertifIncidEnv)
                {
                    toSelloCertifIncidEnv.Visible = false;
                }

                if (toSelloCertifRechaz != null && loSello != toSelloCertifRechaz)
                {
                    toSelloCertifRechaz.Visible = false;
                }

                if (toSelloCertificado != null && loSello != toSelloCertificado)
                {
                    toSelloCertificado.Visible = false;
                }

                if (toSelloCertifEnvConAvisos != null && loSello != toSelloCertifEnvConAvisos)
                {
                    toSelloCertifEnvConAvisos.Visible = false;
                }
            }
            else
            {
                // Only the sent and not-sent seals are guaranteed non-null by the guard above. The
                // rest are optional, and tickets may pass a null with-warnings seal.
                if (toSelloCertifEnv != null)
                {
                    toSelloCertifEnv.Visible = false;
                }

                if (toSelloCertifNoEnv != null)
                {
                    toSelloCertifNoEnv.Visible = false;
                }

                if (toSelloCertifIncidEnv != null)
                {
                    toSelloCertifIncidEnv.Visible = false;
                }

                if (toSelloCertifRechaz != null)
                {
                    toSelloCertifRechaz.Visible = false;
                }

                if (toSelloCertificado != null)
                {
                    toSelloCertificado.Visible = false;
                }

                if (toSelloCertifEnvConAvisos != null)
                {
                    toSelloCertifEnvConAvisos.Visible = false;
                }
            }

            return true;
        }

        /// <param name="toControlReferencia">Control de referencia.</param>
        /// <param name="toSelloCertifEnv">Sello certificado y enviado.</param>
        /// <param name="toSelloCertifNoEnv">Sello certificado y no enviado.</param>
        /// <param name="tlCertificada">Indica si está certificada.</param>
        /// <param name="tnEstadoCertif">
        /// Indica el estado de los datos certificados.
        /// <list type="bullet">
        /// <item>
        /// <description>
        /// 1: Sin enviar.
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// 2: Enviado.
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// 3: Enviado, pendiente de confirmación.
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// 4: Enviado con avisos.
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// 5: Enviado, rechazado.
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// 6: Enviado, con incidencias.
        /// </description>
        /// </item>
        /// </list>
        /// </param>
        /// <param name="tnSistemaCertif">Indica el sistema de certificación:
        /// <list type="bullet">
        /// <item>
        /// <description>
        /// 1: VERIFACTU.
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// 2: TICKETBAI.
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// 3: CERTIFICADO PROPIETARIO.
        /// </description>
        /// </item>
        /// </list>
        /// </param>
        /// <param name="toSelloRef">Control de sello de referencia.</param>
        /// <param name="tnIncLeft">Incremento para la posición horizontal del sello.</param>
        [ExcludeFromCodeCoverage]
        public static bool _RevisarSello(Control toControlReferencia, ewSello toSelloCertifEnv, ewSello toSelloCertifNoEnv, ewSello toSelloCertifIncidEnv, ewSello toSelloCertifRechaz, ewSello toSelloCertificado, bool tlCertificada, int tnEstadoCertif, ewSello toSelloRef = null, int tnIncLeft = 0, int? tnSistemaCertif = null)
        {
            // Passes the sent seal in the with-warnings slot and leaves tlEsTicket false, so state
            // 4 shows the sent seal. Its result is discarded: this overload always returns true.
            _RevisarSello(toControlReferencia, toSelloCertifEnv, toSelloCertifNoEnv, toSelloCertifIncidEnv, toSelloCertifRechaz, toSelloCertificado, toSelloCertifEnvConAvisos: toSelloCertifEnv,
                tlCertificada: tlCertificada,
                tnEstadoCertif: tnEstadoCertif, toSelloRef: toSelloRef, tnIncLeft: tnIncLeft, tnSistemaCertif: tnSistemaCertif);

            return true;
        }

        /// <summary>
        /// Mostrar los sellos del Factucert de los documentos, categorizados según el estado de la emisión de la certificación.
        /// </summary>
        /// <param name="toDocumento">Cabecera del documento.</param>
        /// <param name="toControlReferencia">Control de referencia.</param>
        /// <param name="toSelloCertifEnv">Sello certificado y enviado.</param>
        /// <param name="toSelloCertifNoEnv">Sello certificado y no enviado.</param>
        /// <param name="toSelloCertifIncidEnv">Sello certificado y enviado, con incidencias.</param>
        /// <param name="toSelloCertifRechaz">Sello certificado y enviado, rechazado.</param>
        /// <param name="toSelloAnuladaEnv">Sello anulado y enviado.</param>
        /// <param name="toSelloAnuladaNoEnv">Sello anulado y no enviado.</param>
        /// <param name="toSelloAnuladaIncidEnv">Sello anulado y enviado, con incidencias.</param>
        /// <param name="toSelloAnuladaRechaz">Sello anulado y enviado, rechazado.</param>
        /// <param name="tlCertificada">Indica si está certificada.</param>
        /// <param name="tnEstadoCertif">
        /// Indica el estado de los datos certificados.
        /// <list type="bullet">
        /// <item>
        /// <description>
        /// 1: Sin enviar.
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// 2: Enviado.
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// 3: Enviado, pendiente de confirmación.
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// 4: Enviado con avisos.
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// 5: Enviado, rechazado.
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// 6: Enviado, con incidencias.
        /// </description>
        /// </item>
        /// </list>
        /// </param>
        /// <param name="toSelloRef">Control de sello de referencia.</param>
        /// <param name="tnIncLeft">Incremento para la posición horizontal del sello.</param>
        [ExcludeFromCodeCoverage]
        public static bool _RevisarSello(dynamic toDocumento, Control toControlReferencia, ewSello toSelloCertifEnv, ewSello toSelloCertifNoEnv, ewSello toSelloCertifIncidEnv, ewSello toSelloCertifRechaz, ewSello toSelloAnuladaEnv, ewSello toSelloAnuladaNoEnv, ewSello toSelloAnuladaIncidEnv, ewSello toSelloAnuladaRechaz, bool tlCertificada, int tnEstadoCertif, ewSello toSelloRef = null, int tnIncLeft = 0)
        {
            // Passes null for the slot after the rejected seal and as the last argument. The
            // outcome of that call is ignored and true is always returned.
            _RevisarSello(toDocumento, toControlReferencia, toSelloCertifEnv, toSelloCertifNoEnv, toSelloCertifIncidEnv, toSelloCertifRechaz, null, toSelloAnuladaEnv, toSelloAnuladaNoEnv, toSelloAnuladaIncidEnv, toSelloAnuladaRechaz,
                tlCertificada, tnEstadoCertif, toSelloRef, tnIncLeft, null);

            return true;
        }

        #endregion

    }
}
