// Written from its callers (VerificarGrupos, InstalarBase._ObtenerLongitudes): the widenable key
// fields, each key with its standard width, as the program's field widening knows them (108
// CambioAnchuraCampos.anchurasStandar); CONFIG's DEFECTO is the key's padding value, not a width.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Instalador.ClasesInstalar
{
    public class CampoLongitud
    {
        public string Clave { get; set; } = "";
        public int Len { get; set; }
    }

    public class ClassLongitud
    {
        public List<CampoLongitud> _Longitudes { get; private set; } = new List<CampoLongitud>();

        private static readonly Dictionary<string, int> _dicEstandar = new Dictionary<string, int>()
        { {"actividad", 2}, {"almacen", 2}, {"articulo", 8}, {"categoria", 1}, {"cif", 15}, {"color", 2},
          {"cuentas", 8}, {"ean_edi", 17}, {"factura-compra", 20}, {"familia", 2}, {"forma-pago", 2},
          {"grupcolo", 2}, {"gruptall", 2}, {"lin_desc", 2}, {"lote", 15}, {"marca", 2}, {"mesa", 2}, {"multicam", 40},
          {"nivel1", 1}, {"nivel2", 2}, {"nivel3", 3}, {"nivel4", 4}, {"nombre-articulo", 50}, {"nombre-familia", 50},
          {"nombre-idiart", 50}, {"nombre-marca", 50}, {"nombre-subfamil", 50}, {"notas", 2}, {"obra", 5},
          {"ped_albven", 12}, {"referencia", 25}, {"registro", 10}, {"ruta", 2}, {"secundaria", 4}, {"serie", 15}, {"servicio", 10},
          {"subfamilia", 4}, {"talla", 4}, {"tecnico", 2}, {"vendedor", 2} };

        public bool _CargarLongitudes()
        {
            _Longitudes = _dicEstandar.Select(x => new CampoLongitud { Clave = x.Key.ToUpper(), Len = x.Value }).ToList();
            return true;
        }
    }
}
