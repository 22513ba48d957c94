/*
 * Links an invoice to the export state that the add-on keeps on the invoice's accounting entry,
 * and uses that state to drive the stamps, the read-only check and the guards on invoicing,
 * deleting and unposting. Each override runs twice, once with _eBeforeAfter set to Before and once
 * set to After, and values captured in Before are read in After. In Before,
 * PermitirModificarAsiento saves the entry's guid and state and sets the static ExtensionAsientos
 * flags. In After, RevisarAsiento moves export rows from the saved guid to the entry's current
 * guid and restores the state, and the flags are reset.
 */
using gardenix.portalcli.Negocio.Mantes;
using gardenix.portalcli.Visual.UserControls;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.formul;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Linq;



using brinoria.functions;
using System.Windows.Forms;
using gardenix.portalcli.Negocio.Clases;
using gardenix.portalcli.Negocio.Interficies;

using System.Linq.Expressions;
using RestSharp;
using Newtonsoft.Json;
using Estado = gardenix.portalcli.Negocio.Mantes.ExtensionAsientos.Estado;

namespace gardenix.portalcli.Negocio.Documentos
{
    public class ExtensionFacturaVenta : ExtensionBaseFactura
    {
        /// <summary>
        /// Company, number and entry id of the last loaded invoice. A different key on load resets
        /// _lNoValidarSoloLectura.
        /// </summary>
        private string _cKey = String.Empty;
        /// <summary>
        /// Entry guid captured in the Before phase. When it is empty, RevisarAsiento has nothing to
        /// carry over.
        /// </summary>
        private string _cGuidAnt = String.Empty;
        /// <summary>
        /// Export state captured together with _cGuidAnt. It stays SinRegistro when nothing was
        /// captured.
        /// </summary>
        private Estado _oEstadoAnt;
        /// <summary>
        /// Holds the value of _lNoValidarSoloLectura across the two phases of _Facturar.
        /// </summary>
        private bool _lNoValidarSoloLecturaAnt;
        /// <summary>
        /// When true, _Validar_Solo_Lectura returns false, _Descontabilizar does not block, and
        /// PermitirModificarAsiento captures the entry.
        /// </summary>
        protected internal bool _lNoValidarSoloLectura { get; set; }

        
        /// <summary>
        /// Shows at most one stamp: the exported stamp for NoModificado, the modified stamp for
        /// Modificado, and none for any other state.
        /// </summary>
        public void _ShowStamps(Estado toEstado)
        {
            IStamp oSello = null;

            // Hides every stamp first, so a stamp from the previously loaded invoice does not stay
            // visible.
            this._Stamps.ForEach(f => { f._Mostrar = false; });

            switch (toEstado)
            {
                case Estado.NoModificado:
                    oSello = _Stamps.Where(f => f._Control.GetType() == typeof(SelloContabilizadaExportada)).FirstOrDefault();
                    if (oSello != null) { oSello._Mostrar = true; }
                    break;
                case Estado.Modificado:
                    oSello = _Stamps.Where(f => f._Control.GetType() == typeof(SelloContabilizadaModificada)).FirstOrDefault();
                    if (oSello != null) { oSello._Mostrar = true; }
                    break;
            }

            // Once the invoice has an export state, the form's own posted stamp is hidden so it
            // does not show next to the add-on's stamp.
            if (toEstado != Estado.SinRegistro && _Mantegrid != null)
            {
                Form oForm = _Mantegrid.FindForm();
                if (oForm != null)
                {
                    Control oControl = ((FormBase)oForm)._FindControl("sello_contabilizada");
                    if (oControl != null) { oControl.Visible = false; }

                }
            }
            


            FunctionsPortalCli._RevisarSello(_Mantegrid, _Stamps);

        }

        /// <summary>
        /// After a successful base load in the After phase, reads the export state from the add-on
        /// on the entry and refreshes the stamps.
        /// </summary>
        public override bool _Load(string tcEmpresa, string tcNumero, string tcLetra = "")
        {
            bool lRetorno = base._Load(tcEmpresa, tcNumero, tcLetra);

            if (lRetorno && this._eBeforeAfter == TipoExecute.After)
            {
                // For example, company "01", number "25" and entry "7" give the key "01257", so
                // reloading the same invoice produces the same key.
                string cKey = tcEmpresa + tcNumero + this._Documento._Asi;

                if (_cKey != cKey)
                {
                    // A blank number means no invoice is loaded, so the state and stamps are left
                    // unchanged.
                    if (!string.IsNullOrWhiteSpace(this._Documento._Numero))
                    {
                        this._Estado = ((Mantes.ExtensionAsientos)this._Documento._oAsiento._Addons[gardenix.portalcli.PORTALCLI._NombreAddOn])._Estado;
                        this._ShowStamps(this._Estado);
                    }

                    _cKey = cKey;
                    // A different invoice starts with read-only checks on. Reloading the same
                    // invoice goes to the else branch and keeps the flag as it was.
                    _lNoValidarSoloLectura = false;
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(this._Documento._Numero))
                    {
                        this._Estado = ((Mantes.ExtensionAsientos)this._Documento._oAsiento._Addons[gardenix.portalcli.PORTALCLI._NombreAddOn])._Estado;
                        this._ShowStamps(this._Estado);
                    }
                }
            }

            return lRetorno;
        }

        /// <summary>
        /// Both helpers run in both phases but act only in their own phase: Before captures the
        /// entry, and After carries over the export rows and resets the flags.
        /// </summary>
        public override bool _Abandonar_Documento(bool tbNoValidarDocumento = false, bool tlSalirDocumento = false)
        {
            bool lRetorno = base._Abandonar_Documento(tbNoValidarDocumento, tlSalirDocumento);

            RevisarAsiento();
            this.PermitirModificarAsiento(false);

            // After a successful abandon, clears the key so that the next load counts as a new
            // invoice, and removes every stamp.
            if (lRetorno && this._eBeforeAfter == TipoExecute.After)
            {
                this._cKey = string.Empty;
                this._Estado = Estado.SinRegistro;
                this._ShowStamps(this._Estado);
            }

            return lRetorno;
        }

        /// <summary>
        /// Base is called in both phases and its result is returned. Before captures the old entry
        /// and may warn. After moves the export rows to the new entry and restores the stamps and
        /// the flag.
        /// </summary>
        public override bool _Facturar(List<string> tlisAlbaranes, string tcNumeroFra = "", string tcSerieFra = "", bool tlFechaOperacion = false, decimal? tnCambio = null)
        {
            if (this._Documento != null && this._eBeforeAfter == TipoExecute.Before)
            {
                this.PermitirModificarAsiento(false);
                this._lNoValidarSoloLecturaAnt = this._lNoValidarSoloLectura;

                // The static flag is still false unless the capture ran with the bypass set on a
                // non-empty entry. In that case an exported invoice given a number only gets a
                // warning, and processing continues.
                if (!Mantes.ExtensionAsientos._PermitirEliminarAsiento)
                {
                    if (this._Estado != Estado.SinRegistro && !string.IsNullOrWhiteSpace(tcNumeroFra))
                    {
                        FUNCTIONS._MessageBox("No se ha podido modificar el asiento de la factura. " + Environment.NewLine + Environment.NewLine
                                                + "Para modificar el asiento, desde la factura debes usar la opción de modificar factura exportada y realizar repetición de factura desde el botón Imprimir.", "Facturar", MessageBoxButtons.OK,
                                                MessageBoxIcon.Exclamation);
                    }
                }
            }

            if (this._eBeforeAfter == TipoExecute.After)
            {
                this.RevisarAsiento();
                this.PermitirModificarAsiento(false);
                // Shows the stamps for the captured state. When nothing was captured the state is
                // SinRegistro, so all stamps are hidden.
                this._ShowStamps(this._oEstadoAnt);
                this._lNoValidarSoloLectura = this._lNoValidarSoloLecturaAnt;
            }
            return base._Facturar(tlisAlbaranes, tcNumeroFra, tcSerieFra, tlFechaOperacion, tnCambio);
        }

        /// <summary>
        /// The base result is ignored and true is always returned. PermitirModificarAsiento is
        /// called with its default of true, which also sets _PermitirEliminarEstado.
        /// </summary>
        public override bool _Delete()
        {
            base._Delete();

            this.PermitirModificarAsiento();

            // The warning shown in Before does not stop the delete.
            if (!this._Documento._oAsiento._Documento_Vacio() && this._eBeforeAfter == TipoExecute.Before && this._Estado != Estado.SinRegistro)
            {
                FUNCTIONS._MessageBox("Vas a eliminar una factura que has exportado a Sage Despachos. Recuerda informar a tu despacho que has eliminado la factura en el caso que ya le hayas enviado los datos exportados.", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // In After, removes the add-on's state and entry links, and returns the editor to the
            // unexported state.
            if (this._eBeforeAfter == TipoExecute.After && this._Estado != Estado.SinRegistro)
            {
                ((Mantes.ExtensionAsientos)this._Documento._oAsiento._Addons[gardenix.portalcli.PORTALCLI._NombreAddOn])._RemoveEstado();
                ((Mantes.ExtensionAsientos)this._Documento._oAsiento._Addons[gardenix.portalcli.PORTALCLI._NombreAddOn])._RemoveAsi();
                this._cKey = string.Empty;
                this._Estado = Estado.SinRegistro;
                this._ShowStamps(this._Estado);
            }



            return true;
        }

        /// <summary>
        /// Unlike _Delete, the Before phase blocks here: returning false stops unposting of an
        /// exported, non-empty entry unless the bypass is set. Base is never called.
        /// </summary>
        public override bool _Descontabilizar()
        {
            if (!this._Documento._oAsiento._Documento_Vacio() && this._eBeforeAfter == TipoExecute.Before && this._Estado != Estado.SinRegistro && !this._lNoValidarSoloLectura)
            {
                FUNCTIONS._MessageBox("La factura ha sido exportada a Sage Despachos. Para descontabilizarla, debes utilizar las opciones disponibles dentro del botón 'Opciones' para el add-on Mi Asesoría.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            if (this._eBeforeAfter == TipoExecute.After && this._Estado != Estado.SinRegistro)
            {
                ((Mantes.ExtensionAsientos)this._Documento._oAsiento._Addons[gardenix.portalcli.PORTALCLI._NombreAddOn])._RemoveEstado();
                ((Mantes.ExtensionAsientos)this._Documento._oAsiento._Addons[gardenix.portalcli.PORTALCLI._NombreAddOn])._RemoveAsi();
                this._cKey = string.Empty;
                this._Estado = Estado.SinRegistro;
                this._ShowStamps(this._Estado);
            }

            return true;
        }

        /// <summary>
        /// Returns true only in the After phase, with an invoice loaded, the bypass off and an
        /// export state present. Every other combination returns false.
        /// </summary>
        public override bool _Validar_Solo_Lectura()
        {
            if (this._eBeforeAfter == TipoExecute.After && this._Documento != null && !_lNoValidarSoloLectura && this._Estado != Estado.SinRegistro)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Acts only in After, and only when Before captured a guid with an export state. Both
        /// updates rewrite asi from the old guid to the entry's current guid, so the ASI_EXPORT and
        /// ASI_PROCESO rows follow the new entry.
        /// </summary>
        private void RevisarAsiento()
        {
            if (this._eBeforeAfter == TipoExecute.After && !string.IsNullOrWhiteSpace(this._cGuidAnt) && this._oEstadoAnt != Estado.SinRegistro)
            {
                string cAsiAux = ((brinoria.contabilidad.Asientos)this._Documento._oAsiento)._Guid;

                if (!DB.SQLExec("update " + DB.SQLDatabase(gardenix.portalcli.PORTALCLI._NombreAddOn, "ASI_EXPORT") + "  \r\n" +
                              "set asi=" + DB.SQLString(cAsiAux) + "\r\n" +
                              "where asi=" + DB.SQLString(_cGuidAnt) + ";" +

                              "update " + DB.SQLDatabase(gardenix.portalcli.PORTALCLI._NombreAddOn, "ASI_PROCESO") + "\r\n" +
                              "set asi = " + DB.SQLString(cAsiAux) + "\r\n" +
                              " where asi = " + DB.SQLString(_cGuidAnt)))
                {
                    // A failed update is logged, not thrown. The captured state is still written
                    // back to the add-on on the next line.
                    DB.Registrar_Error(new Exception(DB.Error_Message));
                }

                ((Mantes.ExtensionAsientos)this._Documento._oAsiento._Addons[gardenix.portalcli.PORTALCLI._NombreAddOn])._Estado = this._oEstadoAnt;
            }

        }


        /// <summary>
        /// In Before, the captured guid and state are always cleared first, so values from an
        /// earlier operation cannot reach RevisarAsiento.
        /// </summary>
        private void PermitirModificarAsiento(bool tlEliminarEstado = true)
        {
            if (this._eBeforeAfter == TipoExecute.Before)
            {
                this._cGuidAnt = string.Empty;
                this._oEstadoAnt = Estado.SinRegistro;

                // Captures only when the bypass is on and the entry is not empty. Otherwise the
                // static flags keep their current values.
                if (this._lNoValidarSoloLectura && !this._Documento._oAsiento._Documento_Vacio())
                {
                    this._oEstadoAnt = ((Mantes.ExtensionAsientos)this._Documento._oAsiento._Addons[gardenix.portalcli.PORTALCLI._NombreAddOn])._Estado;
                    this._cGuidAnt = ((brinoria.contabilidad.Asientos)this._Documento._oAsiento)._Guid;

                    Mantes.ExtensionAsientos._PermitirEliminarAsiento = true;

                    // _Facturar and _Abandonar_Documento pass false here, while _Delete uses the
                    // default of true.
                    Mantes.ExtensionAsientos._PermitirEliminarEstado = tlEliminarEstado;
                }
            }
            else if (this._eBeforeAfter == TipoExecute.After)
            {
                // After always returns the static flags to false and true, whether or not Before
                // set them.
                Mantes.ExtensionAsientos._PermitirEliminarAsiento = false;
                Mantes.ExtensionAsientos._PermitirEliminarEstado = true;
            }
        }
    }

}
