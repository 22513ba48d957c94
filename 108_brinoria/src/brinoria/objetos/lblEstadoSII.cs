/*
 * Shows the AEAT SII submission state of the accounting entry behind a document as a coloured
 * label, and hides itself when SII does not apply. The constructor reads the global "wl_sii" flag
 * and hides the label unless profiles are being edited. _Refresh finds the entry, either the
 * document itself or its linked _oAsiento, and gets its state from _EstadoSII(false). Visibility
 * then depends on the entry number, the company's SII period and an IGIC check. During profile
 * editing the label stays visible with the pending text and colour, so it can be placed without a
 * document.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

namespace brinoria.objetos
{
    [DesignerCategory(""), DesignTimeVisible(false), ToolboxBitmap(typeof(Label))]
    public class lblEstadoSII : ewlabel, interficies.IObjetoDocumento, interficies.IObjetoRefresh
    {
        #region Variables

        /// <summary>
        /// Held as dynamic so that _Asi and _oAsiento are resolved at run time on documents that do
        /// not implement IAsientos.
        /// </summary>
        private dynamic _oDocumento; // Documento (Asiento, Factura, Presupuesto, Pedido, ...)
        /// <summary>
        /// Global SII switch, read once here. _Refresh uses it only when no entry could be
        /// resolved.
        /// </summary>
        private Boolean _lSii;
        private ToolTip _oToolTip;
        #endregion

        #region Metodos

        public dynamic _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        public lblEstadoSII()
        {
            AutoSize = false;
            Size = new Size(175, 22);
            Text = "Pendiente de envío AEAT";
            BackColor = Color.Salmon;
            TextAlign = ContentAlignment.MiddleCenter;
            if (!DesignMode)
            {
                _oToolTip = new ToolTip();
                _lSii = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_sii"));
               if (!_lSii && !brinoria.global.EW_GLOBAL._EdicionPerfiles)
               {
                   Visible = false;
               }

               // In profile editing there is no document, so refreshing now shows the default
               // pending appearance straight away.
               if (brinoria.global.EW_GLOBAL._EdicionPerfiles)
               {
                   _Refresh();
               }
            }
        }

        public void _Refresh()
        {
            String sEstado = String.Empty; // Texto
            int iEstadoSII = 0; // EstadoSII
            Color cFondo;
            Color cTexto = Color.White;
            Boolean lVisible = global.EW_GLOBAL._EdicionPerfiles;
            Boolean lEsAsiento = false;
            interficies.IAsientos oAsiento = null;

            // The entry comes from the document itself when it implements IAsientos, otherwise
            // from _oAsiento, but only when _Asi is not blank.
            if (!global.EW_GLOBAL._EdicionPerfiles && _Documento != null)
            {
                lEsAsiento = _Documento is interficies.IAsientos;
                if (lEsAsiento)
                {
                    oAsiento = (interficies.IAsientos)_Documento;
                    iEstadoSII = ((contabilidad.Asientos)oAsiento)._EstadoSII(false);
                    // An unsaved entry (_Numero 0) or a negative state keeps the label hidden.
                    lVisible = oAsiento._Numero > 0 && iEstadoSII >= 0;
                }
                else
                {
                    // Other documents show the label whenever they reference an entry. The state
                    // stays 0, shown as pending, when the linked entry is null or has no number.
                    lVisible = !String.IsNullOrWhiteSpace(_oDocumento._Asi);

                    if (lVisible)
                    {
                        oAsiento = (interficies.IAsientos)_oDocumento._oAsiento;
                        if (oAsiento != null && oAsiento._Numero > 0)
                            iEstadoSII = ((brinoria.contabilidad.Asientos)oAsiento)._EstadoSII(false);
                    }
                }

                // IGIC operations with non-exempt IGIC lines hide the label whatever the state.
                if(ExisteOperacionAJconIGICSujeto())
                {
                    lVisible = false;
                }
            }

            // With an entry, the company's SII period for its date decides; without one, the
            // global flag does. Outside profile editing, failing this hides the label before any
            // styling is done.
            if (!(oAsiento != null ? lAsientoSII(oAsiento._Fecha) : _lSii) && !brinoria.global.EW_GLOBAL._EdicionPerfiles)
            {
                Visible = lVisible = false;
                return;
            }

            if (_PropiedadesDeEstilos._AplicarEstilos)
                _PropiedadesDeEstilos._AplicarEstilos = false;

            switch (iEstadoSII)
            {
                // For entries this is already covered above. Here it hides the label for linked
                // documents whose entry reports -1.
                case -1:
                    lVisible = false;
                    break;
            }

            if (Visible != lVisible)
            {
                Visible = lVisible;
                // When the label of a non-entry document disappears on a form, the parent is
                // repainted to clear its area.
                if (!lEsAsiento && !lVisible && Parent is Form)
                    Parent.Refresh();
            }

            // A hidden label skips the text, colour and tooltip work below.
            if (!lVisible && !Visible)
                return;

            // States 1 and 8 share the same green. Any other value, including 0, falls back to the
            // pending salmon look.
            switch (iEstadoSII)
            {
                case 1:
                    sEstado = "Aceptada AEAT";
                    cFondo = Color.FromArgb(65, 169, 64);
                    break;
                case 2:
                    sEstado = "Aceptada con errores AEAT";
                    cFondo = Color.DarkOrange;
                    break;
                case 3:
                    sEstado = "Rechazada AEAT";
                    cFondo = Color.Red;
                    break;
                case 8:
                    sEstado = "Fichero generado";
                    cFondo = Color.FromArgb(65, 169, 64);
                    break;
                default:
                    sEstado = "Pendiente de envío AEAT";
                    cFondo = Color.Salmon;
                    break;
            }

            // Properties are compared first so that unchanged values are not assigned again.
            if (Text != sEstado)
                Text = sEstado;

            if (BackColor != cFondo)
                BackColor = cFondo; 

            if (ForeColor != cTexto)
                ForeColor = cTexto; 

            // Only states above 0 get the explanation that entries already sent cannot be edited.
            // Pending entries have any earlier tooltip removed.
            if (iEstadoSII > 0)
            {
                _oToolTip.ToolTipIcon = ToolTipIcon.Info;
                _oToolTip.ToolTipTitle = "Información";
                _oToolTip.AutoPopDelay = 32767;
                _oToolTip.SetToolTip(this, 
                "Un asiento de una factura enviada a la AEAT no es posible modificarlo. " + Environment.NewLine +
                "Si es necesario realizar algún cambio, se deberá eliminar el asiento e informar de la baja al SII(el programa lo propone automáticamente). " + Environment.NewLine +
                "Posteriormente se deberá realizar un nuevo asiento con los cambios deseados volviendo a enviar la alta o modificación al SII. " + Environment.NewLine +
                "En el caso de asientos generados desde gestión, utilizando la opción de refacturar se actualizarán los cambios y aparecerá como " + Environment.NewLine +
                "modificación pendiente de enviar al SII.");
            }
            else
                _oToolTip.RemoveAll();
        }

        /// <summary>
        /// Resolves the entry the same way as _Refresh. It returns true only when the operation is
        /// IPSI_IGIC and at least one VAT line has an IGIC tax type that is not exempt.
        /// </summary>
        private bool ExisteOperacionAJconIGICSujeto()
        {
            bool lResult = false;
            brinoria.interficies.IAsientos oAsiento = null;

            if (!global.EW_GLOBAL._EdicionPerfiles && _Documento != null)
            {
                if (_Documento is interficies.IAsientos)
                    oAsiento = (interficies.IAsientos)_Documento;
                else
                {
                    if (!String.IsNullOrWhiteSpace(_oDocumento._Asi))
                    {
                        oAsiento = (interficies.IAsientos)_oDocumento._oAsiento;
                    }
                }

                if (oAsiento != null && oAsiento._Operacion == (int)brinoria.contabilidad.eOperacionesAsientos.IPSI_IGIC && oAsiento._LineasIVA != null 
                    && oAsiento._LineasIVA.Count > 0)
                    lResult = oAsiento._LineasIVA.Where(lin => ((brinoria.contabilidad.AsientosDatosIva)lin)._oTipoIva._Tipo == brinoria.articulo.TipoIVA.TipoImpuesto.IGIC && ((brinoria.contabilidad.AsientosDatosIva)lin)._oTipoIva._IVA_Exento == false).Count() > 0;
            }

            return lResult;
        }

        /// <summary>
        /// The entry date must be strictly after _SIIFechaAlta, so an entry dated on the start date
        /// itself is excluded. When _SIIBaja is set, the date must also be strictly before
        /// _SIIFechaBaja, and a missing end date gives false.
        /// </summary>
        private bool lAsientoSII(DateTime FechaAsiento)
        {
            brinoria.empresa.Empresa oEmpresa = brinoria.global.EW_GLOBAL._Empresa as brinoria.empresa.Empresa;

            if (oEmpresa._SII && oEmpresa._SIIFechaAlta < FechaAsiento)
            {
                if (oEmpresa._SIIBaja)
                    return oEmpresa._SIIFechaBaja != null && FechaAsiento < oEmpresa._SIIFechaBaja;

                return true;
            }

            return false;
        }

        #endregion
    }
}
