/*
 * Fills one destination document line from a service material line and saves it. The global
 * wl_precios and wl_paracantidad variables and the company _InformarUnidadesDefecto option are
 * saved, overridden while the article is assigned, then restored. Units are set with series and
 * lot handling switched off for that step. Price and discounts follow _precioSegun and the
 * material price column setting. Stock values are loaded before saving, and series are then
 * transferred unless the document is an obveVanPRESUP.
 */
using System;
using brinoria.@global;
using brinoria.articulo;
using System.Windows.Forms;
using System.IO.Ports;
using brinoria.docsven;
using brinoria.reports;
using System.Net.Sockets;
using Microsoft.CSharp;
using gardenix.services.Negocio.Clases;
namespace gardenix.services.Negocio.Documentos
{
    public partial class Services:brinoria.ewbase.DocumentoBase, brinoria.interficies.IDocumentoDatosCliente, brinoria.interficies.IGestionDocumental
    {
        public void _ImportarLineaMaterial(int tnTipoDoc, gardenix.services.Negocio.Clases.ServiceMateriales.Linia toLinea, dynamic loLinDestino, dynamic toDocumento, int nLineaSinHuecos)
        {
            // The original value is kept here so it can be put back once the article has been
            // assigned.
            Boolean laWlPrecios = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_precios"));

            //Variable que guarda el valor de la opción "_InformarUnidadesDefecto"
            Boolean valor = EW_GLOBAL._Empresa._InformarUnidadesDefecto;

            //Variable que guarda el valor de la opción "wl_paracantidad"
            Boolean laParaCantidad = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paracantidad"));


            //'Forzamos estos valores en la creación de documento para que no requiera control de series/lotes cuando controle stock
            EW_GLOBAL._SetVariable("wl_precios", false);

            EW_GLOBAL._Empresa._InformarUnidadesDefecto = false;
            EW_GLOBAL._SetVariable("wl_paracantidad", true);
            // Assigning the article is the only step run under the forced settings. The originals
            // are restored right after, so units, prices and saving use the company's normal
            // settings.
            loLinDestino._Articulo = toLinea._Articulo;

            

            // Only lines whose article code is empty or whitespace are treated as uncoded. They
            // take their definition from the source name and their VAT type from an
            // ArticuloSinCodificar built from the client and the work header.
            if (string.IsNullOrWhiteSpace(loLinDestino._Articulo))
            {
                loLinDestino._Definicion = toLinea._Nombre;
                ArticuloSinCodificar CsArticuloSinCodificar = new ArticuloSinCodificar((toDocumento._Cabecera._Cliente), (toDocumento._Cabecera._Obra._Cabecera));
                loLinDestino._TipoIva = CsArticuloSinCodificar._TipoIva;

            }

            EW_GLOBAL._SetVariable("wl_precios", laWlPrecios);

            //Reestablecemos su valor original a la variante _InformarUnidadesDefecto
            EW_GLOBAL._Empresa._InformarUnidadesDefecto = valor;


            //Reestablecemos su valor original a la variante wl_paracantidad
            EW_GLOBAL._SetVariable("wl_paracantidad", laParaCantidad);




            // The series and lot flags are saved so units can be assigned with both turned off and
            // lots forced, then restored unchanged.
            Boolean lbUsaSeries = loLinDestino._UsaSeries;
            Boolean lbUsaLotes = loLinDestino._UsaLotes;

            
            loLinDestino._UsaSeries = false;
            loLinDestino._ForzarUsaLotes = true;
            loLinDestino._UsaLotes = false;
            loLinDestino._Unidades = toLinea._Unidades;
            loLinDestino._UsaSeries = lbUsaSeries;
            loLinDestino._ForzarUsaLotes = false;
            loLinDestino._UsaLotes = lbUsaLotes;

            // When _precioSegun is 1 the price is zeroed. Otherwise the source price is copied
            // only if the material price column is on, going into the VAT-inclusive price when the
            // header includes VAT.
            if (_precioSegun == 1)
            {

                loLinDestino._Precio = 0;
            }
            else
            {
                if (SERVICES._ServicesConfig._ColumnaPrecioMaterial)
                {
                    if (toDocumento._Cabecera._IvaInc)
                    {
                        loLinDestino._PrecioIva = toLinea._Precio;
                    }
                    else
                    {

                        loLinDestino._Precio = toLinea._Precio;
                    }
                }
            }
            // With the column off, the destination keeps its own discounts only up to
            // _NumeroDeColumnasDeDto. For example, a value of 1 keeps Dto1 and sets Dto2 to 0.
            loLinDestino._Dto1 = SERVICES._ServicesConfig._ColumnaPrecioMaterial ? toLinea._Dto1 : (_NumeroDeColumnasDeDto > 0 ? loLinDestino._Dto1:0);
            loLinDestino._Dto2 = SERVICES._ServicesConfig._ColumnaPrecioMaterial ? toLinea._Dto2 : (_NumeroDeColumnasDeDto > 1 ? loLinDestino._Dto2:0);
            loLinDestino._Coste = toLinea._Coste;
            //Debug 2.0 - Error "El artículo sin codificar HERR no está registrado en la base de datos." al introducir artículo sin codificar
            loLinDestino.DocVenta._Mensaje_Error = "";

            loLinDestino._Cargar_Valores_Stock_Services();

            loLinDestino._Save();

            // Series are moved only for documents that are not obveVanPRESUP, after the line is
            // saved.
            if (!(toDocumento is obveVanPRESUP))
            {
                SerieDocServices loSerieDoc = new SerieDocServices();
                loSerieDoc._Traspasar_AllSeries_Linea_AAlbarán(toLinea, loLinDestino);
            }
        }


    }
}
