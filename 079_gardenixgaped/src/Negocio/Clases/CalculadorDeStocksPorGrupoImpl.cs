using gardenix.gaped.Negocio.Interficies;
using brinoria.articulo;
using brinoria.ewbase;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Linq;

namespace gardenix.gaped.Negocio.Clases
{
    /// <summary>
    /// Shares one stock figure out across the lines of the same item. Each line sees whatever the
    /// earlier lines left over. The cache lives as long as this instance, so a new instance is
    /// needed to start over.
    /// </summary>
    internal class CalculadorDeStocksPorGrupoImpl : ICalculadorStockImpl
    {
        public DateTime? FechaParaStock { get; set; }
        public bool UsarSnapshot { get; set; }
        private Dictionary<string, decimal> dicStock = new Dictionary<string, decimal>();
        private CalculadorDeStocksVirtualesPorLineaImpl _calculadorLineal;
        private const string CONCATENADOR = "@@xXx@@";


        /// <summary>
        /// The line calculator gets the same date. Changing FechaParaStock later does not reach it.
        /// </summary>
        public CalculadorDeStocksPorGrupoImpl (DateTime fechaParaCalculos)
        {
            FechaParaStock = fechaParaCalculos;
            _calculadorLineal = new CalculadorDeStocksVirtualesPorLineaImpl() { FechaParaStock = this.FechaParaStock };
        }        
        public CalculadorDeStocksPorGrupoImpl () : this (DateTime.Now) { }
        

        /// <summary>
        /// The first line for a key queries stock; later lines reuse the remainder. For example,
        /// stock 10 with lines of 4 and 8 units returns 10, then 6. A third line would see 0.
        /// </summary>
        public decimal ObtenerStockLinea(dynamic toDocumento, IDocumentLinea toLinea, Articulo toArticulo, ewCampo toCamp_Change)
        {                        
            string tcArticulo = toLinea._Articulo;
            string tcTalla = toLinea._Talla;
            string tcColor = toLinea._Color;
            string tcAlmacen = toDocumento._Cabecera._Almacen;

            //Necesitamos el KEY para saber si ya hemos consultado el sotck de este articulo (y documento si es necesario) para no repetir la consulta.
            string tcKey = this.CrearKey(tcAlmacen, tcArticulo, tcColor, tcTalla);

            decimal lnStock = 0;

            if (dicStock.ContainsKey(tcKey))
            {
                //Este almacen ya existe en el diccionario, tiene toda la información que necesitamos
                lnStock = dicStock[tcKey];
            } else
            {
                //Calculamos el stock de esta línea llamando al método base en modo lineal.                
                lnStock = _calculadorLineal.ObtenerStockLinea(toDocumento, toLinea, toArticulo, null);

                //introducimos el resultado en el diccionario
                dicStock.Add(tcKey, lnStock);
            }            

            //Restamos las unidades que ya se han tenido en cuenta para el totl de stock, sin bajar de 0
            dicStock[tcKey] = Math.Max( 0, dicStock[tcKey] - toLinea._Unidades );

            //Devolvemso el resultado
            return lnStock;
        }

        /// <summary>
        /// Each part is right-trimmed, so padded values give the same key. A null part throws.
        /// </summary>
        private string CrearKey (string tcAlmacen, string tcArticulo , string tcTalla , string tcColor )
        {
            return  tcAlmacen.TrimEnd() + CONCATENADOR + tcArticulo.TrimEnd() + CONCATENADOR + tcTalla.TrimEnd() + CONCATENADOR + tcColor.TrimEnd() ;
        }


    }
}
