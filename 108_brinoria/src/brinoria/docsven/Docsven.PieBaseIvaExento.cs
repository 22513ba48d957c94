/*
 * Adds two members to the sales document footer: a check of whether an IVA type is listed as
 * "DEV_OP" for the current company, and a parameterless form of the exempt IVA base calculation.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Forms;


using System.Diagnostics.CodeAnalysis;

using CallaBex.ERP.SEPA;
using CallaBex.S50.Modelos.Clases;

using Sage.Zip;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        #region Clases
        public partial class obveVanPie : IDocVentaPie, brinoria.interficies.ISageReportsFilterProvider, brinoria.interficies.IGetPropiedades
        {
            [ExcludeFromCodeCoverage]
            private bool EsTipoIvaOperacionesAsimiladas(string tcTipoIva)
            {
                // A null, empty or whitespace type returns false before any type list is loaded.
                if (string.IsNullOrWhiteSpace(tcTipoIva)) { return false; }
                string lcEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));

                TiposModelo303 loTipos303 = new TiposModelo303(lcEmpresa);
                // The 303 list is tried first. A match returns at once and skips loading the 417
                // list. A failed load or no match falls through to the 417 list.
                if (loTipos303._Load() && loTipos303._TiposModelo.Any(t => t._Tipo_Iva == tcTipoIva && t._Tipo == "DEV_OP")) { return true; }

                TiposModelo417 loTipos417 = new TiposModelo417(lcEmpresa);
                if (loTipos417._Load() && loTipos417._TiposModelo.Any(t => t._Tipo_Iva == tcTipoIva && t._Tipo == "DEV_OP")) { return true; }
                return false;
            }

            #region Funciones de clase	

            public decimal _ObtenerBaseIvaExento()
            {
                // Passes AbonoRegimenViajeros to the overload that takes an operation type.
                return _ObtenerBaseIvaExento(contabilidad.eOperacionesAsientos.AbonoRegimenViajeros);
            }
            #endregion

        }
        #endregion
    }
}
