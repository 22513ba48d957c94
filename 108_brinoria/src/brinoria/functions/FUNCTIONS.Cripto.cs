using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace brinoria.functions
{
    /// <summary>
    /// Funciones de codificación: contraseñas guardadas (<see cref="_Encripta"/>) y resúmenes.
    /// </summary>
    public static partial class FUNCTIONS
    {
        /// <summary>
        /// Codifica o descodifica una contraseña guardada con una clave. La misma llamada hace las
        /// dos cosas: aplicada dos veces con la misma clave devuelve el texto original, por eso se
        /// usa tanto al guardar como al leer. Cada carácter imprimible (del espacio a "~") se
        /// refleja dentro de ese rango según el carácter de la clave que le corresponde, así que el
        /// resultado sigue siendo texto imprimible de la misma longitud; el resto de caracteres no
        /// cambia. Sin clave el texto se devuelve tal cual.
        /// </summary>
        public static string _Encripta(string tcTexto, string tcClave)
        {
            if (string.IsNullOrEmpty(tcTexto) || string.IsNullOrEmpty(tcClave))
                return tcTexto ?? "";

            const int lnPrimero = 32;
            const int lnRango = 95;
            StringBuilder loSb = new StringBuilder(tcTexto.Length);
            for (int i = 0; i < tcTexto.Length; i++)
            {
                char lcChar = tcTexto[i];
                if (lcChar < lnPrimero || lcChar >= lnPrimero + lnRango)
                {
                    loSb.Append(lcChar);
                    continue;
                }
                int lnClave = (tcClave[i % tcClave.Length] + i) % lnRango;
                int lnValor = ((lnClave - (lcChar - lnPrimero)) % lnRango + lnRango) % lnRango;
                loSb.Append((char)(lnPrimero + lnValor));
            }
            return loSb.ToString();
        }

        /// <summary>
        /// Resumen MD5 de un texto (UTF-8) en hexadecimal, 32 caracteres en minúsculas.
        /// </summary>
        public static string _Md5(string tcTexto)
        {
            using (MD5 loMd5 = MD5.Create())
                return _Hex(loMd5.ComputeHash(Encoding.UTF8.GetBytes(tcTexto ?? "")));
        }

        /// <summary>
        /// Resumen SHA-1 de un texto (UTF-8) en hexadecimal, 40 caracteres en minúsculas.
        /// </summary>
        public static string _SHA1(string tcTexto)
        {
            using (SHA1 loSha = SHA1.Create())
                return _Hex(loSha.ComputeHash(Encoding.UTF8.GetBytes(tcTexto ?? "")));
        }

        private static string _Hex(byte[] taBytes)
        {
            return string.Concat(taBytes.Select(b => b.ToString("x2")));
        }

        /// <summary>
        /// Valor de control de un registro: SHA-1 de la licencia y los valores de los campos
        /// (ordenados por nombre de campo), para detectar cambios hechos fuera de la aplicación.
        /// </summary>
        public static string _GetValidCheck(Dictionary<string, object> tdicCampos)
        {
            StringBuilder loSb = new StringBuilder(_Codigo_Licencia().Trim());
            if (tdicCampos != null)
            {
                foreach (KeyValuePair<string, object> loCampo in tdicCampos.OrderBy(k => k.Key, StringComparer.OrdinalIgnoreCase))
                {
                    object loValor = loCampo.Value;
                    if (loValor is DateTime)
                        loSb.Append(((DateTime)loValor).ToString("yyyyMMddHHmmss"));
                    else if (loValor is decimal)
                        loSb.Append(((decimal)loValor).ToString(System.Globalization.CultureInfo.InvariantCulture));
                    else
                        loSb.Append(Convert.ToString(loValor).Trim());
                }
            }
            return _SHA1(loSb.ToString());
        }

        /// <summary>
        /// Clave de cifrado del fichero local de control de la prueba de compra: se deriva de la
        /// licencia instalada, así que sólo sirve en esta instalación.
        /// </summary>
        public static string _GetControlTryBuy()
        {
            return _SHA1("TRYBUY|" + _Codigo_Licencia().Trim());
        }

        /// <summary>
        /// Clave de cifrado del fichero local de funcionalidades activas: se deriva de la licencia
        /// instalada, así que sólo sirve en esta instalación.
        /// </summary>
        public static string _GetControlFeatures()
        {
            return _SHA1("FEATURES|" + _Codigo_Licencia().Trim());
        }
    }
}
