using gardenix.portalcli.Negocio.Clases;
using brinoria.enumerations;
using brinoria.@global;
using brinoria.listados.Clases;
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace gardenix.portalcli
{
    /// <summary>
    /// Clase para la generación de la variable PortalCli.
    /// </summary>
    public static partial class PORTALCLI
    {
        /// <summary>
        /// Nos dice si el usuario ha cambiado, para refrescar los valores
        /// </summary>
        private static string _cUsuario = "";
        private static bool _lChangeUser
        {
            get
            {
                return _cUsuario != _Usuario;
            }
        }

        /// <summary>
        /// Nos dice si el grupo ha cambiado, para refrescar los valores
        /// </summary>
        private static string _cGrupo = "";
        private static bool _lChangeGrupo
        {
            get
            {
                return _cGrupo != _GrupoEmpresaActual;
            }
        }

        #region Propiedades

        /// <summary>
        /// Nombre del AddOn
        /// </summary>
        public static string _NombreAddOn = "PORTALCLI";

        /// <summary>
        /// Descripción del AddOn
        /// </summary>
        public static string _Descripcion = "Mi Asesoría";

        /// <summary>
        /// Descripción de lo que hace el portal
        /// </summary>
        public static string _DescripcionPortal = "Portal del cliente";

        /// <summary>
        /// Descripción de lo que hace el portal
        /// </summary>
        public static string _DescripcionPortalSageDespachos = "Portal del cliente con Sage Despachos";

        /// <summary>
        /// Código de usuario actualmente seleccionado en el programa
        /// </summary>
        public static string _Usuario
        {
            get
            {
                return System.Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
            }
        }

        /// <summary>
        /// Código del grupo de empresas actualmente seleccionado en el programa
        /// </summary>
        public static string _GrupoEmpresaActual
        {
            get
            {
                // Takes the four characters after the first four of the common database name;
                // throws if that name is shorter than eight characters.
                return brinoria.db.DB.DbComunes.Substring(4, 4);
            }
        }

        /// <summary>
        /// Configuración del Portal Cliente
        /// </summary>
        public static CfgPortalCli _CfgPortalCli
        {
            get
            {
                // The settings are rebuilt whenever the current user or company group differs from
                // the one they were built for, so a user or group switch never reuses the previous
                // user's configuration.
                if (_oCfgPortalCli == null || _lChangeUser || _lChangeGrupo)
                    InstanciarCfgPortalCli();
                return _oCfgPortalCli;
            }
        }

        /// <summary>
        /// Instancia del addon de Sage
        /// </summary>
        public static portalcli _AddonPortalCli = (portalcli)CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddon(_NombreAddOn);

        #endregion Propiedades

        #region Métodos

        /// <summary>
        /// Sets the option, overwriting any existing value under the same key.
        /// </summary>
        public static void _RevisarOpcionListado(Listados toListado, string tcKey, object toValor)
        {
            if (toListado._Opciones.ContainsKey(tcKey))
                toListado._Opciones[tcKey] = toValor;
            else
                toListado._Opciones.Add(tcKey, toValor);
        }

        public static void _RevisarFiltroListado(Listados toListado, string tcKey, object toValor)
        {
            if (toListado._Filtros.ContainsKey(tcKey))
                toListado._Filtros[tcKey] = toValor;
            else
                toListado._Filtros.Add(tcKey, toValor);
        }

        public static string _FormatoString(string tcValor, int tnLongitud = 0, bool tlSuprimirNumeros = false)
        {
            // Throws on null input.
            tcValor = tcValor.Replace(".", "");
            tcValor = tcValor.Replace("-", "");

            string lcPatron = "ÁÉÍÓÚÀÈÌÒÙÄËÏÖÜÂÊÎÔÛ";
            string lcVocales = "AEIOUAEIOUAEIOUAEIOU";
            string lcAcentos = lcPatron;
            Regex regex = new Regex("[" + lcPatron + "]", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
            // Each accented capital maps to the vowel at the same index, e.g. "ó" is upper-cased
            // to "Ó", found at index 3, giving "O". IgnoreCase lets lower-case accents match too.
            tcValor = regex.Replace(tcValor, m => lcVocales[lcAcentos.IndexOf(char.ToUpperInvariant(m.Value[0]))].ToString());

            lcPatron = @"[()|_\-*#·'%&@/=$,.;:!?¡¿{}ºª`^´¨¦+]";
            regex = new Regex(lcPatron);
            tcValor = regex.Replace(tcValor, "");

            // Brackets and double quotes become spaces rather than being removed, so words they
            // separated stay apart.
            tcValor = tcValor.Replace('[', ' ');
            tcValor = tcValor.Replace(']', ' ');
            tcValor = tcValor.Replace('"', ' ');

            if (tlSuprimirNumeros == true)
            {
                lcPatron = @"[0-9]";
                regex = new Regex(lcPatron);
                tcValor = regex.Replace(tcValor, "");
            }

            // Runs are collapsed from ten spaces down to two, longest first; a run longer than ten
            // can leave more than one space behind.
            for (int lnEspacios = 10; lnEspacios >= 2; lnEspacios--)
            {
                string lcEspacios = " ";
                lcEspacios = lcEspacios.PadLeft(lnEspacios);
                regex = new Regex(lcEspacios);
                tcValor = regex.Replace(tcValor, " ");
            }

            if (tnLongitud > 0)
            {
                // Trims and pads to the length but never truncates, so a longer value keeps its
                // full length.
                tcValor = tcValor.Trim().PadRight(tnLongitud);
            }

            // Upper-casing happens last and uses the current culture, unlike the invariant mapping
            // of accents above.
            tcValor = tcValor.ToUpper();
            return tcValor;
        }

        public static void _Log(TipoMensaje tipoMensaje, string descripcion)
        {
            _AddonPortalCli.Log(tipoMensaje, descripcion, "");
        }

        /// <summary>
        /// Can be called safely when nothing is cached; the next access to the settings builds a
        /// new instance.
        /// </summary>
        public static void _DisposeCfgPortalCli()
        {
            if (_oCfgPortalCli != null)
            {
                _oCfgPortalCli.Dispose();
                _oCfgPortalCli = null;
            }
        }

        private static void InstanciarCfgPortalCli()
        {
            // The user and group are recorded before the new instance is built, so the change
            // checks read false on the next access.
            _cUsuario = _Usuario;
            _cGrupo = _GrupoEmpresaActual;
            // The previous instance is disposed before it is replaced; skipping this would leave
            // it undisposed once the reference is lost.
            _DisposeCfgPortalCli();
            _oCfgPortalCli = new CfgPortalCli();
        }

        /// <summary>
        /// Configuración en memoria para no volver a construirla
        /// mientras no cambien el usuario ni el grupo de empresas
        /// </summary>
        private static CfgPortalCli _oCfgPortalCli = null;

        #endregion Métodos
    }
}
