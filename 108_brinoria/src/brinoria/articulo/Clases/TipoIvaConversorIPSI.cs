/*
 * Thin wrapper over an ITiposIvaDA data-access object that forwards each call to it. The object is
 * either a TiposIvaDA the class builds itself or one passed in, and a null one is rejected. The
 * two methods that take a list throw ArgumentException for a null or empty code list before the
 * data layer is reached, so no query runs for an empty request.
 */
using brinoria.articulo.DataAccess.Clases;
using brinoria.articulo.DataAccess.Interfaz;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;

namespace brinoria.articulo.Clases
{
    internal class TipoIvaConversorIPSI
    {
        private ITiposIvaDA _tiposIvaDA;

        [ExcludeFromCodeCoverage]
        public TipoIvaConversorIPSI()
        {
            _tiposIvaDA = new TiposIvaDA();
        }

        [ExcludeFromCodeCoverage]
        public TipoIvaConversorIPSI(ITiposIvaDA tiposIvaDA)
        {
            _tiposIvaDA = tiposIvaDA ?? throw new ArgumentNullException(nameof(tiposIvaDA));
        }

        [ExcludeFromCodeCoverage]
        public DataTable ObtenerCodigosIvaIgic()
        {
            return _tiposIvaDA.ObtenerTiposIvaIgic();
        }

        [ExcludeFromCodeCoverage]
        public List<String> ComprobarTiposModelos(List<String> codigos)
        {
            if (codigos == null || codigos.Count == 0)
            {
                throw new ArgumentException("La lista de códigos no puede ser nula o vacía.", nameof(codigos));
            }
            List<String> codigosRepetidos = new List<String>();
            // Each row returned by TiposIVAenModelos adds its "codigo" column as a string, in the
            // order the data layer returns the rows. An empty table gives an empty list.
            foreach (DataRow row in _tiposIvaDA.TiposIVAenModelos(codigos).Rows)
            {
                codigosRepetidos.Add(row["codigo"].ToString());
            }
            return codigosRepetidos;
        }

        [ExcludeFromCodeCoverage]
        public void ConvertirTiposIva(List<String> codigos)
        {
            if (codigos == null || codigos.Count == 0)
            {
                throw new ArgumentException("La lista de códigos no puede ser nula o vacía.", nameof(codigos));
            }
            _tiposIvaDA.ConvertirTiposIva(codigos);
        }
    }

}
