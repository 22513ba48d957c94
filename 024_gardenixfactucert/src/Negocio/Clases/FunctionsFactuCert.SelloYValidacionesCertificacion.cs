/*
 * Positions certification stamp controls on WinForms forms, and builds and runs the lists of
 * certification checks for invoices and tickets. _RevisarSello hides the stamps that are not
 * flagged to show and adds each missing stamp control to the form. It places newly added controls
 * through _PosicionarSelloDocumento, then clears every stamp's _Mostrar flag, so callers must set
 * the flags again before the next call. Each _Validar* entry point builds its own list of
 * IValidacionFacturaCertificada objects and passes it to ExecuteValidaciones, which runs them and
 * filters the results. The two _GetHusoHora overloads format a UTC offset as sign, hours and
 * minutes.
 */
using gardenix.factucert.Negocio.Documentos;
using gardenix.factucert.Negocio.Interficies;
using gardenix.factucert.Negocio.Procesos;
using gardenix.factucert.Procesos;
using brinoria.contabilidad;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.enumerations;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.factucert.Negocio.Clases
{
    public static partial class FunctionsFactuCert
    {
        #region Methods


        /// <summary>
        /// Revisa los sellos de certificación que deben mostrarse en la pantalla, posiciona o oculta según la configuración
        /// </summary>
        /// <param name="toControlReferencia">Control de referencia sobre el que debe posicionarse el sello</param>
        /// <param name="toSellos">Listado de sellos de certificación</param>
        /// <returns></returns>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public static bool _RevisarSello(Control toControlReferencia, List<IStamp> toSellos, ewSello toSelloRef = null, int tnIncLeft = 0)
        {
            // The cast to FormBase below requires the reference control to sit on a form of that
            // type, because stamp lookup goes through FormBase._FindControl.
            Form foForm = toControlReferencia.FindForm();
            FormBase foFormBase = (FormBase)foForm;
            // Only stamps flagged to show that also have a named control are handled. A stamp
            // flagged to show whose control has no name is neither hidden nor shown, so its
            // visibility stays as it was.
            var lstSellosMostrar = toSellos.Where(f => f._Mostrar && !string.IsNullOrEmpty(f._Control?.Name)).ToList();
            var lstSellosOcultar = toSellos.Where(f => !f._Mostrar).ToList();

            #region Ocultamos los que no deben mostrarse

            lstSellosOcultar.ForEach(f => { f._Visible = false; });

            #endregion

            #region Añadimos y/o posicionamos los controles

            // Stamps whose control is already on the form keep their current position. Only
            // controls added in this pass are positioned.
            foreach (var loSello in lstSellosMostrar)
            {
                // A different control already on the form under the same name is removed, so the
                // stamp's own control can replace it instead of two controls sharing one name.
                Control foControlAux = foFormBase._FindControl(loSello._Control.Name);
                if (foControlAux != null && foControlAux != loSello._Control)
                {
                    foForm.Controls.Remove(foControlAux);
                    foControlAux = null;
                }

                if (foControlAux == null)
                {
                    foForm.Controls.Add(loSello._Control);
                    _PosicionarSelloDocumento(foForm, toControlReferencia, loSello._Control, toSelloRef, tnIncLeft);
                }

                loSello._Visible = true;
                // BringToFront keeps the stamp above the other controls of the form, including the
                // reference control it overlaps.
                loSello._Control.BringToFront(); // Lo ponemos en primer plano
            }

            #endregion

            // Every flag is reset, including those of stamps just shown, so a stamp is shown again
            // only if the caller flags it again.
            toSellos.ForEach(f => { f._Mostrar = false; });

            return true;
        }

        /// <summary>
        /// Posiciona el sello de certificación en el documento
        /// </summary>
        /// <param name="toForm">Form</param>
        /// <param name="toControlReferencia">Control de referencia sobre el que debe posicionarse el sello</param>
        /// <param name="toSello">Sello de certificación</param>
        /// <returns></returns>
        public static bool _PosicionarSelloDocumento(Form toForm, Control toControlReferencia, ewSello toSello, ewSello toSelloRef = null, int tnIncLeft = 0)
        {
            // A reference without a name cannot be searched for, so the stamp is left where it is
            // and false is returned.
            if (toControlReferencia == null || string.IsNullOrWhiteSpace(toControlReferencia.Name))
            { return false; }

            bool lbPosicionado = false;

            int lnLeft;
            int lnTop;

            // The search covers nested containers as well. The Left and Top of the found control
            // are relative to its own parent, so the computed position matches the form only when
            // that parent is the form.
            Control[] toButton = toForm.Controls.Find(toControlReferencia.Name, true);
            if (toButton.Length > 0)
            {
                if (toSelloRef == null)
                {
                    // Width / 2 is already integer division, so the truncation changes nothing.
                    // Example: a button with Left 100 and Width 81 gives a centre X of 100 + 40 =
                    // 140.
                    lnLeft = toButton[0].Left + Convert.ToInt32(decimal.Truncate(toButton[0].Width / 2));
                    lnTop = toButton[0].Top + Convert.ToInt32(decimal.Truncate(toButton[0].Height / 2));

                    int lnWidthSello = Convert.ToInt32(decimal.Truncate(toSello.Width / 2));
                    // The stamp is centred on that point only when half its width is smaller than
                    // the centre. Example: a stamp 60 wide gives 140 - 30 = 110. When half the
                    // stamp is at least the centre, the stamp starts at the centre instead, which
                    // keeps the coordinate from going to zero or below.
                    if (lnWidthSello < lnLeft)
                    { lnLeft = lnLeft - lnWidthSello; }

                    int lnHeightSello = Convert.ToInt32(decimal.Truncate(toSello.Height / 2));
                    if (lnHeightSello < lnTop)
                    { lnTop = lnTop - lnHeightSello; }
                }
                else
                {
                    // When a reference stamp is given, this stamp is placed in the same row, 15
                    // pixels to the right of the reference stamp's right edge, ignoring the
                    // button.
                    lnTop = toSelloRef.Top;
                    lnLeft = toSelloRef.Left + toSelloRef.Width + 15;
                }
                
                lbPosicionado = true;
            }
            else
            {
                // If the reference control is not found, the stamp falls back to the top-left
                // corner at (15, 15) and the method reports false.
                lnLeft = 15;
                lnTop = 15;
                lbPosicionado = false;
            }

            // The extra left offset is applied in every branch, including the fallback corner.
            toSello.Left = lnLeft + tnIncLeft;
            toSello.Top = lnTop;

            return lbPosicionado;
        }

        /// <summary>
        /// Método que gestiona la validación de configuración de factura certificada.
        /// </summary>
        /// <returns></returns>
        public static List<IValidacionFacturaCertificada> _ValidarConfiguracionCertificacion()
        {
            List<IValidacionFacturaCertificada> validaciones = new List<IValidacionFacturaCertificada>()
            {
                new ValidacionFacturaCertificadaEmpresaEmisora(),
                new ValidacionFacturaCertificadaCertificado(),
            };

            // Checks the issuing company and the certificate.
            return ExecuteValidaciones(validaciones);
        }

        /// <summary>
        ///  Método que gestiona la validación de terminal en facturas certificadas.
        /// </summary>
        /// <returns></returns>
        public static List<IValidacionFacturaCertificada> _ValidarTerminalCertifModifFacturaVerifactu()
        {
            List<IValidacionFacturaCertificada> validaciones = new List<IValidacionFacturaCertificada>()
            {
                new ValidacionFacturaCertificadaTerminal(),
                new ValidacionFacturaCertificadaCertificado()
            };

            // Checks the terminal and the certificate.
            return ExecuteValidaciones(validaciones);
        }

        /// <summary>
        /// Obtiene el huso horario local. Ej.: +02:00
        /// </summary>
        /// <returns></returns>
        public static string _GetHusoHora()
        {
            // An empty string is returned if the offset text has no colon after its first
            // character.
            string lcHusoHoraLocal = string.Empty;
            DateTimeOffset localTime = DateTimeOffset.Now;
            // TimeSpan.ToString gives text such as "02:00:00" or "-05:00:00". Cutting at the last
            // colon drops the seconds: "02:00" becomes "+02:00", "-05:00" is kept as it is, and a
            // zero offset gives "+00:00".
            string huso = localTime.Offset.ToString();

            int linkTag = huso.LastIndexOf(":");
            if (!string.IsNullOrEmpty(huso) && linkTag > 0)
            {
                lcHusoHoraLocal = huso.Substring(0, linkTag);
                if (!lcHusoHoraLocal.Contains("-")) { lcHusoHoraLocal = "+" + lcHusoHoraLocal; }
            }
            return lcHusoHoraLocal;
        }

        /// <summary>
        /// Obtiene el huso horario local a partir de la fecha por parámetro.
        /// </summary>
        /// <param name="fecha"></param>
        /// <returns></returns>
        public static string _GetHusoHora(DateTime fecha)
        {
            // A year of 1 or earlier (for example DateTime.MinValue or an unset date) falls back
            // to the current local offset.
            if (fecha.Year <= 1) { return _GetHusoHora(); }

            string lcHusoHoraLocal = string.Empty;
            // For a Local or Unspecified date, DateTimeOffset takes the local zone's offset in
            // force on that date, so daylight saving time is taken into account. A Utc date gives
            // "+00:00".
            DateTimeOffset localTime = new DateTimeOffset(fecha);
            string huso = localTime.Offset.ToString();

            int linkTag = huso.LastIndexOf(":");
            if (!string.IsNullOrEmpty(huso) && linkTag > 0)
            {
                lcHusoHoraLocal = huso.Substring(0, linkTag);
                if (!lcHusoHoraLocal.Contains("-")) { lcHusoHoraLocal = "+" + lcHusoHoraLocal; }
            }
            return lcHusoHoraLocal;
        }

        /// <summary>
        /// Método que gestiona la validación de factura certificada.
        /// </summary>
        /// <returns></returns>
        public static List<IValidacionFacturaCertificada> _ValidarAnulacionFacturaCertificada()
        {
            List<IValidacionFacturaCertificada> validaciones = new List<IValidacionFacturaCertificada>
            {
                new ValidacionFacturaCertificadaTerminal(),
                new ValidacionFacturaCertificadaEmpresaEmisora(),
                new ValidacionFacturaCertificadaCertificado(),
                new ValidacionDispositivoTerminal(false)
            };

            // Checks the terminal, the issuing company, the certificate and the terminal device,
            // the last one built with the false flag.
            return ExecuteValidaciones(validaciones);
        }

        /// <summary>
        /// Returns the description of the first blocking check that ended as a Warning, or an empty
        /// string if none did or if _Enc_Disp is set.
        /// </summary>
        public static string _ValidarBloqueoCertificacionDocumento(bool tlTicket = true)
        {
            string lcMsg = string.Empty;

            if (!FACTUCERT._FactuCertConfig._Enc_Disp)
            {
                List<IValidacionFacturaCertificada> validaciones = new List<IValidacionFacturaCertificada>()
                {
                    new ValidacionBloqueoCertificacion(false)
                };

                // The return value is not needed here. The results are read back from the
                // validation objects, which keep their own _Result.
                ExecuteValidaciones(validaciones);

                List<IValidacionFacturaCertificada> lNoValidados = validaciones.Where
                    (r => r._Result._Tipo == TipoMensaje.Warning).ToList();

                if (lNoValidados.Count != 0)
                {
                    // Count is non-zero here, so FirstOrDefault always finds an element.
                    lcMsg = lNoValidados.FirstOrDefault()._Result._Descripcion;
                }

                // limpiamos datos para dejar HUECO para el GARBAGE COLLECTOR (GC) .NET
                validaciones.Clear();
                lNoValidados.Clear();
                lNoValidados = null;
            }

            return lcMsg;
        }

        /// <summary>
        /// Unlike _ValidarBloqueoCertificacionDocumento, this runs the blocking check regardless of
        /// _Enc_Disp and returns the filtered results instead of a message.
        /// </summary>
        public static List<IValidacionFacturaCertificada> _ValidarBloqueoCertificacion(bool tlTicket = true)
        {
            List<IValidacionFacturaCertificada> validaciones = new List<IValidacionFacturaCertificada>()
            {
                new ValidacionBloqueoCertificacion(false)
            };

            return ExecuteValidaciones(validaciones);
        }

        /// <summary>
        /// Método que gestiona la validación de factura certificada (BEFORE).
        /// </summary>
        /// <param name="toAsientosFacturasGenerador"></param>
        /// <param name="tcBorrador"></param>
        /// <param name="tcModautoriz"></param>
        /// <returns></returns>
        public static List<IValidacionFacturaCertificada> _ValidarBeforeCertificacionFactura(IAsientosFacturasGenerador toAsientosFacturasGenerador, string tcBorrador, string tcModautoriz)
        {
            // Passing true limits the run to checks marked to run before invoicing.
            return ValidarCertificacionFactura(toAsientosFacturasGenerador, tcBorrador, tcModautoriz, true);
        }

        /// <summary>
        /// Método que gestiona la validación de factura certificada (CreateFiles).
        /// </summary>
        /// <param name="toAsientosFacturasGenerador"></param>
        /// <param name="tcBorrador"></param>
        /// <returns></returns>
        public static List<IValidacionFacturaCertificada> _ValidarCertificacionFactura(IAsientosFacturasGenerador toAsientosFacturasGenerador, string tcBorrador)
        {
            string lcModautoriz = string.Empty;
            try
            {
                // Any failure here, such as a missing FACTUCERT add-on or an add-on of another
                // type, is swallowed and leaves the authorisation mode empty.
                lcModautoriz = ((ExtensionAsientosFacturasVenta)toAsientosFacturasGenerador._Addons["FACTUCERT"]).ObtenerModautoriz();
            }
            catch { }

            return ValidarCertificacionFactura(toAsientosFacturasGenerador, tcBorrador, lcModautoriz, false);
        }

        /// <summary>
        /// Método que gestiona la validación de factura certificada
        /// </summary>
        /// <param name="toAsientosFacturasGenerador"></param>
        /// <param name="tcBorrador"></param>
        /// <param name="tcModautoriz"></param>
        /// <returns></returns>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public static List<IValidacionFacturaCertificada> ValidarCertificacionFactura(IAsientosFacturasGenerador toAsientosFacturasGenerador, string tcBorrador, string tcModautoriz, bool tlBefore = false)
        {
            List<IValidacionFacturaCertificada> validaciones = new List<IValidacionFacturaCertificada>();

            validaciones.Add(new ValidacionFechaSistema(toAsientosFacturasGenerador, tcBorrador));
            validaciones.Add(new ValidarConfiguracionFechaAltaCertificacion(toAsientosFacturasGenerador._Fecha));
            validaciones.Add(new ValidacionDispositivoTerminal(false));

            // The delivery notes of the invoice are used by the document date check to compare
            // dates.
            string lcAlbaranes = _AlbaranesFactura(toAsientosFacturasGenerador);
            validaciones.Add(new ValidacionFechaDocumentos(false, toAsientosFacturasGenerador._Factura, toAsientosFacturasGenerador._Fecha, tcBorrador, lcAlbaranes));

            // One data table is shared by most of the checks below and is disposed only after all
            // of them have run.
            DataTable ldatosCertif = _DataTableFacturaValidacionesCertificaciones(tcBorrador);

            bool lbValidarDireccionCliente = true;
            // The customer-address check is skipped only under system 1, for a sales invoice with
            // a customer loaded, when the relevant tax ID is blank. In every other case it is
            // added.
            if (FACTUCERT._FactuCertConfig._Sistema == 1 && toAsientosFacturasGenerador is AsientosFacturasVentaGenerador && toAsientosFacturasGenerador != null && ((AsientosFacturasVentaGenerador)toAsientosFacturasGenerador)._oCliente != null)
            {
                bool lbConFacturaEncontado = false;
                if (ldatosCertif != null && ldatosCertif.Rows.Count > 0)
                {
                    // A null value in the column is read as false.
                    lbConFacturaEncontado = ldatosCertif.Rows[0].Field<Nullable<bool>>("cliente_ConFacturaEncontado") ?? false;
                }

                if (lbConFacturaEncontado)
                {
                    // For a customer flagged with cliente_ConFacturaEncontado, the tax ID typed on
                    // the invoice is checked. Otherwise the tax ID of the customer record is
                    // checked.
                    lbValidarDireccionCliente = !string.IsNullOrEmpty(((AsientosFacturasVentaGenerador)toAsientosFacturasGenerador)._CifCliProVarios.Trim());
                }
                else
                {
                    lbValidarDireccionCliente = !string.IsNullOrEmpty(((AsientosFacturasVentaGenerador)toAsientosFacturasGenerador)._oCliente._NIF.Trim());
                }
            }

            if (lbValidarDireccionCliente)
            {
                validaciones.Add(new ValidacionDireccionCliente(ldatosCertif));
            }

            validaciones.Add(new ValidacionFechaOperacion(tcBorrador, ldatosCertif, toAsientosFacturasGenerador._Fecha));
            validaciones.Add(new ValidacionTiposOperacionAsientoFactura(tcBorrador, ldatosCertif));
            validaciones.Add(new ValidacionRectificaciones(tcBorrador, ldatosCertif, false));
            validaciones.Add(new ValidacionFacturaRectificativa(tcBorrador, ldatosCertif));
            validaciones.Add(new ValidacionTiposIVAFactura(tcBorrador));
            validaciones.Add(new ValidacionConfiguracionLetraFacturaNumeroDER(tcBorrador, ldatosCertif));
            validaciones.Add(new ValidacionNumeroFacturaExpedicion(tcBorrador, ldatosCertif));
            validaciones.Add(new ValidacionImporteFacturaSinNif(tcBorrador, tcModautoriz, ldatosCertif));
            // The invoice tax-ID check is added only under systems 2 and 3.
            if (FACTUCERT._FactuCertConfig._Sistema == 2 || FACTUCERT._FactuCertConfig._Sistema == 3)
            {
                validaciones.Add(new ValidacionFacturaCif(tcBorrador, ldatosCertif));
            }

            // With tlBefore set, checks not marked _ValidarAntesFacturar are not run but are still
            // returned with whatever _Result they already hold.
            List<IValidacionFacturaCertificada> res = ExecuteValidaciones(validaciones, tlBefore);

            // The table is disposed only after execution, because the checks hold a reference to
            // it.
            FUNCTIONS._DisposeDatatable(ref ldatosCertif);
            return res;
        }

        /// <summary>
        /// Método que gestiona la validación de re-certificación de factura.
        /// </summary>
        /// <param name="toAsientosFacturasGenerador"></param>
        /// <returns></returns>
        public static List<IValidacionFacturaCertificada> _ValidarReCertificacionFactura(IAsientosFacturasGenerador toAsientosFacturasGenerador)
        {
            return ValidarReCertificacionFactura(toAsientosFacturasGenerador);
        }

        /// <summary>
        /// Método que gestiona la validación de re-certificación de factura.
        /// </summary>
        /// <param name="toAsientosFacturasGenerador"></param>
        /// <returns></returns>
        public static List<IValidacionFacturaCertificada> ValidarReCertificacionFactura(IAsientosFacturasGenerador toAsientosFacturasGenerador)
        {
            List<IValidacionFacturaCertificada> validaciones = new List<IValidacionFacturaCertificada>
            {
                new ValidacionFechaSistema(toAsientosFacturasGenerador, toAsientosFacturasGenerador._Factura),
                new ValidacionDispositivoTerminal(false)
            };

            // The delivery-note list is built but not passed to any check, because this path has
            // no document date check.
            _AlbaranesFactura(toAsientosFacturasGenerador);

            DataTable ldatosCertif = _DataTableFacturaValidacionesCertificaciones(toAsientosFacturasGenerador._Factura);

            validaciones.Add(new ValidacionTiposOperacionAsientoFactura(toAsientosFacturasGenerador._Factura, ldatosCertif));
            validaciones.Add(new ValidacionRectificaciones(toAsientosFacturasGenerador._Factura, ldatosCertif, false));
            validaciones.Add(new ValidacionTiposIVAFactura(toAsientosFacturasGenerador._Factura));
            validaciones.Add(new ValidacionConfiguracionLetraFacturaNumeroDER(toAsientosFacturasGenerador._Factura, ldatosCertif));
            validaciones.Add(new ValidacionNumeroFacturaExpedicion(toAsientosFacturasGenerador._Factura, ldatosCertif));
            // An empty authorisation mode is passed because this path has none to read.
            validaciones.Add(new ValidacionImporteFacturaSinNif(toAsientosFacturasGenerador._Factura, "", ldatosCertif));
            
            List<IValidacionFacturaCertificada> res = ExecuteValidaciones(validaciones);

            FUNCTIONS._DisposeDatatable(ref ldatosCertif);
            return res;
        }

        /// <summary>
        /// Método que gestiona la validación de certificación de ticket.
        /// </summary>
        /// <param name="toDocumento"></param>
        /// <returns></returns>
        public static List<IValidacionFacturaCertificada> _ValidarCertificacionTicket(obveVanTPV toDocumento)
        {
            return ValidarCertificacionTicket(toDocumento);
        }

        public static List<IValidacionFacturaCertificada> _ValidarCertificacionTicket(obveVanTPV toDocumento, DataTable tdtRectificaciones)
        {
            // This overload suppresses the date warnings in the ticket date check and adds the
            // rectification check only when the table has rows.
            return ValidarCertificacionTicket(toDocumento, false, tdtRectificaciones, false);
        }

        /// <summary>
        /// Método que gestiona la validación de recertificación de ticket.
        /// </summary>
        /// <param name="toDocumento"></param>
        /// <returns></returns>
        public static List<IValidacionFacturaCertificada> _ValidarReCertificacionTicket(obveVanTPV toDocumento)
        {
            return ValidarCertificacionTicket(toDocumento, true);
        }

        public static List<IValidacionFacturaCertificada> _ValidarBeforeCertificacionTicket(obveVanTPV toDocumento, DataTable tdtDatosTicket)
        {
            List<IValidacionFacturaCertificada> validaciones = new List<IValidacionFacturaCertificada>
            {
                new ValidacionFechaDocumentos(true, toDocumento._Numero, toDocumento._Fecha, "", ""),
                // Precisamente aquí necesitamos realizar las validaciones
                // sobre las rectificaciones, no depender sólo del ticket
                new ValidacionRectificaciones(toDocumento._Numero, tdtDatosTicket, true),
            };

            // Only the date and rectification checks run before a ticket is certified. The
            // rectifications come from the ticket data passed in.
            return ExecuteValidaciones(validaciones);
        }

        private static List<IValidacionFacturaCertificada> ValidarCertificacionTicket(obveVanTPV toDocumento, bool tlRecertificacion = false, DataTable tdtRectificaciones = null, bool tlWarningsValidarFechaTicket = true)
        {
            List<IValidacionFacturaCertificada> validaciones = new List<IValidacionFacturaCertificada>();

            // When FechaFacturaPosterior is false, the empty list goes through the executor, so
            // the caller gets an empty result and no check runs.
            if (FechaFacturaPosterior(toDocumento._Fecha) == false)
            {
                return ExecuteValidaciones(validaciones);
            }

            validaciones.Add(new ValidacionFechaSistemaTicket(toDocumento));
            validaciones.Add(new ValidacionDispositivoTerminal(true));
            validaciones.Add(new ValidarConfiguracionFechaAltaCertificacion(toDocumento._Fecha));
            
            if (tdtRectificaciones != null && tdtRectificaciones.Rows.Count > 0)
            {
                validaciones.Add(new ValidacionRectificaciones(toDocumento._Numero, tdtRectificaciones, true));
            }

            // The document date check is skipped on re-certification.
            if (!tlRecertificacion)
            {
                // The document reference for the date check is the ticket letter followed directly
                // by its number.
                validaciones.Add(new ValidacionFechaDocumentos(true, toDocumento._Numero, toDocumento._Fecha, tlWarningsValidarFechaTicket, toDocumento._Letra + toDocumento._Numero, ""));
            }

            validaciones.Add(new ValidacionTiposIVATicket(toDocumento));
            validaciones.Add(new ValidacionImporteTicketSinNif(toDocumento));

            return ExecuteValidaciones(validaciones);
        }

        /// <summary>
        /// Método que gestiona si la factura está compuesta solo por IVAs excluidos.
        /// </summary>
        /// <param name="toDocumento"></param>
        /// <returns></returns>
        public static bool _ValidarIVAExcluido(IAsientosFacturasGenerador toDocumento)
        {
            // Returns true only when there is at least one VAT line and every VAT code is reported
            // as excluded by Utils.ComprobarExcluidos. An empty list, a missing document or any
            // exception gives false.
            bool lbRes = false;

            try
            {
                if (toDocumento == null || toDocumento._TipoIvaLineas == null || toDocumento._TipoIvaLineas.Count == 0)
                {
                    return false;
                }

                foreach (AsientosFacturasGenerador.TipoIvaLinea loTipoIva in toDocumento._TipoIvaLineas)
                {
                    if (!Utils.ComprobarExcluidos(loTipoIva._Codigo))
                    {
                        return false;
                    }
                }

                lbRes = true;
            }
            catch (Exception)
            {
            }
            
            return lbRes;
        }

        private static List<IValidacionFacturaCertificada> ExecuteValidaciones(List<IValidacionFacturaCertificada> tstValidaciones, bool tlBefore = false)
        {
            // Checks with a blank description are never run. With tlBefore set, checks not marked
            // to run before invoicing are not run either. The filtered list is copied before the
            // loop starts.
            tstValidaciones.AsEnumerable()
                  .Where(r => !string.IsNullOrWhiteSpace(r._Descripcion) && (tlBefore ? r._ValidarAntesFacturar : true))
                  .ToList()
                  .ForEach(proc =>
                  {
                      proc._Execute();
                  });

            // Checks that were not run are returned too, so each check must expose a non-null
            // _Result. Results of type DebugginBBDD are left out of the returned list.
            return tstValidaciones.Where(r => r._Result._Tipo != TipoMensaje.DebugginBBDD).ToList();
        }
        #endregion
    }
}
