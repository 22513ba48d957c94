/*
 * Looks up country data in three ways: a country code by its letter through SQLValor, whether any
 * of several tables holds a given code, and the company's country from the session variable
 * wc_emppais.
 */
using System;
using System.Collections.Generic;
using brinoria.ewbase.DataAccess;
using brinoria.db;
using brinoria.cliente.DataAccess.Interfaz;
using brinoria.@global;
using CallaBex.S50.CloudId;

namespace brinoria.cliente.DataAccess.Clases
{
    public class PaisesDA : BaseDA, IPaisesDA
    {

        public string GetCodigoPaisByLetra(string tcLetra)
        {
            return Convert.ToString(SQLValor("PAISES", "LETRA", tcLetra, "CODIGO", "COMUNES"));
        }

        public bool ExistenRegistrosVinculados(string tcDatabase, List<string> toTables, string tcCampo, string tcCodigo)
        {
            foreach (string tablaActual in toTables)
            {
                // Stops at the first table whose lookup returns a non-blank value; an empty table
                // list returns false.
                if (!string.IsNullOrWhiteSpace(Convert.ToString(SQLValor(tablaActual, tcCampo, tcCodigo, tcCampo, tcDatabase))))
                    return true;
            }

            return false;
        }

        public string GetPaisEmpresa()
        {
            return Convert.ToString(EW_GLOBAL._GetVariable("wc_emppais"));
        }

    }
}
