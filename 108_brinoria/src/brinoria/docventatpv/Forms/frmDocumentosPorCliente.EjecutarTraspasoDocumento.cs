/*
 * Gathers the options for merging one source document into the form's _DocumentoOrigen through
 * _To_Albaran on the source, using the source's albaran transfer configuration. Header fields that
 * the destination lacks (vendedor, operario, forma de pago) are filled from the source, so the
 * first source with a value sets them. Obra and canal are copied only once per run through the
 * _obraTraspasada and _canalTraspasado flags.
 */
using brinoria.docsven;
using System;
using System.Collections.Generic;

namespace brinoria.docventatpv.Forms
{
    public partial class frmDocumentosPorCliente : brinoria.formul.Forms.FormSalirClienteArticulo
    {
        #region Conversion

        private void EjecutarTraspsasoDocumento(dynamic documentoOrigen)
        {
            // A fresh dictionary is built on each call, and each key is added at most once, so
            // Dictionary.Add never throws on a duplicate key here.
            var argumentosUnion = new Dictionary<string, object>();
            string formaPago = string.Empty;

            // The conversion date is always today, not the source document's date.
            argumentosUnion.Add("fecha", DateTime.Today);
            argumentosUnion.Add("cliente", _DocumentoOrigen._Cabecera._Cliente);
            ConfiguradorTraspasoAlbaran configuradorAlbaran =
                documentoOrigen._Obtener_Config_Traspaso_DocDestino(ConfiguradorTraspasoAlbaran._DestinosTraspaso.albaran);

            if (configuradorAlbaran._Control_InsertarComentarioDocumento)
            {
                // The flag is true only when the source note has non-whitespace text; when the
                // configuration disables the control, the key is absent.
                argumentosUnion.Add("insertarcomen", !string.IsNullOrWhiteSpace(documentoOrigen._Cabecera._Nota));
            }

            if (configuradorAlbaran._Control_InsertarReferencia)
            {
                argumentosUnion.Add("insertarref", !string.IsNullOrWhiteSpace(documentoOrigen._Cabecera._Refercli));
            }

            string vendedor;
            if (configuradorAlbaran._Control_Vendedor)
            {
                vendedor = _DocumentoOrigen._Cabecera._Vendedor;
                // A value the destination already has wins; the source fills the value only when
                // it is blank, and the value is also written back to the destination header.
                if (string.IsNullOrWhiteSpace(vendedor))
                {
                    vendedor = documentoOrigen._Cabecera._Vendedor;
                    _DocumentoOrigen._Cabecera._Vendedor = vendedor;
                }

                argumentosUnion.Add("vendedor", vendedor);
            }

            string operario;
            if (configuradorAlbaran._Control_Operario)
            {
                operario = _DocumentoOrigen._Cabecera._Operario;
                if (string.IsNullOrWhiteSpace(operario))
                {
                    operario = documentoOrigen._Cabecera._Operario;
                    _DocumentoOrigen._Cabecera._Operario = operario;
                }

                argumentosUnion.Add("operario", operario);
            }

            if (configuradorAlbaran._Control_Obra && _traspasarObra &&
                DocumentoConObra(documentoOrigen) && !_obraTraspasada)
            {
                // The assignment both sets the destination's obra and yields the value that is
                // added. The flag then blocks any later source from replacing it.
                argumentosUnion.Add("obra", _DocumentoOrigen._Cabecera._Obra = documentoOrigen._Cabecera._Obra);
                _obraTraspasada = true;
            }

            if (_traspasarCanal &&
                DocumentoConCanal(documentoOrigen) && !_canalTraspasado)
            {
                // Same as obra: the first qualifying source sets the destination's canal, and
                // later calls skip it.
                argumentosUnion.Add("canal", _DocumentoOrigen._Cabecera._Canal = documentoOrigen._Cabecera._Canal);
                _canalTraspasado = true;
            }

            if (configuradorAlbaran._Control_FormaPago)
            {
                formaPago = _DocumentoOrigen._Cabecera._FormaPago;
                if (string.IsNullOrWhiteSpace(formaPago))
                {
                    formaPago = documentoOrigen._Cabecera._FormaPago;
                    _DocumentoOrigen._Cabecera._FormaPago = formaPago;
                }

                argumentosUnion.Add("formapago", formaPago);
            }

            if (configuradorAlbaran._Control_Almacen)
                argumentosUnion.Add("almacen", _DocumentoOrigen._Cabecera._Almacen);

            ///NUMERO OBLIGATORIO EN TODAS LAS CONVERSIONES
            argumentosUnion.Add("numero", _DocumentoOrigen._Numero);

            //LETRA OBLIGATORIA EN TODAS LAS CONVERSIONES
            argumentosUnion.Add("letra", _DocumentoOrigen._Letra);

            if (_traspasarPortes && DocumentoConPortes(documentoOrigen))
            {
                argumentosUnion.Add("traspasoportes", true);
                argumentosUnion.Add("portes", GetPortes(documentoOrigen));
            }

            if (_UsarDivisa)
            {
                // The rate comes from the destination header, and actualizarcambio is false so
                // that rate is kept.
                argumentosUnion.Add("divisa", DivisaDocumento());
                argumentosUnion.Add("cambio", _DocumentoOrigen._Cabecera._Cambio);
                argumentosUnion.Add("actualizarcambio", false);
            }

            // The destination document goes in the arguments, so the conversion adds to it rather
            // than creating a new one.
            argumentosUnion.Add("docudestino", _DocumentoOrigen);

            // Extensions are handled before the conversion runs, and the destination download
            // control runs after it.
            TratamientoExtensiones(documentoOrigen);

            string documento = documentoOrigen._To_Albaran(argumentosUnion);

            ControlDeDescargaDeDocumentoDestino();
        }
        #endregion
    }
}
