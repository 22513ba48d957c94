/*
 * Adds service-specific behaviour to generic detail lines: a process key taken from the parent
 * line, and a lookup of a series' purchase cost.
 */
using System;
using System.Data;
using brinoria.docventatpv;
using brinoria.interficies;
using brinoria.db;

namespace gardenix.services.Negocio.Clases
{
    public class LinVenDetServices<T> : LinVenDet<T> where T : ILinVenDetalle<T>
    {
        protected override string ObtenerClaveProcesos() {
            // Concatenates _Ejercicio, _Empresa and _Numero without separators. The key is empty
            // when _Lineas is null, and any _Lineas that is not a ServiceMateriales.Linia makes
            // the cast throw.
            string clave = "";
            if (_Lineas != null) {
                clave += ((gardenix.services.Negocio.Clases.ServiceMateriales.Linia)_Lineas)._Ejercicio;
                clave += ((gardenix.services.Negocio.Clases.ServiceMateriales.Linia)_Lineas)._Empresa;
                clave += ((gardenix.services.Negocio.Clases.ServiceMateriales.Linia)_Lineas)._Numero;
            }

            return clave;
        }


        /// <summary>
        /// Extraer costes de la serie desde COMPRAS segun serie.
        /// </summary>
        public decimal _LoadCurrentCoste(string tcSerie) {
            string tcConsulta = string.Empty;
            decimal tpCoste = default(decimal);

            DataTable cDatos = new DataTable();


            // Se compone la consulta
            tcConsulta = "SELECT COMPRAS.COSTE "
                            + " FROM " + DB.SQLDatabase("COMUNES", "COMPRAS")
                            + " WHERE COMPRAS.SERIE = " + DB.SQLString(tcSerie);

            // Returns the COSTE of the first matching row, or 0 when the query fails or no
            // purchase has this series.
            if (DB.SQLExec(tcConsulta, ref cDatos)) {
                if (cDatos.Rows.Count > 0) {
                    {
                        tpCoste = Convert.ToDecimal(cDatos.Rows[0]["COSTE"]);
                    }
                }
            }
            return tpCoste;
        }
    }
}
