/*
 * Memoizes values in MemoryCache.Default under a caller-chosen key, with an absolute expiry in
 * minutes, and counts requests, hits and insertions. ComprobarSiHayModificacionDeDatos clears the
 * entire default cache whenever a text contains a data-changing keyword and none of the listed
 * system table names. GetObjectFromCache runs that check on every key it is given. The clearing
 * helpers remove every entry one by one through the __Clear extension.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Caching;

namespace brinoria.db
{
    public static class QueryCache
    {
        private static readonly int MAX_LEGHT_TRACE = 200;
        // Listado de palabras que indican que la query ha hecho una actualización 
        // y, la tabla actualizada no es una tabla de sistema, con lo que saltará la cache
        private static List<string> _cUpdateTableWords= new List<string>() {" UPDATE ", "INSERT", "DELETE", "DROP", "TRUNCATE" };

        // Listado de tablas del sistema que no queremos que interfieran en estadísticas y tiempos
        static List<string> lisTablasSistema= new List<string>() { 
            "[LOG_ANALISIS]", ".LOG_ANALISIS", 
            "[CONNECT]", "[LOG_ERROR]"
        };
        static List<string> lisIdentificadoresTablas= new List<string>() { ".DBO.", ".INFORMATION_SCHEMA.", ".SYS." };


        static ulong TotalPeticiones=0;
        static ulong RespuestasDeCache=0;
        static ulong InsercionesEnCache=0;


        /// <summary>
        /// A null from the loader is not stored, so the loader runs again on the next call. The key
        /// must always be used with the same T, or the cast throws. Example: tnTiempoEnCache 5
        /// drops the item five minutes after insertion, however often it is read.
        /// </summary>
        public static T GetObjectFromCache<T>(string tcNomItem, int tnTiempoEnCache, Func<T> toFuncionObtencionDatos)
        {
            TotalPeticiones++;

            ObjectCache cache = MemoryCache.Default;
            object oCached = cache[tcNomItem];
            T oFromCache = oCached == null ? default(T) : (T)oCached;

            // Si no se ha encontrado el objeto en la caché
            if (oCached == null)
            {
                // Políticas de cache
                var cacheItemPolicy = new CacheItemPolicy
                {
                    AbsoluteExpiration =
                         DateTimeOffset.Now.AddMinutes(tnTiempoEnCache)
                };

                // Llenando objeto
                oFromCache = toFuncionObtencionDatos();

                // Insertando objeto en caché
                if (oFromCache != null)
                {
                    cache.Set(tcNomItem, oFromCache, cacheItemPolicy);
                    InsercionesEnCache++;
                }
            }
            else
            {
                RespuestasDeCache++;
            }

            // The key itself is checked, so a key containing INSERT, for example, clears the whole
            // cache, including the item just stored.
            ComprobarSiHayModificacionDeDatos(tcNomItem);

            return oFromCache;
        }


        private static bool elQueryModificaDatos(string tcQuery)
        {
            // The match is case-insensitive and substring-based. " UPDATE " needs a space on each
            // side, while the other words also match inside longer words such as INSERTED.
            if (!string.IsNullOrWhiteSpace(tcQuery) && _cUpdateTableWords.Any(lcWord => tcQuery.ToUpper().Contains(lcWord.ToUpper()))){
                return true; 
            }
            return false;
        }

        public static void ComprobarSiHayModificacionDeDatos(string tcQuery)
        {
            if (elQueryModificaDatos(tcQuery))
            {
                // Texts that touch the listed system tables are only traced and leave the cache
                // intact.
                if (lisTablasSistema.Any(lcWord => tcQuery.ToUpper().Contains(lcWord.ToUpper()))) 
                {
                    Trace.WriteLineIf(Debugger.IsAttached, " => Evitar que el query haga saltar la cache => " + queryToTrace(tcQuery), "Cache");
                }
                else {
                    ResetCache();
                    Trace.WriteLineIf(Debugger.IsAttached, "Query que hace saltar la cache => " + queryToTrace(tcQuery), "Cache");
                }
            }
        }

        private static string queryToTrace(string tcQuery)
        {
            if (tcQuery.Length > MAX_LEGHT_TRACE)
            {
                // Keeps the first MAX_LEGHT_TRACE characters and appends a marker.
                return tcQuery.Substring(0, MAX_LEGHT_TRACE) + "*** TRUNCADO ***";
            }
            else
            {
                return tcQuery;
            }
        }

        public static bool ContaninsKey(string tcKey)
        {
            return MemoryCache.Default.Contains(tcKey);
        }

        /// <summary>
        /// Same as ResetCache, plus a forced garbage collection after the clear.
        /// </summary>
        internal static void VaciarCache()
        {
            Trace.WriteLineIf(Debugger.IsAttached, "*********** Vaciado final de cache *************", "Cache");
            MemoryCache.Default.__Clear();

            GC.Collect();
        }

        internal static void ResetCache()
        {
            Trace.WriteLineIf(Debugger.IsAttached, "*********** Reset de cache *************", "Cache");
            MemoryCache.Default.__Clear();
        }

        private static void traceUsoDeMemoria()
        {
            // Working set in bytes, also shown multiplied by 0.000001. For example, 52,428,800
            // bytes prints 52.4288 Mb.
            long total = Process.GetCurrentProcess().WorkingSet64;
            Trace.WriteLineIf(Debugger.IsAttached, "Total: " + total + " bytes - " + (total * 0.000001) + " Mb.", "Cache");
        }
    }

    public static class QueryCacheExtensions
    {
        public static void __Clear(this ObjectCache cache)
        {
            // Keys are copied into a list first, so entries are removed only after enumeration of
            // the cache has finished.
            var cacheKeys = cache.Select(kvp => kvp.Key).ToList();
            foreach (string cacheKey in cacheKeys)
            {
                cache.Remove(cacheKey);
            }
        }
    }

}
