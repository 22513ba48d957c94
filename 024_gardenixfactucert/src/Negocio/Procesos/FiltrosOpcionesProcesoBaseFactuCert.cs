/*
 * Shared helpers for certified-invoicing option forms: date validators that append readable
 * messages to a caller-owned list, a joiner that turns that list into one error text, and readers
 * that pull typed values out of the visual options dictionary by control key. Subclasses read
 * controls with the `_GetValue*` helpers, validate into one `List<string>`, then call `_GetErrors`
 * to build the message.
 */
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.Negocio.Procesos;
using brinoria.listados.Clases;
using brinoria.listados.Procesos;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.factucert.Negocio.Procesos
{
    public class FiltrosOpcionesProcesoBaseFactuCert : brinoria.listados.Clases.FiltrosOpcionesProcesoBase
    {
        /// <summary>
        /// Virtual so a subclass can reword the message; the date shown comes from the
        /// certified-invoicing configuration at the moment the property is read.
        /// </summary>
        protected virtual string MensajeErrorFacturaPosterior
        {
            get
            {
                return $"La fecha factura indicada es anterior a la fecha de alta de la facturación certificada: {FACTUCERT._FactuCertConfig._Fec_Alta.ToShortDateString()}.";
            }
        }

        protected bool _ValidarFechaCertificacion(DateTime toFechaFac, ref List<string> toMessages, bool tlEsTicket = false, bool lValidaFechaMasDeUnDiaPosterior = true)
        {
            return _ValidarFechaCertificacion2(toFechaFac, ref toMessages, tlEsTicket, lValidaFechaMasDeUnDiaPosterior);
        }

        /// <summary>
        /// Failure is reported only by adding a message to `toMessages`; the result is true on
        /// every path, so callers must inspect the list.
        /// </summary>
        private bool _ValidarFechaCertificacion2(DateTime toFechaFac, ref List<string> toMessages, bool tlEsTicket = false, bool lValidaFechaMasDeUnDiaPosterior = true)
        {
            if (!FunctionsFactuCert.FechaFacturaPosterior(toFechaFac))
            {
                toMessages.Add(MensajeErrorFacturaPosterior);
            }

            return true;
        }

        /// <summary>
        /// On failure the message produced by `FunctionsFactuCert` is appended and false is
        /// returned; the list is left untouched on success.
        /// </summary>
        protected bool _ValidarFechaCertificacionSistema(DateTime toFechaFac, ref List<string> toMessages)
        {
            var lcErrorMessage = "";
            if (!FunctionsFactuCert._ValidarFechaCertificacionSistema(toFechaFac, ref lcErrorMessage))
            {
                toMessages.Add(lcErrorMessage);
                return false;
            }

            return true;
        }

        protected bool _ValidarFechaOperacion(DateTime toFechaFac, DateTime toFechaDoc, ref List<string> toMessages, string lcPantalla = "")
        {
            var lcErrorMessage = "";
            if (!FunctionsFactuCert._ValidarFechaOperacion(toFechaFac, toFechaDoc, ref lcErrorMessage, lcPantalla))
            {
                toMessages.Add(lcErrorMessage);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Prefixes each message with "- " only when there are several, then separates them with a
        /// blank line; for example ["A","B"] gives "- A", a blank line, "- B", ["A"] gives "A", and
        /// an empty list gives an empty string.
        /// </summary>
        protected string _GetErrors(List<string> toErrorMessage)
        {
            var loErrorMessageTmp = new List<string>();
            (toErrorMessage).ForEach(a =>
            {
                loErrorMessageTmp.Add(string.Format("{0}{1}", toErrorMessage.Count > 1 ? "- " : "", a));
            });
            return string.Join($"{Environment.NewLine}{Environment.NewLine}", loErrorMessageTmp);
        }

        /// <summary>
        /// Returns false, leaving `toTipo` unchanged, when the key is absent or the control is not
        /// an `ewcombobox`.
        /// </summary>
        protected bool _GetTipoDocCrearFactura(string tcKey, Dictionary<string, object> toOpcionesVisuals, ref TipoDocCrearFactura toTipo)
        {
            if (toOpcionesVisuals != null && toOpcionesVisuals.ContainsKey(tcKey) && toOpcionesVisuals[tcKey] is ewcombobox)
            {
                var loCombo = (ewcombobox)toOpcionesVisuals[tcKey];
                // For example, with `_No_cert` off, selected index 0 maps to enum value 1.
                toTipo = (TipoDocCrearFactura)(FACTUCERT._FactuCertConfig._No_cert ? loCombo.SelectedIndex : loCombo.SelectedIndex + 1); // Dependiendo de la config fa_no_cert, el combo tendrá un item o no al principio por ser "No certificada"
                return true;
            }

            return false;
        }

        /// <summary>
        /// Leaves `toDate` unchanged and returns false when the key is missing or holds another
        /// control type.
        /// </summary>
        protected bool _GetValueDate(string tcKey, Dictionary<string, object> toOpcionesVisuals, ref DateTime toDate)
        {
            if (toOpcionesVisuals != null && toOpcionesVisuals.ContainsKey(tcKey) && toOpcionesVisuals[tcKey] is ewdate)
            {
                toDate = ((ewdate)toOpcionesVisuals[tcKey]).Value;
                return true;
            }

            return false;
        }

        /// <summary>
        /// A missing key, a wrong control type and an unchecked box all give false, so callers
        /// cannot tell them apart.
        /// </summary>
        protected bool _GetValueCheck(string tcKey, Dictionary<string, object> toOpcionesVisuals)
        {
            if (toOpcionesVisuals != null && toOpcionesVisuals.ContainsKey(tcKey) && toOpcionesVisuals[tcKey] is ewcheckbox)
            {
                var loCheck = toOpcionesVisuals[tcKey] as ewcheckbox;
                if (loCheck != null)
                {
                    return loCheck.Checked;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the control's `_Codigo`, not its visible text; `toSerie` is only written on
        /// success.
        /// </summary>
        protected bool _GetValueText(string tcKey, Dictionary<string, object> toOpcionesVisuals, ref string toSerie)
        {
            if (toOpcionesVisuals != null && toOpcionesVisuals.ContainsKey(tcKey) && toOpcionesVisuals[tcKey] is brinoria.txtbox.UserControls.ewtxtcodlabel)
            {
                toSerie = ((brinoria.txtbox.UserControls.ewtxtcodlabel)toOpcionesVisuals[tcKey])._Codigo;
                return true;
            }

            return false;
        }
    }
}
