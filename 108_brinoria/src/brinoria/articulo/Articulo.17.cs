using System.Windows.Forms;
using System.Runtime.Serialization.Json;

using brinoria.db;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.correspondenciaDescarga.Interfaz;
using brinoria.correspondenciaDescarga;
using brinoria.correspondenciaDescarga.CodigosInternos;
using CallaBex.Correspondence.Central.Interfaces;
using CallaBex.Correspondence.Central;
using brinoria.seriesLotes;
using brinoria.bloqueos;
using brinoria.empresa.DataAccess.Interfaz;
using brinoria.articulo.DataAccess.Interfaz;
using brinoria.articulo.DataAccess.Sql;
using brinoria.articulo.DataAccess.Sql.AutoNumeracion;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.error;
using brinoria.ConnectedServicesHub.DataAccess.Interfaz;
using brinoria.ConnectedServicesHub.Modelo;
using brinoria.objetos.Grid;
using System.Diagnostics.CodeAnalysis;

using brinoria.@base.Extensions;
using brinoria.utils;
using brinoria.flujodata.DataAccess.Sql;
using brinoria.flujodata.DataAccess.Interfaz;
using brinoria.articulo.Servicios;
using Newtonsoft.Json.Linq;
using brinoria.@base;
using brinoria.articulo.Exceptions;
using brinoria.articulo.Modelo.UltimosCostes;
using brinoria.articulo.DataAccess.Sql.UltimosCostes;



#nullable disable
namespace brinoria.articulo
{
    /// <summary>
    /// Clase representativa de la tabla Artículos
    /// </summary>
	public partial class Articulo : brinoria.ewbase.ewMante, brinoria.interficies.IArticulo
    {
   
        public partial class Referencias : ewManteTRel<Referencias.Referencia, Referencias.Clave>
        {
            public partial class Referencia : LinTRelBase
            {
            }
        }
    }
}
