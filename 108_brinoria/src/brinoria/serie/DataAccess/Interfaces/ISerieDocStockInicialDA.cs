/*
 * Declares data access over a stock line's series: two queries fill a ref DataTable and return
 * success, and two count or list the series.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.interficies;

namespace brinoria.serie.DataAccess.Interfaces
{
    public interface ISerieDocStockInicialDA : IBaseDA
    {
        bool _Obtener_Detalle(IDocStockLinea toLinea, ref DataTable tdtResultados);
        bool ConsultarDatos(IConsultaDatosConfigDTO config, ref DataTable datos);
        Decimal RecuentoSeriesAltaLinea(IDocStockLinea toLinea);
        List<string> DetalleSeriesAltaLinea(IDocStockLinea toLinea);
    }
}
