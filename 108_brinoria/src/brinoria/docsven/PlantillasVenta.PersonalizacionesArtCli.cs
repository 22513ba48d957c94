/*
 * Keeps the article and customer personalisations of a sales template on top of the generic
 * related-table maintenance base. The parameterless constructor builds the structure. The other
 * constructor chains to it, then sets the template key and the article, customer and line-info
 * lists. It then applies browse conditions and, when size/colour is enabled, runs ArticulosTyC.
 */
using System;
using System.Collections.Generic;

using brinoria.ewbase;
using brinoria.global;
using brinoria.botones;

namespace brinoria.docsven
{
    public partial class PlantillasVenta
    {
        public partial class PersonalizacionesArtCli : ewManteTRel<PlantillasVenta.PersonalizacionesArtCli.PersonalizacionArtCli, PlantillasVenta.PersonalizacionesArtCli.Clave>
        {
            /// <summary>
            /// Builds the record structure before any caller sets keys or lists.
            /// </summary>
            public PersonalizacionesArtCli() : base()
            {
                CrearEstructura();
            }

            /// <summary>
            /// Chaining to this() runs the field initializers and CrearEstructura first, so the
            /// feature switches are already read when checked below.
            /// </summary>
            public PersonalizacionesArtCli(string tcCodigo, List<string> tlArticulos, List<string> tlClientes, 
                List<InformacionLineas> tlInfoLineas) : this()
            {
                _Claves._Plantilla._Valor = tcCodigo;
                // The given list objects replace the default empty lists and are shared with the
                // caller by reference.
                lstArticulos = tlArticulos;
                lstClientes = tlClientes;
                lstInfoLineas = tlInfoLineas;

                // Browse conditions are applied only after the key and lists are assigned.
                CondicionesBrowse();

                if (_trabajaConTallaColor)
                {
                    ArticulosTyC();
                }
            }

            private Boolean _trabajaConCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas"));
            private Boolean _trabajaConPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso"));
            private Boolean _trabajaConTallaColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
            private String _cDesIVAIGIC = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim();
            /// <summary>
            /// Number of discount columns, read from a global setting.
            /// </summary>
            private Int32 _numeroDeColumnasDeDto = Convert.ToInt16(EW_GLOBAL._GetVariable("wn_vAlbDtos"));

            btBrowArticulo obtBrowArticulo = new btBrowArticulo();
            btBrowCliente obtBrowCliente = new btBrowCliente();
            btBrowser       btBrowTallas = new btBrowser();
            btBrowser       btBrowColores = new btBrowser();

            protected internal List<String> _listPersonalizar = new List<String>();
            public List<String> lstArticulos = new List<string>();
            public List<String> lstClientes = new List<string>();
            public List<InformacionLineas> lstInfoLineas = new List<InformacionLineas>();
            public List<String> lstArticulosTyC = new List<string>();
        }
    }
}
