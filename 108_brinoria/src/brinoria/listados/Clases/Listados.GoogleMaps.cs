using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using static brinoria.listados.Clases.GoogleMaps;

namespace brinoria.listados.Clases
{
    public partial class Listados : IListados, IProgresoObservable<ProgresoProceso>, ICloneable, IObserver<ValoresEstablecidos>, IDisposable
    {
		

        /// <summary>
        /// Builds map points from _RefDtGoogleMaps for the key in tcClave. tcLeyendaHtml is always
        /// assigned, even when an empty list is returned.
        /// </summary>
        public virtual List<Point> _GoogleMaps(string tcClave, out string tcLeyendaHtml)
        {
            // This holds a reference to the shared table; the helpers below are given it and their
            // result replaces it.
            DataTable _DtTemporal = _RefDtGoogleMaps;
            List<Point> _tmpPoints = new List<Point>();

            string tc_codpos = "", tc_poblacion = "";

            // The postcode and town come from the loaded company object when there is one;
            // otherwise they are read from the "empresa" table by the code in "wc_empresa".
            if (EW_GLOBAL._Empresa is empresa.Empresa)
            {
                tc_codpos = Convert.ToString(EW_GLOBAL._Empresa._Codpos);
                tc_poblacion = Convert.ToString(EW_GLOBAL._Empresa._Poblacion);
            }
            else
            {
                string tcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

                Dictionary<string, object> _Empresa = DB.SQLREGValor("empresa", "codigo", tcEmpresa, "gestion");
                tc_codpos = Convert.ToString(_Empresa["codpos"]);
                tc_poblacion = Convert.ToString(_Empresa["poblacion"]);
            }

            tcLeyendaHtml = "";
            switch (tcClave)
            {
                case "ventas":            // cp - poblacion - importe; cp-importe
                    tcLeyendaHtml = _MakeLeyenda("Importe de ventas");
                    break;
                case "unidades":            // cp - poblacion - importe; cp-importe
                    tcLeyendaHtml = _MakeLeyenda("Unidades vendidas");
                    break;
                default:               // codpos - poblacion - importe
                    tcLeyendaHtml = _GoogleMaps_Leyenda();
                    break;
            }

            // Convierte los datos de CP-Poblacion en datos de lat-long

            if ( _ValidaCodigoPostalesVacios(_DtTemporal, "codpos", tc_codpos) )
            {
                switch (tcClave)
                {
                    case "ventas":            // Suma los importes por CP; la poblacion la que sea (se queda la primera de cada agrupacion encontrada)
                        // Grouping rows by postcode merges duplicates, so each postcode gives one
                        // point with the summed "importe".
                        _DtTemporal = _AgrupaDatosPorCPyPoblacion(_DtTemporal, "codpos", "poblacion", "importe", tc_codpos, tc_poblacion);
                        break;
                    case "unidades":            // Suma los importes por CP; la poblacion la que sea (se queda la primera de cada agrupacion encontrada)
                        // "unidades" groups on the same "importe" column as "ventas"; only the
                        // legend text differs.
                        _DtTemporal = _AgrupaDatosPorCPyPoblacion(_DtTemporal, "codpos", "poblacion", "importe", tc_codpos, tc_poblacion);
                        break;
                    default:               // codpos - poblacion - importe;      -->  sin tratamiento; varios cp se pueden repetir
                        // Any other key keeps repeated postcodes as separate rows.
                        _DtTemporal = _GoogleMaps_TransformarDatos(_DtTemporal, tc_codpos, tc_poblacion);
                        break;
                }

                // Reached only when _ValidaCodigoPostalesVacios returns true; otherwise the method
                // returns an empty list, not null.
                _tmpPoints = _GetPoints(_DtTemporal, tcClave, "");
            }
            return _tmpPoints;
        }
    }
}
