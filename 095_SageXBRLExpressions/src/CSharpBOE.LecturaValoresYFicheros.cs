using System;
using System.Collections.Generic;
using System.Linq;
using Sage.XBRL;
using Sage.XBRL.Enums;

namespace Sage.XBRL.Expressions
{
    /// <summary>
    /// Clase que implementa ICSharpBOE.
    /// </summary>
    public partial class CSharpBOE : ICSharpBOE
    {
        #region Métodos ICSharpBOE Members

        /// <summary>
        /// Devuelve el valor de un datoUnico.
        /// Orden de búsqueda en la lista de datos:
        ///  1. DatosPortada -> del ejercicio actual, o del anterior si el código acaba en 9.
        ///  2. DatosBalance -> del ejercicio actual, o del anterior si el código acaba en 9.
        ///  3. DatosDepositos.
        /// </summary>
        /// <param name="codigoPreimpreso">Código preimpreso del dato a devolver.</param>
        /// <returns>Devuelve el valor del dato único.</returns>
        public string GetValue(string codigoPreimpreso)
        {

            // Llave al final del codigo

            bool esValorDeEjercicioAnterior = false;

            string tmpString = (codigoPreimpreso).ToString();
            // A six-character code ending in 9 asks for the prior year's value. The 9 is dropped
            // before searching, so "123459" looks up "12345". Codes of any other length that end
            // in 9 read the current year.
            if (tmpString.Length == 6 && tmpString.EndsWith("9"))
            {

                esValorDeEjercicioAnterior = true;

                try
                {
                    // These static search fields feed the FindAll predicates below, so they must
                    // be set before either search runs.
                    DatosPortada._searchEjercicio = _ccxbrl.Ejercicios.ActualMenosUno();
                    DatosBalance._searchEjercicio = _ccxbrl.Ejercicios.ActualMenosUno();
                }
                catch (EjercicioActualMenosUnoException)
                {
                    // When there is no prior (or current) year, the value stays null and the
                    // method returns an empty string below.
                    DatosPortada._searchEjercicio = null;
                    DatosBalance._searchEjercicio = null;
                }

                // From here on, codigoPreimpreso is the five-character code used by all three
                // searches.
                codigoPreimpreso = tmpString.Substring(0, 5);

            }
            else
            {

                try
                {
                    DatosPortada._searchEjercicio = _ccxbrl.Ejercicios.Actual();
                    DatosBalance._searchEjercicio = _ccxbrl.Ejercicios.Actual();
                }
                catch (EjercicioActualException)
                {
                    DatosPortada._searchEjercicio = null;
                    DatosBalance._searchEjercicio = null;
                }
            }

            // Both search years are always set together, so checking DatosPortada covers
            // DatosBalance too. DatosDepositos is never reached without a year.
            if (DatosPortada._searchEjercicio == null)
                return "";

            // 1. DatosPortada
            DatosPortada._searchCodigoPreimpreso = codigoPreimpreso;
            List<DatosPortada> tmpDatosPortada = _ccxbrl.DatosPortada.FindAll(DatosPortada.SearchCodigoPreimpreso);

            if (tmpDatosPortada.Count > 0)
            {
                // Cover-page data always returns the first entry after sorting, whichever year was
                // asked for.
                tmpDatosPortada.Sort(DatosPortada.OrdenarPorEjercicio);

                return tmpDatosPortada[0].Valor;
            }

            // 2. DatosBalance
            DatosBalance._searchCodigoPreimpreso = codigoPreimpreso;
            List<DatosBalance> tmpDatosBalance = _ccxbrl.DatosBalance.FindAll(DatosBalance.SearchCodigoPreimpreso);

            if (tmpDatosBalance.Count > 0)
            {
                tmpDatosBalance.Sort(DatosBalance.OrdenarPorEjercicio);

                // After sorting by year, a current-year request takes the last balance entry and a
                // prior-year request takes the first.
                if (!esValorDeEjercicioAnterior)
                {
                    var escogido = tmpDatosBalance[tmpDatosBalance.Count - 1].Importe;
                    return escogido.ToString();
                }
                return tmpDatosBalance[0].Importe.ToString();

            }

            // 3. DatosDepositos
            int index = _ccxbrl.DatosDeposito.IndexOf(codigoPreimpreso);
            if (index > -1)
            {
                return _ccxbrl.DatosDeposito[index].Valor.ToString();
            }

            return "";
        }

        public string GetValue2(string codigo)
        {
            // Legal data is looked up by code directly, with no year handling. A missing code
            // gives an empty string.
            int index = _ccxbrl.DatosLegales.IndexOf(codigo);

            if (index != -1)
            {
                return _ccxbrl.DatosLegales[index].Valor.ToString();
            }

            return "";
        }

        /// <summary>
        /// Devuelve True o False según si un tipo de fichero existe.
        /// </summary>
        /// <param name="value">Nombre del fichero en formato cadena (Ejemplo: "JuegosCuentasXBRL").</param>
        /// <returns>Devuelve True o False según si un tipo de fichero existe.</returns>
        public bool TieneFichero(string value)
        {
            // El valor del string tiene que corresponder a un valor de la enumeración TiposFichero
            TiposFichero tmpValue;
            try
            {
                // Parsing ignores case, so "juegoscuentasxbrl" matches too.
                tmpValue = (TiposFichero)Enum.Parse(typeof(TiposFichero), value, true);
            }
            catch
            {
                // Any parse failure, including a null value, is rethrown as a plain Exception
                // naming the value.
                throw new Exception(string.Format("El valor {0} no corresponde a ningún tipo de fichero.", value));
            }

            return _ccxbrl.Ficheros.Contains(tmpValue);
        }

        /// <summary>
        /// Devuelve la cantidad de ficheros del Grupo Otros.
        /// </summary>
        /// <returns>Devuelve la cantidad de ficheros del Grupo Otros.</returns>
        public int CountFicherosOtros()
        {
            return _ccxbrl.Ficheros.OtrosFicheros.Count;
        }

        #endregion

    }
}
