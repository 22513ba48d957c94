/*
 * Adds invoice-certification behaviour to a host sales form (invoice, ticket or delivery note)
 * without changing that form's own code. The constructor reads the host's type and attaches
 * handlers to its options menu, message boxes, series-letter control and the global DB result
 * event. The options-menu handler wires the "Entregas a cuenta" and "Convertir en albarán
 * reservado" items, and the letter handler rejects non-certifiable series. Delivery-note forms get
 * only the DB hook, and invoice forms get everything except it.
 */
using brinoria.botones;
using brinoria.db;
using brinoria.docsven.UserControls;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.txtbox.Clases;
using brinoria.tpv;
using gardenix.factucert.Visual.UserControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.Forms
{
    public partial class frmDocVentaTpvFactuCert : frmBaseFactuCert
    {
        #region "Variables"

        private ewbutton _oButtonDescontabilizarFactura;
        private btDocBorrar _oButtonBorrar;
        private btCobrosCaja _obtCobrosCaja;
        private btFacturarAlbaranVenta _obtFacturarAlbaranVenta;
        private ewDateDoc _oewDateDoc;
        private txtFechaFactura _otxtFechaFactura;
        /// <summary>
        /// Holds the host form cast to the TPV type, or null when the host is of another type.
        /// </summary>
        private brinoria.perfiles.Forms.frmDocVentaTpv _oFrmDocVentaTpv;

        private bool _lCobrando;
        /// <summary>
        /// Count of down-payment entries taken just before the "Entregas a cuenta" action runs, so
        /// the after-handler can tell whether any were added.
        /// </summary>
        private int _nEntregas;

        private List<string> _oListCompletados = new List<string>();
        /// <summary>
        /// Read once, when the instance is created, from the certification config.
        /// </summary>
        private string _Modelo = FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._Modelo;
        #endregion

        #region "Construtor y destructores"

        public frmDocVentaTpvFactuCert(IFormBase toFormBase)
            : base(toFormBase)
        {
            _oFrmDocVentaTpv = toFormBase as brinoria.perfiles.Forms.frmDocVentaTpv;

            if (!(toFormBase is brinoria.docsven.Forms.frmDocVentaAlbaran))
            {
                // Caption for the options button: "Datos certificación factura" on invoice forms,
                // "Datos certificación factura/ticket" on the rest.
                string text = "Datos certificación " +
                    (toFormBase is brinoria.docsven.Forms.frmDocVentaFra ? "factura" : "factura/ticket");

                // The separator goes before the options button only when the form is not creating
                // a new document.
                if (_oFrmDocVentaTpv._TipoFormulario != _TiposFormulario.Nuevo)
                {
                    _oFrmDocVentaTpv._InsertarObjetoAddon(new gardenix.services.Visual.UserControls.LineaSeparacion());
                }

                _oFrmDocVentaTpv._InsertarObjetoAddon(new btOpcionesFacturaTicket(text, toFormBase));

                _oFrmDocVentaTpv._GetOpciones += _oFrmDocVentaTpv__GetOpciones;
                ((FormBase)toFormBase).onMessageBoxBefore += FrmDocVentaTpv_onMessageBoxBefore;
                ((FormBase)toFormBase).onMessageBoxAfter += FrmDocVentaTpv_onMessageBoxAfter;
                ((FormBase)toFormBase).onMessageBoxInvalidate += FrmDocVentaTpvFactuCert_onMessageBoxInvalidate;

                // Series validation is hooked only while certification is on; invoice forms expose
                // the letter on txtFacturaDoc, the others on txtNumDocVen.
                if (!FACTUCERT._FactuCertConfig._No_cert)
                {
                    if (toFormBase is brinoria.docsven.Forms.frmDocVentaFra)
                    {
                        _FindControl<txtFacturaDoc>()._onLetraCambiadoBefore += LoControl__onLetraCambiadoBefore;
                    }
                    else
                    {
                        _FindControl<txtNumDocVen>()._onLetraCambiadoBefore += LoControl__onLetraCambiadoBefore;
                    }
                }
            }

            if (!(toFormBase is brinoria.docsven.Forms.frmDocVentaFra))
            {
                // Subscribes to a static event, so this handler sees every query result, not only
                // this form's.
                DB._SQLEXEC_After += DB__SQLEXEC_After;
            }
        }

        /// <summary>
        /// Replaces the caller's result through the ref parameter. It acts only when the table
        /// carries both VALIDA_FECHA and SQL_VALIDA_FECHA and VALIDA_FECHA ends in "B".
        /// </summary>
        private void DB__SQLEXEC_After(ref System.Data.DataTable tdtResult)
        {
            if (tdtResult != null
                && tdtResult.ExtendedProperties.ContainsKey("VALIDA_FECHA")
                && tdtResult.ExtendedProperties.ContainsKey("SQL_VALIDA_FECHA")
                && Convert.ToString(tdtResult.ExtendedProperties["VALIDA_FECHA"]).EndsWith("B"))
            {
                // Inserts a filter for numbers ending in "B" before the ORDER keyword. If the
                // stored SQL has no "ORDER", the text is left unchanged and simply runs again.
                var lcSql = Convert.ToString(tdtResult.ExtendedProperties["SQL_VALIDA_FECHA"]).Replace("ORDER", " AND c.numero like '%B' ORDER ");

                // A fresh table receives the new result, so the caller ends up with the filtered
                // rows instead of the original ones.
                tdtResult = new System.Data.DataTable();

                DB.SQLExec(lcSql, ref tdtResult, 0, false);
            }
            
        }
        #endregion

        #region "Metodos"

        

        private void _oFrmDocVentaTpv__GetOpciones(EventArgsOpciones toEnventArgOpciones)
        {
            // Returns early when the host passes no option items.
            if (toEnventArgOpciones.Opciones == null || toEnventArgOpciones.Opciones.Count == 0) return;

            var loItemEntregas = toEnventArgOpciones.Opciones.AsEnumerable().Where(o => o.Text.StartsWith("Entregas a cuenta")).FirstOrDefault();

            if (loItemEntregas != null)
            {
                // Removing the handler before adding it keeps a single subscription, even when the
                // options are built again for each menu opening.
                loItemEntregas.OnClickBefore -= LoItemEntregas_OnClickBefore;
                loItemEntregas.OnClickBefore += LoItemEntregas_OnClickBefore;
                loItemEntregas.OnClickAfter -= LoItemEntregas_OnClickAfter;
                loItemEntregas.OnClickAfter += LoItemEntregas_OnClickAfter;
            }

            // Matches on the menu text's prefix, so the handler is attached only when that exact
            // caption is present.
            var loItemConvertir = toEnventArgOpciones.Opciones.AsEnumerable().Where(o => o.Text.StartsWith("Convertir en albarán reservado")).FirstOrDefault();

            if (loItemConvertir != null)
            {
                loItemConvertir.OnClickInvalidate -= LoItemConvertir_OnClickInvalidate;
                loItemConvertir.OnClickInvalidate += LoItemConvertir_OnClickInvalidate;
            }
        }

        private void LoItemConvertir_OnClickInvalidate(ToolStripMenuItemBase toToolStripMenuItemBase, ref bool tlCancel)
        {
            // Cancels the conversion when IsTicketCertificadoSinFactura returns true for the
            // current document.
            if(IsTicketCertificadoSinFactura(_oFrmDocVentaTpv._Documento))
            {
                FUNCTIONS._MessageBox("Ticket certificado. No se puede convertir en albarán reservado.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);

                tlCancel = true;
            }

        }

        private void LoItemEntregas_OnClickBefore(object sender, EventArgs e)
        {
            _nEntregas = _oFrmDocVentaTpv._Documento._Entregas.Count;
            // Marks that a collection is in progress; LoItemEntregas_OnClickAfter clears it again.
            _lCobrando = true;
        }

        private void LoItemEntregas_OnClickAfter(object sender, EventArgs e)
        {
            // A changed count means entries were recorded. For example, 2 before and 3 after runs
            // the "new document" button action with false.
            if (_nEntregas != _oFrmDocVentaTpv._Documento._Entregas.Count)
            {
                var loArrayControls = _oFrmDocVentaTpv.Controls.Find("btDocNuevoVentas", true);

                if (loArrayControls.Length > 0)
                {
                    ((btDocNuevoVentas)loArrayControls[0])._Ejecutar_Accion_BtNuevo_Click(false);
                }

            }

            _lCobrando = false;
        }

        private void LoControl__onLetraCambiadoBefore(object sender, string tcValorCandidato, ref bool tlOk)
        {
            try
            {

                // Skips the check while a document is being loaded. The check applies on every
                // invoice form, and on other forms only when the header's Tipo_Doc is not 2.
                if (!_oFrmDocVentaTpv._Documento._DescarregantDocument && 
                    (((_oForm as brinoria.docsven.Forms.frmDocVentaFra) != null)
                        || _oFrmDocVentaTpv._Documento._Cabecera._Tipo_Doc != 2))
                {
                    if (FACTUCERT.SerieNoCertificada(tcValorCandidato))
                    {
                        // Setting tlOk to false rejects the candidate letter, so the series keeps
                        // its previous value.
                        tlOk = false;
                        _oForm._MessageBox("No se puede seleccionar la serie " + tcValorCandidato + ", ya que está configurada como serie no certificable y en la configuración del Add-on Facturación certificada, está desactivada la opción: Permitir emitir documentos no certificados/certificados por otro software.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }

                }
            }
            catch (Exception e)
            {
                // Any failure in the check is shown with its stack trace and is not rethrown, so
                // tlOk keeps whatever value it had when the error occurred.
                MessageBox.Show(e.Message + " " + e.StackTrace);
            }
           
        }

        #region "Interficie"
        public override void _Init()
        {
            // Runs tab setup, control lookup and event subscription in that order.
            AddTabPage();
            FindControls();
            SubscripcionEventos();
        }
        #endregion

        #endregion
    }
}
