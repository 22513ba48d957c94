namespace brinoria.objetos
{
    using System;
    using brinoria.ewbase;
    using brinoria.functions;
    using brinoria.global;
    using brinoria.usuario;

    /// <summary>
    /// Clase para abrir una dirección web.
    /// </summary>
    public class PlataformaWeb : DesktopBrowser
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public PlataformaWeb()
        {
        }

        /// <summary>
        /// Sobreescribe la dirección pasada en caso de no contener datos de la licencia, grupo y empresa.
        /// <para>Si no contiene dichos datos los añade a la dirección web pasada</para>
        /// </summary>
        /// <param name="tcUrl">Dirección WEB</param>
        /// <returns>Dirección WEB</returns>
        public override string _Url(string tcUrl)
        {
            // Any '?' makes the address pass through unchanged, even when it lacks licence, group
            // or company parameters.
            if (tcUrl.Contains("?"))
            {
                return tcUrl;
            }
            // For example, "base" becomes "base?licencia=L&grupo=G&empresa=E&user=U", taking the
            // values current at the time of the call.
            tcUrl += "?licencia=" + LICENCIAS._Licencia + "&grupo=" + FUNCTIONS._Grupo_Actual() + "&empresa=" + Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")) + "&user=" + Usuario._This._Codigo;
            return tcUrl;
        }
    }
}
