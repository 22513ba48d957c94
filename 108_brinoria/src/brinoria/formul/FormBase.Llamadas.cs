// Written from its callers (the other pieces of FormBase, and the buttons and screens that open a
// document by its keys): the members they call that no piece
// holds: the desktop shortcut with the screen's values, the calendar entry, the usability
// settings and the notifications panel that follows the form.
using brinoria.ewbase.Forms;
using brinoria.formul.ButtonTittle;
using brinoria.formul.Forms;
using CallaBex.Onboarding.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.formul
{
    public partial class FormBase
    {
        /// <summary>
        /// Type of an add-on module (IModulo._Tipo), as the add-on setup numbers them.
        /// </summary>
        protected enum eTipo
        {
            ModuloIncluido = 1,
            ModuloExtensionContratable = 2,
            ModuloExtensionPersonalizada = 3
        }

        /// <summary>
        /// Loads the document of company, number and series (the supplier for purchases) into the
        /// screen's document object, as the screens that open a document by its keys do before
        /// _ShowDialog.
        /// </summary>
        public virtual bool _Load(dynamic toDocumento, string tcEmpresa, string tcNumero, string tcLetra = "")
        {
            return toDocumento._Load(tcEmpresa, tcNumero, tcLetra);
        }

        /// <summary>
        /// Start of the parameter that carries the screen's values in a desktop shortcut.
        /// </summary>
        protected const string _AccesoDirectoParametro = "VALORES=";

        /// <summary>
        /// Creates a desktop shortcut that opens this screen with the given "control:property"
        /// values. Each key and value is escaped, so the "|" and "*" that separate the program's
        /// own parameters never appear in them.
        /// </summary>
        protected void _CrearAccesoDirecto(string tcTitulo, string tcPantalla, Dictionary<string, object> toValores)
        {
            string lcValores = "";
            if (toValores != null && toValores.Count > 0)
            {
                lcValores = _AccesoDirectoParametro + string.Join(";", toValores.Select(item => _EscaparValorAccesoDirecto(item.Key) + "=" + _EscaparValorAccesoDirecto(Convert.ToString(item.Value, CultureInfo.InvariantCulture))));
            }

            brinoria.usuario.Usuario._This._AppShortcutToDesktop(tcTitulo, tcPantalla, lcValores);
        }

        private static string _EscaparValorAccesoDirecto(string tcValor)
        {
            return Uri.EscapeDataString(tcValor ?? "").Replace("*", "%2A");
        }

        /// <summary>
        /// Reads back the values a shortcut made by _CrearAccesoDirecto carries. True when there
        /// was at least one.
        /// </summary>
        protected bool _RecuperarParametrosAccesoDirecto(string tcParametro, ref Dictionary<string, object> toValores)
        {
            if (toValores == null)
                toValores = new Dictionary<string, object>();

            string lcValores = tcParametro.Substring(_AccesoDirectoParametro.Length);
            foreach (string lcPar in lcValores.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int lnIgual = lcPar.IndexOf('=');
                if (lnIgual <= 0)
                    continue;
                toValores[Uri.UnescapeDataString(lcPar.Substring(0, lnIgual))] = Uri.UnescapeDataString(lcPar.Substring(lnIgual + 1));
            }

            return toValores.Count > 0;
        }

        /// <summary>
        /// Opens a new calendar event for this screen.
        /// </summary>
        private void _CrearNuevoApunteCalendario(FormBase toForm, string tcPantalla)
        {
            using (frmNuevoEvento loForm = new frmNuevoEvento(tcPantalla))
            {
                loForm._ShowDialog();
            }
        }

        /// <summary>
        /// Opens the user's usability settings of this screen.
        /// </summary>
        private void MostrarCfgUsabilidad()
        {
            using (frmUserFormConfig loForm = new frmUserFormConfig(brinoria.usuario.Usuario._This._Codigo, _Pantalla, _EliminarAcronimo(Text)))
            {
                // The dialog closes itself in its constructor when there is nothing to set.
                if (!loForm.IsDisposed)
                    loForm._ShowDialog();
            }
        }

        /// <summary>
        /// Shows the notifications panel of this screen beside the form, making it the first time.
        /// With a rectangle the panel takes its size.
        /// </summary>
        private void MostrarAyuda(Rectangle? toRectangle)
        {
            if (!_oResultadoAyuda._Ayuda || _oResultadoAyuda._AyudaContextual == null)
                return;

            if (_oFormAyuda == null || _oFormAyuda.IsDisposed)
            {
                _oFormAyuda = new FormPanelNotificaciones(_PantallaAyuda, _EliminarAcronimo(Text), _oResultadoAyuda._OnBoardingController, _oResultadoAyuda._AyudaContextual);
                _oFormAyuda._RefreshNoticiasPendientes += FormAyuda__RefreshNoticiasPendientes;
                _oFormAyuda.StartPosition = FormStartPosition.Manual;
                Rectangle loRectangle = toRectangle ?? _oFormAyuda.Bounds;
                _oFormAyuda.Size = loRectangle.Size;
                _oFormAyuda.Location = CalculateLocationAyuda(loRectangle);
                _oFormAyuda.Show(this);
            }
            else if (!_oFormAyuda.Visible)
            {
                _oFormAyuda._RelocatePoint();
            }
        }

        /// <summary>
        /// The title-bar notices button tells how many news are still unread.
        /// </summary>
        private void FormAyuda__RefreshNoticiasPendientes()
        {
            if (menu == null || FormDisposed() || _oResultadoAyuda._AyudaContextual == null)
                return;

            int lnPendientes = _oResultadoAyuda._AyudaContextual._NoticiasPendientesLeer;
            foreach (ActiveButton loItem in menu.Items.OfType<ActiveButton>())
            {
                if (loItem.Name == "Ayuda")
                {
                    menu.ToolTip.SetToolTip(loItem, lnPendientes <= 0 ? "Panel de notificaciones" : (lnPendientes < 100 ? lnPendientes.ToString() : "99+") + " Noticia" + (lnPendientes > 1 ? "s" : ""));
                }
            }
        }

        /// <summary>
        /// The panel learns that its form is active again and comes back if it was hidden by the
        /// form losing focus.
        /// </summary>
        private void Ayuda_Activated(object sender, EventArgs e)
        {
            if (_oFormAyuda == null || _oFormAyuda.IsDisposed)
                return;

            _oFormAyuda._FormParentStateActived = true;
            if (!_oFormAyuda.Visible && !_oFormAyuda._OcultandoAyuda)
            {
                _oFormAyuda._RelocatePoint();
            }
        }

        /// <summary>
        /// The panel learns that its form lost focus; its own timer then decides to hide it.
        /// </summary>
        private void Ayuda_Deactivate(object sender, EventArgs e)
        {
            if (_oFormAyuda == null || _oFormAyuda.IsDisposed)
                return;

            _oFormAyuda._FormParentStateActived = false;
        }

        /// <summary>
        /// True while this form, or its notifications panel, is the active window.
        /// </summary>
        private bool Ayuda_FormularioActivo()
        {
            Form loActiva = Form.ActiveForm;
            return loActiva == this || (loActiva != null && loActiva == _oFormAyuda);
        }

        private bool FormDisposed()
        {
            return disposed || IsDisposed || Disposing;
        }
    }
}
