using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using brinoria.@global;
using VisualFoxpro;

namespace brinoria.netvfp
{
    /// <summary>
    /// Puente con la parte Visual FoxPro del programa. Los mensajes viajan como WM_COPYDATA con un
    /// XML VFPData que lleva los valores de _Parametros (responder, opcion, tipo, valor, paradi1,
    /// paradi2, paradi3). La respuesta de FoxPro llega a WndProc del formulario que la espera, que
    /// la pasa a _ReceiveMessageFromVfp, y queda en _Parametros.
    /// </summary>
    public static class NETVFP
    {
        private const int WM_COPYDATA = 0x004A;

        [StructLayout(LayoutKind.Sequential)]
        private struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        private static readonly string[] _aClaves = new string[] { "responder", "opcion", "tipo", "valor", "paradi1", "paradi2", "paradi3" };

        private static bool _lRespuestaRecibida = false;

        /// <summary>
        /// Valores del último mensaje enviado o recibido.
        /// </summary>
        public static Dictionary<string, object> _Parametros { get; set; } = _NuevosParametros();

        private static Dictionary<string, object> _NuevosParametros()
        {
            var loParametros = new Dictionary<string, object>();
            foreach (string lcClave in _aClaves)
                loParametros[lcClave] = "";
            loParametros["responder"] = false;
            return loParametros;
        }

        #region Ventanas

        public static IntPtr FindWindow(string lpClassName, string lpWindowName)
        {
            return VfpHost.FindWindow(lpClassName, lpWindowName);
        }

        public static bool IsWindow(IntPtr hWnd)
        {
            return VfpHost.IsWindow(hWnd);
        }

        public static IntPtr SetFocus(IntPtr hWnd)
        {
            return VfpHost.SetFocus(hWnd);
        }

        public static IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent)
        {
            return VfpHost.SetParent(hWndChild, hWndNewParent);
        }

        /// <summary>
        /// Cierra la ventana FoxPro del handle, si existe. Un handle 0 no hace nada.
        /// </summary>
        public static void _CerrarHandle(long tnHandle)
        {
            if (tnHandle != 0 && IsWindow(new IntPtr(tnHandle)))
                VfpHost.PostClose(new IntPtr(tnHandle));
        }

        /// <summary>
        /// Si la ventana FoxPro del handle ya no existe, termina la aplicación.
        /// </summary>
        public static void _ComprobarReceptor(long tnHandle)
        {
            if (!IsWindow(new IntPtr(tnHandle)))
            {
                Application.ExitThread();
                Application.Exit();
            }
        }

        #endregion

        #region Mensajes

        /// <summary>
        /// Envía _Parametros a la ventana FoxPro (EW_GLOBAL._nHandleVfp). Devuelve false si no se
        /// ha podido entregar.
        /// </summary>
        public static bool _SendMessageToVfp()
        {
            if (EW_GLOBAL._nHandleVfp == 0)
                return false;

            IntPtr lnOrigen = IntPtr.Zero;
            Form loActivo = Form.ActiveForm;
            if (loActivo != null && loActivo.IsHandleCreated && !loActivo.InvokeRequired)
                lnOrigen = loActivo.Handle;

            return VfpHost.SendCopyData(new IntPtr(EW_GLOBAL._nHandleVfp), lnOrigen, _XmlParametros(_Parametros));
        }

        /// <summary>
        /// Lee un WM_COPYDATA de FoxPro y deja sus valores en _Parametros. Otros mensajes no se tocan.
        /// </summary>
        public static void _ReceiveMessageFromVfp(ref Message msgEW)
        {
            if (msgEW.Msg != WM_COPYDATA || msgEW.LParam == IntPtr.Zero)
                return;

            COPYDATASTRUCT loDatos = (COPYDATASTRUCT)Marshal.PtrToStructure(msgEW.LParam, typeof(COPYDATASTRUCT));
            if (loDatos.lpData == IntPtr.Zero || loDatos.cbData <= 0)
                return;

            string lcXml = Marshal.PtrToStringAnsi(loDatos.lpData, loDatos.cbData).TrimEnd('\0');
            Dictionary<string, object> loParametros = _LeerXmlParametros(lcXml);
            if (loParametros == null)
                return;

            _Parametros = loParametros;
            _lRespuestaRecibida = true;
            msgEW.Result = new IntPtr(1);
        }

        internal static string _XmlParametros(Dictionary<string, object> toParametros)
        {
            var loXml = new StringBuilder();
            loXml.Append("<?xml version=\"1.0\" encoding=\"Windows-1252\" standalone=\"yes\"?><VFPData><parametros>");
            foreach (string lcClave in _aClaves)
            {
                object loValor;
                toParametros.TryGetValue(lcClave, out loValor);
                string lcValor = loValor is bool ? ((bool)loValor ? ".T." : ".F.") : Convert.ToString(loValor, CultureInfo.InvariantCulture);
                loXml.Append("<").Append(lcClave).Append(">").Append(System.Security.SecurityElement.Escape(lcValor ?? "")).Append("</").Append(lcClave).Append(">");
            }
            loXml.Append("</parametros></VFPData>");
            return loXml.ToString();
        }

        internal static Dictionary<string, object> _LeerXmlParametros(string tcXml)
        {
            try
            {
                var loDoc = new XmlDocument();
                loDoc.LoadXml(tcXml);
                XmlNode loNodo = loDoc.SelectSingleNode("//VFPData/parametros") ?? loDoc.SelectSingleNode("//VFPData");
                if (loNodo == null)
                    return null;

                Dictionary<string, object> loParametros = _NuevosParametros();
                foreach (XmlNode loHijo in loNodo.ChildNodes)
                {
                    if (loHijo.NodeType != XmlNodeType.Element)
                        continue;
                    string lcClave = loHijo.Name.ToLower().Trim();
                    if (lcClave == "responder")
                        loParametros[lcClave] = loHijo.InnerText.Trim().ToUpper() == ".T." || loHijo.InnerText.Trim().ToLower() == "true";
                    else
                        loParametros[lcClave] = loHijo.InnerText;
                }
                return loParametros;
            }
            catch (XmlException)
            {
                return null;
            }
        }

        /// <summary>
        /// Envía una orden que espera respuesta y devuelve el valor contestado, o "" si FoxPro no
        /// ha contestado.
        /// </summary>
        private static string _Enviar(string tcOpcion, string tcTipo, string tcValor, string tcParadi1 = "", string tcParadi2 = "", string tcParadi3 = "")
        {
            _Parametros = _NuevosParametros();
            _Parametros["responder"] = true;
            _Parametros["opcion"] = tcOpcion;
            _Parametros["tipo"] = tcTipo;
            _Parametros["valor"] = tcValor;
            _Parametros["paradi1"] = tcParadi1 ?? "";
            _Parametros["paradi2"] = tcParadi2 ?? "";
            _Parametros["paradi3"] = tcParadi3 ?? "";

            _lRespuestaRecibida = false;
            if (!_SendMessageToVfp() || !_lRespuestaRecibida)
                return "";

            object loValor;
            _Parametros.TryGetValue("valor", out loValor);
            return Convert.ToString(loValor, CultureInfo.InvariantCulture) ?? "";
        }

        #endregion

        #region Llamadas

        /// <summary>
        /// Valor como literal FoxPro: cadenas entre delimitadores, .T./.F., números con punto,
        /// fechas {^aaaa-mm-dd [hh:mm:ss]} y .NULL.
        /// </summary>
        public static string _ToString(object toValor)
        {
            if (toValor == null || toValor is DBNull)
                return ".NULL.";
            if (toValor is bool)
                return (bool)toValor ? ".T." : ".F.";
            if (toValor is DateTime)
            {
                DateTime ldFecha = (DateTime)toValor;
                return ldFecha.TimeOfDay == TimeSpan.Zero
                    ? "{^" + ldFecha.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "}"
                    : "{^" + ldFecha.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "}";
            }
            if (toValor is sbyte || toValor is byte || toValor is short || toValor is ushort || toValor is int || toValor is uint ||
                toValor is long || toValor is ulong || toValor is float || toValor is double || toValor is decimal)
                return Convert.ToString(toValor, CultureInfo.InvariantCulture);

            string lcTexto = Convert.ToString(toValor, CultureInfo.InvariantCulture);
            if (!lcTexto.Contains("\""))
                return "\"" + lcTexto + "\"";
            if (!lcTexto.Contains("'"))
                return "'" + lcTexto + "'";
            if (!lcTexto.Contains("]"))
                return "[" + lcTexto + "]";
            // Texto con los tres delimitadores: se parte en trozos entre comillas dobles.
            return "(" + string.Join("+[\"]+", lcTexto.Split('"').Select(lcTrozo => "\"" + lcTrozo + "\"")) + ")";
        }

        private static object[] _Lista(object toParametros)
        {
            if (toParametros == null)
                return new object[0];
            if (toParametros is object[])
                return (object[])toParametros;
            if (toParametros is System.Collections.IEnumerable && !(toParametros is string))
                return ((System.Collections.IEnumerable)toParametros).Cast<object>().ToArray();
            return new object[] { toParametros };
        }

        private static string _ListaLiterales(object toParametros)
        {
            return string.Join(",", _Lista(toParametros).Select(_ToString));
        }

        /// <summary>
        /// Ejecuta la función FoxPro tcFuncion. Con tlArray los parámetros llegan a FoxPro como un
        /// único array; si no, uno a uno.
        /// </summary>
        public static string _Ejecutar_Funcion_VFP(string tcFuncion, object toParametros = null, bool tlArray = true)
        {
            return _Enviar("funcion", tlArray ? "array" : "valor", tcFuncion, _ListaLiterales(toParametros));
        }

        /// <summary>
        /// Abre la opción de menú tcPantalla en la parte FoxPro.
        /// </summary>
        public static string _Ejecutar_Funcion_VFP_Menu50(string tcPantalla)
        {
            return _Enviar("menu50", "valor", tcPantalla);
        }

        public static string _Abrir_Formulario_VFP(string tcFormulario)
        {
            return _Abrir_Formulario_VFP(tcFormulario, null, null);
        }

        public static string _Abrir_Formulario_VFP(string tcFormulario, object toParametros)
        {
            return _Abrir_Formulario_VFP(tcFormulario, toParametros, null);
        }

        /// <summary>
        /// Abre el formulario FoxPro tcFormulario con sus parámetros. Con toFormPadre, FoxPro lo
        /// abre sobre esa ventana (paradi2 lleva su handle).
        /// </summary>
        public static string _Abrir_Formulario_VFP(string tcFormulario, object toParametros, Form toFormPadre)
        {
            string lcPadre = toFormPadre != null && toFormPadre.IsHandleCreated ? ((long)toFormPadre.Handle).ToString(CultureInfo.InvariantCulture) : "";
            return _Enviar("formulario", "valor", tcFormulario, _ListaLiterales(toParametros), lcPadre, ".F.");
        }

        /// <summary>
        /// Como el anterior, con tlModal (paradi3) en lugar de la ventana padre.
        /// </summary>
        public static string _Abrir_Formulario_VFP(string tcFormulario, object toParametros, bool tlModal)
        {
            return _Enviar("formulario", "valor", tcFormulario, _ListaLiterales(toParametros), "", tlModal ? ".T." : ".F.");
        }

        /// <summary>
        /// Abre el mantenimiento FoxPro tcMante en el registro tcCodigo.
        /// </summary>
        public static string _Abrir_Mante_VFP(string tcMante, string tcCodigo)
        {
            return _Enviar("mante", "valor", tcMante, _ToString(tcCodigo ?? ""));
        }

        /// <summary>
        /// Evalúa la expresión FoxPro tcExpresion y devuelve su valor como texto.
        /// </summary>
        public static string _Obtener_Valor_VFP(string tcExpresion, object toParametros)
        {
            return _Enviar("valor", "valor", tcExpresion, _ListaLiterales(toParametros));
        }

        #endregion
    }
}
