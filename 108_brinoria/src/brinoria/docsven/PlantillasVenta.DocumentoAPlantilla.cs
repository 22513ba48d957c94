/*
 * Builds a sales template from the sales document held in _oDocumentoVenta. DocumentoToPlantilla
 * starts a new record with _New and continues only if _Suma_Numero succeeds. It then copies the
 * description and currency, optionally the customer and header data, and every document line with
 * a non-blank definition. If numbering fails, it shows an error message through the document and
 * returns false.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.docsven.Clases;
using brinoria.ewbase;
using brinoria.@global;

namespace brinoria.docsven
{
    public partial class PlantillasVenta : ewMante
    {
        private bool DocumentoToPlantilla(string tcDivisa, bool tlDatosCabeceraCliente)
        {
            _New("");
            if (_Suma_Numero())
            {
                _Nombre = DocumentoToPlantillaDescripcionDocumento();
                // A null, empty or whitespace-only tcDivisa falls back to the global "wc_moneda"
                // value. For example, " " gives the global currency.
                _Divisa = (string.IsNullOrWhiteSpace(tcDivisa) ? Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")) : tcDivisa);
                if (tlDatosCabeceraCliente)
                {
                    ClientesPlantilla.ClientePlantilla toClientePlantilla = _Clientes._NewItem(-1);
                    DocumentoToPlantillaDatosCliente(toClientePlantilla);
                    // The planning list is replaced with an empty one rather than copied from the
                    // document.
                    _Planificacion = new BindingList<clsPlanificacionPlantillaVenta>();
                    _Almacen = _oDocumentoVenta._Cabecera._Almacen;
                    _Vendedor = _oDocumentoVenta._Cabecera._Vendedor;
                    _Tarifa = _oDocumentoVenta._Cabecera._Tarifa;
                    _Operario = _oDocumentoVenta._Cabecera._Operario;
                    _FormaPago = _oDocumentoVenta._Cabecera._FormaPago;
                }
                foreach (Docsven.IDocVentaLin loLinea in _oDocumentoVenta._Lineas)
                {
                    // Lines whose _Definicion is blank are skipped, so they never reach _Lineas.
                    if (!string.IsNullOrWhiteSpace(loLinea._Definicion))
                    {
                        DocumentoToPlantillaLineas(_Lineas, loLinea);
                    }
                }
                return true;
            }
            _oDocumentoVenta._MessageBox("Se ha producido un error al dar número de documento de la plantilla.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
            return false;
        }

        private void DocumentoToPlantillaDatosCliente(ClientesPlantilla.ClientePlantilla toClientePlantilla)
        {
            // This reads _Codigo only after DocumentoToPlantilla has already run _Suma_Numero.
            toClientePlantilla._Plantilla = _Codigo;
            toClientePlantilla._Cliente = _oDocumentoVenta._Cabecera._Cliente;
            // _Remesa is always set to false, whatever the document holds.
            toClientePlantilla._Remesa = false;
            toClientePlantilla._Env_cli = _oDocumentoVenta._Cabecera._Env_cli;
            toClientePlantilla._Obra = _oDocumentoVenta._Cabecera._Obra;
        }
    }
}
