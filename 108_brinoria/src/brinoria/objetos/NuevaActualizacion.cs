// Written from its callers (objetos/BarraInferior*.cs, sage/_50/Forms/frmacercade.cs,
// CallaBex/S50/NuevoEjercicio/frmAsistente.cs) and its sibling InfoNuevaActualizacion: the notice
// of a newer version of the program shown in the bottom bar.
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos.DataAccess.Interfaz;
using brinoria.objetos.Widgets;
using sage._50;

namespace brinoria.objetos
{
    /// <summary>
    /// Aviso de nueva actualización: compara la versión instalada (de las librerías del servidor o
    /// del terminal, según desde dónde se ejecuta el programa) con la última versión publicada por
    /// los servicios de la aplicación (su dirección es la etiqueta [SERVICES] del config.ini). La
    /// última versión consultada se guarda en la variable ACTUA_S50 de los comunes principales, de
    /// modo que los servicios se consultan como mucho una vez al día. Al pulsar el aviso se lanza
    /// la actualización.
    /// </summary>
    public class NuevaActualizacion : UserControlIWidgetTitulo, IElemento
    {
        public enum eServidorTerminalLib { Servidor = 0, Terminal = 1 }

        public enum eTipoActualiza { BarraInferior = 0, Acercade = 1 }

        public delegate void _Refresh_Actualizacion_Handler(bool tlVisible);

        /// <summary>Se lanza en cada refresco con true si hay una versión nueva que avisar.</summary>
        public event _Refresh_Actualizacion_Handler _Refresh_Actualizacion;

        private readonly IBusinessNuevaActualizacion _oBusiness;
        private readonly PictureBox _oImagen;

        public InfoNuevaActualizacion _InfoNuevaActualizacion { get; private set; } = new InfoNuevaActualizacion();

        public eTipoActualiza _TipoActualiza { get; set; } = eTipoActualiza.BarraInferior;

        public NuevaActualizacion() : this(new BusinessNuevaActualizacion())
        {
        }

        public NuevaActualizacion(IBusinessNuevaActualizacion toBusiness)
        {
            _oBusiness = toBusiness;
            _oImagen = new PictureBox
            {
                Dock = DockStyle.Fill,
                SizeMode = PictureBoxSizeMode.CenterImage,
                Image = brinoria.images.Properties.Resources.refresh_16,
                Cursor = Cursors.Hand
            };
            new ToolTip().SetToolTip(_oImagen, "Existe una nueva versión disponible. Pulse para actualizar.");
            _oImagen.Click += (sender, e) => _ActualizaSage50();
            Controls.Add(_oImagen);
        }

        #region IElemento

        public bool _OnShow()
        {
            return _OnRefresh();
        }

        /// <summary>Vuelve a comprobar si hay versión nueva y avisa con _Refresh_Actualizacion.</summary>
        public bool _OnRefresh()
        {
            bool llExiste = _ExisteActualización();
            _Refresh_Actualizacion?.Invoke(llExiste);
            return true;
        }

        public bool _Loading(Dictionary<string, string> tdictPersonalizado)
        {
            return false;
        }

        public Dictionary<string, string> _Saving()
        {
            return new Dictionary<string, string>();
        }

        public bool _Deleting()
        {
            return true;
        }

        public bool _Filtrar(bool tlBefore = false)
        {
            return true;
        }

        #endregion

        /// <summary>
        /// Rellena _InfoNuevaActualizacion y devuelve true si la última versión publicada es
        /// posterior a la instalada y no hay ya una actualización en marcha.
        /// </summary>
        public bool _ExisteActualización()
        {
            InfoNuevaActualizacion loInfo = new InfoNuevaActualizacion();
            string lcIniServidor = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).Trim();
            string lcPathInicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")).Trim();

            loInfo._ServidorTerminal = _EjecucionDesde(lcIniServidor);
            loInfo._VersionServidor = VersionNumber._Sage50VersionServidor();
            loInfo._FechaServidor = _FechaVersion(lcIniServidor);
            loInfo._VersionTerminal = VersionNumber._Sage50Version;
            loInfo._FechaTerminal = _FechaVersion(lcPathInicio);

            Dictionary<string, object> loDatos = _DatosVariable();
            loInfo._VersionActua = _Valor(loDatos, "_VersionActua");
            loInfo._FechaActua = _Valor(loDatos, "_FechaActua");
            _InfoNuevaActualizacion = loInfo;

            if (string.IsNullOrWhiteSpace(loInfo._VersionActua) || (loDatos.ContainsKey("_Actualizando") && Convert.ToBoolean(loDatos["_Actualizando"])))
                return false;

            string lcVersionInstalada = loInfo._ServidorTerminal == eServidorTerminalLib.Terminal ? loInfo._VersionTerminal : loInfo._VersionServidor;
            return FUNCTIONS._ConvertVersionToNumber(loInfo._VersionActua) > FUNCTIONS._ConvertVersionToNumber(lcVersionInstalada);
        }

        /// <summary>
        /// Lanza la actualización del programa (ActualizarSage50.exe de la carpeta del terminal)
        /// tras confirmarlo el usuario, y cierra la aplicación para que se pueda actualizar. Desde el
        /// "Acerca de" sin versión nueva sólo informa.
        /// </summary>
        public bool _ActualizaSage50()
        {
            string lcProducto = Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"));
            if (!_ExisteActualización())
            {
                if (_TipoActualiza == eTipoActualiza.Acercade)
                {
                    FUNCTIONS._MessageBox("No hay ninguna versión de " + lcProducto + " posterior a la instalada.", "Actualizar " + lcProducto,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return false;
            }

            string lcActualizador = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")).Trim(), "ActualizarSage50.exe");
            if (!File.Exists(lcActualizador))
            {
                FUNCTIONS._MessageBox("No se ha encontrado el programa de actualización " + lcActualizador + ".", "Actualizar " + lcProducto,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (FUNCTIONS._MessageBox("Existe la versión " + _InfoNuevaActualizacion._VersionActua + " de " + lcProducto + ". Se cerrará " + lcProducto +
                    " para actualizarlo. ¿Desea continuar?", "Actualizar " + lcProducto, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return false;
            }

            Dictionary<string, object> loDatos = _DatosVariable();
            loDatos["_Actualizando"] = true;
            _GuardarVariable(loDatos);

            try
            {
                Process.Start(new ProcessStartInfo(lcActualizador) { WorkingDirectory = Path.GetDirectoryName(lcActualizador) });
            }
            catch (Exception loEx)
            {
                DB.Registrar_Error(loEx);
                loDatos["_Actualizando"] = false;
                _GuardarVariable(loDatos);
                return false;
            }

            FUNCTIONS._CerrarAplicacion();
            return true;
        }

        /// <summary>Actualización pedida desde una noticia (NewsController._Actualiza, por la barra inferior).</summary>
        public void _Actualiza()
        {
            _ActualizaSage50();
        }

        /// <summary>
        /// Datos de la variable ACTUA_S50, consultando antes los servicios si hoy aún no se ha hecho.
        /// </summary>
        private Dictionary<string, object> _DatosVariable()
        {
            Dictionary<string, object> loDatos = _LeerVariable(out bool llExiste);
            string lcHoy = _oBusiness.GetDateTime().ToString("yyyyMMdd");
            if (_Valor(loDatos, "_FechaConsulta") == lcHoy)
                return loDatos;

            Dictionary<string, object> loServicio = _oBusiness.GetVersionSage50WebServiceInfo();
            string lcVersion = _Valor(loServicio, "version");
            if (!string.IsNullOrWhiteSpace(lcVersion))
            {
                loDatos["_VersionActua"] = lcVersion;
                loDatos["_FechaActua"] = _Valor(loServicio, "fecha");
            }
            loDatos["_FechaConsulta"] = lcHoy;
            _GuardarVariable(loDatos, llExiste);
            return loDatos;
        }

        private Dictionary<string, object> _LeerVariable(out bool tlExiste)
        {
            DataTable ldtVariable = new DataTable();
            tlExiste = _oBusiness._DatatableVersionVariable(ref ldtVariable) && ldtVariable.Rows.Count > 0;
            Dictionary<string, object> loDatos = null;
            if (tlExiste)
            {
                try
                {
                    loDatos = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(Convert.ToString(ldtVariable.Rows[0]["VALOR"]));
                }
                catch (Exception loEx)
                {
                    DB.Registrar_Error(loEx);
                }
            }
            return loDatos ?? new Dictionary<string, object>();
        }

        private void _GuardarVariable(Dictionary<string, object> toDatos)
        {
            _LeerVariable(out bool llExiste);
            _GuardarVariable(toDatos, llExiste);
        }

        private void _GuardarVariable(Dictionary<string, object> toDatos, bool tlExiste)
        {
            string lcValor = new JavaScriptSerializer().Serialize(toDatos);
            if (tlExiste)
                _oBusiness._UpdateVariable(lcValor);
            else
                _oBusiness._InsertVariable(lcValor);
        }

        /// <summary>Servidor si el programa se ejecuta desde la carpeta del servidor.</summary>
        private static eServidorTerminalLib _EjecucionDesde(string tcIniServidor)
        {
            string lcBase = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory).TrimEnd(Path.DirectorySeparatorChar);
            if (!string.IsNullOrWhiteSpace(tcIniServidor))
            {
                string lcServidor = tcIniServidor.TrimEnd('\\', '/');
                if (lcBase.StartsWith(lcServidor, StringComparison.OrdinalIgnoreCase))
                    return eServidorTerminalLib.Servidor;
            }
            return eServidorTerminalLib.Terminal;
        }

        private static string _FechaVersion(string tcRuta)
        {
            try
            {
                return string.IsNullOrWhiteSpace(tcRuta) || !Directory.Exists(tcRuta) ? "" : VersionNumber._ObtenerFechaVersion(tcRuta);
            }
            catch (Exception loEx)
            {
                DB.Registrar_Error(loEx);
                return "";
            }
        }

        private static string _Valor(Dictionary<string, object> toDatos, string tcClave)
        {
            return toDatos != null && toDatos.TryGetValue(tcClave, out object loValor) ? Convert.ToString(loValor).Trim() : "";
        }
    }
}
