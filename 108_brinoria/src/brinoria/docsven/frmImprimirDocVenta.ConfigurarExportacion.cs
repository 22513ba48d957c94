/*
 * Fills the export settings for this sales document after the base setup: letter and number,
 * customer code, and an extra email and name for cash customers on obveVanPED documents.
 */
using brinoria.cliente;
using brinoria.db;
using brinoria.objetos;
using brinoria.reports;
using brinoria.reports.Properties;
using brinoria.tpv;
using System;
using System.Windows.Forms;


namespace brinoria.docsven
{
    public partial class frmImprimirDocVenta : brinoria.formul.Forms.FormPrintDialog
    {
        protected override void _Configurar_Exportacion()
        {
            base._Configurar_Exportacion();

            string sLetra = _oDocumento._Letra;
            string sNumero = _oDocumento._Numero;

            // With print type index 2, the export becomes Factuven and uses the header's invoice
            // number with an empty letter.
            if (cmbTipoImpresion.SelectedIndex == 2)
            {
                _TipoDocmentoExportacion = ewTipoDocumentoExportacion.Factuven;
                sLetra = string.Empty;
                sNumero = _oDocumento._Cabecera._Factura;
            }


            _CodigoCliPro = _oDocumento._Cabecera._Cliente;

            _LetraDocumento = sLetra;
            _NumeroDocumento = sNumero;

            if (_oDocumento is obveVanPED)
            {
                if (_oDocumento._Cabecera._oCliente._ClienteContado)
                {
                    // If the header or cash data is null, the ?? gives an empty string.
                    _EmailAdicionalNoFichaCliPro = _oDocumento._Cabecera?._DatosContado?._Email.Trim() ?? "";
                    _NombreAsocEmailAdicionalNoFichaCliPro = _oDocumento._Cabecera?._DatosContado?._Nombre.Trim() ?? "";
                }
            }
        }
    }
}
