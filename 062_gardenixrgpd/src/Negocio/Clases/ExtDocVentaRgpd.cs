/*
 * Hooks a sales-document extension into the load, customer-code change, abandon and delete events.
 * It calls AvisoEntidadDocumento with false when a document is loaded or its customer changes, and
 * with true when the document is abandoned or deleted. The _eBeforeAfter pass decides which of
 * these calls run.
 */
using brinoria.db;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.files;
using brinoria.interficies;

namespace gardenix.rgpd.Negocio.Clases
{
    public partial class ExtDocVentaRgpd : _ExtensionDocVentaDocumento
    {
        /// <summary>
        /// Filled through the out parameter of CodigoClienteDocumento during _Load.
        /// </summary>
        private brinoria.docsven.CampsDocVentaCab _leCampoCab;

        public override bool _Load(string tcEmpresa, string tcNumero, string tcLetra = "")
        {
            bool result = base._Load(tcEmpresa, tcNumero, tcLetra);
            // Skipped when the base load fails, no form is attached, or CodigoClienteDocumento
            // returns false.
            if (result && _Documento._FormDocumento != null && CodigoClienteDocumento(out this._leCampoCab))
            {
                AvisoEntidadDocumento(false);
            }

            return result;
        }

        public override bool _CodigoCambiado(CampsDocVentaCab teCampo, ewCampo teValor)
        {
            // Reacts only in the After pass, and only when the customer or prospective customer code
            // actually changed.
            if (this._eBeforeAfter == TipoExecute.After)
            {
                if ((teCampo == CampsDocVentaCab.Cliente) || (teCampo == CampsDocVentaCab.ClientePotencial))
                {
                    if (teValor._Changed())
                    {
                        AvisoEntidadDocumento(false);
                    }
                }
            }

            // Returns true in every case, so this hook never blocks the change.
            return true;
        }

        public override bool _Abandonar_Documento(bool tbNoValidarDocumento = false, bool tlSalirDocumento = false)
        {
            bool result = base._Abandonar_Documento(tbNoValidarDocumento, tlSalirDocumento);

            // In the Before pass, only an editable, empty document qualifies; in the After pass,
            // any successful abandon does.
            if (result && ((this._eBeforeAfter == TipoExecute.Before && !_Documento._Solo_Lectura && _Documento._Documento_Vacio()) || this._eBeforeAfter == TipoExecute.After))
            {
                AvisoEntidadDocumento(true);
            }

            return result;
        }

        public override bool _Delete()
        {
            if (this._eBeforeAfter == TipoExecute.After)
            {
                // Documents with a blank number are skipped, and the call runs before
                // base._Delete.
                if (string.IsNullOrWhiteSpace(_Documento._Numero) == false)
                {
                    AvisoEntidadDocumento(true);
                }
            }

            return base._Delete();
        }

    }
}
