/*
 * Adds a button to the options menu of the accounting-entry form that lets the user reopen an
 * entry already sent to the tax model. A click checks the current entry. Purchase and sale invoice
 * entries, and entries that the add-on extension marks as income or expense without invoice, go
 * on. Any other entry gets a warning. On each accepted path, the extension's submission state
 * decides whether ActualizarEstado asks the user to either mark the entry as modified for
 * resending or edit it locally only. The extension object is shared through _oExtAsientos, which
 * the checking methods must fill before ActualizarEstado reads and changes it.
 */
using gardenix.factucert.Negocio.Documentos;
using gardenix.factucert.Negocio.Enums;
using brinoria.contabilidad;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using CallaBex.S50.Modelos.Clases;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.UserControls
{
    public class btOpcionesModificarAsientoFactuCert : AddonBotonMenuDoc
    {
        /// <summary>
        /// Host form. ActualizarEstado casts it to FormBaseDocumento to put it back into editing
        /// state, and skips that step when it is null.
        /// </summary>
        protected IFormBase _oForm;
        /// <summary>
        /// Add-on extension of the current entry. ValidTipoFactura, EsGastoIngresoSinFactura and
        /// AsientoGastoIngresoSinFactura assign it; the other methods read it, and ActualizarEstado
        /// changes it.
        /// </summary>
        private ExtensionAsientos _oExtAsientos;
        private IContainer components;
        /// <summary>
        /// Read from the configuration when the button is constructed, so every message shows the
        /// model name current at that moment.
        /// </summary>
        private string _Modelo = FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._Modelo;

        public btOpcionesModificarAsientoFactuCert(string tcTitulo, IFormBase toFormBase)
        {
            _oForm = toFormBase;
            // Registers the button under the options menu "ewBotonOpciones1", with the caller's
            // title as its caption.
            _Menu = "ewBotonOpciones1";
            _TituloMenu = tcTitulo;
            Name = "btOpcionesModificarAsientoFactuCert";
            this.Click += new System.EventHandler(ewtoolstripModificarAsientoFactuCert_Click);           
        }

        private void ewtoolstripModificarAsientoFactuCert_Click(object sender, EventArgs e)
        {
            ValidTipoFactura();
        }

        /// <summary>
        /// Invoice entry types are tested first, so a purchase or sale entry never reaches the
        /// without-invoice check. The result is whatever the chosen path returns, or false after
        /// the warning.
        /// </summary>
        private bool ValidTipoFactura()
        {
            var lbResultado = false;
            if ((_Documento != null) && (eTipoAsiento.AsientoFacturaCompra == ((Asientos)_Documento)._TipoAsiento || eTipoAsiento.AsientoFacturaVenta == ((Asientos)_Documento)._TipoAsiento))
            {
                // Invoice entries take the extension straight from the add-on dictionary, keyed by
                // the add-on name.
                _oExtAsientos = (ExtensionAsientos)((Dictionary<string, object>)((Asientos)_Documento)._Addons)[FACTUCERT._NombreAddOn];
                if (eTipoAsiento.AsientoFacturaCompra == ((Asientos)_Documento)._TipoAsiento)
                {
                    lbResultado = AsientosFacturaCompra();
                }
                else if (eTipoAsiento.AsientoFacturaVenta == ((Asientos)_Documento)._TipoAsiento)
                {
                    lbResultado = AsientosFacturaVenta();
                }
                return lbResultado;
            }
            // Reached only when the document is null or is not a purchase or sale invoice entry.
            if(EsGastoIngresoSinFactura())
            {
                lbResultado = AsientoGastoIngresoSinFactura();
                    return lbResultado;
            }
            FUNCTIONS._MessageBox("Opción disponible solamente para facturas de compra/venta o gastos/ingresos sin factura enviados al modelo " + _Modelo + ".",
                        "Modificar asiento",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button1,
                        null);
            return lbResultado;
        }

        private bool AsientosFacturaCompra()
        {
            var lbResultado = false;
                // Only states whose underlying value is above zero count as sent. Any other state
                // gets the warning and returns false.
                if (_oExtAsientos._ModEstado > 0)
                {
                    lbResultado = ActualizarEstado();
                    return lbResultado;
                }
                FUNCTIONS._MessageBox("Opción disponible para facturas de compra enviadas al modelo " + _Modelo + ".",
                            "Modificar asiento",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation,
                            MessageBoxDefaultButton.Button1,
                            null);
                return lbResultado;
            
        }

        private bool AsientosFacturaVenta()
        {
            var lbResultado = false;
            // The third-party check runs before the state check and shows its own error, so no
            // second message follows here.
            if (EsFacturaSerieTerceros())
            {
                return false;
            }
            if (_oExtAsientos._ModEstado > 0)
            {
                    lbResultado = ActualizarEstado();
                    return lbResultado;
            }
            FUNCTIONS._MessageBox("Opción disponible para facturas de venta enviadas al modelo " + _Modelo + ".",
                        "Modificar asiento",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button1,
                        null);
            return lbResultado;
        }

        private bool AsientoGastoIngresoSinFactura()
        {
            var lbResultado = false;

                // Repeats the check, which also reloads _oExtAsientos, so this method returns
                // false on its own for entries that do not qualify.
                if (EsGastoIngresoSinFactura())
                {
                    _oExtAsientos = (ExtensionAsientos)((Dictionary<string, object>)((Asientos)_Documento)._Addons)[FACTUCERT._NombreAddOn];
                    if (_oExtAsientos._ModEstado > 0)
                    {
                        lbResultado = ActualizarEstado();
                    }
                }    
            return lbResultado;
        }

        /// <summary>
        /// True only when the entry carries the extension under the add-on name, its state is above
        /// zero and its without-invoice mark is Ingreso or Gasto. It leaves the extension in
        /// _oExtAsientos as a side effect.
        /// </summary>
        private bool EsGastoIngresoSinFactura()
        {
            if (_Documento != null && ((Asientos)_Documento)._Addons.ContainsKey(FACTUCERT._NombreAddOn))
            {
                _oExtAsientos = (ExtensionAsientos)((Dictionary<string, object>)((Asientos)_Documento)._Addons)[FACTUCERT._NombreAddOn];
                if (_oExtAsientos != null && _oExtAsientos._ModEstado > 0)
                {
                    return _oExtAsientos._GastoIngresoSinFactura == ExtensionAsientos.GastoIngresoSinFactura.Ingreso || _oExtAsientos._GastoIngresoSinFactura == ExtensionAsientos.GastoIngresoSinFactura.Gasto;
                }
            }
            return false;
        }

        private bool EsFacturaSerieTerceros()
        {
            // The TryParse result is ignored. On failure loTerritorio holds the enum's default
            // value. Only Vizcaya goes on to the series check.
            Enum.TryParse(Convert.ToString(FACTUCERT._FactuCertConfig._Territorio), out TerritoriosFactuCert loTerritorio);
            if (loTerritorio != TerritoriosFactuCert.Vizcaya)
            {
                return false;
            }
            // Uses the first invoice's number. Its trimmed first two characters form the series
            // prefix, e.g. " AB0012" gives "AB" for SerieCertificadaTerceros.
            string lcFactura = ((Asientos)_Documento)._Facturas.First()._Factura;
            if (!String.IsNullOrWhiteSpace(lcFactura) && FACTUCERT.SerieCertificadaTerceros(lcFactura.Trim().Substring(0, 2)))
            {
                FUNCTIONS._MessageBox("Asiento certificado y enviado por terceros." + Environment.NewLine +
                    "No podrá modificar el envío.",
                    "Asientos contables",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1,
                    null);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Asks the user how to modify a sent entry. Returns false only when a required state save
        /// fails. Cancel, No, and Yes without a state change all return true.
        /// </summary>
        private bool ActualizarEstado()
        {
            bool lbSiActualizado = true;
            bool lbSiModificado = false;
            // Spanish captions for the three buttons, passed to the message box.
            Dictionary<eBotonesMessagebox, string> loDiccionario = new Dictionary<eBotonesMessagebox, string>();
            loDiccionario.Add(eBotonesMessagebox.Yes, "Sí");
            loDiccionario.Add(eBotonesMessagebox.No, "No");
            loDiccionario.Add(eBotonesMessagebox.Cancel, "Cancelar");
            // Button3 is the default, so pressing Enter chooses Cancel.
            var loResultado = FUNCTIONS._MessageBox("¿Desea modificar datos enviados al modelo " + _Modelo + "?" + Environment.NewLine + Environment.NewLine +
             "-Pulse 'Si' para desmarcar el asiento como enviado al modelo " + _Modelo + " y posteriormente deberá enviar nuevamente las modificaciones desde la pantalla del modelo " + _Modelo + "." + Environment.NewLine + Environment.NewLine +
             "-Pulse 'No' para realizar modificaciones de datos que únicamente afectarán al asiento y el envío al modelo " + _Modelo + " no se verá afectado.",
            "Modificar datos enviados",
            MessageBoxButtons.YesNoCancel,
            MessageBoxIcon.Question, MessageBoxDefaultButton.Button3, loDiccionario,
           null);

            if (loResultado == DialogResult.Cancel)
            {
                // Cancel leaves both the extension and the form untouched.
                return true;
            }
            if (loResultado == DialogResult.Yes)
            {
                // With Yes, an Aceptada or Rechazada entry becomes Modificadas with send type
                // SiiFactuCert. Example: Rechazada + Yes gives Modificadas/SiiFactuCert, which is
                // then saved. Any other state leaves lbSiModificado false, so nothing is saved and
                // the form stays locked.
                if (_oExtAsientos._ModEstado == EstadoAEATModelos.Aceptada || _oExtAsientos._ModEstado == EstadoAEATModelos.Rechazada)
                {
                    _oExtAsientos._ModEstado = EstadoAEATModelos.Modificadas;
                    _oExtAsientos._TipoEnvio = TipoEnvioModelos.SiiFactuCert;
                    lbSiModificado = true;
                }
                else if (_oExtAsientos._ModEstado == EstadoAEATModelos.Aceptada && _oExtAsientos._TipoEnvio == TipoEnvioModelos.FicheroVerifactu)
                {
                    _oExtAsientos._ModEstado = EstadoAEATModelos.Modificadas;
                    _oExtAsientos._TipoEnvio = TipoEnvioModelos.FicheroVerifactu;
                    lbSiModificado = true;
                }
                else if (_oExtAsientos._ModEstado == EstadoAEATModelos.Aceptada && _oExtAsientos._TipoEnvio == TipoEnvioModelos.SiiFactuCert)
                {
                    _oExtAsientos._ModEstado = EstadoAEATModelos.Modificadas;
                    _oExtAsientos._TipoEnvio = TipoEnvioModelos.SiiFactuCert;
                    lbSiModificado = true;
                }
                if (lbSiModificado)
                {
                    // Saves only when the state changed; otherwise lbSiActualizado keeps its
                    // initial true.
                    lbSiActualizado = _oExtAsientos._SaveEstado();
                }
                if (!lbSiActualizado)
                {
                    FUNCTIONS._MessageBox("No se ha podido modificar el estado de la factura.",
                    "Modificar datos enviados",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1,
                    null);
                }
            }
            // No, or Yes with a state change, unlocks editing. It skips the SII check, ignores
            // read-only validation and sets the form to HayDocumento. The condition depends on
            // lbSiModificado, not on the save result, so it also runs after a failed save.
            if ((loResultado == DialogResult.No || lbSiModificado) && _oForm != null)
            {
                ((Asientos)_Documento)._SaltarComprobacionSII = true;
                _oExtAsientos._NoValidarSoloLectura = true;
                ((FormBaseDocumento)_oForm)._EstadoDocumento = EstadosDocumento.HayDocumento;
            }
            return lbSiActualizado;
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the component container only on explicit disposal, then lets the base class
            // dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
