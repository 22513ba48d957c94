/*
 * Builds the option panel for generating sales documents and validates the user's choices when
 * they accept. The option list is built lazily: a label plus a combo box named
 * "ewtipofacturacrear" offering the invoice kinds to create. _Aceptar reads that combo and other
 * controls from the dictionary of visual options by their names. It applies date checks first,
 * then rules that depend on the chosen invoice kind. It gathers every failure as text, and any
 * collected text means the acceptance is rejected.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;

using gardenix.factucert.Negocio;
using gardenix.factucert.Negocio.Enums;

using brinoria.db;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.listados.Procesos;
using brinoria.objetos;

namespace gardenix.factucert.Negocio.Procesos
{
    /// <summary>
    /// Filtros para el generador de documentos de venda
    /// </summary>
    public class FiltroOpcionesGeneradorDocumentosVentas : FiltrosOpcionesProcesoBaseFactuCert
    {
        /// <summary>
        /// Filtros para el generador de documentos de venda
        /// </summary>
        public FiltroOpcionesGeneradorDocumentosVentas()
        {
            // _Aceptar casts _Listado to GenerarDocumentosVenta to read the document type, so the
            // object assigned here is what that check inspects.
            _Listado = new GenerarDocumentosVentaFactuCert();
        }

        /// <summary>
        /// Opciones añadidas
        /// </summary>
        public override List<IEwOpcion> _Opciones
        {
            get
            {
                // The list is created on first access and cached in _oOpciones, so later reads
                // return the same instances rather than new controls.
                if (_oOpciones == null)
                {
                    _oOpciones = new List<IEwOpcion>();

                    _oOpciones.Add(new ewlabel { Text = "Crear factura:", _Localizacion = LocalizacionOpcion.Bottom });
                    // The combo's Name is what _Aceptar uses to look up the selected invoice kind,
                    // so both must stay in step.
                    _oOpciones.Add(createComboTipoFacturas());
                }

                return _oOpciones;
            }
        }

        /// <summary>
        /// Comprueba las opciones en el momento de aceptar.
        /// </summary>
        /// <returns>Si la validación es correcta o no</returns>
        [ExcludeFromCodeCoverage]
        public override bool _Aceptar(Dictionary<string, object> toFiltrosVisuals = null,
            Dictionary<string, object> toOpcionesVisuals = null)
        {
            // Only invoice generation is validated; any other document type is accepted without
            // looking at the options.
            if (((GenerarDocumentosVenta)_Listado)._TipoDocumento != eTipoDocumento.Factura)
            {
                return true;
            }

            // MinValue and the other initial values are placeholders that the _GetValue helpers
            // fill through ref parameters.
            DateTime dFechaVencimiento = DateTime.MinValue;
            DateTime dFechaEmision = DateTime.MinValue;
            string sNumeroSerie = string.Empty;
            var toErrors = new List<string>();
            // This default is only used if the lookup below succeeds; when it fails the whole
            // switch is skipped because of the short-circuit.
            TipoDocCrearFactura eTipoDocCrearFactura = TipoDocCrearFactura.NoCertificada;

            // Cleared so a message left over from an earlier rejected attempt does not remain when
            // this run finds no errors.
            _cErrorMessage = "";

            // The two dates are compared only when the "same operation date" checkbox exists, is
            // unchecked and both date fields read successfully. "ewdatefecha" feeds
            // dFechaVencimiento and "ewdatefecha1" feeds dFechaEmision.
            if (toOpcionesVisuals.ContainsKey("chFecoperacioniguala")
                && toOpcionesVisuals["chFecoperacioniguala"] is ewcheckbox
                && !((ewcheckbox)toOpcionesVisuals["chFecoperacioniguala"]).Checked
                && _GetValueDate("ewdatefecha", toOpcionesVisuals, ref dFechaVencimiento)
                && _GetValueDate("ewdatefecha1", toOpcionesVisuals, ref dFechaEmision))
            {
                _ValidarFechaOperacion(dFechaVencimiento, dFechaEmision, ref toErrors,
                    _Listado._Nombre);
            }

            // The type-specific rules run only if the date comparison added no errors, so at most
            // one group of problems is reported at a time.
            if (toErrors.Count == 0 && _GetTipoDocCrearFactura("ewtipofacturacrear", toOpcionesVisuals, ref eTipoDocCrearFactura))
            {
                switch (eTipoDocCrearFactura)
                {
                    case TipoDocCrearFactura.NoCertificada:
                        // A blank or missing series skips the check; only a typed series must be
                        // flagged as non-certified.
                        if (_GetValueText("txtSerie", toOpcionesVisuals, ref sNumeroSerie) && !string.IsNullOrWhiteSpace(sNumeroSerie))
                        {
                            if (!FACTUCERT.SerieNoCertificada(sNumeroSerie))
                            {
                                toErrors.Add(
                                    $@"Ha seleccionado crear facturas no certificadas pero la serie introducida '{sNumeroSerie}' no está marcada en su ficha como como no certificadas/certificadas otro software.");
                            }
                        }
                        break;
                    case TipoDocCrearFactura.Borrador:
                        {
                            // El borrador no se contabiliza nunca.
                            List<Mensaje> olErrors = _CheckErrorsCheckBox(
                                new List<string> { "chContabilizarfactur" },
                                true,
                                toOpcionesVisuals);

                            // The result is reported as an incompatible option; only the last
                            // entry's description is quoted in the message.
                            if (olErrors.Count > 0)
                            {
                                string cOpciones = $@"""{(olErrors.Last())._Descripcion}""";
                                toErrors.Add(
                                    $"La opción {cOpciones} son incompatible con generar una factura borrador.");
                            }

                            // Avisamos que la serie no es válida para borrador.
                            if (toErrors.Count == 0
                                && _GetValueText("txtSerie", toOpcionesVisuals, ref sNumeroSerie)
                                && !string.IsNullOrWhiteSpace(sNumeroSerie))
                            {
                                // Here the rule is reversed: a draft requires a series that
                                // SerieNoCertificada does not accept.
                                if (FACTUCERT.SerieNoCertificada(sNumeroSerie))
                                {
                                    toErrors.Add(
                                        $@"Ha seleccionado crear facturas borrador pero la serie introducida '{sNumeroSerie}' es no certificable.");
                                }
                            }
                        }
                        break;
                    case TipoDocCrearFactura.Certificada:
                        {
                            // Si vamos a certificar no pueden marcar la opción de fecha de documento igual a otra fecha
                            List<Mensaje> olErrors = _CheckErrorsCheckBox(
                                new List<string> { "chFechadocigualafech" },
                                true,
                                toOpcionesVisuals);

                            // As with drafts, a non-empty result means the date-equals-other-date
                            // option is treated as conflicting with certification.
                            if (olErrors.Count > 0)
                            {
                                string cOpciones = $@"""{(olErrors.Last())._Descripcion}""";
                                toErrors.Add(
                                    $"La opcion {cOpciones} es incompatible con generar una factura certificada.");
                            }
                            // Si se contabiliza, debe estar marcada la fecha de documento.
                            if (toErrors.Count == 0
                                && toOpcionesVisuals.ContainsKey("chContabilizarfactur") && toOpcionesVisuals["chContabilizarfactur"] is ewcheckbox
                                && toOpcionesVisuals.ContainsKey("chFechadocumento") && toOpcionesVisuals["chFechadocumento"] is ewcheckbox)
                            {
                                var ewCheckboxC = (ewcheckbox)toOpcionesVisuals["chContabilizarfactur"];
                                var ewCheckboxF = (ewcheckbox)toOpcionesVisuals["chFechadocumento"];

                                // Posting the invoice without a document date is rejected; if
                                // either checkbox is absent from the dictionary this check is
                                // skipped.
                                if (ewCheckboxC.Checked && !ewCheckboxF.Checked)
                                {
                                    toErrors.Add($"Para poder certificar la facturas, es necesario marcar el campo Fecha documento y la fecha ha de ser igual a fecha de sistema.");
                                }
                            }

                            // Estamos obligados a marcar contabilizar y Fecha de documento
                            if (toErrors.Count == 0)
                            {
                                // Unlike the earlier calls, the second argument is false here, and
                                // the resulting entries are reported as options the user must
                                // tick.
                                olErrors = _CheckErrorsCheckBox(
                                    new List<string> { "chContabilizarfactur", "chFechadocumento" },
                                    false,
                                    toOpcionesVisuals);

                                if (olErrors.Count > 0)
                                {
                                    string cOpciones = $@"""{(olErrors.Last())._Descripcion}""";
                                    if (olErrors.Count > 1)
                                    {
                                        // With descriptions A, B and C the text becomes "A","B" y
                                        // "C"; with just A and B it becomes "A" y "B", quoted and
                                        // joined by commas without spaces.
                                        cOpciones =
                                            $@"{string.Join(",", olErrors.GetRange(0, olErrors.Count - 1).Select(e => $@"""{e._Descripcion}""").ToList())} y {cOpciones}";
                                        toErrors.Add(
                                            $@"Para crear facturas certificadas debe marcar las opciones {cOpciones}.");
                                    }
                                    else
                                    {
                                        toErrors.Add(
                                            $@"Para crear facturas certificadas debe marcar la opción {cOpciones}.");
                                    }
                                }
                            }


                            // Miramos si la serie es certificable y no esta dada de baja.
                            if (toErrors.Count == 0
                                && _GetValueText("txtSerie", toOpcionesVisuals, ref sNumeroSerie)
                                && !string.IsNullOrWhiteSpace(sNumeroSerie))
                            {
                                // The series checks run in order and each one only runs if the
                                // previous ones added nothing: not certifiable, then
                                // deregistration expired, then trial period finished.
                                if (FACTUCERT.SerieNoCertificada(sNumeroSerie))
                                {
                                    toErrors.Add($@"Ha seleccionado crear facturas certificadas pero la serie introducida '{sNumeroSerie}' es no certificable.");
                                }
                                if (toErrors.Count == 0)
                                {
                                    string cError = "";
                                    // cError starts empty and is filled through the out parameter;
                                    // it is added only when the call reports true.
                                    if (FACTUCERT._SerieCertificadaConBajaCaducada(sNumeroSerie, out cError, false, ""))
                                    {
                                        toErrors.Add(cError);
                                    }
                                    // Comprobar que el periodo de prueba de la serie no haya finalizado
                                    if (toErrors.Count == 0 && FACTUCERT._SerieCertificadaTryBuyFinalizado(sNumeroSerie, "", false))
                                    {
                                        // The trial-period message is obtained separately because
                                        // _SerieCertificadaTryBuyFinalizado returns only a flag.
                                        FACTUCERT._MensajeAddonTryBuyFinalizado(out string cMensaje);
                                        toErrors.Add(cMensaje);
                                    }
                                }
                            }

                            if (toErrors.Count == 0
                                && _GetValueDate("ewdatefecha", toOpcionesVisuals, ref dFechaVencimiento))
                            {
                                // The certification date checks run only when no earlier rule
                                // failed and "ewdatefecha" yields a date. The second check runs
                                // only if the system-date check passes.
                                if (_ValidarFechaCertificacionSistema(dFechaVencimiento, ref toErrors))
                                {
                                    if (!_ValidarFechaCertificacion(dFechaVencimiento, ref toErrors, false, true))
                                    {
                                        // A failed certification-date check returns false here.
                                        // The final _GetErrors call is not reached, so
                                        // _cErrorMessage stays as cleared at the start.
                                        return false;
                                    }
                                }
                            }
                        }
                        break;
                }
            }

            // Every collected error is merged into one message, and the result is true only when
            // that message is blank.
            _cErrorMessage = _GetErrors(toErrors);

            return string.IsNullOrWhiteSpace(_cErrorMessage);
        }

        /// <summary>
        /// Crea el desplegable con los tipos de factura a crear
        /// </summary>
        /// <returns>El desplegable de tipos de factura</returns>
        private IEwOpcion createComboTipoFacturas()
        {
            var oOpcion = new ewcombobox();

            // Enum.GetValues yields the values in their numeric order, so the combo lists the
            // kinds in that order. Each item is the value's description text, not the enum itself.
            foreach (TipoDocCrearFactura item in Enum.GetValues(typeof(TipoDocCrearFactura)))
            {
                switch (item)
                {
                    case TipoDocCrearFactura.NoCertificada:
                        // The non-certified kind is offered only when the configuration's _No_cert
                        // flag is set. Without it, the user cannot choose that kind.
                        if (FACTUCERT._FactuCertConfig._No_cert)
                        {
                            oOpcion.Items.Add(FUNCTIONS._GetEnumDescription(item));
                        }
                        break;
                    case TipoDocCrearFactura.Borrador:
                    case TipoDocCrearFactura.Certificada:
                        oOpcion.Items.Add(FUNCTIONS._GetEnumDescription(item));
                        break;
                }
            }

            oOpcion._Localizacion = LocalizacionOpcion.Bottom;
            // DropDownList blocks free typing, so the selected text is always one of the
            // descriptions added above.
            oOpcion.DropDownStyle = ComboBoxStyle.DropDownList;
            oOpcion.Name = "ewtipofacturacrear";
            oOpcion.Size = new System.Drawing.Size(280, 25);

            return oOpcion;
        }
    }
}
