using System;
using System.Collections.Generic;
using brinoria.db;
using brinoria.functions;
using brinoria.global;

// U-SERIES
namespace brinoria.serie.Clases
{
    /// <summary>
    /// Esta clase se usa para guardar las series a bajar en un ticket 
    /// que se va a guardar, de esta rorma se puede hacer un filtro de series para poder dar de baja una serie que aun este reservada para otro documento
    /// </summary>
    public static class ReservaDeSeries
    {
        /// <summary>
        /// Keyed by article code with trailing spaces removed; each value holds every serie
        /// reserved for that article across all lines added so far.
        /// </summary>
        private static Dictionary<string, List<string>> _dicReservas = new Dictionary<string, List<string>>();

        /// <summary>
        /// inicializar el diccionario con el que trabaja la clase
        /// </summary>
        public static void Inicializar()
        {
            // Replaces the dictionary instead of emptying it, so a list handed out earlier by
            // Update keeps its contents.
            _dicReservas = new Dictionary<string, List<string>>();
        }

        public static void Clear()
        {
            _dicReservas.Clear(); 
        }

        /// <summary>
        /// Añadir series reservadas
        /// </summary>
        /// <param name="linea"></param>
        /// <param name="listaSeries"></param>
        public static void Add(brinoria.interficies.IDocumentLinea linea, List<string> listaSeries)
        {
            // Trailing spaces are trimmed so that padded and unpadded codes of the same article
            // share one entry.
            string clave = (linea._Articulo).TrimEnd();

            if (listaSeries == null)
            {
                listaSeries = new List<string>();
            }

            if (_dicReservas.ContainsKey(clave))
            {
                // Appends without checking for duplicates, so adding the same serie twice keeps
                // two copies and needs two removals.
                _dicReservas[clave].AddRange(listaSeries);
            }
            else
            {
                // Stores a copy so later changes to the caller's list do not alter the
                // reservation.
                _dicReservas.Add(clave, new List<string>(listaSeries));
            }
        }

        public static void Remove(brinoria.interficies.IDocumentLinea linea, List<string> listaSeries)
        {
            string clave = (linea._Articulo).TrimEnd();

            if (listaSeries == null)
            {
                listaSeries = new List<string>();
            }

            if (_dicReservas.ContainsKey(clave))
            {
                // List.Remove drops only the first match, so a duplicated serie stays reserved
                // once per extra copy.
                listaSeries.ForEach(delegate(string serie)
                {
                    _dicReservas[clave].Remove(serie);
                });
            }
        }

        public static void Remove(brinoria.interficies.IDocumentLinea linea, string serie)
        {
            string clave = (linea._Articulo).TrimEnd();

            // A blank serie is ignored rather than searched for.
            if (string.IsNullOrWhiteSpace(serie))
            {
                return;
            }

            if (_dicReservas.ContainsKey(clave))
            {
                _dicReservas[clave].Remove(serie);
            }
        }
        
        public static void Update(brinoria.interficies.IDocumentLinea linea, List<string> listaSeries)
        {
            string clave = (linea._Articulo).TrimEnd();

            if (listaSeries == null)
            {
                listaSeries = new List<string>();
            }

            if (_dicReservas.ContainsKey(clave))
            {
                // Unlike Add, this keeps the caller's list itself, so later changes by the caller
                // show up in the reservations.
                _dicReservas[clave] = listaSeries;
            }
            else
            {
                _dicReservas.Add(clave, listaSeries);
            }
        }

        /// <summary>
        /// Devuelve todas las series reservadas de todos los artículos
        /// </summary>
        /// <param name="clave"></param>
        /// <returns></returns>
        public static List<string> GetReservadas(string clave)
        {
            // The clave argument is not used; series from every article are returned, including
            // duplicates.
            List<string> series = new List<string>();

            foreach (string articulo in _dicReservas.Keys)
            {
                series.AddRange(_dicReservas[articulo]);
            }

            return series;
        }
    }
}
