/*
 * Builds the HTML snippets shown on the steps of a user-unification wizard. Most texts are
 * assembled in a StringBuilder from four parts: the shared header from TextoInicio, an h2 heading,
 * a body paragraph and the closing tags from TextoFinal. Some texts embed the user code passed in.
 * Two of them choose between wordings by comparing that code with Usuario._This._Codigo. The class
 * keeps no state, so its methods can be called in any order and return the same markup for the
 * same input.
 */
using System;
using System.Text;

namespace brinoria.usuario.Clases
{
    internal class UnificacionUsuariosTextos
    {
        /// <summary>
        /// Opens the html and body elements and sets one style rule for the body. Every text starts
        /// with this header, so a font or margin change here reaches them all. The verbatim string
        /// keeps its line breaks and indentation, which HTML renders as ordinary whitespace.
        /// </summary>
        private String TextoInicio()
        {
            return
                @"<html><body>
                              <style>                              
                              body { font-family: 'Segoe UI'; margin: 20px; font-size: 14px; }
                              </style>";
        }

        /// <summary>
        /// Closes the body and html elements opened by TextoInicio; callers append it last, after
        /// TextoInicio and their own content, so the tags pair up.
        /// </summary>
        private String TextoFinal()
        {
            return
                @"</body></html>";
        }

        /// <summary>
        /// Advantages list and closing prompt shared by the two unification welcome texts. It is
        /// appended after each caller's own introduction, so it has no header or closing tags of
        /// its own.
        /// </summary>
        private String TextoBienvenidaComun()
        {
            return
                @"Al unificar usuarios podrás disfrutar de las siguientes ventajas:<br/>
                            <ul>
                            <li>Podrás acceder a todos los grupos de empresa con el mismo usuario y contraseña.</li>
                            <li>Podrás definir accesos para los usuarios de forma más sencilla ya que no será necesario cambiar de grupo de empresa.
                            <li>Con tu Cuenta Sage podrás acceder a otros productos de Sage.
                            </ul><br/>
                            Pulsa siguiente para continuar.";
        }

        /// <summary>
        /// Welcome text for when the wizard starts with no specific user: header, heading, a fixed
        /// introduction, then the shared advantages block and the closing tags.
        /// </summary>
        internal String TextoBienvenidaFromMenu()
        {
            StringBuilder loTextoBienvenida = new StringBuilder();

            loTextoBienvenida.Append(TextoInicio());
            loTextoBienvenida.Append(@"<h2>Bienvenid@</h2>");
            // The introduction and the common block are joined in lcTexto before being appended.
            // The introduction's trailing double line break separates it from the advantages list.
            String lcTexto =
                @"Este asistente te guiará para <strong>crear usuarios unificados</strong> siguiendo unos sencillos pasos. Para unificar los usuarios deberás <strong>vincular una Cuenta Sage</strong>.
                            Si todavía no tienes una Cuenta Sage en este asistente podrás darla de alta siguiendo unos sencillos pasos.<br/><br/>";
            lcTexto += TextoBienvenidaComun();

            loTextoBienvenida.Append(lcTexto);
            loTextoBienvenida.Append(TextoFinal());
            return loTextoBienvenida.ToString();
        }

        /// <summary>
        /// Same layout as TextoBienvenidaFromMenu, but the introduction names tcUsuario, inserted
        /// as given between the strong tags; a null tcUsuario concatenates as an empty string.
        /// </summary>
        internal String TextoBienvenidaFromCentroUsuarios(String tcUsuario)
        {
            StringBuilder loTextoBienvenida = new StringBuilder();

            loTextoBienvenida.Append(TextoInicio());
            loTextoBienvenida.Append(@"<h2>Bienvenid@</h2>");
            String lcTexto =
                "Este asistente te guiará para <strong>unificar el usuario " + tcUsuario + @"</strong> siguiendo unos sencillos pasos. Para unificar el usuario deberás <strong>vincular una Cuenta Sage</strong>.
                            Si todavía no tienes una Cuenta Sage en este asistente podrás darla de alta siguiendo unos sencillos pasos.<br/><br/>";
            lcTexto +=TextoBienvenidaComun();

            loTextoBienvenida.Append(lcTexto);
            loTextoBienvenida.Append(TextoFinal());
            return loTextoBienvenida.ToString();
        }

        /// <summary>
        /// Welcome text for linking an account to an existing user. Unlike the other two welcome
        /// texts it writes its own advantages list and does not use TextoBienvenidaComun.
        /// </summary>
        internal String TextoBienvenidaAltaCuentaSageFromUsuario(String tcUsuario)
        {
            StringBuilder loTextoBienvenida = new StringBuilder();

            loTextoBienvenida.Append(TextoInicio());
            loTextoBienvenida.Append(@"<h2>Bienvenid@</h2>");
            String lcTexto =
                "Este asistente te guiará para <strong>Vincular una cuenta Sage al usuario " + tcUsuario + @"</strong>.<br/><br/>
                            La Cuenta Sage permite identificarte como usuario de productos Sage y su uso te ofrece una serie de ventajas desde el primer momento:<br/><br/>
                            Si todavía no tienes una Cuenta Sage en este asistente podrás darla de alta siguiendo unos sencillos pasos.<br/>
                            <ul>
                            <li>Mejora la seguridad de Sage 50 sin cambiar tu usuario y contraseña actuales.</li>
                            <li>Con un único usuario podrás acceder a todos los grupos de empresa de tu Sage 50.</li>
                            <li>Este usuario también te permitirá acceder a los foros de ayuda de Sage City.</li>
                            </ul><br/>
                            Pulsa siguiente para continuar.";
                            

            loTextoBienvenida.Append(lcTexto);
            loTextoBienvenida.Append(TextoFinal());
            return loTextoBienvenida.ToString();
        }

        /// <summary>
        /// Unification step text for one user. When tcUsuario equals Usuario._This._Codigo, the
        /// wording explains that the same code exists in several company groups with different
        /// passwords. Any other code gets the wording that asks for the password in each group.
        /// Both wordings end with the same list and the same instruction about the Usar contraseña
        /// box.
        /// </summary>
        internal String TextoUnificacionUsuariosCentro(String tcUsuario)
        {
            StringBuilder loTextoUnificacionUsuariosCentro = new StringBuilder();
            loTextoUnificacionUsuariosCentro.Append(TextoInicio());
            loTextoUnificacionUsuariosCentro.Append(@"<h2>Unificación de usuarios</h2>");
            String lcTexto;
            // The == test is ordinal and case-sensitive with no trimming. With
            // Usuario._This._Codigo set to "ADMIN", passing "ADMIN" picks the first wording, while
            // "admin" or "ADMIN " picks the second.
            if (tcUsuario == Usuario._This._Codigo)
            {
                lcTexto =
                    @"El usuario que vas a unificar existe en diferentes grupos de empresa con el mismo código pero con diferente contraseña. A partir de ahora
                            debes usar un usuario distinto por cada persona que acceda a Sage 50, por lo que es necesario unificarlos o desactivarlos.<br/>                            
                            <ul>
                            <li><strong>Si son el mismo usuario</strong>, unifícalos indicando las contraseñas de cada grupo. Esto te permitirá acceder con un único usuario
                            a todos los grupos de empresa a los que tenga permisos.</li>
                            <li><strong>Si son usuarios diferentes</strong>, desactiva los que no se van a unificar. En el último paso de este asistente podrás crear un usuario
                            nuevo para que todas las personas puedan acceder con usuarios diferentes.</li>
                            </ul>
                            Marca <strong>Usar contraseña</strong> para indicar cual usarás a partir de ahora para acceder a todos los grupos de empresa con el usuario unificado.";
            }
            else
            {
                lcTexto =
                    @"Informa la contraseña del usuario en cada grupo de empresa para unificar el usuario. A partir de ahora debes usar un usuario distinto por cada persona
                            que acceda a Sage 50, por lo que si usas contraseñas diferentes en el mismo usuario es necesario unificarlos o desactivarlos.<br/>                            
                            <ul>
                            <li><strong>Si son el mismo usuario</strong>, unifícalos indicando las contraseñas de cada grupo. Esto te permitirá acceder con un único usuario
                            a todos los grupos de empresa a los que tenga permisos.</li>
                            <li><strong>Si son usuarios diferentes</strong>, desactiva los que no se van a unificar. En el último paso de este asistente podrás crear un usuario
                            nuevo para que todas las personas puedan acceder con usuarios diferentes.</li>
                            </ul>
                            Marca <strong>Usar contraseña</strong> para indicar cual usarás a partir de ahora para acceder a todos los grupos de empresa con el usuario unificado.";
            }

            loTextoUnificacionUsuariosCentro.Append(lcTexto);
            loTextoUnificacionUsuariosCentro.Append(TextoFinal());
            return loTextoUnificacionUsuariosCentro.ToString();
        }

        /// <summary>
        /// Heading-only page: header, the unification h2 and the closing tags, with no body
        /// paragraph.
        /// </summary>
        internal string TituloUnificacionUsuarios()
        {
            var loTitulo = new StringBuilder();

            loTitulo.Append(TextoInicio());
            loTitulo.Append(@"<h2>Unificación de usuarios</h2>");
            loTitulo.Append(TextoFinal());
            return loTitulo.ToString();
        }

        /// <summary>
        /// Returns exactly the markup of TituloUnificacionUsuarios, so a change there changes both
        /// titles.
        /// </summary>
        internal string TituloUnificacionUsuariosCuentaSage()
        {
            return TituloUnificacionUsuarios();
        }

        /// <summary>
        /// Mirrors TextoUnificacionUsuariosCentro with the same Usuario._This._Codigo test. Both
        /// wordings here refer to the user the account is being linked to.
        /// </summary>
        internal String TextoUnificacionUsuariosCuentaSage(String tcUsuario)
        {
            StringBuilder loTextoUnificacionUsuariosCuentaSage = new StringBuilder();
            loTextoUnificacionUsuariosCuentaSage.Append(TextoInicio());
            loTextoUnificacionUsuariosCuentaSage.Append(@"<h2>Unificación de usuarios</h2>");
            String lcTexto;
            // The same exact-match rule applies: only a code identical to Usuario._This._Codigo
            // selects the first wording.
            if (tcUsuario == Usuario._This._Codigo)
            {
                lcTexto =
                    @"El usuario al que vas a vincular la Cuenta Sage existe en diferentes grupos de empresa con el mismo código pero con diferente contraseña. A partir de ahora
                            debes usar un usuario distinto por cada persona que acceda a Sage 50, por lo que es necesario unificarlos o desactivarlos.<br/>                            
                            <ul>
                            <li><strong>Si son el mismo usuario</strong>, unifícalos indicando las contraseñas de cada grupo. Esto te permitirá acceder con un único usuario
                            a todos los grupos de empresa a los que tenga permisos.</li>
                            <li><strong>Si son usuarios diferentes</strong>, desactiva los que no se van a unificar. En el último paso de este asistente podrás crear un usuario
                            nuevo para que todas las personas puedan acceder con usuarios diferentes.</li>
                            </ul>
                            Marca <strong>Usar contraseña</strong> para indicar cual usarás a partir de ahora para acceder a todos los grupos de empresa con el usuario unificado.";
            }
            else
            {
                lcTexto =
                    @"Informa la contraseña del usuario al que vas a vincular la Cuenta Sage en todos los grupos de empresa. A partir de ahora debes usar un usuario distinto por cada persona
                            que acceda a Sage 50, por lo que es necesario unificarlos o desactivarlos.<br/>                            
                            <ul>
                            <li><strong>Si son el mismo usuario</strong>, unifícalos indicando las contraseñas de cada grupo. Esto te permitirá acceder con un único usuario
                            a todos los grupos de empresa a los que tenga permisos.</li>
                            <li><strong>Si son usuarios diferentes</strong>, desactiva los que no se van a unificar. En el último paso de este asistente podrás crear un usuario
                            nuevo para que todas las personas puedan acceder con usuarios diferentes.</li>
                            </ul>
                            Marca <strong>Usar contraseña</strong> para indicar cual usarás a partir de ahora para acceder a todos los grupos de empresa con el usuario unificado.";
            }

            loTextoUnificacionUsuariosCuentaSage.Append(lcTexto);
            loTextoUnificacionUsuariosCuentaSage.Append(TextoFinal());
            return loTextoUnificacionUsuariosCuentaSage.ToString();
        }

        /// <summary>
        /// Instructions for the grid used when the wizard starts from the menu. It covers selecting
        /// users, entering each group's password, rows turning red when a password differs, and the
        /// Desactivar and Usar contraseña boxes. It takes no user, so every call returns the same
        /// text.
        /// </summary>
        internal String TextoUnificacionUsuariosMenu()
        {
            StringBuilder loTextoUnificacionUsuariosMenu = new StringBuilder();
            loTextoUnificacionUsuariosMenu.Append(TextoInicio());
            loTextoUnificacionUsuariosMenu.Append(@"<h2>Unificación de usuarios</h2>");
            String lcTexto =
                @"A partir de ahora debes usar un usuario distinto por cada persona que acceda a Sage 50, por lo que es necesario unificarlos o desactivarlos.
                            Selecciona el usuario de Sage 50 que quieres unificar marcando la casilla <strong>Sel.</strong> e informa la <strong>Contraseña</strong> que usas
                            para acceder a cada grupo de empresa.<br/><br/>
                            Si al informar la contraseña se resalta alguna fila en color rojo, significa que ese usuario tiene contraseña distinta para ese grupo de empresa.
                            Si quieres unificarlo introduce la contraseña para este grupo. Si no quieres unificarlo marca la casilla <strong>Desactivar</strong>.<br/><br/>
                            Los usuarios desactivados dejan de tener acceso por lo que recuerda crear nuevos usuarios con códigos diferentes para poder acceder a Sage 50.
                            En el último paso del asistente podrás crear un usuario nuevo.<br/><br/>
                            Marca <strong>Usar contraseña</strong> para indicar cual usarás a partir de ahora para acceder a todos los grupos de empresa con el usuario unificado.";

            loTextoUnificacionUsuariosMenu.Append(lcTexto);
            loTextoUnificacionUsuariosMenu.Append(TextoFinal());
            return loTextoUnificacionUsuariosMenu.ToString();
        }

        /// <summary>
        /// Account-change prompt naming tcUsuario. It has no h2 heading; the result is TextoInicio
        /// followed directly by the message, with tcUsuario inserted as given.
        /// </summary>
        internal String TextoCambiarCuentaSage(String tcUsuario)
        {
            StringBuilder loTextoCambiarCuentaSage = new StringBuilder();
            loTextoCambiarCuentaSage.Append(TextoInicio());
            String lcTexto =
                "Para cambiar la Cuenta del usuario " + tcUsuario + @"</strong> informar una dirección de email y pulsar aceptar.</strong>
                            En el caso que no exista una Cuenta Sage para el email informado podrás darla de alta en 1 minuto.<br/><br/>";
            loTextoCambiarCuentaSage.Append(lcTexto);
            return loTextoCambiarCuentaSage.ToString();
        }
    }
}
