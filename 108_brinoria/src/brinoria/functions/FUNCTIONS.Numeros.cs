using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace brinoria.functions
{
    /// <summary>
    /// Funciones numéricas: redondeos, cálculos de importes y valores nulos.
    /// </summary>
    public static partial class FUNCTIONS
    {
        /// <summary>
        /// Redondea al número de decimales indicado; los medios se alejan de cero (2,345 da 2,35).
        /// </summary>
        public static decimal _Round(decimal tnValor, int tnDecimales)
        {
            return Math.Round(tnValor, Math.Max(0, Math.Min(28, tnDecimales)), MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Redondeo de un double, como <see cref="_Round(decimal, int)"/>.
        /// </summary>
        public static double _Round(double tnValor, int tnDecimales)
        {
            return Math.Round(tnValor, Math.Max(0, Math.Min(15, tnDecimales)), MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Redondea al número de decimales de una máscara de formato ("#,##0.00" redondea a 2).
        /// Sin máscara no redondea: el llamador redondea después con la suya (docscompra.32).
        /// </summary>
        public static decimal redondeo(decimal tnValor, string tcMascara)
        {
            if (string.IsNullOrEmpty(tcMascara))
                return tnValor;
            return _Round(tnValor, _DecimalesMascara(tcMascara));
        }

        /// <summary>
        /// Decimales de una máscara: los caracteres 0 o # que siguen al separador decimal.
        /// </summary>
        private static int _DecimalesMascara(string tcMascara)
        {
            if (string.IsNullOrWhiteSpace(tcMascara))
                return 0;
            int lnPunto = tcMascara.LastIndexOf('.');
            if (lnPunto < 0)
                return 0;
            return tcMascara.Substring(lnPunto + 1).Count(c => c == '0' || c == '#' || c == '9');
        }

        /// <summary>
        /// Base imponible de un importe con el impuesto incluido (121 al 21 % da 100).
        /// </summary>
        public static decimal _Calcular_Base(decimal tnImporte, decimal tnPorcentaje)
        {
            if (tnPorcentaje == -100)
                return 0;
            return tnImporte * 100 / (100 + tnPorcentaje);
        }

        /// <summary>
        /// Importe del porcentaje sobre una cantidad, redondeado según la máscara dada.
        /// </summary>
        public static decimal _Calcular_Importe_TPC(decimal tnImporte, decimal tnPorcentaje, string tcMascara)
        {
            return redondeo(tnImporte * tnPorcentaje / 100, tcMascara);
        }

        /// <summary>
        /// Porcentaje de beneficio sobre la venta: beneficio / venta * 100, con 2 decimales (sus
        /// llamadores pasan la venta y el beneficio). Sin venta devuelve 0.
        /// </summary>
        public static decimal _TPCBeneficioVenta(decimal tnVenta, decimal tnBeneficio)
        {
            if (tnVenta == 0)
                return 0;
            return _Round(tnBeneficio / tnVenta * 100, 2);
        }

        /// <summary>
        /// Devuelve el valor o, si es null o DBNull, el valor por defecto.
        /// </summary>
        public static object _NVL(object toValor, object toDefecto = null)
        {
            return toValor == null || toValor == DBNull.Value ? toDefecto : toValor;
        }

        /// <summary>
        /// Devuelve el valor o, si es null, el valor por defecto; con un valor por defecto null, una
        /// cadena nula pasa a "" y un tipo de valor a su valor por defecto.
        /// </summary>
        public static T _NoNullValue<T>(T toValor, object toDefecto)
        {
            if (toValor != null)
                return toValor;
            if (toDefecto != null)
                return (T)toDefecto;
            if (typeof(T) == typeof(string))
                return (T)(object)"";
            return default(T);
        }

        /// <summary>
        /// Un valor leído de la base de datos listo para convertir al tipo dado: null o DBNull pasa
        /// al valor vacío del tipo (0, "", false, fecha mínima).
        /// </summary>
        public static object _NoDBNullValue(object toValor, Type toTipo)
        {
            if (toValor != null && toValor != DBNull.Value)
                return toValor;
            if (toTipo == null || toTipo == typeof(object))
                return null;
            Type loTipo = Nullable.GetUnderlyingType(toTipo) ?? toTipo;
            if (loTipo == typeof(string))
                return "";
            if (loTipo == typeof(DateTime))
                return DateTime.MinValue;
            return loTipo.IsValueType ? Activator.CreateInstance(loTipo) : null;
        }

        /// <summary>
        /// Fecha de un valor de la base de datos; null, DBNull, vacío o una fecha vacía (anterior a
        /// 1901) dan null.
        /// </summary>
        public static DateTime? _ObtenerFechaNula(object toValor)
        {
            if (toValor == null || toValor == DBNull.Value || string.IsNullOrWhiteSpace(Convert.ToString(toValor)))
                return null;
            DateTime ldFecha;
            if (toValor is DateTime)
                ldFecha = (DateTime)toValor;
            else if (!DateTime.TryParse(Convert.ToString(toValor), out ldFecha))
                return null;
            return ldFecha.Year <= 1900 ? null : ldFecha;
        }

        /// <summary>
        /// Pone a DBNull las columnas indicadas que valen exactamente cero, para que se muestren en
        /// blanco. Las columnas que no existen se ignoran.
        /// </summary>
        public static void VaciarSiCero(DataTable tdtDatos, params string[] taColumnas)
        {
            if (tdtDatos == null || taColumnas == null)
                return;
            foreach (DataRow loRow in tdtDatos.Rows)
            {
                foreach (string lcColumna in taColumnas)
                {
                    if (!tdtDatos.Columns.Contains(lcColumna) || loRow[lcColumna] == DBNull.Value)
                        continue;
                    decimal lnValor;
                    if (decimal.TryParse(Convert.ToString(loRow[lcColumna]), out lnValor) && lnValor == 0)
                        loRow[lcColumna] = DBNull.Value;
                }
            }
        }

        /// <summary>
        /// Comprueba que un texto es un número que cabe en la máscara (enteros y decimales). Deja el
        /// motivo en tcError. Con tlPermitirVacio un texto vacío es válido.
        /// </summary>
        public static bool _ValidateNumber(string tcValor, brinoria.ewbase.ewMascara toMascara, ref string tcError, bool tlPermitirVacio = false)
        {
            tcError = "";
            if (string.IsNullOrWhiteSpace(tcValor))
            {
                if (!tlPermitirVacio)
                    tcError = "Debe introducir un valor numérico.";
                return tlPermitirVacio;
            }

            decimal lnValor;
            if (!decimal.TryParse(tcValor.Trim(), NumberStyles.Number, CultureInfo.CurrentCulture, out lnValor))
            {
                tcError = "El valor '" + tcValor.Trim() + "' no es un número válido.";
                return false;
            }

            string lcMascara = toMascara == null ? "" : Convert.ToString(toMascara._Mascara_Net);
            if (!string.IsNullOrWhiteSpace(lcMascara))
            {
                int lnDecimales = _DecimalesMascara(lcMascara);
                string lcParteEntera = lnDecimales > 0 ? lcMascara.Substring(0, lcMascara.LastIndexOf('.')) : lcMascara;
                int lnEnteros = lcParteEntera.Count(c => c == '0' || c == '#' || c == '9');
                decimal lnAbs = Math.Abs(lnValor);
                if (lnEnteros > 0 && Math.Truncate(lnAbs).ToString(CultureInfo.InvariantCulture).Length > lnEnteros)
                {
                    tcError = "El valor supera el máximo de " + lnEnteros + " dígitos enteros.";
                    return false;
                }
                if (_Round(lnValor, lnDecimales) != lnValor)
                {
                    tcError = "El valor no puede tener más de " + lnDecimales + " decimales.";
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Calcula una expresión aritmética (+ - * / y paréntesis). Devuelve el resultado en tcSalida
        /// con el formato de números de la cultura del programa, como lo leen sus llamadores, o el
        /// error en tcError.
        /// </summary>
        public static bool ComputeMathString(string tcExpresion, out string tcSalida, out string tcError)
        {
            tcSalida = "";
            tcError = "";
            try
            {
                string lcExpresion = (tcExpresion ?? "").Replace(",", ".").Trim();
                if (lcExpresion.Length == 0 || !Regex.IsMatch(lcExpresion, @"^[0-9\.\+\-\*/\(\)\s]+$"))
                {
                    tcError = "La expresión no es una operación aritmética válida.";
                    return false;
                }
                object loResultado = new DataTable().Compute(lcExpresion, "");
                tcSalida = Convert.ToDecimal(loResultado).ToString(CultureInfo.CurrentCulture);
                return true;
            }
            catch (Exception ex)
            {
                tcError = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Evalúa una expresión: aritmética, lógica o de texto con la sintaxis de expresiones de
        /// DataTable o, si no la admite, como expresión de C# (p.ej. EW_GLOBAL._Bool("wl_x") de las
        /// condiciones del menú), compilada con las librerías de toReferencias y la aplicación, y
        /// los espacios de nombres de toUsings (brinoria.global y brinoria.functions si no se dan).
        /// Con tlMostrarError un error se muestra al usuario; si no, devuelve null.
        /// </summary>
        public static object _Eval(string tcExpresion, List<string> toReferencias = null, List<string> toUsings = null, bool tlMostrarError = false)
        {
            string lcExpresion = tcExpresion ?? "";
            try
            {
                return new DataTable().Compute(lcExpresion, "");
            }
            catch (Exception)
            {
            }
            try
            {
                System.CodeDom.Compiler.CompilerParameters loParametros = new System.CodeDom.Compiler.CompilerParameters { GenerateInMemory = true };
                loParametros.ReferencedAssemblies.AddRange(new[] { "System.dll", typeof(FUNCTIONS).Assembly.Location }.Concat((toReferencias ?? new List<string>()).Select(r => _RutaLibreria(r).Length > 0 ? _RutaLibreria(r) : r)).Distinct().ToArray());
                string lcCodigo = string.Concat((toUsings ?? new List<string> { "brinoria.global", "brinoria.functions" }).Select(u => "using " + u + ";\n")) +
                                  "public static class EvalExpresion { public static object Eval() { return " + lcExpresion + "; } }";
                System.CodeDom.Compiler.CompilerResults loCompilado = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(loParametros, lcCodigo);
                if (loCompilado.Errors.HasErrors)
                    throw new Exception(loCompilado.Errors.Cast<System.CodeDom.Compiler.CompilerError>().First(e => !e.IsWarning).ErrorText);
                return loCompilado.CompiledAssembly.GetType("EvalExpresion").GetMethod("Eval").Invoke(null, null);
            }
            catch (Exception ex)
            {
                if (tlMostrarError)
                    _MessageBox("No se ha podido evaluar la expresión '" + lcExpresion + "'." + Environment.NewLine + ex.Message, "Expresión", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return null;
            }
        }

        /// <summary>
        /// Número comparable de una versión "a.b.c.d" (cada parte ocupa 5 cifras), para ordenar.
        /// </summary>
        public static long _ConvertVersionToNumber(string tcVersion)
        {
            if (string.IsNullOrWhiteSpace(tcVersion))
                return 0;
            long lnNumero = 0;
            string[] laPartes = tcVersion.Trim().Split('.');
            for (int i = 0; i < 4; i++)
            {
                long lnParte = 0;
                if (i < laPartes.Length)
                    long.TryParse(new string(laPartes[i].Where(char.IsDigit).ToArray()), out lnParte);
                lnNumero = lnNumero * 100000 + Math.Min(lnParte, 99999);
            }
            return lnNumero;
        }
    }
}
