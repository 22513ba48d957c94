/*
 * Manages the operation type and third-party fields of the invoice accounting control. A proposed
 * operation code is checked against the invoice document or the journal entry, and codes 30 and 31
 * have extra ticket-number rules. The third-party checkbox and the third-party type code are kept
 * in step with the stored data. After each change, PaginasOperativasOperacion reads the operation
 * and the VAT types in use, then shows, hides or rebinds the operation-specific tab pages. The
 * flags _lBindingFinalizado, _lControlCreado and _lFormCreado stop these handlers from acting
 * while the control is still loading.
 */
using static brinoria.docsven.Docsven;
using brinoria.docsven.UserControls;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.contabilidad.UserControls
{
    public partial class DatosFacturaContabilizacion : UserControl
    {
        private void TxtTipoOperacion__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            // Before binding has finished the handler returns with tlOk unchanged, so the values
            // loaded into the control are not validated.
            if (!_lBindingFinalizado)
                return;

            string lcMessage = string.Empty;
            // The invoice document takes precedence over the journal entry; the entry is only
            // validated when there is no document or the sender has no current code.
            // A blank candidate is validated as operation 0, as OperacionAsiento does.
            int lnValorCandidato = String.IsNullOrWhiteSpace(tcValorCandidato) ? 0 : Convert.ToInt32(tcValorCandidato);
            // _DatosAdicionalesFactura on the document is reached through dynamic and is resolved
            // at run time. When there is neither a document nor an entry, tlOk keeps the value it
            // came in with.
            if (_oDocumento != null && (((brinoria.txtbox.UserControls.txtOperacionFactura)sender)._Codigo != null))
                tlOk = ((dynamic)_oDocumento)._DatosAdicionalesFactura._ValidacionTipoOperacion(lnValorCandidato, _DatosAdicionalesFactura._DatosReferenciasCatastrales, out lcMessage);
            else if (_oAsiento != null)
                tlOk = ((Asientos)_oAsiento)._ValidacionTipoOperacion(lnValorCandidato, out lcMessage);

            // A rejection with a blank message is silent, and an accepted value never shows a
            // message.
            if (!tlOk && !string.IsNullOrWhiteSpace(lcMessage))
                FUNCTIONS._MessageBox(lcMessage, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        private void TxtTipoOperacion__Codigo_Cambiado_Before(ref bool tlOk)
        {
            string _Codigo = txtTipoOperacion._Codigo;
            // _TipoOperacionAnt only takes non-blank codes, so clearing the box keeps the previous
            // operation remembered.
            _TipoOperacionAnt = (String.IsNullOrWhiteSpace(txtTipoOperacion._Codigo)) ? _TipoOperacionAnt : txtTipoOperacion._Codigo;

            // _Codigo is the code before the change, so these rules decide when the user may leave
            // operation 30 or 31. Leaving 30 needs both ticket numbers blank.
            if (_Codigo == "30")
            {
                if (!string.IsNullOrWhiteSpace(_DatosAdicionalesFactura._SIINumFin) || !string.IsNullOrWhiteSpace(_DatosAdicionalesFactura._SIINumIni))
                {
                    FUNCTIONS._MessageBox("Para cambiar la operación de 'Factura de resumens de tickets' es necesario no especificar el número de ticket inicial y final.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    tlOk = false;
                }
                return;
            }
            else if (_Codigo == "31")
            {
                if (!string.IsNullOrWhiteSpace(_DatosAdicionalesFactura._SIINumIni))
                {
                    FUNCTIONS._MessageBox("Para cambiar la operación de 'Factura simplificada' es necesario no especificar el número de ticket.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    tlOk = false;
                }
                // For 31 the final ticket number is cleared even when the change has just been
                // refused because an initial number is set.
                if (!string.IsNullOrWhiteSpace(_DatosAdicionalesFactura._SIINumFin))
                    _DatosAdicionalesFactura._SIINumFin = "";
            }
        }

        private void TxtFraExpedicion_Validated(object sender, EventArgs e)
        {
            _DatosAdicionalesFactura._DatosGenerales._SIIFraMod = txtFraExpedicion.Text;
        }

        private void TxtTipoOperacion__Codigo_Cambiado()
        {
            // Pushing the code into the bound source first means the bound data already holds the
            // new operation when the pages are rebuilt.
            if (txtTipoOperacion.DataBindings.Count > 0)
                txtTipoOperacion.DataBindings[0].WriteValue();
            // Changes made while binding is still being set up are not recorded as user changes.
            if (_lBindingFinalizado)
                _lTxtTipoOperacionACambiadoElCodigo = true;

            PaginasOperativasOperacion();
        }
        private void ChkGeneralTercero_CheckedChanged(object sender, EventArgs e)
        {
            if (!_lControlCreado || !_lBindingFinalizado)
                return;
            // The code box and _TBTercero are set together. Unchecked gives 0 and checked gives 1,
            // so both stay consistent.
            if (!chkGeneralTercero.Checked)
            {
                txtGeneralTipoTercero._Codigo = "0";
                _DatosAdicionalesFactura._DatosGenerales._TBTercero = 0;
                return;
            }

            txtGeneralTipoTercero._Codigo = "1";
            _DatosAdicionalesFactura._DatosGenerales._TBTercero = 1;
        }
        private void TxtGeneralTipoTercero__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            if (!_lControlCreado || !_lBindingFinalizado)
                return;

            // With the box unchecked, 1 and 2 are refused. With it checked, blank and 0 are
            // refused. Any other value passes in either state.
            if (!chkGeneralTercero.Checked)
            {
                if (tcValorCandidato == "1" || tcValorCandidato == "2")
                {
                    FUNCTIONS._MessageBox("Para definir el tipo de tercero, debe marcar la opción 'Factura emitida por terceros o por destinatario'.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    tlOk = false;
                    return;
                }
            }
            else
            {
                if (String.IsNullOrWhiteSpace(tcValorCandidato) || tcValorCandidato == "0")
                {
                    FUNCTIONS._MessageBox("Debe informar el valor 'Tercero' o 'Destinatario'.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    tlOk = false;
                }
            }
        }

        private TipoTercero ObtenerTipoTercero(string tcTipoTercero)
        {
            TipoTercero loTipo = TipoTercero.SinTipo;
            // A blank value gives SinTipo. Otherwise Enum.Parse accepts a member name or a number
            // and throws ArgumentException on anything else.
            if (!String.IsNullOrWhiteSpace(tcTipoTercero))
                loTipo = (TipoTercero)Enum.Parse(typeof(TipoTercero), tcTipoTercero);

            return loTipo;
        }
        private void DatosFacturaContabilizacionRegimenViajeros__CambioDER()
        {
            // The exempt tab is shown only while the DER number is blank. The exempt page is then
            // rebound with Ninguna.
            bool lShowTabExenta = String.IsNullOrWhiteSpace(datosFacturaContabilizacionRegimenViajeros._DatosAdicionalesFactura._SIINumDER);
            MostrarOcultarPagina(tpExenta, lShowTabExenta, true);
            Binding_Pagina_Exenta(eTipoOperacionEmitidasSII.Ninguna);
        }
        private eOperacionesAsientos OperacionAsiento()
        {
            string lcCodigo = txtTipoOperacion._Codigo;
            // Before the control exists, the code comes from the stored _Operacion. For example,
            // 31 becomes "31" and parses to the enum value 31. A blank code parses as 0.
            if (!_lControlCreado && _oDatosAdicionalesFactura != null)
                lcCodigo = Convert.ToString(_oDatosAdicionalesFactura._DatosGenerales._Operacion);

            if (String.IsNullOrWhiteSpace(lcCodigo))
                lcCodigo = "0";

            return (eOperacionesAsientos)Enum.Parse(typeof(eOperacionesAsientos), lcCodigo);
        }

        private eOperacionesAsientos OperacionCabeceraAsiento()
        {
            int lnOperacion = 0;
            // Without an entry the header operation is 0. The int is cast without checking that
            // the enum defines it.
            if (_oAsiento != null)
                lnOperacion = _oAsiento._Operacion;
            return (eOperacionesAsientos)lnOperacion;
        }
        private eTipoOperacionEmitidasSII PaginasOperativasOperacion()
        {
            // Until both the control and the form are created, no page is touched and Ninguna is
            // returned.
            if (!_lControlCreado || !_lFormCreado)
                return eTipoOperacionEmitidasSII.Ninguna;

            eOperacionesAsientos _Operacion = OperacionAsiento();
            // OperacionesTickets may change _Operacion by reference, so every page below sees the
            // adjusted operation.
            OperacionesTickets(ref _Operacion);
            PaginaOperativaOperacionGeneral();
            // The result of the whole refresh is the type found by the non-subject/exempt scan.
            eTipoOperacionEmitidasSII _Tipo = PaginasOperativasOperacionNoSujetaExenta();
            PaginaOperativaOperacionArrendamiento(_Operacion);
            PaginaOperativaOperacionSustitucionSimplificada(_Operacion);
            PaginaOperativaOperacionDevengo(_Operacion);
            PaginaOperativaOperacionArticulo25(_Operacion);
            PaginaOperativaOperacionViajeros(_Operacion);
            PaginaOperativasOperacionSugetaIEEGestionadoCAC();

            return _Tipo;
        }
        private eTipoOperacionEmitidasSII PaginasOperativasOperacionNoSujetaExenta()
        {
            bool lOperacionNoSujeta = false;
            bool lOperacionExenta = false;
            eTipoOperacionEmitidasSII _Tipo = eTipoOperacionEmitidasSII.Ninguna;

            // Each VAT type is mapped to an emitted-operation type. Any match turns the flag on,
            // and a page is hidden only when nothing matched; showing is left to the called
            // helpers.
            List<string> _ListIVAS = ObtenerTiposIVASParaNoSujetas();
            foreach (var _TipoIva in _ListIVAS)
            {
                _Tipo = _oTipoOperacionEmitidasSII._TipoOperacionEmitidasSII(_TipoIva);
                if (PaginaOperativaOperacionNoSujeta(_Tipo))
                    lOperacionNoSujeta = true;
            }
            _ListIVAS.Clear();
            // The cleared list is replaced by a new one, and the second loop scans every VAT type
            // for exemption.
            _ListIVAS = ObtenerTiposIVAS();
            foreach (var _TipoIva in _ListIVAS)
            {
                _Tipo = _oTipoOperacionEmitidasSII._TipoOperacionEmitidasSII(_TipoIva);
                if (PaginaOperativaOperacionExenta(_Tipo))
                    lOperacionExenta = true;
            }
            if (!lOperacionNoSujeta)
                MostrarOcultarPagina(tpNoSujeta, false, false);
            if (!lOperacionExenta)
                MostrarOcultarPagina(tpExenta, false, false);

            // The last mapped type is returned. If ObtenerTiposIVAS gives ["A","B"], the result is
            // the type of "B". If that list is empty, the last non-subject type is returned, and
            // if both lists are empty, Ninguna.
            return _Tipo;
        }
        private List<string> ObtenerTiposIVAS()
        {
            List<string> listIVAS = new List<string>();
            // The document wins over the entry, and the entry over delivery mode. Document lines
            // give each non-blank VAT type once, in the order first seen.
            if (_oDocumento != null)
                (((dynamic)_oDocumento)._Lineas as IEnumerable<IDocVentaLin>).Where<IDocVentaLin>(lin => !string.IsNullOrWhiteSpace(lin._TipoIva)).Select(f => f._TipoIva).Distinct().ToList().ForEach(delegate(string i)
                {
                    listIVAS.Add(i);
                });
            else if (_oAsiento != null)
            {
                // The exempt VAT type is added before the line types. Distinct covers only the
                // lines, so it can appear twice.
                if (((Asientos)_oAsiento)._llIvaExento && _oAsiento._DatosIvaExento != null)
                    listIVAS.Add(_oAsiento._DatosIvaExento._TipoIva);
                _oAsiento._LineasIVA.Where<IAsientosDatosIva>(lin => !string.IsNullOrWhiteSpace(lin._TipoIva)).Select(f => f._TipoIva).Distinct().ToList().ForEach(delegate(string i) { listIVAS.Add(i); });
            }
            else if (_ModoEntregas)
            {
                // The null-conditionals make a missing delivery, or a missing additional-data
                // object, count as no VAT type.
                if (!string.IsNullOrWhiteSpace(_DatosAdicionalesFactura?._Entrega?._TipoIva ?? ""))
                    listIVAS.Add(_DatosAdicionalesFactura._Entrega._TipoIva);
            }
            return listIVAS;
        }
    }
}
