using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using brinoria.@global;

namespace brinoria.functions
{
    /// <summary>
    /// Funciones de cadenas: formatos, códigos, contadores alfanuméricos y validaciones de texto.
    /// </summary>
    public static partial class FUNCTIONS
    {
        /// <summary>
        /// Pone en mayúscula la primera letra de cada palabra y el resto en minúsculas.
        /// </summary>
        public static string _Proper(this string tcCadena)
        {
            if (string.IsNullOrEmpty(tcCadena))
                return tcCadena ?? "";

            StringBuilder loSb = new StringBuilder(tcCadena.Length);
            bool llInicioPalabra = true;
            foreach (char lcChar in tcCadena)
            {
                if (char.IsLetterOrDigit(lcChar))
                {
                    loSb.Append(llInicioPalabra ? char.ToUpper(lcChar) : char.ToLower(lcChar));
                    llInicioPalabra = false;
                }
                else
                {
                    loSb.Append(lcChar);
                    llInicioPalabra = true;
                }
            }
            return loSb.ToString();
        }

        /// <summary>
        /// Quita los acentos y diéresis de una cadena (la "ñ" pasa a "n").
        /// </summary>
        public static string _Quitar_Acentos(string tcCadena)
        {
            if (string.IsNullOrEmpty(tcCadena))
                return tcCadena ?? "";
            return tcCadena.__RemoveDiacritics();
        }

        /// <summary>
        /// Da formato a los literales que llevan marca: "@texto" es un literal ya revisado que se
        /// devuelve sin la marca; "#nombre" es un nombre interno (de columna o campo) que se muestra
        /// como título ("importe_total" da "Importe total"). Sin marca se devuelve tal cual.
        /// </summary>
        public static string _FormatearStringEspecial(string tcCadena)
        {
            if (string.IsNullOrEmpty(tcCadena))
                return tcCadena ?? "";

            if (tcCadena.StartsWith("@"))
                return tcCadena.Substring(1);

            if (tcCadena.StartsWith("#"))
            {
                string lcTexto = tcCadena.Substring(1).Replace("_", " ").Trim();
                if (lcTexto.Length == 0)
                    return lcTexto;
                return char.ToUpper(lcTexto[0]) + lcTexto.Substring(1).ToLower();
            }

            return tcCadena;
        }

        /// <summary>
        /// Adapta un literal al impuesto de la empresa: donde pone IVA pone el nombre del impuesto
        /// configurado (wc_iva: IGIC, IPSI...).
        /// </summary>
        public static string _Revisar_Descripcio(string tcDescripcion)
        {
            if (string.IsNullOrEmpty(tcDescripcion))
                return tcDescripcion ?? "";

            string lcImpuesto = "";
            try
            {
                lcImpuesto = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim();
            }
            catch
            {
                lcImpuesto = "";
            }

            if (string.IsNullOrWhiteSpace(lcImpuesto) || lcImpuesto.ToUpper() == "IVA")
                return tcDescripcion;

            string lcRetorno = Regex.Replace(tcDescripcion, @"\bI\.V\.A\.", lcImpuesto.ToUpper());
            lcRetorno = Regex.Replace(lcRetorno, @"\bIVA\b", lcImpuesto.ToUpper());
            lcRetorno = Regex.Replace(lcRetorno, @"\bIva\b", _Proper(lcImpuesto));
            return lcRetorno;
        }

        /// <summary>
        /// Siguiente valor de un literal alfanumérico: suma uno al último carácter y arrastra sobre
        /// los anteriores ("A09" da "A10", "AZ" da "BA", "99" da "100", "2023" da "2024"). Un
        /// último carácter que no es letra ni dígito se cambia por "1"; vacío da "1".
        /// </summary>
        public static string _SumarCarRecursivo(string tcLiteral)
        {
            if (string.IsNullOrWhiteSpace(tcLiteral))
                return "1";

            char lcUltimo = tcLiteral[tcLiteral.Length - 1];
            string lcResto = tcLiteral.Substring(0, tcLiteral.Length - 1);
            switch (lcUltimo)
            {
                case '9':
                    return _SumarCarRecursivo(lcResto) + "0";
                case 'z':
                    return _SumarCarRecursivo(lcResto) + "a";
                case 'Z':
                    return _SumarCarRecursivo(lcResto) + "A";
                default:
                    if ((lcUltimo >= '0' && lcUltimo < '9') || (lcUltimo >= 'a' && lcUltimo < 'z') || (lcUltimo >= 'A' && lcUltimo < 'Z'))
                        return lcResto + (char)(lcUltimo + 1);
                    return lcResto + "1";
            }
        }

        /// <summary>
        /// Valor anterior de un literal alfanumérico, al revés que <see cref="_SumarCarRecursivo"/>:
        /// resta uno al último carácter y pide prestado a los anteriores ("2024" da "2023", "A10" da
        /// "A09", "BA" da "AZ"). Conserva la longitud; un literal vacío se devuelve vacío.
        /// </summary>
        public static string _RestaCar(string tcLiteral)
        {
            if (string.IsNullOrEmpty(tcLiteral))
                return tcLiteral ?? "";

            char lcUltimo = tcLiteral[tcLiteral.Length - 1];
            string lcResto = tcLiteral.Substring(0, tcLiteral.Length - 1);
            switch (lcUltimo)
            {
                case '0':
                    return _RestaCar(lcResto) + "9";
                case 'a':
                    return _RestaCar(lcResto) + "z";
                case 'A':
                    return _RestaCar(lcResto) + "Z";
                default:
                    if ((lcUltimo > '0' && lcUltimo <= '9') || (lcUltimo > 'a' && lcUltimo <= 'z') || (lcUltimo > 'A' && lcUltimo <= 'Z'))
                        return lcResto + (char)(lcUltimo - 1);
                    return tcLiteral;
            }
        }

        /// <summary>
        /// Nombre de la variable de opción de un listado a partir del nombre del control: el prefijo
        /// de tipo ("l" lógico, "n" numérico, "c" carácter, "d" fecha) más el nombre sin sus
        /// primeros caracteres de tipo de control, como máximo de la longitud dada; conserva las
        /// mayúsculas, pues los listados leen sus opciones por ese nombre ("lMostrardatosbancar").
        /// </summary>
        public static string _Nombre_control_listados(string tcPrefijo, string tcNombreControl, int tnQuitar, int tnLongitudMaxima)
        {
            string lcNombre = (tcNombreControl ?? "").Trim();
            if (tnQuitar > 0)
                lcNombre = lcNombre.Length > tnQuitar ? lcNombre.Substring(tnQuitar) : "";

            string lcRetorno = (tcPrefijo ?? "") + lcNombre;
            if (tnLongitudMaxima > 0 && lcRetorno.Length > tnLongitudMaxima)
                lcRetorno = lcRetorno.Substring(0, tnLongitudMaxima);
            return lcRetorno;
        }

        /// <summary>
        /// Texto para los ficheros de modelos oficiales: mayúsculas, sin acentos (la Ñ y la Ç se
        /// conservan) y sólo letras, dígitos, espacios y los signos admitidos; los espacios
        /// repetidos se reducen a uno.
        /// </summary>
        public static string _FormatoStringModelos(string tcCadena)
        {
            if (string.IsNullOrEmpty(tcCadena))
                return "";

            StringBuilder loSb = new StringBuilder();
            foreach (char lcChar in tcCadena.ToUpper())
            {
                char lcOut = lcChar;
                if (lcChar != 'Ñ' && lcChar != 'Ç')
                    lcOut = lcChar.ToString().__RemoveDiacritics().FirstOrDefault();

                if (char.IsLetterOrDigit(lcOut) || lcOut == ' ' || lcOut == ',' || lcOut == '.' || lcOut == '-' || lcOut == '&' || lcOut == '\'')
                    loSb.Append(lcOut);
                else
                    loSb.Append(' ');
            }
            return Regex.Replace(loSb.ToString(), " {2,}", " ").Trim();
        }

        /// <summary>
        /// Como <see cref="_FormatoStringModelos"/>, para los modelos de Canarias, que tampoco
        /// admiten la Ç ni apóstrofos.
        /// </summary>
        public static string _FormatoStringModelosCanarias(string tcCadena)
        {
            return Regex.Replace(_FormatoStringModelos(tcCadena).Replace('Ç', 'C').Replace("'", " "), " {2,}", " ").Trim();
        }

        /// <summary>
        /// NIF para los modelos oficiales: mayúsculas, sin espacios, guiones, puntos ni barras.
        /// </summary>
        public static string _FormatoStringModelosNIF(string tcNif)
        {
            if (string.IsNullOrEmpty(tcNif))
                return "";
            return Regex.Replace(tcNif.ToUpper(), @"[\s\-\./\\]", "");
        }

        /// <summary>
        /// Deja un NIF sólo con letras y dígitos (quita espacios, guiones, puntos y otros signos).
        /// </summary>
        public static string NormalizarCaracteresNif(string tcNif)
        {
            if (string.IsNullOrEmpty(tcNif))
                return "";
            return new string(tcNif.Where(c => char.IsLetterOrDigit(c)).ToArray());
        }

        /// <summary>
        /// Antepone el código de país al NIF si aún no lo lleva ("ES", "B123" da "ESB123").
        /// </summary>
        public static string IncorporarPaisAlNif(string tcCodigoPais, string tcNif)
        {
            string lcPais = (tcCodigoPais ?? "").Trim().ToUpper();
            string lcNif = (tcNif ?? "").Trim();
            if (lcPais.Length == 0 || lcNif.ToUpper().StartsWith(lcPais))
                return lcNif;
            return lcPais + lcNif;
        }

        /// <summary>
        /// Quita de una cadena de variables los saltos de línea y tabuladores que la acompañan,
        /// dejando una sola línea sin espacios sobrantes (las barras de las rutas se conservan).
        /// </summary>
        public static string __Formatear_Variables(string tcCadena)
        {
            if (string.IsNullOrEmpty(tcCadena))
                return "";
            string lcRetorno = tcCadena.Replace("\r", " ").Replace("\n", " ").Replace("\t", " ");
            return Regex.Replace(lcRetorno, " {2,}", " ").Trim();
        }

        /// <summary>
        /// Convierte un texto plano a HTML: codifica los caracteres especiales y cambia los saltos
        /// de línea por &lt;br&gt;.
        /// </summary>
        public static string TextToHtml(string tcTexto)
        {
            if (string.IsNullOrEmpty(tcTexto))
                return "";
            string lcHtml = System.Net.WebUtility.HtmlEncode(tcTexto);
            return lcHtml.Replace("\r\n", "<br>").Replace("\n", "<br>").Replace("\r", "<br>");
        }

        /// <summary>
        /// Parte un texto en trozos de como mucho la longitud dada, cortando por espacios cuando se
        /// puede; las palabras más largas que la longitud se cortan.
        /// </summary>
        public static List<string> SplitOnLength(string tcTexto, int tnLongitud)
        {
            List<string> loLista = new List<string>();
            if (string.IsNullOrEmpty(tcTexto))
                return loLista;
            if (tnLongitud <= 0)
            {
                loLista.Add(tcTexto);
                return loLista;
            }

            string lcLinea = "";
            foreach (string lcPalabra in tcTexto.Split(' '))
            {
                string lcResto = lcPalabra;
                while (lcResto.Length > tnLongitud)
                {
                    if (lcLinea.Length > 0)
                    {
                        loLista.Add(lcLinea);
                        lcLinea = "";
                    }
                    loLista.Add(lcResto.Substring(0, tnLongitud));
                    lcResto = lcResto.Substring(tnLongitud);
                }

                string lcNueva = lcLinea.Length == 0 ? lcResto : lcLinea + " " + lcResto;
                if (lcNueva.Length > tnLongitud)
                {
                    loLista.Add(lcLinea);
                    lcLinea = lcResto;
                }
                else
                {
                    lcLinea = lcNueva;
                }
            }
            if (lcLinea.Length > 0)
                loLista.Add(lcLinea);
            return loLista;
        }

        /// <summary>
        /// Pasa los dígitos del final de una cadena al principio ("minutos15" da "15minutos").
        /// </summary>
        public static string ReordenarCadena(string tcCadena)
        {
            if (string.IsNullOrEmpty(tcCadena))
                return "";
            Match loMatch = Regex.Match(tcCadena.Trim(), @"^(\D*)(\d+)$");
            return loMatch.Success ? loMatch.Groups[2].Value + loMatch.Groups[1].Value : tcCadena.Trim();
        }

        /// <summary>
        /// Minutos de una frecuencia escrita como número y unidad ("15minutos", "1hora", "2horas").
        /// Devuelve 0 si no se puede leer.
        /// </summary>
        public static int ConvertirATotalMinutos(string tcFrecuencia)
        {
            Match loMatch = Regex.Match((tcFrecuencia ?? "").Trim().ToLower(), @"^(\d+)\s*(\D*)$");
            if (!loMatch.Success)
                return 0;
            int lnValor = int.Parse(loMatch.Groups[1].Value);
            return loMatch.Groups[2].Value.StartsWith("hora") ? lnValor * 60 : lnValor;
        }

        /// <summary>
        /// Nombre de la frecuencia de sincronización (<see cref="FrecSincroDatos"/>) que corresponde
        /// a unos minutos; si no hay ninguna exacta, "".
        /// </summary>
        public static string ObtenerNombreEnumDesdeMinutos(int tnMinutos)
        {
            foreach (FrecSincroDatos loFrecuencia in Enum.GetValues(typeof(FrecSincroDatos)))
            {
                if (ConvertirATotalMinutos(ReordenarCadena(loFrecuencia.ToString())) == tnMinutos)
                    return loFrecuencia.ToString();
            }
            return "";
        }

        /// <summary>
        /// Completa un código contable escrito con punto: el punto se sustituye por los ceros que
        /// faltan hasta la longitud ("430.5" con 8 dígitos da "43000005"). Una longitud 0 toma los
        /// dígitos de las cuentas de la empresa. Sin punto el código se devuelve tal cual.
        /// </summary>
        public static string _Punto_Por_Ceros(this string tcCodigo, int tnLongitud = 0)
        {
            if (string.IsNullOrEmpty(tcCodigo))
                return tcCodigo ?? "";

            string lcCodigo = tcCodigo.Trim();
            int lnPunto = lcCodigo.IndexOf('.');
            if (lnPunto < 0)
                return tcCodigo;

            if (tnLongitud <= 0)
                tnLongitud = EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos);

            string lcIzquierda = lcCodigo.Substring(0, lnPunto);
            string lcDerecha = lcCodigo.Substring(lnPunto + 1).Replace(".", "");
            int lnCeros = tnLongitud - lcIzquierda.Length - lcDerecha.Length;
            return lcIzquierda + new string('0', Math.Max(0, lnCeros)) + lcDerecha;
        }

        /// <summary>
        /// Código de cliente a partir de un número: un código sólo de dígitos y más corto que las
        /// cuentas se completa con el prefijo de clientes (los tres primeros caracteres de
        /// wc_cliente) y ceros.
        /// </summary>
        public static string _Numero_A_Codigo_Cliente(string tcNumero)
        {
            return _Numero_A_Codigo(tcNumero, "wc_cliente");
        }

        /// <summary>
        /// Código de proveedor a partir de un número, como <see cref="_Numero_A_Codigo_Cliente"/> con
        /// el prefijo de proveedores (wc_proveed).
        /// </summary>
        public static string _Numero_A_Codigo_Proveedor(string tcNumero)
        {
            return _Numero_A_Codigo(tcNumero, "wc_proveed");
        }

        private static string _Numero_A_Codigo(string tcNumero, string tcVariablePrefijo)
        {
            if (string.IsNullOrWhiteSpace(tcNumero))
                return tcNumero ?? "";

            string lcNumero = tcNumero.Trim();
            int lnDigitos = EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos);
            if (!lcNumero.All(char.IsDigit) || lcNumero.Length >= lnDigitos)
                return tcNumero;

            string lcPrefijo = new string(Convert.ToString(EW_GLOBAL._GetVariable(tcVariablePrefijo)).Trim().Take(3).ToArray());
            if (lcPrefijo.Length == 0 || lcPrefijo.Length + lcNumero.Length > lnDigitos)
                return tcNumero;

            return lcPrefijo + lcNumero.PadLeft(lnDigitos - lcPrefijo.Length, '0');
        }

        /// <summary>
        /// Código del cliente cuyo código en el ERP (CLIENTES.CLIENTEERP, 15 caracteres) es el dado,
        /// como lo busca Cliente._Codigo_Equivalente_EW; "" si no hay ninguno. Un código dado como
        /// literal SQL (entre comillas, como lo pasan los filtros de los listados) se devuelve igual.
        /// </summary>
        public static string _Cliente_ERP_To_EW(string tcCliente)
        {
            string lcCodigo = Convert.ToString(_Valor("SELECT codigo FROM " + brinoria.db.DB.SQLDatabase("GESTION", "CLIENTES") + " WHERE clienteerp = @cliente", "@cliente", (tcCliente ?? "").Trim('\'').PadRight(15, ' ')));
            return (tcCliente ?? "").StartsWith("'") ? brinoria.db.DB.SQLString(lcCodigo) : lcCodigo;
        }

        /// <summary>
        /// Cadena aleatoria de dígitos para identificar asientos, reservas o transacciones temporales.
        /// Sin relleno los dígitos van del 1 al 9; con relleno se admite también el carácter dado.
        /// </summary>
        public static string _Random_Asi(int tnLongitud = 10, char tcRelleno = ' ')
        {
            if (tnLongitud <= 0)
                tnLongitud = 10;

            StringBuilder loSb = new StringBuilder(tnLongitud);
            lock (_oRandom)
            {
                for (int i = 0; i < tnLongitud; i++)
                {
                    int lnDigito = tcRelleno == ' ' ? _oRandom.Next(1, 10) : _oRandom.Next(0, 10);
                    loSb.Append(lnDigito == 0 ? tcRelleno : (char)('0' + lnDigito));
                }
            }
            return loSb.ToString();
        }

        private static readonly Random _oRandom = new Random();

        /// <summary>
        /// Identificador aleatorio de asiento temporal.
        /// </summary>
        public static string _NumeroAsi()
        {
            return _Random_Asi(10, '0');
        }

        /// <summary>
        /// Nombre del mes (1 a 12) en minúsculas, en español o en la cultura indicada.
        /// </summary>
        public static string _Month_Name(int tnMes, string tcCultura = "es-ES")
        {
            if (tnMes < 1 || tnMes > 12)
                return "";
            CultureInfo loCultura;
            try
            {
                loCultura = new CultureInfo(string.IsNullOrWhiteSpace(tcCultura) ? "es-ES" : tcCultura);
            }
            catch (CultureNotFoundException)
            {
                loCultura = new CultureInfo("es-ES");
            }
            return loCultura.DateTimeFormat.GetMonthName(tnMes).ToLower();
        }

        /// <summary>
        /// True si la cadena no tiene ningún dígito.
        /// </summary>
        public static bool _ValidateCadenaSinNumeros(string tcCadena)
        {
            return !string.IsNullOrEmpty(tcCadena) && !tcCadena.Any(char.IsDigit);
        }

        /// <summary>
        /// Valida una dirección de correo. Con varias direcciones (separadas por ";" o ",") todas
        /// deben ser válidas.
        /// </summary>
        public static bool _Validar_Email(string tcEmail, bool tlVarios = false)
        {
            if (string.IsNullOrWhiteSpace(tcEmail))
                return false;

            string[] laEmails = tlVarios ? tcEmail.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries) : new[] { tcEmail };
            if (laEmails.Length == 0)
                return false;

            foreach (string lcEmail in laEmails)
            {
                if (!Regex.IsMatch(lcEmail.Trim(), @"^[A-Za-z0-9._%+\-']+@[A-Za-z0-9.\-]+\.[A-Za-z]{2,}$"))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// True si el texto es una dirección web (http, https, ftp o que empieza por www.).
        /// </summary>
        public static bool _Es_URL(string tcTexto)
        {
            if (string.IsNullOrWhiteSpace(tcTexto))
                return false;
            string lcTexto = tcTexto.Trim();
            if (lcTexto.StartsWith("www.", StringComparison.OrdinalIgnoreCase))
                lcTexto = "http://" + lcTexto;
            Uri loUri;
            return Uri.TryCreate(lcTexto, UriKind.Absolute, out loUri) &&
                   (loUri.Scheme == Uri.UriSchemeHttp || loUri.Scheme == Uri.UriSchemeHttps || loUri.Scheme == Uri.UriSchemeFtp);
        }

        /// <summary>
        /// Valida una URL introducida por el usuario.
        /// </summary>
        public static bool _Validar_Url(string tcUrl)
        {
            return _Es_URL(tcUrl);
        }

        /// <summary>
        /// Valida un día y mes escritos como "dd/mm" (o "dd-mm"); el 29 de febrero es válido.
        /// </summary>
        public static bool _CheckDayMonthDate(string tcDiaMes)
        {
            Match loMatch = Regex.Match((tcDiaMes ?? "").Trim(), @"^(\d{1,2})[/\-](\d{1,2})$");
            if (!loMatch.Success)
                return false;
            int lnDia = int.Parse(loMatch.Groups[1].Value);
            int lnMes = int.Parse(loMatch.Groups[2].Value);
            return lnMes >= 1 && lnMes <= 12 && lnDia >= 1 && lnDia <= DateTime.DaysInMonth(2000, lnMes);
        }

        /// <summary>
        /// Convierte una fecha escrita en texto (formatos de España o ISO) a DateTime.
        /// </summary>
        public static bool _ValidarFechaString(string tcFecha, out DateTime tdFecha)
        {
            string[] laFormatos = { "dd/MM/yyyy", "d/M/yyyy", "dd-MM-yyyy", "d-M-yyyy", "yyyy-MM-dd", "yyyyMMdd", "dd/MM/yyyy HH:mm:ss", "dd/MM/yyyy H:mm:ss", "yyyy-MM-ddTHH:mm:ss" };
            return DateTime.TryParseExact((tcFecha ?? "").Trim(), laFormatos, new CultureInfo("es-ES"), DateTimeStyles.None, out tdFecha);
        }

        /// <summary>
        /// Código EAN-8 a partir de sus 7 primeros dígitos, con el dígito de control. Con
        /// tlValidar, un valor que no son 7 dígitos devuelve "".
        /// </summary>
        public static string _StrToEan8(string tcCodigo, bool tlValidar = false)
        {
            return _StrToEan(tcCodigo, 7, tlValidar);
        }

        /// <summary>
        /// Código EAN-13 a partir de sus 12 primeros dígitos, con el dígito de control. Con
        /// tlValidar, un valor que no son 12 dígitos devuelve "".
        /// </summary>
        public static string _StrToEan13(string tcCodigo, bool tlValidar = false)
        {
            return _StrToEan(tcCodigo, 12, tlValidar);
        }

        private static string _StrToEan(string tcCodigo, int tnLongitud, bool tlValidar)
        {
            string lcCodigo = (tcCodigo ?? "").Trim();
            if (lcCodigo.Length != tnLongitud || !lcCodigo.All(char.IsDigit))
            {
                if (tlValidar)
                    return "";
                lcCodigo = new string(lcCodigo.Where(char.IsDigit).ToArray());
                lcCodigo = lcCodigo.Length > tnLongitud ? lcCodigo.Substring(0, tnLongitud) : lcCodigo.PadLeft(tnLongitud, '0');
            }

            // Pesos 3 y 1 alternos empezando por la derecha.
            int lnSuma = 0;
            for (int i = 0; i < lcCodigo.Length; i++)
            {
                int lnDigito = lcCodigo[lcCodigo.Length - 1 - i] - '0';
                lnSuma += (i % 2 == 0) ? lnDigito * 3 : lnDigito;
            }
            int lnControl = (10 - lnSuma % 10) % 10;
            return lcCodigo + lnControl.ToString();
        }

        /// <summary>
        /// Prefijo telefónico internacional del país (su código de la tabla de países, PAISES.CODIGO,
        /// cuyas letras, LETRA, dan el prefijo; o sus letras); sin país, el de España.
        /// </summary>
        public static string _GetPrefix(string tcPais)
        {
            string lcPais = (tcPais ?? "").Trim().ToUpper();
            if (lcPais.Length == 0)
                return "+34";
            if (lcPais.All(char.IsDigit))
                lcPais = Convert.ToString(_Valor("SELECT letra FROM " + brinoria.db.DB.SQLDatabase("COMUNES", "PAISES") + " WHERE codigo = @codigo", "@codigo", lcPais)).Trim().ToUpper();

            Dictionary<string, string> loPrefijos = new Dictionary<string, string>
            {
                { "ES", "+34" }, { "PT", "+351" }, { "FR", "+33" }, { "AD", "+376" },
                { "DE", "+49" }, { "IT", "+39" }, { "GB", "+44" }, { "UK", "+44" }, { "IE", "+353" },
                { "NL", "+31" }, { "BE", "+32" }, { "LU", "+352" }, { "CH", "+41" }, { "AT", "+43" },
                { "US", "+1" }, { "MX", "+52" }, { "AR", "+54" }, { "CO", "+57" }, { "CL", "+56" },
                { "PE", "+51" }, { "MA", "+212" }, { "PL", "+48" }, { "SE", "+46" }, { "DK", "+45" },
                { "NO", "+47" }, { "FI", "+358" }, { "GR", "+30" }, { "RO", "+40" }, { "BG", "+359" }
            };
            string lcPrefijo;
            return loPrefijos.TryGetValue(lcPais, out lcPrefijo) ? lcPrefijo : "";
        }

        /// <summary>
        /// Importe en letras ("123,45" da "CIENTO VEINTITRÉS EUROS CON CUARENTA Y CINCO CÉNTIMOS").
        /// tcMoneda es el código de la moneda (tabla MONEDA, "000" la de la empresa), cuyos nombres
        /// de moneda y fracción (NOM_MON, NOM_FRAC) se escriben tras cada parte.
        /// </summary>
        public static string _Importe_To_Letras(string tcImporte, string tcMoneda)
        {
            decimal lnImporte;
            string lcImporte = (tcImporte ?? "").Trim();
            if (!decimal.TryParse(lcImporte, NumberStyles.Number, CultureInfo.CurrentCulture, out lnImporte) &&
                !decimal.TryParse(lcImporte, NumberStyles.Number, CultureInfo.InvariantCulture, out lnImporte))
                return "";

            lnImporte = Math.Round(Math.Abs(lnImporte), 2);
            long lnEntero = (long)Math.Truncate(lnImporte);
            int lnDecimales = (int)((lnImporte - lnEntero) * 100);
            System.Data.DataTable ldtMoneda = _Consulta("SELECT nom_mon, nom_frac FROM " + brinoria.db.DB.SQLDatabase("GESTION", "MONEDA") + " WHERE codigo = @moneda", "@moneda", tcMoneda ?? "");
            string lcMoneda = ldtMoneda.Rows.Count > 0 ? Convert.ToString(ldtMoneda.Rows[0]["nom_mon"]).Trim().ToUpper() : "";
            string lcFraccion = ldtMoneda.Rows.Count > 0 ? Convert.ToString(ldtMoneda.Rows[0]["nom_frac"]).Trim().ToUpper() : "";

            string lcRetorno = _NumeroALetras(lnEntero) + " " + lcMoneda;
            if (lnDecimales > 0)
                lcRetorno += " CON " + _NumeroALetras(lnDecimales) + " " + lcFraccion;
            return lcRetorno.Trim();
        }

        private static string _NumeroALetras(long tnNumero)
        {
            string[] laUnidades = { "CERO", "UNO", "DOS", "TRES", "CUATRO", "CINCO", "SEIS", "SIETE", "OCHO", "NUEVE", "DIEZ",
                                    "ONCE", "DOCE", "TRECE", "CATORCE", "QUINCE", "DIECISÉIS", "DIECISIETE", "DIECIOCHO", "DIECINUEVE", "VEINTE",
                                    "VEINTIUNO", "VEINTIDÓS", "VEINTITRÉS", "VEINTICUATRO", "VEINTICINCO", "VEINTISÉIS", "VEINTISIETE", "VEINTIOCHO", "VEINTINUEVE" };
            string[] laDecenas = { "", "", "", "TREINTA", "CUARENTA", "CINCUENTA", "SESENTA", "SETENTA", "OCHENTA", "NOVENTA" };
            string[] laCentenas = { "", "CIENTO", "DOSCIENTOS", "TRESCIENTOS", "CUATROCIENTOS", "QUINIENTOS", "SEISCIENTOS", "SETECIENTOS", "OCHOCIENTOS", "NOVECIENTOS" };

            if (tnNumero < 30)
                return laUnidades[tnNumero];
            if (tnNumero < 100)
                return laDecenas[tnNumero / 10] + (tnNumero % 10 > 0 ? " Y " + laUnidades[tnNumero % 10] : "");
            if (tnNumero == 100)
                return "CIEN";
            if (tnNumero < 1000)
                return laCentenas[tnNumero / 100] + (tnNumero % 100 > 0 ? " " + _NumeroALetras(tnNumero % 100) : "");
            if (tnNumero < 1000000)
            {
                long lnMiles = tnNumero / 1000;
                string lcMiles = lnMiles == 1 ? "MIL" : _NumeroALetras(lnMiles).Replace("UNO", "UN") + " MIL";
                return lcMiles + (tnNumero % 1000 > 0 ? " " + _NumeroALetras(tnNumero % 1000) : "");
            }
            long lnMillones = tnNumero / 1000000;
            string lcMillones = lnMillones == 1 ? "UN MILLÓN" : _NumeroALetras(lnMillones).Replace("UNO", "UN") + " MILLONES";
            return lcMillones + (tnNumero % 1000000 > 0 ? " " + _NumeroALetras(tnNumero % 1000000) : "");
        }

        /// <summary>
        /// Suma o resta minutos a una hora "hh:mm" (con la vuelta de las 24 horas).
        /// </summary>
        public static string Modificar_Hora(string tcHora, int tnMinutos)
        {
            int lnHora = 0;
            int lnMinutos = 0;
            if (!string.IsNullOrWhiteSpace(tcHora))
            {
                string[] laPartes = tcHora.Trim().Split(':');
                if (laPartes.Length == 2)
                {
                    int.TryParse(laPartes[0], out lnHora);
                    int.TryParse(laPartes[1], out lnMinutos);
                }
            }
            int lnTotal = ((lnHora * 60 + lnMinutos + tnMinutos) % 1440 + 1440) % 1440;
            return (lnTotal / 60).ToString().PadLeft(2, '0') + ":" + (lnTotal % 60).ToString().PadLeft(2, '0');
        }
    }
}
