/*
 * Builds the two HTML welcome pages shown by the user-creation wizard: one for the first run,
 * which introduces the SUPERVISOR user, and one for adding any later user. Each internal method
 * joins the same opening markup and style, a fixed heading, its own body text and the shared
 * closing tags. The result is a complete HTML document string.
 */
using System.Text;

namespace brinoria.usuario.Clases
{
    public class NuevoUsuarioTextosBU
    {
        /// <summary>
        /// Opens both html and body and places the style block inside body, so TextoFinal must
        /// close them after the content.
        /// </summary>
        private string TextoInicio()
        {
            return @"<html><body>
                              <style>                              
                              body { font-family: 'Segoe UI'; margin: 20px; font-size: 14px; }
                              </style>";
        }

        private string TextoFinal()
        {
            return @"</body></html>";
        }

        private string TextoPrimeraEjecucion()
        {

            return @"Bienvenido a Sage 50, a continuación te guiaremos en la creación del primer usuario, que llamaremos SUPERVISOR.<br/>
                            Este usuario tiene algunos privilegios:<br/><br/>
                            <ul>
                            <li>Es el usuario que administra la creación y gestión del resto de usuarios y sus permisos.</li>
                            <li>Tiene acceso a todas las empresas y funcionalidades de la aplicación.
                            </ul><br/>
                            Por ello es importante que en el siguiente paso completes correctamente la información solicitada.<br/><br/>
                            Pulsa siguiente para continuar.";
        }

        private string TextoNuevoUsuario()
        {
            return @"Este asistente te guiará para dar de alta un usuario nuevo en Sage 50 configurando sus datos principales.<br/><br/>
                            Una vez creado el usuario podrás acceder al Mantenimiento de usuarios y/o Centro de usuarios donde podrás configurar otras opciones o modificar accesos del usuario.<br/><br/>
                            Pulsa siguiente para continuar.";
        }

        /// <summary>
        /// Append order matters: the opening markup must come before the heading and text, and the
        /// closing tags must come last, or the returned HTML is malformed.
        /// </summary>
        internal string TextoBienvenidaPrimeraEjecucion()
        {
            StringBuilder lcHtml = new StringBuilder();
            lcHtml.Append(TextoInicio());
            lcHtml.Append("<h2>Bienvenid@</h2>");
            lcHtml.Append(TextoPrimeraEjecucion());
            lcHtml.Append(TextoFinal());

            return lcHtml.ToString();
        }

        /// <summary>
        /// Same shape as TextoBienvenidaPrimeraEjecucion; only the body text differs, so a change
        /// to shared markup belongs in TextoInicio or TextoFinal.
        /// </summary>
        internal string TextoBienvenidaAltaNuevoUsuario()
        {
            StringBuilder lcHtml = new StringBuilder();
            lcHtml.Append(TextoInicio());
            lcHtml.Append("<h2>Bienvenid@</h2>");
            lcHtml.Append(TextoNuevoUsuario());
            lcHtml.Append(TextoFinal());

            return lcHtml.ToString();
        }
    }
}
