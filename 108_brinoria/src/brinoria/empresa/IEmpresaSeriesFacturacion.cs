using System.Collections.Generic;

namespace brinoria.empresa
{
    /// <summary>
    /// Empresa Series de Facturacion
    /// </summary>
    public interface IEmpresaSeriesFacturacion
    {
        /// <summary>
        /// Comprueba si existen facturas de 9 dígitos en el ejercicio para la empresa en parámetro
        /// </summary>
        /// <returns></returns>
        bool _ComprobarFacturasNueveDigitos(string codigo, out string mensajeError);

        /// <summary>
        /// Comprueba si existen facturas de 10 dígitos con letra en el ejercicio para la empresa en parámetro
        /// </summary>
        /// <returns></returns>
        bool _ComprobarFacturasDiezDigitosLetras(string codigo, out List<string> primerosDigitos);
        /// <summary>
        /// Crear las series facturasNueveDigitos en función al parámetro primer carácter
        /// </summary>
        /// <returns></returns>
        bool _CrearSeries(List<string> primerosDigitos);

        /// <summary>
        /// Crear las series VA_000001 - VZ_999999
        /// </summary>
        /// <returns></returns>
        bool _CrearSeriesFacturas10Digitos(string codigo);

        /// <summary>
        /// Devuelve si una empresa tiene facturas de nueve digitos
        /// </summary>
        /// <param name="codigo">Código de la empresa</param>
        /// <param name="ejercicio">Ejercicio</param>
        /// <returns></returns>
        bool HasFacturasNueveDigitos(string codigo, string ejercicio);

        /// <summary>
        /// Call this after creating series or changing invoices, so that HasFacturasNueveDigitos
        /// does not return an out-of-date answer.
        /// </summary>
        void ClearCacheFacturasNueveDigitos();
    }
}
