using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Sage.Expressions;
using Sage.Reporting.Engine;
using Sage.Reporting.Engine.Integration;
using Sage.Reporting.Model;

namespace brinoria.reports
{
    /// <summary>
    /// One instance per report, so the running total and page counter belong to that report and are
    /// not shared between reports.
    /// </summary>
    [FunctionLibrary(FunctionLibraryOptions.MultipleInstance)]
    public class Funciones
    {
        private decimal _lnAcumalado;
        private Report _oReport;
        private int _nPageCount;

        /// <summary>
        /// Fetched lazily on first use and then cached, so every later call sees the same report
        /// object.
        /// </summary>
        private Report _Report
        {
            get
            {
                if (_oReport == null)
                {
                    _oReport = Utils._GetReportFunctions();
                }
                return _oReport;
            }
        }


        #region General
        /// <summary>
        /// Función de acumulador
        /// </summary>
        /// <param name="toValue">valor a añadir</param>
        /// <returns>devuelve el valor añadido</returns>
        public decimal Acumula(object toValue)
        {
            decimal lnValor;
            try
            {
                String strValor = Convert.ToString(toValue);
                // Parsing follows the current culture, so whether a dot or a comma counts as the
                // decimal point depends on the machine's regional settings.
                if (decimal.TryParse(strValor, out lnValor))
                {
                    _lnAcumalado += lnValor;
                }
                else if (Regex.Matches(strValor, ".").Count > 1)
                {
                    strValor = string.Format("{0}{1}", strValor.Substring(0, strValor.LastIndexOf(".")).Replace(".", ""), strValor.Substring(strValor.LastIndexOf(".")));
                    // The value recovered here is also added to the running total.
                    if (decimal.TryParse(strValor, out lnValor))
                    {
                        _lnAcumalado += lnValor;
                    }
                }
            }
            catch (Exception)
            {

                // Any failure, such as a null input converted to an empty string, returns zero and
                // leaves the running total as it was.
                lnValor = decimal.Zero;
            }


            // Returns the parsed value, not the running total; use Acumulado to read the total.
            return lnValor;
        }
        /// <summary>
        /// Función para mostrar el acumulado
        /// </summary>
        /// <returns>devuelve el acumulado</returns>
        public decimal Acumulado()
        {
            return _lnAcumalado;
        }

        /// <summary>
        /// Función que tratala importe en letras
        /// </summary>
        /// <param name="tcCadena">cadena</param>
        /// <param name="tnLong">longitud máxima</param>
        /// <param name="tlPrimera">si es la primera línea o no</param>
        /// <returns>devuelve la cadena con el tamaño correcto</returns>
        public string TrataImporteLetras(string tcCadena, int tnLong, bool tlPrimera, string tcRelleno)
        {
            // The first line pads a short text with one space and then the fill character up to
            // tnLong. The second line takes whatever lies past tnLong, so text over 2*tnLong
            // characters is not cut on the second line.
            if (tlPrimera)
            {
                if (tcCadena.Length <= tnLong)
                {
                    // Example: "CIEN", tnLong 8 and fill "*" give "CIEN ***". tcRelleno must hold
                    // at least one character, or Convert.ToChar throws.
                    return string.Format("{0} ", tcCadena).PadRight(tnLong, Convert.ToChar(tcRelleno));
                }
                else
                {
                    return tcCadena.Substring(0, tnLong);
                }
            }
            else
            {
                // Example: a 12-character text with tnLong 8 gives its last 4 characters padded to
                // 8. When the text fits on the first line, the second line is all fill characters.
                return (tcCadena.Length > tnLong ? tcCadena.Substring(tnLong) : "").PadRight(tnLong, Convert.ToChar(tcRelleno));
            }
        }



        /// <summary>
        /// Devuelve el nombre del código asignado
        /// </summary>
        /// <param name="tcCodigo">Código</param>
        /// <returns>devuelve el nombre del código</returns>
        public string CANombre(string tcCodigo)
        {
            string lcValor;

            // The key is the prefix joined directly to the code, so code "01" looks up
            // "wc_CANombre01". A missing filter gives an empty string.
            if (!_GetFiltroValue(String.Format("wc_CANombre{0}", tcCodigo), out lcValor))
            {
                return "";
            }

            return lcValor;
        }

        /// <summary>
        /// Devuelve el valor del código
        /// </summary>
        /// <param name="tcCodigo">código</param>
        /// <returns>devuelve el valor del código</returns>
        public string CAValor(string tcCodigo)
        {
            string lcValor;

            if (!_GetFiltroValue(String.Format("wc_CAValor{0}", tcCodigo), out lcValor))
            {
                return "";
            }

            return lcValor;
        }

        /// <summary>
        /// Devuelve una cadena con la primera letra en mayuscula
        /// </summary>
        /// <param name="tcCadena">cadena</param>
        /// <returns>devuelve una cadena con la primera letra en Mayúscula</returns>
        public string Capitalize(string tcCadena)
        {
            // Every character after the first is lowercased, so "JUAN PEREZ" becomes "Juan perez".
            // A null input throws.
            if (tcCadena.Length > 1)
            {
                return string.Format("{0}{1}", tcCadena.Substring(0, 1).ToUpper(), tcCadena.Substring(1).ToLower());
            }
            else
            {
                return tcCadena.ToUpper();
            }
        }

        /// <summary>
        /// Devuelve el día de la fecha pasada como parámeto.
        /// </summary>
        /// <param name="toDate">fecha</param>
        /// <returns>Devuelve el día de la fecha pasada como parámeto.</returns>
        public string CDay(Object toDate)
        {
            // The five-letter "ddddd" pattern gives the full day-of-week name in the current
            // culture, capitalized.
            return ToCDateTime(toDate, "ddddd", true);
        }

        /// <summary>
        /// Función que devuelve los días en letras..
        /// </summary>
        /// <param name="toDate">fecha.</param>
        /// <param name="tlCapitalize">si se capitaliza o no.</param>
        /// <returns>devuelve los días en letras.</returns>
        public string CDayLetters(Object toDate, bool tlCapitalize)
        {
            // "dd" yields the two-digit day, such as "07", which DayToLetters parses back to 7.
            return DayToLetters(ToCDateTime(toDate, "dd", true), tlCapitalize);
        }

        public string CMonth(Object toDate)
        {
            return ToCDateTime(toDate, "MMMM", true);
        }

        public string Concat(string tcCadena1, string tcCadena2)
        {
            string lcCadena = String.Empty;
            // Empty or null parts are left out, so the " - " separator only appears when both
            // parts have text.
            if (!String.IsNullOrEmpty(tcCadena1) && !String.IsNullOrEmpty(tcCadena2))
            {
                lcCadena = String.Format("{0} - {1}", tcCadena1.Trim(), tcCadena2.Trim());
            }
            else if (!String.IsNullOrEmpty(tcCadena1))
            {
                lcCadena = tcCadena1.Trim();
            }
            else if (!String.IsNullOrEmpty(tcCadena2))
            {
                lcCadena = tcCadena2.Trim();
            }
            return lcCadena;
        }

        public string ConcatNewLine(string tcCadena)
        {
            return String.Format("{0}{1}", tcCadena.Trim(), Environment.NewLine);
        }

        /// <summary>
        /// Función para crear el código CMC7 de un pagaré.
        /// </summary>
        public string CrearCodigoPagareCMC7(string tcPagare, string tcCuentaBancaria, string tcImporte, string tcPosicion1, string tcPosicion2, string tcPosicion3, string tcPosicion4, string tcPosicion5)
        {
            string lcCadena = "";
            try
            {
                string lcCodigoEntidad, lcOficina, lcCuenta;

                tcPagare = tcPagare.Trim();
                // The note number is fixed at 7 characters: longer numbers keep their last 7
                // digits, shorter ones are left-padded with zeros.
                tcPagare = tcPagare.Trim().Length > 7 ? tcPagare.Substring(tcPagare.Length - 7) : tcPagare.PadLeft(7, '0');

                // An account of 19 characters or fewer yields an empty string. The two characters
                // at positions 8 and 9 are skipped, and the account is taken from position 10.
                if (tcCuentaBancaria.Length > 19)
                {
                    lcCodigoEntidad = tcCuentaBancaria.Substring(0, 4);
                    lcOficina = tcCuentaBancaria.Substring(4, 4);
                    lcCuenta = tcCuentaBancaria.Substring(10, 10);
                    // The amount is left-padded with spaces, not zeros, to 11 characters.
                    tcImporte = tcImporte.PadLeft(11);

                    // Every custom position pattern is formatted with the same argument as the
                    // default pattern it replaces. Position 1 takes both the note number and the
                    // bank code.
                    if (String.IsNullOrEmpty(tcPosicion1))
                    {
                        tcPosicion1 = "C{0}E{1}D";
                    }
                    tcPosicion1 = String.Format(tcPosicion1, tcPagare, lcCodigoEntidad);


                    if (String.IsNullOrEmpty(tcPosicion2))
                    {
                        tcPosicion2 = "{0}E";
                    }
                    tcPosicion2 = String.Format(tcPosicion2, lcOficina);

                    if (String.IsNullOrEmpty(tcPosicion3))
                    {
                        tcPosicion3 = "{0}B";
                    }
                    tcPosicion3 = String.Format(tcPosicion3, lcCuenta);

                    if (String.IsNullOrEmpty(tcPosicion4))
                    {
                        tcPosicion4 = "{0}A";
                    }
                    tcPosicion4 = String.Format(tcPosicion4, lcCodigoEntidad);

                    if (String.IsNullOrEmpty(tcPosicion5))
                    {
                        tcPosicion5 = "{0}C";
                    }
                    tcPosicion5 = String.Format(tcPosicion5, tcImporte);

                    // The result always ends with a trailing space after position 5.
                    lcCadena = String.Format("{0} {1} {2} {3} {4} ", tcPosicion1, tcPosicion2, tcPosicion3, tcPosicion4, tcPosicion5);
                }
            }
            catch
            {

            }

            return lcCadena;
        }

        /// <summary>
        /// Función para ejecutar un método de las librerías
        /// </summary>
        /// <param name="tcNombreClase">Nombre de la clase donde está el método</param>
        /// <param name="tcMetodo">método</param>
        /// <param name="tcNombreDll">ejecutable que contiene el método</param>
        /// <returns>devuelve el resultado del método</returns>
        private string EjecutarMetodo(string tcNombreDll, string tcNombreClase, string tcMetodo, object[] taParam)
        {
            string lcDll = "";
            lcDll = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, tcNombreDll);
            if (File.Exists(lcDll))
            {
                try
                {
                    System.Reflection.Assembly oAssembly = System.Reflection.Assembly.LoadFile(lcDll);
                    if (oAssembly != null)
                    {
                        Type oType = oAssembly.GetType(tcNombreClase);
                        if (oType != null)
                        {
                            object oValue = null;
                            // If the method does not exist, GetMethod returns null and the next
                            // line throws. The catch shows that error in a message box.
                            System.Reflection.MethodInfo oMethodInfo = oType.GetMethod(tcMetodo);

                            // A method with no parameters is called with the Type as its target.
                            // Passing a target is only valid for a static method, since an
                            // instance target must be an object of that class.
                            if (oMethodInfo.GetParameters().Length == 0)
                                oValue = oMethodInfo.Invoke(oType, null);
                            else
                                oValue = oMethodInfo.Invoke(null, taParam);

                            if (oValue != null)
                            {
                                return oValue.ToString();
                            }
                        }
                    }
                }
                catch (Exception eMsg)
                {
                    // Failures show a modal message box and return an empty string, so a failing
                    // call can block report generation until the user closes it.
                    MessageBox.Show(eMsg.Message, "Función EjecutarMetodo");
                }
            }

            return "";
        }

        /// <summary>
        /// Devuelve la URL de la empresa en facebook.
        /// </summary>
        /// <returns>devuelve la URL de la empresa en facebook.</returns>
        public string EmpresaFacebook()
        {
            string lcNombre;
            if (!_GetFiltroValue("wc_EmpresaFacebook", out lcNombre))
            {
                // Without the filter, the value is looked up in the SOCIAL365 table; type 1 is
                // used for Facebook.
                return EmpresaSocial365(1);
            }
            return lcNombre;
        }

        /// <summary>
        /// Busca el filtro
        /// </summary>
        /// <param name="tcKey">key a buscar</param>
        /// <param name="tcValue">valor del filtro</param>
        /// <returns>devuelve un boolean</returns>
        private bool _GetFiltroValue(string tcKey, out string tcValue)
        {
            // Only the first filter with the key counts. GetVariableReport returns the last one
            // instead.
            FilterReportBase oFilter = _Report._Filtros.Find(f => f._Key == tcKey);
            tcValue = oFilter != null ? oFilter._Value : string.Empty;

            return oFilter != null;
        }

        /// <summary>
        /// Función para obtener la URL de una red social de la empresa
        /// </summary>
        /// <param name="tnTipo">Tipo de red social</param>
        /// <returns>Devuelve la URL solicitada en formato string</returns>
        private string EmpresaSocial365(int tnTipo)
        {
            // The condition ends with "EMPRESA", so Valor is expected to append the comparison
            // with the key value passed as tcClave.
            string lcCondicion = "TIPO=" + tnTipo.ToString().Trim() + " AND EMPRESA";
            string lcNombre = Convert.ToString(GetVariable("wc_empresa"));

            lcNombre = Valor("SOCIAL365", lcCondicion, lcNombre, "URL", "COMUNES");

            return lcNombre;
        }

        /// <summary>
        /// Devuelve la URL de la empresa en Twitter.
        /// </summary>
        /// <returns>devuelve la URL de la empresa en Twitter.</returns>
        public string EmpresaTwitter()
        {
            string lcNombre;
            // The key is spelled "wc_EmpresaTwiter" and must match the filter exactly as written.
            if (!_GetFiltroValue("wc_EmpresaTwiter", out lcNombre))
            {
                return EmpresaSocial365(2);
            }
            return lcNombre;
        }

        /// <summary>
        /// Función para ejecutar un método de la librería
        /// </summary>
        /// <param name="tcNombreClase">Nombre de la clase donde está el método</param>
        /// <param name="tcMetodo">método</param>
        /// <param name="tcNombreDll">ejecutable que contiene el método</param>
        /// <returns>devuelve el resultado del método</returns>
        public string Exec(string tcNombreDll, string tcNombreClase, string tcMetodo, string tcParametros)
        {
            string lcDll = "";
            // Always loads sage.50.exe and forwards the call to its _EjecutarMetodo. tcNombreDll
            // is only passed through as an argument.
            lcDll = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sage.50.exe");
            if (File.Exists(lcDll))
            {
                try
                {
                    System.Reflection.Assembly oAssembly = System.Reflection.Assembly.LoadFile(lcDll);
                    if (oAssembly != null)
                    {
                        Type oType = oAssembly.GetType("brinoria.functions.FUNCTIONS");
                        if (oType != null)
                        {
                            object oValue = null;

                            oValue = oType.GetMethod("_EjecutarMetodo", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string) }).Invoke(oType, new object[] { tcNombreDll, tcNombreClase, tcMetodo, tcParametros });
                            if (oValue != null)
                            {
                                return oValue.ToString();
                            }
                        }
                    }
                }
                catch (Exception eMsg)
                {
                    // The message box title is "Función Valor" even though this is Exec.
                    MessageBox.Show(eMsg.Message, "Función Valor");
                }
            }
            return "";
        }

        /// <summary>
        /// Comprueba si existe o no el campo en el DataTable
        /// </summary>
        /// <param name="tcCampo">campo.</param>
        /// <returns>devuelve un boolean</returns>
        public bool Existe(string tcCampo)
        {
            // The new table is thrown away at once; the result depends only on the report data.
            DataTable lcTabla = new DataTable();
            lcTabla = _Report._ReportData;
            return lcTabla != null && lcTabla.Columns.Contains(tcCampo);
        }

        /// <summary>
        /// devuelve todas las variables usadas
        /// </summary>
        /// <returns>devuelve una cadena vacía</returns>
        public string GetAllVariable()
        {
            string lcDll = "";
            lcDll = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sage.50.exe");
            if (File.Exists(lcDll))
            {
                try
                {
                    System.Reflection.Assembly oAssembly = System.Reflection.Assembly.LoadFile(lcDll);
                    // Only runs when the form named "FormHandler" is open, and only loads the
                    // variables once, while the form has no info yet. Always returns an empty
                    // string.
                    if (oAssembly != null && Application.OpenForms["FormHandler"] != null)
                    {
                        FormHandler oForm = (FormHandler)Application.OpenForms["FormHandler"];

                        if (!oForm._HasInfo)
                        {
                            Type oType = oAssembly.GetType("brinoria.global.EW_GLOBAL");
                            if (oType != null)
                            {
                                object oValue = null;

                                oValue = oType.GetMethod("_GetAllVariable").Invoke(oType, new object[0]);
                                if (Application.OpenForms["FormHandler"] != null && oValue != null && oValue is DataTable)
                                {
                                    oForm._LoadInfo((DataTable)oValue);
                                }
                            }
                        }
                    }
                }
                catch (Exception eMsg)
                {
                    MessageBox.Show(eMsg.Message, "Función GetVariable");
                }
            }
            return "";
        }

        /// <summary>
        /// Función que devuelve el número total de páginas.
        /// </summary>
        /// <returns>devuelve el número total de páginas.</returns>
        public int GetCountPage()
        {
            return _nPageCount;
        }

        /// <summary>
        /// Devuelve el valor de la variable
        /// </summary>
        /// <param name="tcNombreVar">variable</param>
        /// <returns>devuelve el valor de la variable</returns>
        public object GetVariable(string tcNombreVar)
        {
            string lcDll = "";
            lcDll = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sage.50.exe");
            if (File.Exists(lcDll))
            {
                try
                {
                    System.Reflection.Assembly oAssembly = System.Reflection.Assembly.LoadFile(lcDll);
                    if (oAssembly != null)
                    {
                        Type oType = oAssembly.GetType("brinoria.global.EW_GLOBAL");
                        if (oType != null)
                        {
                            object oValue = null;

                            oValue = oType.GetMethod("_GetVariable", new Type[] { typeof(string) }).Invoke(oType, new object[] { tcNombreVar });
                            if (oValue != null)
                            {
                                // The value comes back as text, even though the declared return
                                // type is object.
                                return oValue.ToString();
                            }
                        }
                    }
                }
                catch (Exception eMsg)
                {
                    MessageBox.Show(eMsg.Message, "Función GetVariable");
                }
            }

            return "";
        }

        /// <summary>
        /// Busca la variable en el informe
        /// </summary>
        /// <param name="tcNombreVariable">Variable</param>
        /// <returns>Devuelve el valor de la variable</returns>
        public string GetVariableReport(string tcNombreVariable)
        {
            string lcValor = "";
            // Goes through every filter without stopping, so with duplicate keys the last match
            // wins.
            foreach (FilterReport oFilterReport in _Report._Filtros)
            {

                if (oFilterReport._Key == tcNombreVariable)
                {
                    lcValor = oFilterReport._Value;
                }
            }
            return lcValor;
        }

        /// <summary>
        /// Comprueba si un objeto es Nulo.
        /// </summary>
        /// <param name="toObject">Objeto</param>
        /// <returns>Boleano</returns>
        public bool IsNull(Object toObject)
        {
            return toObject == null;
        }


        public long Mod(object tnNum, int tnMod)
        {
            long lnMod = 0;
            // A non-integer input returns 0. A tnMod of zero throws DivideByZeroException. A
            // negative input gives a negative remainder.
            if (!long.TryParse(Convert.ToString(tnNum), out lnMod))
            {
                return 0;
            }

            return lnMod % tnMod;
        }

        /// <summary>
        /// Comprueba si es la última página o no.
        /// </summary>
        /// <param name="tnLine"></param>
        /// <returns></returns>
        public bool LastPage(int tnLine)
        {
            // True only when tnLine equals the row count of the report data, so it expects a
            // 1-based line number.
            return (_Report._ReportData.Rows.Count == tnLine);
        }

        /// <summary>
        /// Este método devuelve los primeros caracteres de un string
        /// </summary>
        /// <param name="tcCadena">string a partir del cuál se obtendrán los caracteres, según la longitud pasada como parámetro por la izquierda</param>
        /// <param name="tnLong">longitud</param>
        /// <returns>Devuelve los primeros caracteres del string</returns>
        public string Left(string tcCadena, short tnLong)
        {
            // A null input throws. A negative tnLong returns the input unchanged.
            if (tcCadena.Length > tnLong)
            {
                return tcCadena.Substring(0, tnLong);
            }
            else
            {
                return tcCadena;
            }
        }

        /// <summary>
        /// Función que rellena por la izquierda con el caracter pasado como parámetro
        /// </summary>
        /// <param name="tcCadena">string a rellenar si no ocupa el tamaño suficiente</param>
        /// <param name="tnLong">longitud final del string</param>
        /// <param name="tcChar">caracter a utilizar para rellenar</param>
        /// <returns>Devuelve el string indicado con el tamaño pasado como parámetro</returns>
        public string PadLeft(string tcCadena, short tnLong, string tcChar)
        {
            return tcCadena.PadLeft(tnLong, _GetChar(tcChar));
        }

        /// <summary>
        /// Función que devuelve el número total de páginas + 1.
        /// </summary>
        /// <returns>devuelve el número total de páginas.</returns>
        public int PageCount()
        {
            // Each call increments the counter, so the template must call this once per page.
            // GetCountPage reads the total without changing it.
            _nPageCount++;
            return GetCountPage();
        }

        /// <summary>
        /// Función que rellena por la derecha con el caracter pasado como parámetro
        /// </summary>
        /// <param name="tcCadena">string a rellenar si no ocupa el tamaño suficiente</param>
        /// <param name="tnLong">longitud final del string</param>
        /// <param name="tcChar">caracter a utilizar para rellenar</param>
        /// <returns>Devuelve el string indicado con el tamaño pasado como parámetro</returns>
        public string PadRight(string tcCadena, short tnLong, string tcChar)
        {
            return tcCadena.PadRight(tnLong, _GetChar(tcChar));
        }

        /// <summary>
        /// función que devuelve un valor sin ceros.
        /// </summary>
        /// <param name="tnValue">valor</param>
        /// <returns>valor sin ceros</returns>
        public string RemoveZero(decimal tnValue, string tcFormat = "")
        {
            string lcdValue = string.Empty;
            try
            {
                // Zero becomes an empty string, so zero amounts print blank. tcFormat uses
                // composite format syntax, such as "{0:N2}".
                lcdValue = tnValue == decimal.Zero ? string.Empty : string.IsNullOrEmpty(tcFormat) ? Convert.ToString(tnValue) : string.Format(tcFormat, tnValue);
            }
            catch (FormatException)
            {
                lcdValue = tnValue == decimal.Zero ? string.Empty : Convert.ToString(tnValue);
            }
            return lcdValue;
        }

        /// <summary>
        /// Este método recibe una cadena y una longitud y devuelve los caracteres situados a la DERECHA de dicha cadena, teniendo en cuenta que los primeros serán los indicados según la longitud pasada como parámetro.
        /// </summary>
        /// <param name="tcCadena">Cadena a partir de la cuál se ellos caracteres que se devolverán de la DERECHA</param>
        /// <param name="tnLong">Longitud</param>
        /// <returns>Devuelve los caracteres situados a la derecha de la cadena pasada como parámetro, teniendo en cuenta que primero serán los indicados según la longitud.</returns>
        public string Right(string tcCadena, short tnLong)
        {
            if (tcCadena.Length > tnLong)
            {
                return tcCadena.Substring(tcCadena.Length - tnLong);
            }
            else
            {
                return tcCadena;
            }
        }

        /// <summary>
        /// función que devuelve un valor con el formato indicado.
        /// </summary>
        /// <param name="tnValue">valor</param>
        /// <returns>valor formateado</returns>
        public string StringFormat(decimal tnValue, string tcFormat = "")
        {
            string lcdValue = string.Empty;
            try
            {
                lcdValue = string.IsNullOrEmpty(tcFormat) ? Convert.ToString(tnValue) : string.Format(tcFormat, tnValue);
            }
            catch (FormatException)
            {
                // Unlike RemoveZero, a valid format prints zero. Only an invalid format blanks a
                // zero.
                lcdValue = tnValue == decimal.Zero ? string.Empty : Convert.ToString(tnValue);
            }
            return lcdValue;
        }

        /// <summary>
        /// Devuelve un valor Boolean de un string
        /// </summary>
        /// <param name="txValor">Valor a convertir en Boolean</param>
        /// <returns>Devuelve un boleano del string indicado o false si tiene un formato erroneo o el valor es nulo</returns>
        public bool ToBoolean(Object txValor)
        {
            if (txValor == null)
            {
                return false;
            }

            bool lbValor;
            bool.TryParse(txValor.ToString(), out lbValor);
            return lbValor;
        }

        private string ToCDateTime(object toDate, string tcFormat, bool tlCapitalize = true)
        {
            string lcCD = "";
            DateTime ltDate = DateTime.MinValue;

            // Any other type, or a string that does not parse, leaves MinValue, which produces an
            // empty string.
            if (toDate is DateTime)
            {
                ltDate = (DateTime)toDate;
            }
            else if (toDate is string)
            {
                DateTime.TryParse(Convert.ToString(toDate), out ltDate);
            }

            if (ltDate > DateTime.MinValue)
            {
                lcCD = ltDate.ToString(tcFormat);

                if (tlCapitalize && lcCD.Length > 0)
                {
                    lcCD = Capitalize(lcCD);
                }
            }

            return lcCD;
        }

        /// <summary>
        /// Devuelve un string al formato de moneda indicado
        /// </summary>
        /// <param name="tnValue">Valor</param>
        /// <param name="tcDivisaActiva">Indica si la divisa está activa</param>
        /// <param name="tcSimboloDivisa">Simbolo de divisa</param>
        /// <param name="tcPosicionSimbolo">Posición del símbolo i-Izquierda D-Derecha</param>
        /// <param name="tcMascaraNet">Máscara de presentación</param>
        /// <returns>Devuelve un string formateado en moneda</returns>
        public string ToCurrency(decimal tnValue, string tcDivisaActiva, string tcSimboloDivisa, string tcPosicionSimbolo, string tcMascaraNet)
        {
            string lcValor = "";

            // Only the exact text "1" counts as active; otherwise the value is formatted with no
            // symbol.
            if (tcDivisaActiva == "1")
            {
                // Any value other than "I" puts the symbol on the right. A null position throws.
                switch (tcPosicionSimbolo.Trim())
                {
                    case "I":
                        lcValor = tcSimboloDivisa + " " + tnValue.ToString(tcMascaraNet);
                        break;

                    case "D":
                        lcValor = tnValue.ToString(tcMascaraNet) + " " + tcSimboloDivisa;
                        break;
                    default:
                        lcValor = tnValue.ToString(tcMascaraNet) + " " + tcSimboloDivisa;
                        break;
                }
            }
            else
            {
                lcValor = tnValue.ToString(tcMascaraNet);
            }

            return lcValor;
        }

        /// <summary>
        /// Devuelve un valor datetime de un string
        /// </summary>
        /// <param name="txValor">Valor a convertir en DateTime</param>
        /// <returns>Devuelve un datetime del string indicado o fecha min de sql server si tiene un formato erroneo o el valor es nulo</returns>
        public DateTime ToDate(Object txValor)
        {
            if (txValor == null)
            {
                return DateTime.MinValue;
            }

            DateTime ltValor;
            // Text that cannot be parsed also gives DateTime.MinValue, through the default of
            // TryParse.
            DateTime.TryParse(txValor.ToString(), out ltValor);
            return ltValor;
        }

        /// <summary>
        /// función que devuelve un valor decimal
        /// </summary>
        /// <param name="txValor">valor</param>
        /// <returns>valor decimal</returns>
        public decimal ToDecimal(Object txValor)
        {
            if (txValor == null)
            {
                // Null gives the smallest decimal, with every bit set and negative. Text that
                // cannot be parsed gives 0 instead, so the two cases can be told apart.
                return new decimal(-1, -1, -1, true, 0);//decimal.MinValue;
            }

            decimal lnValor;
            decimal.TryParse(txValor.ToString(), out lnValor);
            return lnValor;
        }

        /// <summary>
        /// función que devuelve un valor decimal
        /// </summary>
        /// <param name="txValor">valor</param>
        /// <returns>valor decimal</returns>
        public float ToFloat(Object txValor)
        {
            float lnValor = 0;
            if (txValor != null && !string.IsNullOrEmpty(txValor.ToString().Trim()))
            {
                // Invariant culture is tried first, so "1.5" reads as 1.5 on any machine. The
                // current culture is tried only as a fallback.
                if (!float.TryParse(txValor.ToString(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out lnValor))
                {
                    float.TryParse(txValor.ToString(), out lnValor);
                }
            }

            return lnValor;
        }

        /// <summary>
        /// Devuelve un valor tipo integer de un string
        /// </summary>
        /// <param name="txValor">Valor a convertir en Integer</param>
        /// <returns>Devuelve un integer del string indicado o 0 si tiene un formato erroneo o el valor es nulo</returns>
        public int ToInt(Object txValor)
        {
            if (txValor == null)
            {
                return 0;
            }

            int lnValor;
            int.TryParse(txValor.ToString(), out lnValor);
            return lnValor;
        }

        #endregion

        #region QR


        /// <summary>
        /// Función para obtener el QR
        /// </summary>
        /// <param name="tcArticulo">código del artículo</param>
        /// <param name="tnUnidades">cantidad</param>
        /// <returns>Devuelve el código QR</returns>
        public string QR(string tcArticulo, decimal tnUnidades)
        {
            // The long overload needs every argument here, or this call would pick itself and
            // recurse.
            return QR(tcArticulo, tnUnidades, "", "", "", "", 0, 0, "", null, "");
        }

        /// <summary>
        /// Función para obtener el QR
        /// </summary>
        /// <param name="tcArticulo">código del artículo</param>
        /// <param name="tnUnidades">cantidad</param>
        /// <returns>Devuelve el código QR</returns>
        public string QR(string tcArticulo, decimal tnUnidades, string tcDescripcion = "", string tcReferPRO = "", string tcTalla = "", string tcColor = "", decimal tnCajas = decimal.Zero, decimal tnPeso = decimal.Zero, string tcNumLote = "", Nullable<DateTime> ttCaducidad = null, string tcSerie = "")
        {
            object[] laParam = new object[] { tcArticulo, tnUnidades, tcDescripcion, tcReferPRO, tcTalla, tcColor, tnCajas, tnPeso, tcNumLote, ttCaducidad, tcSerie };
            // Arguments are passed in this fixed order, which must match the parameter order of
            // _QR.
            return EjecutarMetodo("sage.50.exe", "brinoria.ewbase.Clases.QR", "_QR", laParam);
        }

        /// <summary>
        /// Función para obtener el QR del artïculo
        /// </summary>
        /// <param name="tcArticulo">código del artículo</param>
        /// <param name="tnUnidades">cantidad</param>
        /// <returns>Devuelve el código QR</returns>
        public string QRArticulo(string tcArticulo, decimal tnUnidades, string tcDescripcion = "", string tcReferPRO = "", string tcTalla = "", string tcColor = "", decimal tnCajas = decimal.Zero, decimal tnPeso = decimal.Zero, string tcNumLote = "", Nullable<DateTime> ttCaducidad = null, string tcSerie = "")
        {
            return QR(tcArticulo, tnUnidades, tcDescripcion, tcReferPRO, tcTalla, tcColor, tnCajas, tnPeso, tcNumLote, ttCaducidad, tcSerie);
        }

        /// <summary>
        /// Función para obtener el QR del email de la empresa
        /// </summary>
        /// <returns>Devuelve el código QR</returns>
        public string QREmpresaEmail()
        {
            return EjecutarMetodo("sage.50.exe", "brinoria.ewbase.Clases.QR", "_QREmpresaEmail", new object[0]);
        }

        /// <summary>
        /// Función para obtener el QR de targeta visita de la empresa
        /// </summary>
        /// <returns>Devuelve el código QR</returns>
        public string QREmpresaTargetaVisita()
        {
            return EjecutarMetodo("sage.50.exe", "brinoria.ewbase.Clases.QR", "_QREmpresaTargetaVisita", new object[0]);
        }

        /// <summary>
        /// Función para obtener el QR del teléfono de la empresa
        /// </summary>
        /// <returns>Devuelve el código QR</returns>
        public string QREmpresaTelefono()
        {
            return EjecutarMetodo("sage.50.exe", "brinoria.ewbase.Clases.QR", "_QREmpresaTelefono", new object[0]);
        }

        /// <summary>
        /// Función para obtener el QR de la URL de la página web de la empresa
        /// </summary>
        /// <returns>Devuelve el código QR</returns>
        public string QREmpresaWeb()
        {
            return EjecutarMetodo("sage.50.exe", "brinoria.ewbase.Clases.QR", "_QREmpresaWeb", new object[0]);
        }
        #endregion

        /// <summary>
        /// Función para obtener un dato de una tabla
        /// </summary>
        /// <param name="tcTabla">Tabla</param>
        /// <param name="tcWhere">Where</param>
        /// <param name="tcClave">Clavela</param>
        /// <param name="tcValor">Campo a devolver</param>
        /// <param name="tcDatabase">Database</param>
        /// <returns>Devuelve el valor del campo correspondiente</returns>
        public string Valor(string tcTabla, string tcWhere, string tcClave, string tcValor, string tcDatabase)
        {
            string lcDll = "";
            lcDll = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "brinoria.db.dll");
            if (File.Exists(lcDll))
            {
                try
                {
                    System.Reflection.Assembly oAssembly = System.Reflection.Assembly.LoadFile(lcDll);
                    if (oAssembly != null)
                    {
                        Type oType = oAssembly.GetType("brinoria.db.DB");
                        if (oType != null)
                        {
                            object oValue = null;
                            oValue = oType.GetMethod("SQLValor", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) })
                                        .Invoke(oType, new object[] { tcTabla, tcWhere, tcClave, tcValor, tcDatabase });

                            if (oValue != null)
                            {
                                return oValue.ToString();
                            }
                        }
                    }
                }
                catch (Exception eMsg)
                {
                    MessageBox.Show(eMsg.Message, "Función Valor");
                }
            }
            return "";
        }


        /// <summary>
        /// Función para obtener el valor de un campo adicional de un artículo
        /// </summary>
        /// <param name="tcCodigoCampo">Código del campo.</param>
        /// <param name="tcCodigoArticulo">Código del artículo.</param>
        /// <param name="tlTitulo">Si es un título o no.</param>
        /// <returns>Devuelve el valor del campo correspondiente</returns>
        public string Valor_Adi_Art(string tcCodigoCampo, string tcCodigoArticulo, bool tlTitulo)
        {
            return Valor_Adi("3", tcCodigoCampo, tcCodigoArticulo, tlTitulo);

        }

        /// <summary>
        /// Función para obtener el valor de un campo adicional de un cliente
        /// </summary>
        /// <param name="tcCodigoCampo">Código del campo.</param>
        /// <param name="tcCodigoCliente">Código del Cliente.</param>
        /// <param name="tlTitulo">Si es un título o no.</param>
        /// <returns>Devuelve el valor del campo correspondiente</returns>
        public string Valor_Adi_Cli(string tcCodigoCampo, string tcCodigoCliente, bool tlTitulo)
        {
            return Valor_Adi("1", tcCodigoCampo, tcCodigoCliente, tlTitulo);
        }


        /// <summary>
        /// Función para obtener el valor de un campo adicional de un documento de compra
        /// </summary>
        /// <param name="tcCodigoCampo">Código del campo.</param>
        /// <param name="tcEmpresa">Código de la Empresa.</param>
        /// <param name="tcNumeroDoc">Número de documento del proveedor.</param>
        /// <param name="tcCodigoProveedor">Código del proveedor.</param>
        /// <param name="tlTitulo">Si es un título o no.</param>
        /// <returns>Devuelve el valor del campo correspondiente</returns>
        public string Valor_Adi_Doc_Compra(string tcCodigoCampo, string tcEmpresa, string tcNumeroDoc, string tcCodigoProveedor, bool tlTitulo)
        {
            string lcTipoCampo = "5";

            // The document-type argument comes from the current report's document type. Purchase
            // documents pass an empty letter.
            return EjecutarMetodo("sage.50.exe", "brinoria.ewbase.ListCamposAdicionales", "_ValorAdiDoc", new object[] { lcTipoCampo, _Report._TipoDocumento._GetTipoCamposAdi(), tcCodigoCampo.Trim(), tcEmpresa.Trim(), tcNumeroDoc, "", tcCodigoProveedor.Trim(), tlTitulo });
        }

        /// <summary>
        /// Función para obtener el valor de un campo adicional de un documento de venta
        /// </summary>
        /// <param name="tcCodigoCampo">Código del campo.</param>
        /// <param name="tcEmpresa">Código de la Empresa.</param>
        /// <param name="tcNumeroDoc">Número de documento del cliente.</param>
        /// <param name="tcLetra">Letra del documento</param>
        /// <param name="tcCodigoCliente">Código del cliente.</param>
        /// <param name="tlTitulo">Si es un título o no.</param>
        /// <returns>Devuelve el valor del campo correspondiente</returns>
        public string Valor_Adi_Doc_Venta(string tcCodigoCampo, string tcEmpresa, string tcNumeroDoc, string tcLetra, string tcCodigoCliente, bool tlTitulo)
        {
            string lcTipoCampo = "4";
            return EjecutarMetodo("sage.50.exe", "brinoria.ewbase.ListCamposAdicionales", "_ValorAdiDoc", new object[] { lcTipoCampo, _Report._TipoDocumento._GetTipoCamposAdi(), tcCodigoCampo.Trim(), tcEmpresa.Trim(), tcNumeroDoc, tcLetra.Trim(), tcCodigoCliente.Trim(), tlTitulo });
        }

        /// <summary>
        /// Función para obtener el valor de un campo adicional de un proveedor
        /// </summary>
        /// <param name="tcCodigoCampo">Código del campo.</param>
        /// <param name="tcCodigoProveedor">Código del Proveedor.</param>
        /// <param name="tlTitulo">Si es un título o no.</param>
        /// <returns>Devuelve el valor del campo correspondiente</returns>
        public string Valor_Adi_Pro(string tcCodigoCampo, string tcCodigoProveedor, bool tlTitulo)
        {
            return Valor_Adi("2", tcCodigoCampo, tcCodigoProveedor, tlTitulo);
        }

        /// <summary>
        /// Función para obtener el valor de un campo adicional
        /// </summary>
        /// <param name="tnTipo">Tipo de campo- Artículo=3, Cliente=1, Proveedor=2, Doc.Venta=4. Doc.Compra=5</param>
        /// <param name="tcCodigoCampo">Código del campo.</param>
        /// <param name="tcCodigo">Código del artículo, cliente o proveedor.</param>
        /// <param name="tlTitulo">Si es un título o no.</param>
        /// <returns>Devuelve el valor del campo correspondiente</returns>
        private string Valor_Adi(string tnTipo, string tcCodigoCampo, string tcCodigo, bool tlTitulo)
        {
            return EjecutarMetodo("sage.50.exe", "brinoria.ewbase.ListCamposAdicionales", "_ValorAdi", new object[] { tnTipo.Trim(), tcCodigoCampo.Trim(), tcCodigo.Trim(), tlTitulo });
        }

        /// <summary>
        /// Función para obtener un valor en base a un where.
        /// </summary>
        /// <param name="tcTabla">Tabla.</param>
        /// <param name="tcWhere">Where.</param>
        /// <param name="tcCampo">Campo a devolver.</param>
        /// <param name="tcDatabase">Base de datos.</param>
        /// <returns></returns>
        public string ValorSQL(string tcTabla, string tcWhere, string tcCampo, string tcDatabase)
        {
            string lcDll = "";
            lcDll = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "brinoria.db.dll");
            if (File.Exists(lcDll))
            {
                try
                {
                    System.Reflection.Assembly oAssembly = System.Reflection.Assembly.LoadFile(lcDll);
                    if (oAssembly != null)
                    {
                        Type oType = oAssembly.GetType("brinoria.db.DB");
                        if (oType != null)
                        {
                            object oValue = null;
                            // Pipe-separated where clauses, such as "A=1|B=2", become one array
                            // entry each.
                            string[] lcWhere = tcWhere.Split('|');
                            oValue = oType.GetMethod("_ValorSQL", new Type[] { typeof(string), typeof(string[]), typeof(string[]), typeof(string) })
                                        .Invoke(oType, new object[] { tcTabla,  lcWhere, (new string[]{tcCampo}), tcDatabase });

                            if (oValue != null)
                            {
                                return oValue.ToString();
                            }
                        }
                    }
                }
                catch (Exception eMsg)
                {
                    MessageBox.Show(eMsg.Message, "Función Valor");
                }
            }
            return "";
        }


        /// <summary>
        /// Función para obtener un valor en base a una sentencia SQL
        /// </summary>
        /// <param name="tcSql">SQL.</param>
        /// <returns></returns>
        public string ValorSQL(string tcSql)
        {
            string lcDll = "";
            lcDll = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "brinoria.db.dll");
            if (File.Exists(lcDll))
            {
                try
                {
                    System.Reflection.Assembly oAssembly = System.Reflection.Assembly.LoadFile(lcDll);
                    if (oAssembly != null)
                    {
                        Type oType = oAssembly.GetType("brinoria.db.DB");
                        if (oType != null)
                        {
                            object oValue = null;

                            oValue = oType.GetMethod("_ValorSQL", new Type[] { typeof(string) })
                                        .Invoke(oType, new object[] { tcSql });

                            if (oValue != null)
                            {
                                return oValue.ToString();
                            }
                        }
                    }
                }
                catch (Exception eMsg)
                {
                    MessageBox.Show(eMsg.Message, "Función Valor");
                }
            }


            return "";
        }


        /// <summary>
        /// Función para obtener un valor en base a un where y a un campo determinado
        /// </summary>
        /// <param name="tcTabla">Tabla.</param>
        /// <param name="tcWhere">Where.</param>
        /// <param name="tcCampo">Campo a devolver.</param>
        /// <param name="tcSeparadorCamposResultado">Separador de los campos en caso de ser más de uno el campo.</param>
        /// <param name="tcDatabase">Base de datos.</param>
        /// <returns></returns>
        public string ValorSqlMultiReg(string tcTabla, string tcWhere, string tcCampo, string tcSeparadorCamposResultado, string tcDatabase)
        {
            string lcDll = "";
            lcDll = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "brinoria.db.dll");
            if (File.Exists(lcDll))
            {
                try
                {
                    System.Reflection.Assembly oAssembly = System.Reflection.Assembly.LoadFile(lcDll);
                    if (oAssembly != null)
                    {
                        Type oType = oAssembly.GetType("brinoria.db.DB");
                        if (oType != null)
                        {
                            object oValue = null;
                            string[] lcWhere = tcWhere.Split('|');
                            // Several fields go in comma-separated. The separator joins them in
                            // the result.
                            string[] lcCampos = tcCampo.Split(',');
                            oValue = oType.GetMethod("_ValorSqlMultiReg", new Type[] { typeof(string), typeof(string[]), typeof(string[]), typeof(string), typeof(string) })
                                        .Invoke(oType, new object[] { tcTabla, lcWhere, lcCampos, tcSeparadorCamposResultado, tcDatabase });
                            if (oValue != null)
                            {
                                return oValue.ToString();
                            }
                        }
                    }
                }
                catch (Exception eMsg)
                {
                    MessageBox.Show(eMsg.Message, "Función Valor");
                }
            }
            return "";
        }

        /// <summary>
        /// Devuelve los días en letras.
        /// </summary>
        /// <param name="tcDay">dia en numero.</param>
        /// <param name="tlCapitalize">si se capitaliza o no.</param>
        /// <returns>devuelve los días en letras.</returns>
        private string DayToLetters(string tcDay, bool tlCapitalize)
        {
            int lnDay;
            string lcValor = "";

            if (int.TryParse(tcDay, out lnDay))
            {
                lcValor = _ToText(lnDay, tlCapitalize);
            }

            return lcValor;
        }

        /// <summary>
        /// Devuelve el valor en letras.
        /// </summary>
        /// <param name="tnValue">valor a convertir.</param>
        /// <param name="tlCapitalize">si se capitaliza o no.</param>
        /// <returns>devuelve el valor en letras.</returns>
        private string _ToText(int tnValue, bool tlCapitalize)
        {
            string lcValor = "";

            // Only 1 to 31 are covered, enough for days of the month. Any other value gives an
            // empty string.
            if (tnValue == 1)
            {
                lcValor = "UNO";
            }
            else if (tnValue == 2)
            {
                lcValor = "DOS";
            }
            else if (tnValue == 3)
            {
                lcValor = "TRES";
            }
            else if (tnValue == 4)
            {
                lcValor = "CUATRO";
            }
            else if (tnValue == 5)
            {
                lcValor = "CINCO";
            }
            else if (tnValue == 6)
            {
                lcValor = "SEIS";
            }
            else if (tnValue == 7)
            {
                lcValor = "SIETE";
            }
            else if (tnValue == 8)
            {
                lcValor = "OCHO";
            }
            else if (tnValue == 9)
            {
                lcValor = "NUEVE";
            }
            else if (tnValue == 10)
            {
                lcValor = "DIEZ";
            }
            else if (tnValue == 11)
            {
                lcValor = "ONCE";
            }
            else if (tnValue == 12)
            {
                lcValor = "DOCE";
            }
            else if (tnValue == 13)
            {
                lcValor = "TRECE";
            }
            else if (tnValue == 14)
            {
                lcValor = "CATORCE";
            }
            else if (tnValue == 15)
            {
                lcValor = "QUINCE";
            }
            else if (tnValue < 20)
            {
                // Example: 17 becomes "DIECI" + "SIETE", giving "DIECISIETE". The recursive part
                // is lowercased and then uppercased again by the caller's ToLower or Capitalize.
                lcValor = "DIECI" + this._ToText(tnValue - 10, false);
            }
            else if (tnValue == 20)
            {
                lcValor = "VEINTE";
            }
            else if (tnValue < 30)
            {
                lcValor = "VEINTI" + this._ToText(tnValue - 20, false);
            }
            else if (tnValue == 30)
            {
                lcValor = "TREINTA";
            }
            else if (tnValue == 31)
            {
                lcValor = "TREINTA Y UNO";
            }

            // With no capitalization, the whole result is lowercase, such as "veintidos".
            if (!String.IsNullOrEmpty(lcValor) && (tlCapitalize))
            {
                return Capitalize(lcValor);
            }
            else
            {
                return lcValor.ToLower();
            }
        }

        /// <summary>
        /// Función que rellena si la cadena no llega a su nivel de tamaño correcto.
        /// </summary>
        /// <param name="tcChar">Caracter con el cuál rellenar.</param>
        /// <returns>devuelve el caracter y rellena con el caracter necesario en caso de no llegas al tamaño pasado como parámetro</returns>
        private char _GetChar(string tcChar)
        {
            // An empty fill string falls back to a space, and only the first character is used. A
            // null input throws.
            char[] laChar = tcChar.ToCharArray();
            if (laChar.Length == 0)
            {
                return ' ';
            }
            else
            {
                return laChar[0];
            }
        }
    }
}
