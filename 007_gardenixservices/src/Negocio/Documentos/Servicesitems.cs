/*
 * Turns a service record into a sales delivery note document (obveVanTPV) and returns the key of
 * the document it produced. Transfer settings come from the parameter dictionary through
 * ConfiguracionTraspasoVenta, plus three optional entries read directly. If the service is already
 * linked to a note, update mode 0 rebuilds it: it deletes either the whole note or only its lines.
 * When prices follow a quote (_precioSegun == 1), the note is first generated from the quote and
 * loaded. The method then creates or reuses the destination and hands the copy to To_Documento. On
 * failure it sets _Mensaje_Error and returns a padded letter-number key.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.docsven;
using brinoria.docventatpv;



namespace gardenix.services.Negocio.Documentos
{

    /// <summary>
    /// Descripción breve de Services
    /// </summary>
    public partial class Services : brinoria.ewbase.DocumentoBase, brinoria.interficies.IDocumentoDatosCliente, brinoria.interficies.IGestionDocumental
    {
        public string _To_Albaran_Services(Dictionary<string, object> toParam, ref string _Mensaje_Error)
        {
            int tipoDocumento;
            DateTime fechaFactura;
            String sAlmacen = "";
            String sCodAsociado = "";
            String sVendedor = "";
            String sOperario = "";
            String sObra = "";

            dynamic oDocumentoDestino = null;

            Boolean bactualizarCoste = false;
            string sFormaPago = "";
            Boolean bInsertarComentario = false;
            String sNumeroFacturaaGenerar = "";
            // The settings object reads the same dictionary. Its values are copied into locals,
            // but its _Numero and _Letra can be overwritten further down when a linked or
            // quote-generated note becomes the target.
            Docsven.ConfiguracionTraspasoVenta configuracion = new Docsven.ConfiguracionTraspasoVenta(toParam);
            tipoDocumento = configuracion._TipoDoc;
            fechaFactura = configuracion._Fecha;
            sAlmacen = configuracion._Almacen;
            sCodAsociado = configuracion._Cliente;
            sVendedor = configuracion._Vendedor;
            sOperario = configuracion._Operario;
            oDocumentoDestino = configuracion._DocumentoDestino;
            sObra = configuracion._Obra;
            bactualizarCoste = configuracion._ActualizarCoste;
            sFormaPago = configuracion._FormaPago;
            bInsertarComentario = configuracion._InsertarComentario;

            object oFacturarAlbaran = false;
            // TryGetValue sets the out value to null when the key is missing, which overwrites the
            // initial false. The null check then leaves the flag false, and a value that is
            // present must be a boxed bool for the cast to succeed.
            toParam.TryGetValue("facturarAlbaran", out oFacturarAlbaran);
            bool facturarAlbaran = false;
            if (oFacturarAlbaran != null)
            {
                facturarAlbaran = (bool)oFacturarAlbaran;
            }

            String sNumeroFactura = configuracion._Numero;
            String sLetraFactura = configuracion._Letra;

            object ocontabilizarfactura = false;
            toParam.TryGetValue("contabilizarfactura", out ocontabilizarfactura);
            bool contabilizarfactura = false;
            if (ocontabilizarfactura != null)
            {
                contabilizarfactura = (bool)ocontabilizarfactura;
            }

            object oEnvCli = 0;
            int numeroEnvio = 0;
            // Same pattern as above: a missing "env_cli" leaves numeroEnvio at 0, and a value that
            // is present must be a boxed int.
            toParam.TryGetValue("env_cli", out oEnvCli);
            if (oEnvCli != null)
            {
                numeroEnvio = (int)oEnvCli;
            }

            bool documentoNuevo = false;
            bool datosCorrectos = true;
            string resultado;

            // A non-empty _Albaran means the service already points at a delivery note, so that
            // note is dealt with before anything new is generated.
            if (!string.IsNullOrEmpty(_Albaran))
            {
                switch (_tipoActualizacionAlbaran)
                {
                    // Mode 0 rebuilds the linked note. Mode 1, and any other value, leaves it
                    // alone and goes on with the destination taken from the settings.
                    case 0:
                        // Only quote-priced services ask for confirmation. Both the default button
                        // and the default result are No, and No ends the call with an empty
                        // string.
                        if (_precioSegun == 1 && System.Windows.Forms.DialogResult.No == _MessageBox("Este servicio ya tiene generado un documento enlazado con un presupuesto" + System.Environment.NewLine + "¿ Quiere borrar el documento y generarlo de nuevo ?", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button2, System.Windows.Forms.DialogResult.No))
                        {
                            return "";
                        }
                        // The settings and locals are pointed at the linked note so that it
                        // becomes the target of the regeneration.
                        configuracion._Numero = _Albaran;
                        configuracion._Letra = _AlbaranLetra;
                        sNumeroFactura = configuracion._Numero;
                        sLetraFactura = configuracion._Letra;
                        oDocumentoDestino = new brinoria.docventatpv.obveVanTPV();
                        oDocumentoDestino._Load(_Empresa, sNumeroFactura, sLetraFactura, _AlbaranEjercicio);
                        // A failed pre-delete check stops the call. The one exception is when the
                        // error is exactly _cErrorFacturado and _lComprobarFacturadoAlGenerar is
                        // false; then an invoiced note is tolerated.
                        if (!oDocumentoDestino._Comprobaciones_Antes_Delete_Documento(false) && (_lComprobarFacturadoAlGenerar || oDocumentoDestino._Mensaje_Error != _cErrorFacturado))
                        {
                            _AvisosComprobaciones(oDocumentoDestino, fechaFactura);
                            _Mensaje_Error = (string)oDocumentoDestino._Mensaje_Error;
                            // Key format: the letter is left-padded to 2 characters, then "-",
                            // then the number right-padded to 10. For example, letter "A" and
                            // number "123" give " A-123       ".
                            return oDocumentoDestino._Letra.ToString().PadLeft(2, ' ') + "-" + oDocumentoDestino._Numero.ToString().PadRight(10, ' ');
                        }

                        // When numeroFactura returns a number, that invoice is deleted first. The
                        // same number is later passed to To_Documento as numeroFacturaAGenerar.
                        sNumeroFacturaaGenerar = numeroFactura();
                        if (!string.IsNullOrWhiteSpace(sNumeroFacturaaGenerar))
                        {
                            obveVanFRA docFactura = new obveVanFRA();
                            docFactura._Load(_Empresa, sNumeroFacturaaGenerar);
                            docFactura._Delete(true);
                        }
                        this._Save();

                        // In header-removal mode the link fields are cleared and saved before the
                        // note is deleted. If the delete fails, the link is restored from the
                        // still-loaded document and saved again.
                        if (_lBorraCabeceraAlActualizarDocumentoVinculado)
                        {
                            _AlbaranEjercicio = "";
                            _AlbaranLetra = "";
                            _Albaran = "";
                            this._Save();

                            datosCorrectos = (bool)oDocumentoDestino._Delete();

                            if (datosCorrectos == false && (_lComprobarFacturadoAlGenerar || oDocumentoDestino._Mensaje_Error != _cErrorFacturado))
                            {
                                _AlbaranEjercicio = (string)oDocumentoDestino._Cabecera._Ejercicio;
                                _AlbaranLetra = (string)oDocumentoDestino._Letra;
                                _Albaran = (string)oDocumentoDestino._Numero;
                                this._Save();
                                _AvisosComprobaciones(oDocumentoDestino, fechaFactura);
                                _Mensaje_Error = (string)oDocumentoDestino._Mensaje_Error;
                                return oDocumentoDestino._Letra.ToString().PadLeft(2, ' ') + "-" + oDocumentoDestino._Numero.ToString().PadRight(10, ' ');
                            }

                            this._Refresh();

                            // Material stock is recovered only when the removed destination is not
                            // a quote document.
                            if (!(oDocumentoDestino is brinoria.docsven.obveVanPRESUP))
                            {
                                this._oMateriales._RecuperarTodoStock();
                            }

                            // Clearing the reference makes the creation branch below build a fresh
                            // document.
                            oDocumentoDestino = null;
                        }
                        else
                        {
                            // Lines are deleted from last to first, so each removal does not shift
                            // the indexes still to be visited. The loop stops at the first failed
                            // line that left an error message.
                            for (int iLinea = (int)oDocumentoDestino._Lineas.Count - 1; iLinea >= 0; iLinea--)
                            {
                                if (!oDocumentoDestino._Lineas[iLinea]._Delete(false) && !string.IsNullOrWhiteSpace(oDocumentoDestino._Mensaje_Error))
                                {
                                    break;
                                }
                            }

                            // The header stays loaded after its lines are removed, so To_Documento
                            // refills that same note unless a line deletion left an error.
                            if (!string.IsNullOrWhiteSpace(oDocumentoDestino._Mensaje_Error))
                            {
                                _Mensaje_Error = (string)oDocumentoDestino._Mensaje_Error;
                                return oDocumentoDestino._Letra.ToString().PadLeft(2, ' ') + "-" + oDocumentoDestino._Numero.ToString().PadRight(10, ' ');
                            }

                            this._Refresh();

                            if (!(oDocumentoDestino is brinoria.docsven.obveVanPRESUP))
                            {
                                this._oMateriales._RecuperarTodoStock();
                            }
                        }
                        break;

                    case 1:
                        break;
                }

            }

            if (_precioSegun == 1)
            {
                string sValor = "";
                // A false result ends the call with an empty string. A true result may still leave
                // sValor empty, in which case no quote-generated note is loaded.
                if (!_GenerarAlbaranDesdePresupuesto(toParam, ref sValor))
                {
                    return "";
                }
                if (!string.IsNullOrWhiteSpace(sValor))
                {
                    // sValor is split in the same layout as the returned key. For example,
                    // "AB-0000123" gives letter "AB" and number "0000123".
                    configuracion._Numero = sValor.Substring(3);
                    configuracion._Letra = sValor.Substring(0, 2);
                    sNumeroFactura = configuracion._Numero;
                    sLetraFactura = configuracion._Letra;
                    oDocumentoDestino = new brinoria.docventatpv.obveVanTPV();

                    // The note generated from the quote is loaded under the quote's year,
                    // _PresuvenEjer.
                    oDocumentoDestino._Load(_Empresa, sNumeroFactura, sLetraFactura, _PresuvenEjer);
                }
            }

            // With no loaded destination, a new document is created. With an explicit number it
            // uses that letter and number; otherwise the document type is set first and _New
            // assigns the number.
            if (oDocumentoDestino == null)
            {
                oDocumentoDestino = new brinoria.docventatpv.obveVanTPV();

                if (!(string.IsNullOrWhiteSpace(sNumeroFactura)))
                {
                    datosCorrectos = (bool)oDocumentoDestino._New(_Empresa, sLetraFactura, sNumeroFactura);
                }
                else
                {
                    oDocumentoDestino._Cabecera._Tipo_Doc = tipoDocumento;
                    datosCorrectos = (bool)oDocumentoDestino._New(_Empresa, sLetraFactura);
                }
                documentoNuevo = true;
            }
            else
            {
                // A reused destination counts as valid only when it is not read-only.
                datosCorrectos = (bool)!oDocumentoDestino._Solo_Lectura;
            }

            // This uses the same tolerance as before: a _cErrorFacturado error is ignored only
            // when _lComprobarFacturadoAlGenerar is false.
            if (datosCorrectos == false && (_lComprobarFacturadoAlGenerar || oDocumentoDestino._Mensaje_Error != _cErrorFacturado))
            {
                _AvisosComprobaciones(oDocumentoDestino, fechaFactura);
                _Mensaje_Error = (string)oDocumentoDestino._Mensaje_Error;
                return oDocumentoDestino._Letra.ToString().PadLeft(2, ' ') + "-" + oDocumentoDestino._Numero.ToString().PadRight(10, ' ');
            }

            resultado = (string)To_Documento(tipoDocumento, fechaFactura, 2, oDocumentoDestino, documentoNuevo, sCodAsociado, sVendedor, sOperario, sObra, bactualizarCoste, sAlmacen, sFormaPago, bInsertarComentario,
                recalcularCambio: configuracion._ActualizarCambio,
                codigoDivisa: configuracion._Divisa,
                cambioDivisa: configuracion._Cambio,
                tlTraspasoPortes: configuracion._TraspasoPortes,
                toPortes: configuracion._Portes,
                tlFacturarAlbaran: facturarAlbaran,
                contabilizarfactura: contabilizarfactura,
                tnEnv_cli: numeroEnvio,
                numeroFacturaAGenerar: sNumeroFacturaaGenerar);

            // The destination's error text is copied even when To_Documento succeeds, so the
            // caller always sees whatever message the document left.
            _Mensaje_Error = (String)oDocumentoDestino._Mensaje_Error;
            return resultado;
        }
    }
}
