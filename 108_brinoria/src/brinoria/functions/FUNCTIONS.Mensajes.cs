using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.ewbase.Clases;
using brinoria.formul;
using brinoria.formul.Forms;

namespace brinoria.functions
{
    /// <summary>
    /// Mensajes al usuario y notificaciones. Con un formulario de la aplicación (FormBase) el
    /// mensaje lo muestra ese formulario, con su lógica de respuestas guardadas; sin formulario se
    /// muestra la ventana de mensajes estándar antes del inicio de sesión y la táctil después.
    /// </summary>
    public static partial class FUNCTIONS
    {
        #region _MessageBox

        /// <summary>Mensaje con título, botones e icono (por defecto sólo Aceptar).</summary>
        public static DialogResult _MessageBox(string text, string caption = "", MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.None, Form toForm = null)
        {
            return _Mostrar(null, toForm, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, DialogResult.None, null, null, false);
        }

        /// <summary>Mensaje con título y el formulario que lo muestra.</summary>
        public static DialogResult _MessageBox(string text, string caption, Form toForm)
        {
            return _Mostrar(null, toForm, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, DialogResult.None, null, null, false);
        }

        /// <summary>Mensaje de aviso con el formulario que lo muestra.</summary>
        public static DialogResult _MessageBox(string text, Form toForm)
        {
            return _Mostrar(null, toForm, text, "", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, DialogResult.None, null, null, false);
        }

        /// <summary>Mensaje con título, botones, icono y botón por defecto.</summary>
        public static DialogResult _MessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, object toForm = null)
        {
            return _Mostrar(null, toForm as Form, text, caption, buttons, icon, defaultButton, DialogResult.None, null, null, false);
        }

        /// <summary>Mensaje con literales propios para los botones.</summary>
        public static DialogResult _MessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, Dictionary<eBotonesMessagebox, string> loClassButtons, Form toForm = null)
        {
            return _Mostrar(null, toForm, text, caption, buttons, icon, defaultButton, DialogResult.None, loClassButtons, null, false);
        }

        /// <summary>Mensaje con un enlace en el texto.</summary>
        public static DialogResult _MessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, Link toLink)
        {
            return _Mostrar(null, null, text, caption, buttons, icon, defaultButton, DialogResult.None, null, toLink, false);
        }

        /// <summary>
        /// Mensaje sin título con la respuesta por defecto (la que se usa si no se puede preguntar),
        /// la opción de forzar ventana modal y el texto del botón de ayuda. err es un detalle técnico
        /// que se añade al mensaje cuando no está vacío.
        /// </summary>
        public static DialogResult _MessageBox(string text, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1, DialogResult toResultadoDefecto = DialogResult.None, bool lbForzarVentanaModal = false, string lcTextoBotonAyuda = "", string err = "")
        {
            string lcTexto = string.IsNullOrWhiteSpace(err) ? text : text + Environment.NewLine + Environment.NewLine + err;
            return _Mostrar(null, null, lcTexto, "", buttons, icon, defaultButton, toResultadoDefecto, null, null, lbForzarVentanaModal);
        }

        /// <summary>Mensaje automático (con respuesta que se puede guardar) mostrado por un formulario.</summary>
        public static DialogResult _MessageBox(MessageBoxAutomatico toPantalla, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, Form toForm)
        {
            return _Mostrar(toPantalla, toForm, text, caption, buttons, icon, defaultButton, DialogResult.None, null, null, false);
        }

        /// <summary>Mensaje automático sin título, con respuesta por defecto.</summary>
        public static DialogResult _MessageBox(MessageBoxAutomatico toPantalla, Form toForm, string text, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, DialogResult toResultadoDefecto, bool lbForzarVentanaModal)
        {
            return _Mostrar(toPantalla, toForm, text, "", buttons, icon, defaultButton, toResultadoDefecto, null, null, lbForzarVentanaModal);
        }

        /// <summary>
        /// Identifica un mensaje automático por la pantalla y el identificador del mensaje.
        /// </summary>
        public static MessageBoxAutomatico _MessageBoxAutomatico(string tcPantalla, string tcGuid)
        {
            return new MessageBoxAutomatico { _Pantalla = tcPantalla, _Guid = tcGuid };
        }

        /// <summary>
        /// Muestra el mensaje. Con un FormBase lo hace él (guarda y recupera las respuestas
        /// automáticas). Si no, antes de iniciar sesión la ventana estándar y después la táctil. Sin
        /// ventanas abiertas ni depurador, en un proceso sin usuario, devuelve la respuesta por
        /// defecto y deja el texto en el registro.
        /// </summary>
        private static DialogResult _Mostrar(MessageBoxAutomatico toPantalla, Form toForm, string tcTexto, string tcTitulo, MessageBoxButtons toBotones, MessageBoxIcon toIcono, MessageBoxDefaultButton toBotonDefecto, DialogResult toResultadoDefecto, Dictionary<eBotonesMessagebox, string> tdicLiterales, Link toLink, bool tlModal)
        {
            tcTexto = tcTexto ?? "";
            tcTitulo = tcTitulo ?? "";

            if (!Environment.UserInteractive && Application.OpenForms.Count == 0 && !Debugger.IsAttached)
            {
                brinoria.db.DB.Escribir_En_Log_Error(brinoria.db.DB.Modo_Registro.none, null, "Mensaje sin interfaz: " + tcTexto);
                return toResultadoDefecto;
            }

            FormBase loFormBase = toForm as FormBase;
            if (loFormBase != null && !loFormBase.IsDisposed)
            {
                if (tdicLiterales != null)
                    return loFormBase._MessageBox(tcTexto, tcTitulo, toBotones, toIcono, toBotonDefecto, tdicLiterales, toPantalla ?? new MessageBoxAutomatico());
                if (toLink != null)
                    return loFormBase._MessageBox(tcTexto, tcTitulo, toBotones, toIcono, toBotonDefecto, toLink, toPantalla ?? new MessageBoxAutomatico());
                return loFormBase._MessageBox(tcTexto, tcTitulo, toBotones, toIcono, toBotonDefecto, toPantalla ?? new MessageBoxAutomatico());
            }

            if (!EW_GLOBAL._lLoginFinalizado)
            {
                IWin32Window loOwner = toForm ?? Form.ActiveForm;
                return loOwner != null ? MessageBox.Show(loOwner, tcTexto, tcTitulo, toBotones, toIcono, toBotonDefecto)
                                       : MessageBox.Show(tcTexto, tcTitulo, toBotones, toIcono, toBotonDefecto);
            }

            using (MessageBoxTactil loMessageBox = new MessageBoxTactil())
            {
                if (tdicLiterales != null)
                    loMessageBox._DiccionarioLiteralesBotones = tdicLiterales;
                MessageBoxIcon loIcono = toIcono == MessageBoxIcon.None ? MessageBoxIcon.Asterisk : toIcono;
                if (toLink != null)
                    return loMessageBox.Show(tcTexto, toPantalla ?? new MessageBoxAutomatico(), toLink, tcTitulo, toBotones, loIcono, toBotonDefecto);
                return loMessageBox.Show(tcTexto, toPantalla ?? new MessageBoxAutomatico(), tcTitulo, toBotones, loIcono, toBotonDefecto, true);
            }
        }

        #endregion _MessageBox

        #region Notificaciones

        /// <summary>
        /// Añade una notificación a la bandeja de notificaciones. Otras librerías la llaman por
        /// reflexión con sus ocho argumentos, por eso no tiene sobrecargas.
        /// </summary>
        public static bool _Notificacion(string tcCategoria, string tcNombre, string tcAmpliacion, string tcDatos = "", string tcLibreria = "", string tcClase = "", string tcIcono = "info", bool tlAccion = false)
        {
            return Notifica._This._Add(tcCategoria, tcNombre, tcAmpliacion ?? "", tcDatos ?? "", tcLibreria ?? "", tcClase ?? "", string.IsNullOrWhiteSpace(tcIcono) ? "info" : tcIcono, tlAccion);
        }

        /// <summary>
        /// Añade una notificación que abre algo al pulsarla (los datos llevan los parámetros de
        /// apertura). Otras librerías la llaman por reflexión con doce argumentos.
        /// </summary>
        public static bool _NotificacionAccion(string tcCategoria, string tcNombre, string tcAmpliacion, string tcDatos, string tcLibreria, string tcClase, string tcIcono, bool tlAccion, bool tlPresentar, string tcImagen, bool tlPermanente, string tcUsuario)
        {
            return Notifica._This._Add(tcCategoria, tcNombre, tcAmpliacion ?? "", tcDatos ?? "", tcLibreria ?? "", tcClase ?? "", tcIcono ?? "", tlAccion, tcImagen ?? "", tlPermanente, false, tcUsuario ?? "", tlPresentar);
        }

        /// <summary>Notificación del proceso de bienvenida (onboarding).</summary>
        public static bool _NotificacionOnBoarding(string tcCategoria, string tcNombre, string tcAmpliacion, string tcDatos, string tcLibreria, string tcClase, string tcIcono, bool tlAccion, bool tlPresentar = false)
        {
            return Notifica._This._Add(tcCategoria, tcNombre, tcAmpliacion ?? "", tcDatos ?? "", tcLibreria ?? "", tcClase ?? "", tcIcono ?? "", tlAccion, "", false, false, "", tlPresentar, "", true);
        }

        /// <summary>Notificación de aviso (icono warning).</summary>
        public static void CrearNotificacionWarning(string tcCategoria, string tcNombre, string tcAmpliacion, string tcDatos, string tcLibreria, string tcClase, bool tlAccion)
        {
            _Notificacion(tcCategoria, tcNombre, tcAmpliacion, tcDatos, tcLibreria, tcClase, "warning", tlAccion);
        }

        #endregion Notificaciones

        #region Formularios y controles

        /// <summary>
        /// Bloquea o desbloquea un formulario mientras dura un proceso: cursor de espera y sin
        /// aceptar entradas.
        /// </summary>
        public static void _BloquearFormulario(object toFormulario, bool tlBloquear)
        {
            Form toForm = toFormulario as Form;
            if (toForm == null || toForm.IsDisposed)
                return;
            toForm.UseWaitCursor = tlBloquear;
            toForm.Cursor = tlBloquear ? Cursors.WaitCursor : Cursors.Default;
            toForm.Enabled = !tlBloquear;
            if (!tlBloquear)
                toForm.Activate();
            Application.DoEvents();
        }

        /// <summary>Bloquea o desbloquea un formulario; el tipo indica quién lo pide.</summary>
        public static void _BloquearFormulario(Type toOrigen, object toForm, bool tlBloquear)
        {
            _BloquearFormulario(toForm, tlBloquear);
        }

        /// <summary>Quita un control de su contenedor y lo destruye.</summary>
        public static void _DisposeControl(object toControl)
        {
            Control loControl = toControl as Control;
            if (loControl != null)
            {
                if (loControl.Parent != null)
                    loControl.Parent.Controls.Remove(loControl);
                if (!loControl.IsDisposed)
                    loControl.Dispose();
            }
            else
                (toControl as IDisposable)?.Dispose();
        }

        /// <summary>
        /// Quita todos los manejadores de los eventos de un objeto (los campos de tipo delegado y
        /// la lista de eventos de los componentes), para que no retengan el objeto en memoria.
        /// </summary>
        public static void _DisposeEvents(object toObjeto)
        {
            if (toObjeto == null)
                return;
            for (Type loTipo = toObjeto.GetType(); loTipo != null; loTipo = loTipo.BaseType)
            {
                foreach (System.Reflection.FieldInfo loCampo in loTipo.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.DeclaredOnly))
                {
                    if (typeof(Delegate).IsAssignableFrom(loCampo.FieldType))
                        loCampo.SetValue(toObjeto, null);
                }
            }
            System.Reflection.PropertyInfo loEventos = typeof(System.ComponentModel.Component).GetProperty("Events", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            if (toObjeto is System.ComponentModel.Component)
                (loEventos?.GetValue(toObjeto, null) as System.ComponentModel.EventHandlerList)?.Dispose();
        }

        /// <summary>
        /// Quita los manejadores de un evento de un control por la clave interna del evento
        /// ("EventClick", "EventMouseClick"...).
        /// </summary>
        public static void _RemoveEvent(object toControl, string tcClaveEvento)
        {
            if (toControl == null || string.IsNullOrWhiteSpace(tcClaveEvento))
                return;
            System.Reflection.FieldInfo loClave = null;
            for (Type loTipo = toControl.GetType(); loTipo != null && loClave == null; loTipo = loTipo.BaseType)
                loClave = loTipo.GetField(tcClaveEvento, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
            if (loClave == null)
                return;
            object loObjetoClave = loClave.GetValue(toControl);
            System.Reflection.PropertyInfo loEventos = typeof(System.ComponentModel.Component).GetProperty("Events", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            System.ComponentModel.EventHandlerList loLista = loEventos?.GetValue(toControl, null) as System.ComponentModel.EventHandlerList;
            Delegate loManejador = loLista?[loObjetoClave];
            if (loManejador != null)
                loLista.RemoveHandler(loObjetoClave, loManejador);
        }

        /// <summary>Cambia el modo de escalado de un control contenedor (y de sus hijos si se pide).</summary>
        public static void _Cambiar_AutoScaleMode(Control toControl, AutoScaleMode toModo, bool tlHijos)
        {
            if (toControl == null)
                return;
            ContainerControl loContenedor = toControl as ContainerControl;
            if (loContenedor != null)
                loContenedor.AutoScaleMode = toModo;
            if (tlHijos)
                foreach (Control loHijo in toControl.Controls)
                    _Cambiar_AutoScaleMode(loHijo, toModo, true);
        }

        /// <summary>Cambia la familia de la fuente de un control (y de sus hijos si se pide), manteniendo tamaño y estilo.</summary>
        public static void _Cambiar_Font(Control toControl, string tcFamilia, bool tlHijos)
        {
            if (toControl == null || string.IsNullOrWhiteSpace(tcFamilia))
                return;
            toControl.Font = new Font(tcFamilia, toControl.Font.Size, toControl.Font.Style, toControl.Font.Unit);
            if (tlHijos)
                foreach (Control loHijo in toControl.Controls)
                    _Cambiar_Font(loHijo, tcFamilia, true);
        }

        /// <summary>True si el objeto tiene una propiedad pública con ese nombre.</summary>
        public static bool _Control_Tiene_Propiedad(object toObjeto, string tcPropiedad)
        {
            return toObjeto != null && toObjeto.GetType().GetProperty(tcPropiedad) != null;
        }

        /// <summary>
        /// True si no hay formularios de la aplicación abiertos aparte del indicado y de la
        /// ventana principal; sus llamadores avisan al usuario cuando los hay.
        /// </summary>
        public static bool _ComprobarFormulariosAbiertos(Form toExcepto = null)
        {
            List<Form> loAbiertos = Application.OpenForms.Cast<Form>()
                .Where(f => f != toExcepto && f.Visible && !f.IsMdiContainer && f is FormBase && !(f is sage._50.Forms.frmPrincipal) && f.Owner == null && f != Form.ActiveForm?.MdiParent)
                .ToList();
            if (toExcepto != null)
                loAbiertos.Remove(toExcepto.MdiParent);
            return loAbiertos.Count == 0;
        }

        /// <summary>
        /// True si la empresa trabaja con listas previas en mantenimientos (opción WL_LISTASPREVM)
        /// y/o en documentos (WL_LISTASPREVD), según lo que se pregunte, y el usuario no tiene la
        /// opción especial 0089 "No trabajar con listas previas".
        /// </summary>
        public static bool _CheckListasPrevias(bool tlMantenimientos = true, bool tlDocumentos = true)
        {
            return (tlMantenimientos && Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_LISTASPREVM", false)) || tlDocumentos && Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_LISTASPREVD", false)))
                   && !brinoria.usuario.Usuario._This._Opcesp("0089");
        }

        /// <summary>Libera la memoria que ya no se usa.</summary>
        public static void _GarbageCollect()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        private const string _NombreImagenTrabajando = "__oWorkingImage";

        /// <summary>Pone sobre el control una imagen centrada de "trabajando".</summary>
        public static void _SetWorkingImage(Control toControl, Image toImagen)
        {
            if (toControl == null || toImagen == null || toControl.Controls.ContainsKey(_NombreImagenTrabajando))
                return;
            PictureBox loImagen = new PictureBox
            {
                Name = _NombreImagenTrabajando,
                Image = toImagen,
                SizeMode = PictureBoxSizeMode.CenterImage,
                Dock = DockStyle.Fill,
                BackColor = toControl.BackColor
            };
            toControl.Controls.Add(loImagen);
            loImagen.BringToFront();
        }

        /// <summary>Quita la imagen de "trabajando" del control.</summary>
        public static void _RemoveWorkingImage(Control toControl)
        {
            if (toControl == null || !toControl.Controls.ContainsKey(_NombreImagenTrabajando))
                return;
            Control loImagen = toControl.Controls[_NombreImagenTrabajando];
            toControl.Controls.Remove(loImagen);
            loImagen.Dispose();
        }

        /// <summary>Pone la fecha de hoy en los controles de fecha vacíos del formulario.</summary>
        public static void _InicializarControlesFecha(Form toForm)
        {
            if (toForm == null)
                return;
            foreach (DateTimePicker loFecha in _ControlesDe<DateTimePicker>(toForm))
            {
                if (loFecha.Value == DateTime.MinValue || loFecha.Value < loFecha.MinDate)
                    loFecha.Value = DateTime.Today;
            }
        }

        private static IEnumerable<T> _ControlesDe<T>(Control toControl) where T : Control
        {
            foreach (Control loHijo in toControl.Controls)
            {
                if (loHijo is T)
                    yield return (T)loHijo;
                foreach (T loNieto in _ControlesDe<T>(loHijo))
                    yield return loNieto;
            }
        }

        #endregion Formularios y controles
    }
}
