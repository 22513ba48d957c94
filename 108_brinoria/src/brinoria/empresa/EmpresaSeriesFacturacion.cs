using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using brinoria.ewbase.DataAccess.Clases;
using brinoria.functions;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace brinoria.empresa
{
    /// <summary>
    /// Cache thread-safe para resultados de consultas de facturas con 9 dígitos por empresa y ejercicio.
    /// Optimización: Evita consultas repetidas a la BD durante la apertura de formularios.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class FacturasNueveDigitosCache
    {
        /// <summary>
        /// Lazy gives one shared cache per process, created on first use in a thread-safe way.
        /// </summary>
        private static readonly Lazy<FacturasNueveDigitosCache> _instance = 
            new Lazy<FacturasNueveDigitosCache>(() => new FacturasNueveDigitosCache());
        /// <summary>
        /// Keyed by company code and fiscal year together, so the same year in two companies is
        /// cached separately. Keys compare as exact strings, so " 2024" and "2024" are different
        /// entries.
        /// </summary>
        private readonly ConcurrentDictionary<(string codigo, string ejercicio), bool> _cache = 
            new ConcurrentDictionary<(string, string), bool>();
        
        private FacturasNueveDigitosCache() { }
        
        public static FacturasNueveDigitosCache Instance => _instance.Value;

        public bool TryGet(string codigo, string ejercicio, out bool hasFacturas)
        {
            return _cache.TryGetValue((codigo, ejercicio), out hasFacturas);
        }

        public void Set(string codigo, string ejercicio, bool hasFacturas)
        {
            // The indexer overwrites, so a later Set for the same key replaces the earlier result.
            _cache[(codigo, ejercicio)] = hasFacturas;
        }

        public void Clear()
        {
            _cache.Clear();
        }
    }

    public class EmpresaSeriesFacturacion : IEmpresaSeriesFacturacion, IDisposable
    {
        private IEmpresaDA _empresaDA;
        [ExcludeFromCodeCoverage]
        public EmpresaSeriesFacturacion(IEmpresaDA empresaDA)
        {
            _empresaDA = empresaDA;
        }
        
        [ExcludeFromCodeCoverage]
        public EmpresaSeriesFacturacion()
            : this(new EmpresaDA())
        {
        }

        private bool disposedValue;
        [ExcludeFromCodeCoverage]
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Only on an explicit Dispose; the finalizer path releases nothing.
                    this._LiberarMemoria();
                }

                disposedValue = true;
            }
        }
        [ExcludeFromCodeCoverage]
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        [ExcludeFromCodeCoverage]
        protected virtual void _LiberarMemoria()
        {
            this._empresaDA = null;
        }

        /// <summary>
        /// Returns false and fills mensajeError when sales invoices with nine-digit numbers exist
        /// in the default year or the next. Returns true when no year is found.
        /// </summary>
        public bool _ComprobarFacturasNueveDigitos(string codigo, out string mensajeError)
        {
            mensajeError = string.Empty;
            string ejerciciosTexto = string.Empty;
            
            // If the FACTUCERT add-on is active now or set to activate later, the nine-digit check
            // is skipped. Any failure reading the company or add-on is swallowed and the check
            // goes ahead.
            try
            {
                Empresa _oRegistroEmpresa = new Empresa(codigo);
                
                dynamic addon = _oRegistroEmpresa._Addons["FACTUCERT"];
                if (addon._Activar || addon._ActivarAFuturo)
                {
                    return true;
                }
            }
            catch (Exception)
            {
            }
            
            // 1. Obtener ejercicio actual/predeterminado y siguiente desde la base de datos
            DataTable dtEjercicios = _empresaDA.GetEjercicioPredeterminadoYSiguiente();
            
            // A missing or empty result means there is nothing to check, so it allows series
            // instead of blocking them.
            if ((dtEjercicios == null || dtEjercicios.Rows.Count <= 0))
                return true;
            
            // 2. Comprobar si existen facturas con 9 dígitos en alguno de los ejercicios
            List<string> ejerciciosConFacturas = new List<string>();
            
            foreach (DataRow dr in dtEjercicios.Rows)
            {
                var ejercicio = dr["ejercicio"]?.ToString()?.Trim() ?? string.Empty;
                // Rows with a blank year are skipped, not treated as errors.
                if (string.IsNullOrEmpty(ejercicio))
                    continue;
                
                DataTable dtFacturasNueveDigitos = _empresaDA.GetFacturasNueveDiezDigitos(codigo, ejercicio, 9);
                if (dtFacturasNueveDigitos != null && dtFacturasNueveDigitos.Rows.Count > 0)
                {
                    ejerciciosConFacturas.Add(ejercicio);
                }
            }
            
            if (ejerciciosConFacturas.Count > 0)
            {
                // Builds a Spanish list of the years. For 2023, 2024 and 2025 it gives "los
                // ejercicios 2023, 2024 y 2025"; for a single 2024 it gives "el ejercicio 2024".
                if (ejerciciosConFacturas.Count > 1)
                    ejerciciosTexto = "los ejercicios " + string.Join(", ", ejerciciosConFacturas.Take(ejerciciosConFacturas.Count - 1)) + " y " + ejerciciosConFacturas.Last();
                else
                    ejerciciosTexto = "el ejercicio " + ejerciciosConFacturas.First();
                mensajeError = "Imposible trabajar con series en facturas de ventas." + Environment.NewLine + Environment.NewLine + "Se han detectado números de facturas con 9 dígitos, incompatible con la activación de series en " + ejerciciosTexto + Environment.NewLine + Environment.NewLine + "Será posible activar series en facturas de ventas en un nuevo ejercicio donde no se hayan utilizado facturas con números a 9 dígitos o en una nueva empresa.";
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Verifica los últimos 5 ejercicios para facturas con 10 dígitos.
        /// Retorna true si en algún ejercicio sin facturas de 9 dígitos existen facturas de 10 dígitos.
        /// También devuelve la lista de códigos únicos de 2 dígitos encontrados.
        /// </summary>
        /// <param name="codigo">Código de empresa</param>
        /// <param name="primerosDigitos">Lista de códigos de 2 dígitos encontrados (ej: "10", "12", "15")</param>
        /// <returns>True si cumple conversión 9→10 sin conflictos</returns>
        public bool _ComprobarFacturasDiezDigitosLetras(string codigo, out List<string> primerosDigitos)
        {
            // The out list is always assigned, even on early returns, so callers never receive
            // null.
            primerosDigitos = new List<string>();
            bool tieneFacturasDiez = false;
            
            // Obtener los últimos 5 ejercicios
            DataTable dtEjercicios = _empresaDA.GetUltimosCincoEjercicios();
            
            // No years means no ten-digit invoices can be reported, so this returns false.
            if (dtEjercicios == null || dtEjercicios.Rows.Count == 0)
                return false;
            
            var codigosEncontrados = new HashSet<string>();
            
            foreach (DataRow dr in dtEjercicios.Rows)
            {
                if (dr == null || dr["ejercicio"] == null)
                    continue;
                
                string ejercicio = dr["ejercicio"].ToString().Trim();
                if (string.IsNullOrEmpty(ejercicio))
                    continue;
                
                // Primero verificar si existen facturas con 9 dígitos en este ejercicio
                DataTable dtNueveDigitos = _empresaDA.GetFacturasNueveDiezDigitos(codigo, ejercicio, 9);
                
                // Si no hay facturas con 9 dígitos, verificar si hay facturas con 10 dígitos
                if ((dtNueveDigitos == null || dtNueveDigitos.Rows.Count <= 0))
                {
                    // Ten-digit invoices count only in years with no nine-digit ones. Years that
                    // have both are ignored.
                    DataTable dtDiezDigitos = _empresaDA.GetFacturasNueveDiezDigitos(codigo, ejercicio, 10);
                    
                    if (dtDiezDigitos != null && dtDiezDigitos.Rows.Count > 0)
                    {
                        tieneFacturasDiez = true;
                        
                        // Extraer los primeros 2 dígitos de cada factura
                        foreach (DataRow dr10 in dtDiezDigitos.Rows)
                        {
                            if (dr10 != null && dr10["numero_factura"] != null)
                            {
                                string numeroFactura = dr10["numero_factura"].ToString().Trim();
                                if (!string.IsNullOrEmpty(numeroFactura) && numeroFactura.Length >= 2)
                                {
                                    // Takes the first two characters of the number, not digits
                                    // only. For "1500000123" the code is "15".
                                    string primerosDosDigitos = numeroFactura.Substring(0, 2);
                                    // The HashSet drops duplicates across all years, so each code
                                    // appears once in the list. Its order is not guaranteed.
                                    codigosEncontrados.Add(primerosDosDigitos);
                                }
                            }
                        }
                    }
                }
            }
            
            primerosDigitos = codigosEncontrados.ToList();
            return tieneFacturasDiez;
        }

        /// <summary>
        /// Crea las series correspondientes para los códigos de 2 dígitos proporcionados.
        /// </summary>
        /// <param name="primerosDigitos">Lista de códigos de 2 dígitos (ej: "10", "12", "15")</param>
        /// <returns>True si todas las series se crearon correctamente o ya existían</returns>
        [ExcludeFromCodeCoverage]
        public bool _CrearSeries(List<string> primerosDigitos)
        {
            if (primerosDigitos == null || primerosDigitos.Count == 0)
                return true;
            
            bool exito = true;
            
            foreach (string codigo in primerosDigitos)
            {
                // Entries that are not exactly two characters mark the whole call as failed. The
                // remaining codes are still processed.
                if (string.IsNullOrWhiteSpace(codigo) || codigo.Length != 2)
                {
                    exito = false;
                    continue;
                }
                
                // Upper-casing makes letter codes match existing series regardless of case.
                string codigoSerie = codigo.ToUpper();
                
                try
                {
                    brinoria.docsven.Letras oLetras = new brinoria.docsven.Letras();
                    oLetras._Codigo = codigoSerie;
                    oLetras._Load();
                    
                    // Si ya existe, continuar con el siguiente
                    if (oLetras._Existe_Registro())
                        continue;
                    
                    // Si no existe, crear la serie
                    oLetras = new brinoria.docsven.Letras();
                    oLetras._Codigo = codigoSerie;
                    oLetras._Nombre = "Serie " + codigoSerie;
                    
                    // A save counts as failed if it returns false or leaves an error message.
                    // Later codes are still attempted, and the result reports whether any code
                    // failed.
                    if (!oLetras._Save() || !string.IsNullOrEmpty(oLetras._Error_Message))
                    {
                        exito = false;
                    }
                }
                catch (Exception)
                {
                    // No interrumpe; sigue intentando
                    exito = false;
                }
            }
            
            // Returns true only if every code already existed or was created.
            return exito;
        }

        /// <summary>
        /// Método público que orquesta todo el proceso:
        /// 1. Comprueba qué códigos de 2 dígitos se pueden crear
        /// 2. Crea las series
        /// </summary>
        public bool _CrearSeriesFacturas10Digitos(string codigo)
        {
            // Paso 1: Verificar si se pueden crear series (código: 2 dígitos)
            if (!_ComprobarFacturasDiezDigitosLetras(codigo, out List<string> primerosDigitos) || primerosDigitos == null || primerosDigitos.Count == 0)
            {
                // No hay series a crear, continuar
                return true;
            }
            
            // Paso 2: Crear las series
            return _CrearSeries(primerosDigitos);
        }

        /// <summary>
        /// Verifica en BD si existen facturas con 9 dígitos para una empresa y ejercicio específicos.
        /// Con FACTUCERT activo se considera que no existen.
        /// Caché: Evita consultas repetidas a la BD para mejorar tiempos de apertura de formularios.
        /// </summary>
        public bool HasFacturasNueveDigitos(string codigo, string ejercicio)
        {
            // Intentar obtener del caché primero
            if (FacturasNueveDigitosCache.Instance.TryGet(codigo, ejercicio, out bool hasFacturasCache))
                return hasFacturasCache;
            
            // Si no está en caché, consultar BD
            DataTable dtFacturasNueveDigitos = _empresaDA.GetFacturasNueveDiezDigitos(codigo, ejercicio, 9);
            // The FACTUCERT state is read only on a cache miss. If it changes later, cached
            // results stay stale until ClearCacheFacturasNueveDigitos runs.
            bool factucertActivo = FUNCTIONS._FactucertActivo();
            // The query runs even when FACTUCERT is active. In that case the result is always
            // false.
            bool tieneFacturasNueveDigitos = dtFacturasNueveDigitos != null && dtFacturasNueveDigitos.Rows.Count > 0 && !factucertActivo;

            // Guardar en caché
            FacturasNueveDigitosCache.Instance.Set(codigo, ejercicio, tieneFacturasNueveDigitos);
            
            return tieneFacturasNueveDigitos;
        }
        
        /// <summary>
        /// Limpia el cache de facturas con 9 dígitos (útil cuando se cambia de ejercicio o empresa)
        /// </summary>
        public void ClearCacheFacturasNueveDigitos()
        {
            // Clears cached results for every company and year, not only the current one.
            FacturasNueveDigitosCache.Instance.Clear();
        }
    }
}
