/*
 * Fills in the export details for a printed delivery note, after the base setup runs: document
 * type, letter, number, customer code and the electronic invoice flag. Choosing the invoice print
 * type switches these to the invoice. For cash customers it also sets an extra email and name.
 */
using brinoria.formul.Forms;
using brinoria.interficies.Diccionario;
using brinoria.objetos;
using System;

namespace brinoria.docsven
{
    public partial class frmImpAlb : FormPrintDialog
    {
        protected override void _Configurar_Exportacion()
        {
            base._Configurar_Exportacion();
            ewTipoDocumentoExportacion _TipoDocExportacion = ewTipoDocumentoExportacion.Albaven;
            string _NumeroDoc = _Documento._Numero;
            string _LetraDoc = _Documento._Letra;
            // Index 2 is the invoice print type, so the export refers to the invoice rather than
            // the delivery note.
            if (cmbTipoImpresion.SelectedIndex==2)
            {
                _TipoDocExportacion = ewTipoDocumentoExportacion.Factuven;
                // The invoice is exported with no letter and takes its number from the header's
                // invoice field.
                _LetraDoc = string.Empty;
                _NumeroDoc = _Documento._Cabecera._Factura;

            }
            // Electronic invoice requires invoice print type, the global "ef_enabl" setting, and
            // the customer's "fraesi" field, and is off when _lTorbetro is set.
            _Facturae = cmbTipoImpresion.SelectedIndex == 2 && Convert.ToBoolean( global.EW_GLOBAL._diccionarioCfgFact.GetValue("ef_enabl")) && Convert.ToBoolean(_Documento._Cabecera._oCliente._Campo("fraesi")) && !_lTorbetro;
            _CodigoCliPro = _Documento._Cabecera._Cliente;
            _LetraDocumento = _LetraDoc;
            _NumeroDocumento = _NumeroDoc;
            _TipoDocmentoExportacion = _TipoDocExportacion;

            if (_Documento._Cabecera._oCliente._ClienteContado) 
            { 
                // Cash customers take the email and name from the header's cash data, and get an
                // empty string when the header or that data is null.
                _EmailAdicionalNoFichaCliPro = _Documento._Cabecera?._DatosContado?._Email.Trim() ?? "";
                _NombreAsocEmailAdicionalNoFichaCliPro = _Documento._Cabecera?._DatosContado?._Nombre.Trim() ?? "";
            }
        }
    }
}
