using System;
using System.Collections.Generic;
using System.Threading;
using brinoria.@global;

namespace Tests.Brinoria
{
    /// <summary>
    /// Builds screens (forms and controls) on a UI thread under Xvfb, as the program creates them,
    /// and tells which of them could not be built and why ("" when all were).
    /// </summary>
    static class Pantallas
    {
        public static string Construir(params Func<IDisposable>[] taPantallas)
        {
            // The number separators the program reads from the system on start; the numeric boxes take them.
            EW_GLOBAL.ValorEnClave_VarGlob("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            var loErrores = new List<string>();
            var loHilo = new Thread(() =>
            {
                for (int i = 0; i < taPantallas.Length; i++)
                {
                    try { taPantallas[i]().Dispose(); }
                    catch (Exception ex)
                    {
                        Exception loCausa = ex is System.Reflection.TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
                        loErrores.Add("#" + i + " " + loCausa.GetType().Name + ": " + loCausa.Message);
                    }
                }
            });
            loHilo.SetApartmentState(ApartmentState.STA);
            loHilo.Start();
            loHilo.Join();
            return string.Join("; ", loErrores);
        }
    }
}
