using brinoria.functions;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using static brinoria.formul.Forms.MessageBoxTactil;
using brinoria.formul.Forms;
using brinoria.ewbase.Clases;
using brinoria.@global;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Web.Security;
using brinoria.formul.UserControls;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.ToolTip;

namespace brinoria.formul {
    /// <summary>
    /// Formulario base.
    /// </summary>
    public partial class FormBase : Form, brinoria.interficies.IFormBase {

        private DialogResult _DialogResultDefectoPendiente = DialogResult.None;

        /// <summary>
        /// Ventana de mensajes estándar del Framework .NET, pero con autoadaptación si <see cref="EW_GLOBAL._lLoginFinalizado"/> es true.
        /// En este caso, se abrirá <see href="cref="MessageBoxTactil"/>, la cual es una alternativa del MessageBox estándar .NET diseñada para pantallas táctiles.
        /// Se han añadido 12 nuevas sobrecargas (una de ellas es esta) para poder personalizar la apariencia de la ventana que aparece.
        /// </summary>
        /// <param name="tcMensaje">Texto a mostrar en la ventana.</param>
        /// <param name="toBotones">Botones que aparecerán en la ventana.</param>
        /// <param name="toIcono">Imagen que aparecerá en la ventana.</param>
        /// <param name="toBotonDefecto">Define los botones predeterminados que se mostrarán en un cuadro de mensaje. MessageBoxDefaultButton</param>
        /// <param name="toResultadoDefecte">Es la respuesta que debe de ir asignada por defecto, si ha de cerrarse la ventana por culpa de un TIMEOUT. DialogResult</param>
        /// <param name="toPantalla">Si __EW_CONFIG_USUARIO_.lEw_MsgBox = 0, no se mostrará ningún mensaje en pantalla y se cogerá directamente la respuesta de lResultadoDefecto.</param>
        /// <returns>
        /// DialogResult, según sea el botón pulsado.
        /// </returns>
        public DialogResult _MessageBox(string tcMensaje, MessageBoxButtons toBotones, MessageBoxIcon toIcono, MessageBoxDefaultButton toBotonDefecto, DialogResult toResultadoDefecte, MessageBoxAutomatico toPantalla) {
            DialogResult _result;



            // The dialog is shown only when at least one form is open or a debugger is attached.
            // Otherwise the message text is thrown as an exception, so the caller never gets a
            // DialogResult and the text ends up in the error log.
            if (System.Windows.Forms.Application.OpenForms.Count > 0 || Debugger.IsAttached) {
                string _Titulo = "";

                // The form's Text becomes the caption unless it is numeric. A numeric Text leaves
                // the caption empty.
                if (!ExtensionesFUNCTIONS.__IsNumeric(this.Text)) _Titulo = this.Text;

                _DialogResultDefectoPendiente = toResultadoDefecte;
                _result = _MessageBox(tcMensaje, _Titulo, toBotones, toIcono, toBotonDefecto, toPantalla);
            } else {
                // Callers outside a UI context must be ready to catch this. The message text is
                // embedded in the exception message.
                throw new Exception("Se ha lanzado este mensaje visual: '" + tcMensaje + "'");
            }

            return _result;
        }


        /// <summary>
        /// Ventana de mensajes estándar del Framework .NET, pero con autoadaptación si <see cref="EW_GLOBAL._lLoginFinalizado"/> es true.
        /// En este caso, se abrirá <see href="cref="MessageBoxTactil"/>, la cual es una alternativa del MessageBox estándar .NET diseñada para pantallas táctiles.
        /// Se han añadido 12 nuevas sobrecargas (una de ellas es esta) para poder personalizar la apariencia de la ventana que aparece.
        /// </summary>
        /// <param name="tcMensaje">Texto a mostrar en la ventana.</param>
        /// <param name="toBotones">Botones que aparecerán en la ventana.</param>
        /// <param name="toIcono">Imagen que aparecerá en la ventana.</param>
        /// <param name="toBotonDefecto">Define los botones predeterminados que se mostrarán en un cuadro de mensaje. MessageBoxDefaultButton</param>
        /// <param name="toResultadoDefecte">Es la respuesta que debe de ir asignada por defecto, si ha de cerrarse la ventana por culpa de un TIMEOUT. DialogResult</param>
        /// <param name="toLink">Nos indica que un texto del body es un link asignando el inicio y final del texto .</param>
        /// <returns>
        /// DialogResult, según sea el botón pulsado.
        /// </returns>
        public DialogResult _MessageBox(string tcMensaje, MessageBoxButtons toBotones, MessageBoxIcon toIcono, MessageBoxDefaultButton toBotonDefecto, DialogResult toResultadoDefecte, Link toLink) {

            // A fresh MessageBoxAutomatico is passed on. Saved answers are only looked up or
            // stored when its _Guid and _Pantalla are both non-blank.
            MessageBoxAutomatico toPantalla = new MessageBoxAutomatico();

            DialogResult _result;

            // This delegates to the overload that also takes the MessageBoxAutomatico, so the
            // saved-answer logic is shared.
            _result = _MessageBox(tcMensaje, toBotones, toIcono, toBotonDefecto, toResultadoDefecte, toLink, toPantalla);

            return _result;
        }

        /// <summary>
        /// Ventana de mensajes estándar del Framework .NET, pero con autoadaptación si <see cref="EW_GLOBAL._lLoginFinalizado"/> es true.
        /// En este caso, se abrirá <see href="cref="MessageBoxTactil"/>, la cual es una alternativa del MessageBox estándar .NET diseñada para pantallas táctiles.
        /// Se han añadido 12 nuevas sobrecargas (una de ellas es esta) para poder personalizar la apariencia de la ventana que aparece.
        /// </summary>
        /// <param name="tcMensaje">Texto a mostrar en la ventana.</param>
        /// <param name="toBotones">Botones que aparecerán en la ventana.</param>
        /// <param name="toIcono">Imagen que aparecerá en la ventana.</param>
        /// <param name="toBotonDefecto">Define los botones predeterminados que se mostrarán en un cuadro de mensaje. MessageBoxDefaultButton</param>
        /// <param name="toResultadoDefecte">Es la respuesta que debe de ir asignada por defecto, si ha de cerrarse la ventana por culpa de un TIMEOUT. DialogResult</param>
        /// <param name="toLink">Nos indica que un texto del body es un link asignando el inicio y final del texto .</param>
        /// <param name="toPantalla">Si __EW_CONFIG_USUARIO_.lEw_MsgBox = 0, no se mostrará ningún mensaje en pantalla, no se guardará la respuesta en la tabla UserMesageBox y se cogerá directamente la respuesta de lResultadoDefecto.</param>
        /// <returns>
        /// DialogResult, según sea el botón pulsado.
        /// </returns>
        public DialogResult _MessageBox(string tcMensaje, MessageBoxButtons toBotones, MessageBoxIcon toIcono, MessageBoxDefaultButton toBotonDefecto, DialogResult toResultadoDefecte, Link toLink, MessageBoxAutomatico toPantalla) {
            DialogResult _result;

            // This has the same guard as the other public overloads. Without an open form or
            // debugger it throws instead of showing a dialog.
            if (System.Windows.Forms.Application.OpenForms.Count > 0 || Debugger.IsAttached) {
                string _Titulo = "";

                // A numeric form Text is not used as the caption, leaving it empty.
                if (!ExtensionesFUNCTIONS.__IsNumeric(this.Text)) _Titulo = this.Text;

                _DialogResultDefectoPendiente = toResultadoDefecte;
                _result = _MessageBox(tcMensaje, _Titulo, toBotones, toIcono, toBotonDefecto, toLink, toPantalla);
            } else {
                throw new Exception("Se ha lanzado este mensaje visual: '" + tcMensaje + "'");
            }

            return _result;
        }

        /// <summary>
        /// Ventana de mensajes estándar del Framework .NET, pero con autoadaptación si <see cref="EW_GLOBAL._lLoginFinalizado"/> es true.
        /// En este caso, se abrirá <see href="cref="MessageBoxTactil"/>, la cual es una alternativa del MessageBox estándar .NET diseñada para pantallas táctiles.
        /// Se han añadido 12 nuevas sobrecargas (una de ellas es esta) para poder personalizar la apariencia de la ventana que aparece.
        /// </summary>
        /// <param name="tcMensaje">Texto a mostrar en la ventana.</param>
        /// <param name="toBotones">Botones que aparecerán en la ventana.</param>
        /// <param name="toIcono">Imagen que aparecerá en la ventana.</param>
        /// <param name="toBotonDefecto">Define los botones predeterminados que se mostrarán en un cuadro de mensaje. MessageBoxDefaultButton</param>
        /// <param name="toResultadoDefecte">Es la respuesta que debe de ir asignada por defecto, si ha de cerrarse la ventana por culpa de un TIMEOUT. DialogResult</param>
        /// <param name="tdicLiteralesBoton">Diccionario para personalizar la info del botón.</param>
        /// <returns>
        /// DialogResult, según sea el botón pulsado.
        /// </returns>
        public DialogResult _MessageBox(string tcMensaje, MessageBoxButtons toBotones, MessageBoxIcon toIcono, MessageBoxDefaultButton toBotonDefecto, DialogResult toResultadoDefecte, Dictionary<eBotonesMessagebox, string> tdicLiteralesBoton) {

            // A default MessageBoxAutomatico is supplied so this overload goes through the same
            // saved-answer path as the rest.
            MessageBoxAutomatico toPantalla = new MessageBoxAutomatico();

            DialogResult _result;

            _result = _MessageBox(tcMensaje, toBotones, toIcono, toBotonDefecto, toResultadoDefecte, tdicLiteralesBoton, toPantalla);

            return _result;
        }

        /// <summary>
        /// Ventana de mensajes estándar del Framework .NET, pero con autoadaptación si <see cref="EW_GLOBAL._lLoginFinalizado"/> es true.
        /// En este caso, se abrirá <see href="cref="MessageBoxTactil"/>, la cual es una alternativa del MessageBox estándar .NET diseñada para pantallas táctiles.
        /// Se han añadido 12 nuevas sobrecargas (una de ellas es esta) para poder personalizar la apariencia de la ventana que aparece.
        /// </summary>
        /// <param name="tcMensaje">Texto a mostrar en la ventana.</param>
        /// <param name="toBotones">Botones que aparecerán en la ventana.</param>
        /// <param name="toIcono">Imagen que aparecerá en la ventana.</param>
        /// <param name="toBotonDefecto">Define los botones predeterminados que se mostrarán en un cuadro de mensaje. MessageBoxDefaultButton</param>
        /// <param name="toResultadoDefecte">Es la respuesta que debe de ir asignada por defecto, si ha de cerrarse la ventana por culpa de un TIMEOUT. DialogResult</param>
        /// <param name="tdicLiteralesBoton">Diccionario para personalizar la info del botón.</param>
        /// <param name="toPantalla">Si __EW_CONFIG_USUARIO_.lEw_MsgBox = 0, no se mostrará ningún mensaje en pantalla y se cogerá directamente la respuesta de lResultadoDefecto.</param>
        /// <returns>
        /// DialogResult, según sea el botón pulsado.
        /// </returns>
        public DialogResult _MessageBox(string tcMensaje, MessageBoxButtons toBotones, MessageBoxIcon toIcono, MessageBoxDefaultButton toBotonDefecto, DialogResult toResultadoDefecte, Dictionary<eBotonesMessagebox, string> tdicLiteralesBoton, MessageBoxAutomatico toPantalla) {
            DialogResult _result;

            // Without an open form or an attached debugger this throws rather than returning a
            // result.
            if (System.Windows.Forms.Application.OpenForms.Count > 0 || Debugger.IsAttached) {
                string _Titulo = "";

                // Only non-numeric form text is used as the caption.
                if (!ExtensionesFUNCTIONS.__IsNumeric(this.Text)) _Titulo = this.Text;

                _DialogResultDefectoPendiente = toResultadoDefecte;
                _result = _MessageBox(tcMensaje, _Titulo, toBotones, toIcono, toBotonDefecto, tdicLiteralesBoton, toPantalla);
            } else {
                throw new Exception("Se ha lanzado este mensaje visual: " + tcMensaje);
            }

            return _result;
        }



        /// <summary>
        /// Ventana de mensajes estándar del Framework .NET, pero con autoadaptación si <see cref="EW_GLOBAL._lLoginFinalizado"/> es true.
        /// En este caso, se abrirá <see href="cref="MessageBoxTactil"/>, la cual es una alternativa del MessageBox estándar .NET diseñada para pantallas táctiles.
        /// Se han añadido 12 nuevas sobrecargas (una de ellas es esta) para poder personalizar la apariencia de la ventana que aparece.
        /// </summary>
        /// <param name="tcMensaje">Texto a mostrar en la ventana.</param>
        /// <param name="toBotones">Botones que aparecerán en la ventana.</param>
        /// <param name="toIcono">Imagen que aparecerá en la ventana.</param>
        /// <param name="toBotonDefecto">Define los botones predeterminados que se mostrarán en un cuadro de mensaje. MessageBoxDefaultButton</param>
        /// <param name="toResultadoDefecte">Es la respuesta que debe de ir asignada por defecto, si ha de cerrarse la ventana por culpa de un TIMEOUT. DialogResult</param>
        /// <param name="tdicLiteralesBoton">Diccionario para personalizar la info del botón.</param>
        /// <param name="tdicImagenesBoton">Diccionario para personalizar la imagen del botón.</param>
        /// <returns>
        /// DialogResult, según sea el botón pulsado.
        /// </returns>
        public DialogResult _MessageBox(string tcMensaje, MessageBoxButtons toBotones, MessageBoxIcon toIcono, MessageBoxDefaultButton toBotonDefecto, DialogResult toResultadoDefecte, Dictionary<eBotonesMessagebox, string> tdicLiteralesBoton, Dictionary<eBotonesMessagebox, Image> tdicImagenesBoton) {

            // A default MessageBoxAutomatico is supplied so the custom texts and images reach the
            // full overload.
            MessageBoxAutomatico toPantalla = new MessageBoxAutomatico();

            DialogResult _result;

            _result = _MessageBox(tcMensaje, toBotones, toIcono, toBotonDefecto, toResultadoDefecte, tdicLiteralesBoton, tdicImagenesBoton, toPantalla);

            return _result;
        }

        /// <summary>
        /// Ventana de mensajes estándar del Framework .NET, pero con autoadaptación si <see cref="EW_GLOBAL._lLoginFinalizado"/> es true.
        /// En este caso, se abrirá <see href="cref="MessageBoxTactil"/>, la cual es una alternativa del MessageBox estándar .NET diseñada para pantallas táctiles.
        /// Se han añadido 12 nuevas sobrecargas (una de ellas es esta) para poder personalizar la apariencia de la ventana que aparece.
        /// </summary>
        /// <param name="tcMensaje">Texto a mostrar en la ventana.</param>
        /// <param name="toBotones">Botones que aparecerán en la ventana.</param>
        /// <param name="toIcono">Imagen que aparecerá en la ventana.</param>
        /// <param name="toBotonDefecto">Define los botones predeterminados que se mostrarán en un cuadro de mensaje. MessageBoxDefaultButton</param>
        /// <param name="toResultadoDefecte">Es la respuesta que debe de ir asignada por defecto, si ha de cerrarse la ventana por culpa de un TIMEOUT. DialogResult</param>
        /// <param name="tdicLiteralesBoton">Diccionario para personalizar la info del botón.</param>
        /// <param name="tdicImagenesBoton">Diccionario para personalizar la imagen del botón.</param>
        /// <param name="toPantalla">Si __EW_CONFIG_USUARIO_.lEw_MsgBox = 0, no se mostrará ningún mensaje en pantalla y se cogerá directamente la respuesta de lResultadoDefecto.</param>
        /// <returns>
        /// DialogResult, según sea el botón pulsado.
        /// </returns>
        public DialogResult _MessageBox(string tcMensaje, MessageBoxButtons toBotones, MessageBoxIcon toIcono, MessageBoxDefaultButton toBotonDefecto, DialogResult toResultadoDefecte, Dictionary<eBotonesMessagebox, string> tdicLiteralesBoton, Dictionary<eBotonesMessagebox, Image> tdicImagenesBoton, MessageBoxAutomatico toPantalla) {
            DialogResult _result;

            // The guard is the same as elsewhere: no open form and no debugger means an exception
            // carrying the message text.
            if (System.Windows.Forms.Application.OpenForms.Count > 0 || Debugger.IsAttached) {
                string _Titulo = "";

                // A numeric form Text gives an empty caption.
                if (!ExtensionesFUNCTIONS.__IsNumeric(this.Text)) _Titulo = this.Text;

                _DialogResultDefectoPendiente = toResultadoDefecte;
                _result = _MessageBox(tcMensaje, _Titulo, toBotones, toIcono, toBotonDefecto, tdicLiteralesBoton, tdicImagenesBoton, toPantalla);
            } else {
                throw new Exception("Se ha lanzado este mensaje visual: " + tcMensaje);
            }

            return _result;
        }








        // The shorter forms the screens call, written from their callers: they fill in what
        // MessageBox.Show leaves out (OK, no icon, first button, the form's own caption).
        public DialogResult _MessageBox(string tcMensaje) {
            return _MessageBox(tcMensaje, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        public DialogResult _MessageBox(string tcMensaje, MessageBoxButtons toBotones, MessageBoxIcon toIcono) {
            return _MessageBox(tcMensaje, toBotones, toIcono, MessageBoxDefaultButton.Button1);
        }

        public DialogResult _MessageBox(string tcMensaje, MessageBoxButtons toBotones, MessageBoxIcon toIcono, MessageBoxDefaultButton toBotonDefecto) {
            return _MessageBox(tcMensaje, toBotones, toIcono, toBotonDefecto, DialogResult.None);
        }

        public DialogResult _MessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) {
            return _MessageBox(text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Ventana de mensajes estándar del Framework .NET, pero con autoadaptación
        /// </summary>
        /// <param name="text"></param>
        /// <param name="caption"></param>
        /// <param name="buttons"></param>
        /// <param name="icon"></param>
        /// <param name="defaultButton"></param>
        /// <returns></returns>
        public DialogResult _MessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) {
            // The parameter object only carries the result here. The returned value is whatever
            // the full overload returns.
            MessageBoxParam toMessageBoxParam = new MessageBoxParam(text, caption, buttons, icon, defaultButton, DialogResult.None);

            MessageBoxAutomatico toPantalla = new MessageBoxAutomatico();
            toMessageBoxParam._DialogResult = _MessageBox(text, caption, buttons, icon, defaultButton, toPantalla);

            return toMessageBoxParam._DialogResult;
        }

        /// <summary>
        /// Ventana de mensajes estándar del Framework .NET, pero con autoadaptación
        /// </summary>
        /// <param name="text"></param>
        /// <param name="caption"></param>
        /// <param name="buttons"></param>
        /// <param name="icon"></param>
        /// <param name="defaultButton"></param>
        /// <param name="toPantalla">Si __EW_CONFIG_USUARIO_.lEw_MsgBox = 0, no se mostrará ningún mensaje en pantalla y se cogerá directamente la respuesta de lResultadoDefecto.</param>
        /// <returns></returns>
        public DialogResult _MessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, MessageBoxAutomatico toPantalla) {
            // The parameter object starts with the pending default answer, DialogResult.None unless
            // a caller set one. That value is what early exits return unless a handler changes it.
            MessageBoxParam toMessageBoxParam = new MessageBoxParam(text, caption, buttons, icon, defaultButton, _DialogResultDefectoPendiente);
            _DialogResultDefectoPendiente = DialogResult.None;

            if (System.Windows.Forms.Application.OpenForms.Count > 0 || Debugger.IsAttached) {

                // The before handler receives the parameters by ref and may replace any of them.
                // Every later step reads from toMessageBoxParam, not from the original arguments.
                onMessageBoxBefore?.Invoke(ref toMessageBoxParam);

                // While user options are loading, nothing is shown. The default answer is returned
                // directly, and onMessageBoxAfter is not raised on this path.
                if (_ConfigUserOptionsLoading) {
                    return toMessageBoxParam._DialogResultDefecto;
                } else if (!EW_GLOBAL._lLoginFinalizado) {
                    toMessageBoxParam._DialogResult = MessageBox.Show(toMessageBoxParam._Mensaje, toMessageBoxParam._Caption, toMessageBoxParam._Botones, toMessageBoxParam._Icono, toMessageBoxParam._BotonDefecto);
                    return toMessageBoxParam._DialogResult;
                } else {
                    // The invalidate handler is only raised after login. It can set _Cancel to
                    // skip the dialog entirely.
                    onMessageBoxInvalidate?.Invoke(ref toMessageBoxParam);
                    if (!toMessageBoxParam._Cancel) {

                        DialogResult _Res = DialogResult.None;
                        //Si encontramos la respuesta guardada no sacamos pantalla.
                        if (_RespuestaEncontrada(toPantalla, ref _Res)) {
                            toMessageBoxParam._DialogResult = _Res;
                        } else {

                            // The touch dialog is disposed at the end of this block. Its checkbox
                            // state and answer dictionary must therefore be read inside it.
                            using (MessageBoxTactil MessageBoxTactil = new MessageBoxTactil()) {
                                // The MessageBoxAutomatico is handed to the dialog only when
                                // _MessageBoxAutomatic is set. Otherwise the dialog receives null.
                                MessageBoxAutomatico toColor = _MessageBoxAutomatic ? toPantalla : null;
                                toMessageBoxParam._DialogResult = MessageBoxTactil.Show(toMessageBoxParam._Mensaje, toColor, toMessageBoxParam._Caption, toMessageBoxParam._Botones, toMessageBoxParam._Icono, toMessageBoxParam._BotonDefecto);
                                // The answer is stored only when the user ticked the save
                                // checkbox. It is stored as the enum name, for example "Yes",
                                // which _RespuestaEncontrada later turns back into a DialogResult
                                // with Enum.Parse.
                                if (MessageBoxTactil._EwchkGuardar_Checked)
                                    _GuardarRespuesta(toPantalla, MessageBoxTactil._DiccionarioBotonesRespuestas, toMessageBoxParam._Mensaje, toMessageBoxParam._DialogResult.ToString());
                            }
                        }
                    } else {
                        // A cancelled message returns the default answer and skips
                        // onMessageBoxAfter.
                        return toMessageBoxParam._DialogResultDefecto;
                    }
                }

                // This is reached only by the post-login paths that did not cancel, whether the
                // answer came from storage or from the dialog.
                onMessageBoxAfter?.Invoke(ref toMessageBoxParam);

            } else {
                // si no llegamos a MessageBoxTactil lanzamos el mensaje para tenerlo en el ERROR_TMP_*.log
                // (tanto si se trata de un MessageBox normal como de MessageBoxTactil)
                // en ES.ERP si se trata de una aplicación en proceso de desarrollo siempre debe de abrir la ventana MessageBoxTactil
                // ya que Visial Studio cierra la ventana de diálogo con el botón pulsado, sin preguntar al usuario
                // podemos obtener el texto del MessageBoxTactil si pulsamos ctrl lado izquierdo + Y lado izquierdo
                // en el caso de que ocurra un problema con el fichero *.log que nos deja en bloqueo la ruta
                // para que el programa pueda escribirlo : EW_GLOBAL._wcRutaClaseglobal(sistema)  + nombre del fichero
                throw new Exception("Se ha lanzado este mensaje visual: " + text);

            }

            // This holds the answer from the saved record or from the touch dialog, after any
            // change made by onMessageBoxAfter.
            return toMessageBoxParam._DialogResult;
        }

        /// <summary>
        /// Ventana de mensajes estándar del Framework .NET, pero con autoadaptación
        /// </summary>
        /// <param name="text"></param>
        /// <param name="caption"></param>
        /// <param name="buttons"></param>
        /// <param name="icon"></param>
        /// <param name="defaultButton"></param>
        /// <param name="toLink">Nos indica que un texto del body es un link asignando el inicio y final del texto .</param>
        /// <returns></returns>
        public DialogResult _MessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, Link toLink) {
            // The link is kept in the parameter object, but the returned value comes from the full
            // overload.
            MessageBoxParam toMessageBoxParam = new MessageBoxParam(text, caption, buttons, icon, defaultButton, DialogResult.None, toLink);

            MessageBoxAutomatico toPantalla = new MessageBoxAutomatico();
            toMessageBoxParam._DialogResult = _MessageBox(text, caption, buttons, icon, defaultButton, toLink, toPantalla);

            return toMessageBoxParam._DialogResult;
        }

        /// <summary>
        /// Ventana de mensajes estándar del Framework .NET, pero con autoadaptación
        /// </summary>
        /// <param name="text"></param>
        /// <param name="caption"></param>
        /// <param name="buttons"></param>
        /// <param name="icon"></param>
        /// <param name="defaultButton"></param>
        /// <param name="toLink">Nos indica que un texto del body es un link asignando el inicio y final del texto.</param>
        /// <param name="toPantalla">Si __EW_CONFIG_USUARIO_.lEw_MsgBox = 0, no se mostrará ningún mensaje en pantalla y se cogerá directamente la respuesta de lResultadoDefecto.</param>
        /// <returns></returns>
        public DialogResult _MessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, Link toLink, MessageBoxAutomatico toPantalla) {
            // The link travels inside the parameter object, so a before handler can change or
            // clear it.
            MessageBoxParam toMessageBoxParam = new MessageBoxParam(text, caption, buttons, icon, defaultButton, _DialogResultDefectoPendiente, toLink);
            _DialogResultDefectoPendiente = DialogResult.None;

            if (System.Windows.Forms.Application.OpenForms.Count > 0 || Debugger.IsAttached) {

                // The handler may rewrite the parameters by ref. The dialog below uses the
                // rewritten values, including _Link.
                onMessageBoxBefore?.Invoke(ref toMessageBoxParam);

                // During user option loading, the default answer is returned without any dialog
                // and without onMessageBoxAfter.
                if (_ConfigUserOptionsLoading) {
                    return toMessageBoxParam._DialogResultDefecto;
                } else if (!EW_GLOBAL._lLoginFinalizado) {
                    // The standard MessageBox has no link support, so the link is ignored before
                    // login.
                    toMessageBoxParam._DialogResult = MessageBox.Show(toMessageBoxParam._Mensaje, toMessageBoxParam._Caption, toMessageBoxParam._Botones, toMessageBoxParam._Icono, toMessageBoxParam._BotonDefecto);
                    return toMessageBoxParam._DialogResult;
                } else {
                    // Setting _Cancel here returns the default answer and shows nothing.
                    onMessageBoxInvalidate?.Invoke(ref toMessageBoxParam);
                    if (!toMessageBoxParam._Cancel) {
                        DialogResult _Res = DialogResult.None;
                        //Si encontramos la respuesta guardada no sacamos pantalla.
                        if (_RespuestaEncontrada(toPantalla, ref _Res)) {
                            toMessageBoxParam._DialogResult = _Res;
                        } else {

                            using (MessageBoxTactil MessageBoxTactil = new MessageBoxTactil()) {
                                MessageBoxAutomatico toColor = _MessageBoxAutomatic ? toPantalla : null;
                                // This overload of Show receives the link so that part of the text
                                // is presented as a link.
                                toMessageBoxParam._DialogResult = MessageBoxTactil.Show(toMessageBoxParam._Mensaje, toColor, toMessageBoxParam._Link, toMessageBoxParam._Caption, toMessageBoxParam._Botones, toMessageBoxParam._Icono, toMessageBoxParam._BotonDefecto);
                                // The answer is persisted only when the save checkbox was ticked.
                                if (MessageBoxTactil._EwchkGuardar_Checked)
                                    _GuardarRespuesta(toPantalla, MessageBoxTactil._DiccionarioBotonesRespuestas, toMessageBoxParam._Mensaje, toMessageBoxParam._DialogResult.ToString());
                            }
                        }
                    } else {
                        return toMessageBoxParam._DialogResultDefecto;
                    }
                }

                // This is raised only after a stored answer or a shown dialog, not on cancel or
                // the early returns.
                onMessageBoxAfter?.Invoke(ref toMessageBoxParam);

            } else {
                // si no llegamos a MessageBoxTactil lanzamos el mensaje para tenerlo en el ERROR_TMP_*.log
                // (tanto si se trata de un MessageBox normal como de MessageBoxTactil)
                // en ES.ERP si se trata de una aplicación en proceso de desarrollo siempre debe de abrir la ventana MessageBoxTactil
                // ya que Visial Studio cierra la ventana de diálogo con el botón pulsado, sin preguntar al usuario
                // podemos obtener el texto del MessageBoxTactil si pulsamos ctrl lado izquierdo + Y lado izquierdo
                // en el caso de que ocurra un problema con el fichero *.log que nos deja en bloqueo la ruta
                // para que el programa pueda escribirlo : EW_GLOBAL._wcRutaClaseglobal(sistema)  + nombre del fichero
                throw new Exception("Se ha lanzado este mensaje visual: " + text);

            }

            return toMessageBoxParam._DialogResult;
        }


        /// <summary>
        /// Ventana de mensajes estándar del Framework .NET, pero con autoadaptación
        /// </summary>
        /// <param name="text"></param>
        /// <param name="caption"></param>
        /// <param name="buttons"></param>
        /// <param name="icon"></param>
        /// <param name="defaultButton"></param>
        /// <param name="tdicLiteralesBoton">Diccionario para personalizar la información de los botones</param>
        /// <returns></returns>
        public DialogResult _MessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, Dictionary<eBotonesMessagebox, string> tdicLiteralesBoton) {
            // The custom button texts are stored in the parameter object, and the call is
            // forwarded with a default MessageBoxAutomatico.
            MessageBoxParam toMessageBoxParam = new MessageBoxParam(text, caption, buttons, icon, defaultButton, DialogResult.None, tdicLiteralesBoton);
            MessageBoxAutomatico toPantalla = new MessageBoxAutomatico();
            toMessageBoxParam._DialogResult = _MessageBox(text, caption, buttons, icon, defaultButton, tdicLiteralesBoton, toPantalla);
            return toMessageBoxParam._DialogResult;
        }

        /// <summary>
        /// Ventana de mensajes estándar del Framework .NET, pero con autoadaptación
        /// </summary>
        /// <param name="text"></param>
        /// <param name="caption"></param>
        /// <param name="buttons"></param>
        /// <param name="icon"></param>
        /// <param name="defaultButton"></param>
        /// <param name="toPantalla">Si __EW_CONFIG_USUARIO_.lEw_MsgBox = 0, no se mostrará ningún mensaje en pantalla y se cogerá directamente la respuesta de lResultadoDefecto.</param>
        /// <param name="tdicLiteralesBoton">Diccionario para personalizar la información de los botones</param>
        /// <returns></returns>
        public DialogResult _MessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, Dictionary<eBotonesMessagebox, string> tdicLiteralesBoton, MessageBoxAutomatico toPantalla) {
            // The button text dictionary is held by the parameter object, so handlers may replace
            // it before the dialog is built.
            MessageBoxParam toMessageBoxParam = new MessageBoxParam(text, caption, buttons, icon, defaultButton, _DialogResultDefectoPendiente, tdicLiteralesBoton);
            _DialogResultDefectoPendiente = DialogResult.None;

            if (System.Windows.Forms.Application.OpenForms.Count > 0 || Debugger.IsAttached) {

                onMessageBoxBefore?.Invoke(ref toMessageBoxParam);

                // No dialog is shown while user options load; the default answer is returned
                // directly.
                if (_ConfigUserOptionsLoading) {
                    return toMessageBoxParam._DialogResultDefecto;
                } else if (!EW_GLOBAL._lLoginFinalizado) {
                    // Before login the standard MessageBox is used, and it does not take the
                    // custom button texts.
                    toMessageBoxParam._DialogResult = MessageBox.Show(toMessageBoxParam._Mensaje, toMessageBoxParam._Caption, toMessageBoxParam._Botones, toMessageBoxParam._Icono, toMessageBoxParam._BotonDefecto);
                    return toMessageBoxParam._DialogResult;
                } else {
                    // A handler that sets _Cancel makes this return the default answer.
                    onMessageBoxInvalidate?.Invoke(ref toMessageBoxParam);
                    if (!toMessageBoxParam._Cancel) {
                        DialogResult _Res = DialogResult.None;
                        //Si encontramos la respuesta guardada no sacamos pantalla.
                        if (_RespuestaEncontrada(toPantalla, ref _Res)) {
                            toMessageBoxParam._DialogResult = _Res;
                        } else {

                            using (MessageBoxTactil MessageBoxTactil = new MessageBoxTactil()) {
                                // The texts must be assigned before Show, since Show builds and
                                // displays the buttons.
                                MessageBoxTactil._DiccionarioLiteralesBotones = toMessageBoxParam._DicLiteralesBotones;
                                MessageBoxAutomatico toColor = _MessageBoxAutomatic ? toPantalla : null;
                                toMessageBoxParam._DialogResult = MessageBoxTactil.Show(toMessageBoxParam._Mensaje, toColor, toMessageBoxParam._Caption, toMessageBoxParam._Botones, toMessageBoxParam._Icono, toMessageBoxParam._BotonDefecto);
                                // Saving happens only when the user ticked the checkbox. The
                                // stored value is the DialogResult name.
                                if (MessageBoxTactil._EwchkGuardar_Checked)
                                    _GuardarRespuesta(toPantalla, MessageBoxTactil._DiccionarioBotonesRespuestas, toMessageBoxParam._Mensaje, toMessageBoxParam._DialogResult.ToString());
                            }
                        }
                    } else {
                        return toMessageBoxParam._DialogResultDefecto;
                    }
                }

                // This is not reached on the loading, pre-login or cancelled paths.
                onMessageBoxAfter?.Invoke(ref toMessageBoxParam);

            } else {
                // si no llegamos a MessageBoxTactil lanzamos el mensaje para tenerlo en el ERROR_TMP_*.log
                // (tanto si se trata de un MessageBox normal como de MessageBoxTactil)
                // en ES.ERP si se trata de una aplicación en proceso de desarrollo siempre debe de abrir la ventana MessageBoxTactil
                // ya que Visial Studio cierra la ventana de diálogo con el botón pulsado, sin preguntar al usuario
                // podemos obtener el texto del MessageBoxTactil si pulsamos ctrl lado izquierdo + Y lado izquierdo
                // en el caso de que ocurra un problema con el fichero *.log que nos deja en bloqueo la ruta
                // para que el programa pueda escribirlo : EW_GLOBAL._wcRutaClaseglobal(sistema)  + nombre del fichero
                throw new Exception("Se ha lanzado este mensaje visual: " + text);

            }

            return toMessageBoxParam._DialogResult;
        }

        /// <summary>
        /// Ventana de mensajes estándar del Framework .NET, pero con autoadaptación
        /// </summary>
        /// <param name="text"></param>
        /// <param name="caption"></param>
        /// <param name="buttons"></param>
        /// <param name="icon"></param>
        /// <param name="defaultButton"></param>
        /// <param name="tdicLiteralesBoton">Diccionario para personalizar la información de los botones</param>
        /// <param name="toLink">Nos indica que un texto del body es un link asignando el inicio y final del texto .</param>
        /// <returns></returns>
        public DialogResult _MessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, Dictionary<eBotonesMessagebox, string> tdicLiteralesBoton, Link toLink) {
            // Texts and link are both packed into the parameter object before forwarding.
            MessageBoxParam toMessageBoxParam = new MessageBoxParam(text, caption, buttons, icon, defaultButton, DialogResult.None, tdicLiteralesBoton, toLink);
            MessageBoxAutomatico toPantalla = new MessageBoxAutomatico();
            toMessageBoxParam._DialogResult = _MessageBox(text, caption, buttons, icon, defaultButton, tdicLiteralesBoton, toLink, toPantalla);
            return toMessageBoxParam._DialogResult;
        }

        /// <summary>
        /// Ventana de mensajes estándar del Framework .NET, pero con autoadaptación
        /// </summary>
        /// <param name="text"></param>
        /// <param name="caption"></param>
        /// <param name="buttons"></param>
        /// <param name="icon"></param>
        /// <param name="defaultButton"></param>
        /// <param name="toPantalla">Si __EW_CONFIG_USUARIO_.lEw_MsgBox = 0, no se mostrará ningún mensaje en pantalla y se cogerá directamente la respuesta de lResultadoDefecto.</param>
        /// <param name="tdicLiteralesBoton">Diccionario para personalizar la información de los botones</param>
        /// <param name="toLink">Nos indica que un texto del body es un link asignando el inicio y final del texto .</param>
        /// <returns></returns>
        public DialogResult _MessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, Dictionary<eBotonesMessagebox, string> tdicLiteralesBoton, Link toLink, MessageBoxAutomatico toPantalla) {
            // Both the button texts and the link can be modified by the before handler through
            // this object.
            MessageBoxParam toMessageBoxParam = new MessageBoxParam(text, caption, buttons, icon, defaultButton, DialogResult.None, tdicLiteralesBoton, toLink);

            if (System.Windows.Forms.Application.OpenForms.Count > 0 || Debugger.IsAttached) {

                onMessageBoxBefore?.Invoke(ref toMessageBoxParam);

                // Options are still loading, so no UI is shown and the default answer is returned.
                if (_ConfigUserOptionsLoading) {
                    return toMessageBoxParam._DialogResultDefecto;
                } else if (!EW_GLOBAL._lLoginFinalizado) {
                    // Neither custom texts nor the link are shown by the standard MessageBox used
                    // before login.
                    toMessageBoxParam._DialogResult = MessageBox.Show(toMessageBoxParam._Mensaje, toMessageBoxParam._Caption, toMessageBoxParam._Botones, toMessageBoxParam._Icono, toMessageBoxParam._BotonDefecto);
                    return toMessageBoxParam._DialogResult;
                } else {
                    // A cancelled message returns the default answer.
                    onMessageBoxInvalidate?.Invoke(ref toMessageBoxParam);
                    if (!toMessageBoxParam._Cancel) {
                        DialogResult _Res = DialogResult.None;
                        //Si encontramos la respuesta guardada no sacamos pantalla.
                        if (_RespuestaEncontrada(toPantalla, ref _Res)) {
                            toMessageBoxParam._DialogResult = _Res;
                        } else {

                            using (MessageBoxTactil MessageBoxTactil = new MessageBoxTactil()) {
                                // The texts are set before Show so the buttons are created with
                                // them.
                                MessageBoxTactil._DiccionarioLiteralesBotones = toMessageBoxParam._DicLiteralesBotones;
                                MessageBoxAutomatico toColor = _MessageBoxAutomatic ? toPantalla : null;
                                // The link is passed to Show together with the custom button
                                // texts.
                                toMessageBoxParam._DialogResult = MessageBoxTactil.Show(toMessageBoxParam._Mensaje, toColor, toMessageBoxParam._Link, toMessageBoxParam._Caption, toMessageBoxParam._Botones, toMessageBoxParam._Icono, toMessageBoxParam._BotonDefecto);
                                // The answer is saved only when the checkbox is ticked.
                                if (MessageBoxTactil._EwchkGuardar_Checked)
                                    _GuardarRespuesta(toPantalla, MessageBoxTactil._DiccionarioBotonesRespuestas, toMessageBoxParam._Mensaje, toMessageBoxParam._DialogResult.ToString());
                            }
                        }
                    } else {
                        return toMessageBoxParam._DialogResultDefecto;
                    }
                }

                // This is reached only after a stored answer or a shown dialog.
                onMessageBoxAfter?.Invoke(ref toMessageBoxParam);

            } else {
                // si no llegamos a MessageBoxTactil lanzamos el mensaje para tenerlo en el ERROR_TMP_*.log
                // (tanto si se trata de un MessageBox normal como de MessageBoxTactil)
                // en ES.ERP si se trata de una aplicación en proceso de desarrollo siempre debe de abrir la ventana MessageBoxTactil
                // ya que Visial Studio cierra la ventana de diálogo con el botón pulsado, sin preguntar al usuario
                // podemos obtener el texto del MessageBoxTactil si pulsamos ctrl lado izquierdo + Y lado izquierdo
                // en el caso de que ocurra un problema con el fichero *.log que nos deja en bloqueo la ruta
                // para que el programa pueda escribirlo : EW_GLOBAL._wcRutaClaseglobal(sistema)  + nombre del fichero
                throw new Exception("Se ha lanzado este mensaje visual: " + text);

            }

            return toMessageBoxParam._DialogResult;
        }

        /// <summary>
        /// Ventana de mensajes estándar del Framework .NET, pero con autoadaptación
        /// </summary>
        /// <param name="text"></param>
        /// <param name="caption"></param>
        /// <param name="buttons"></param>
        /// <param name="icon"></param>
        /// <param name="defaultButton"></param>
        /// <param name="tdicLiteralesBoton">Diccionario para personalizar la información de los botones</param>
        /// <param name="tdicImagenesBoton">Diccionario para personalizar la imagen de los botones</param>
        /// <returns></returns>
        public DialogResult _MessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, Dictionary<eBotonesMessagebox, string> tdicLiteralesBoton, Dictionary<eBotonesMessagebox, Image> tdicImagenesBoton) {

            // Texts and images go into the parameter object, and the call is forwarded with a
            // default MessageBoxAutomatico.
            MessageBoxParam toMessageBoxParam = new MessageBoxParam(text, caption, buttons, icon, defaultButton, DialogResult.None, tdicLiteralesBoton, tdicImagenesBoton);
            MessageBoxAutomatico toPantalla = new MessageBoxAutomatico();
            toMessageBoxParam._DialogResult = _MessageBox(text, caption, buttons, icon, defaultButton, tdicLiteralesBoton, tdicImagenesBoton, toPantalla);
            return toMessageBoxParam._DialogResult;
        }



        /// <summary>
        /// Ventana de mensajes estándar del Framework .NET, pero con autoadaptación
        /// </summary>
        /// <param name="text"></param>
        /// <param name="caption"></param>
        /// <param name="buttons"></param>
        /// <param name="icon"></param>
        /// <param name="defaultButton"></param>
        /// <param name="toPantalla">Si __EW_CONFIG_USUARIO_.lEw_MsgBox = 0, no se mostrará ningún mensaje en pantalla y se cogerá directamente la respuesta de lResultadoDefecto.</param>
        /// <param name="tdicLiteralesBoton">Diccionario para personalizar la información de los botones</param>
        /// <param name="tdicImagenesBoton">Diccionario para personalizar la imagen de los botones</param>
        /// <returns></returns>
        public DialogResult _MessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, Dictionary<eBotonesMessagebox, string> tdicLiteralesBoton, Dictionary<eBotonesMessagebox, Image> tdicImagenesBoton, MessageBoxAutomatico toPantalla) {
            // The text and image dictionaries are carried by the parameter object, so handlers can
            // replace either one.
            MessageBoxParam toMessageBoxParam = new MessageBoxParam(text, caption, buttons, icon, defaultButton, _DialogResultDefectoPendiente, tdicLiteralesBoton, tdicImagenesBoton);
            _DialogResultDefectoPendiente = DialogResult.None;

            if (System.Windows.Forms.Application.OpenForms.Count > 0 || Debugger.IsAttached) {
                onMessageBoxBefore?.Invoke(ref toMessageBoxParam);

                // While options load, the default answer is returned without showing anything.
                if (_ConfigUserOptionsLoading) {
                    return toMessageBoxParam._DialogResultDefecto;
                } else if (!EW_GLOBAL._lLoginFinalizado) {
                    // The standard MessageBox ignores both custom texts and images.
                    toMessageBoxParam._DialogResult = MessageBox.Show(toMessageBoxParam._Mensaje, toMessageBoxParam._Caption, toMessageBoxParam._Botones, toMessageBoxParam._Icono, toMessageBoxParam._BotonDefecto);
                    return toMessageBoxParam._DialogResult;
                } else {
                    // This handler can cancel the message through _Cancel.
                    onMessageBoxInvalidate?.Invoke(ref toMessageBoxParam);
                    if (!toMessageBoxParam._Cancel) {
                        DialogResult _Res = DialogResult.None;
                        //Si encontramos la respuesta guardada no sacamos pantalla.
                        if (_RespuestaEncontrada(toPantalla, ref _Res)) {
                            toMessageBoxParam._DialogResult = _Res;
                        } else {

                            using (MessageBoxTactil MessageBoxTactil = new MessageBoxTactil()) {
                                // Texts and images must be assigned before Show, which builds the
                                // buttons.
                                MessageBoxTactil._DiccionarioLiteralesBotones = toMessageBoxParam._DicLiteralesBotones;
                                MessageBoxTactil._DiccionarioImagenesBotones = toMessageBoxParam._DicImagenesBotones;
                                MessageBoxAutomatico toColor = _MessageBoxAutomatic ? toPantalla : null;
                                toMessageBoxParam._DialogResult = MessageBoxTactil.Show(toMessageBoxParam._Mensaje, toColor, toMessageBoxParam._Caption, toMessageBoxParam._Botones, toMessageBoxParam._Icono, toMessageBoxParam._BotonDefecto);
                                // The answer is stored only when the save checkbox is ticked.
                                if (MessageBoxTactil._EwchkGuardar_Checked)
                                    _GuardarRespuesta(toPantalla, MessageBoxTactil._DiccionarioBotonesRespuestas, toMessageBoxParam._Mensaje, toMessageBoxParam._DialogResult.ToString());
                            }
                        }
                    } else {
                        return toMessageBoxParam._DialogResultDefecto;
                    }
                }

                // This is skipped on every early return above.
                onMessageBoxAfter?.Invoke(ref toMessageBoxParam);

            } else {
                // si no llegamos a MessageBoxTactil lanzamos el mensaje para tenerlo en el ERROR_TMP_*.log
                // (tanto si se trata de un MessageBox normal como de MessageBoxTactil)
                // en ES.ERP si se trata de una aplicación en proceso de desarrollo siempre debe de abrir la ventana MessageBoxTactil
                // ya que Visial Studio cierra la ventana de diálogo con el botón pulsado, sin preguntar al usuario
                // podemos obtener el texto del MessageBoxTactil si pulsamos ctrl lado izquierdo + Y lado izquierdo
                // en el caso de que ocurra un problema con el fichero *.log que nos deja en bloqueo la ruta
                // para que el programa pueda escribirlo : EW_GLOBAL._wcRutaClaseglobal(sistema)  + nombre del fichero
                throw new Exception("Se ha lanzado este mensaje visual: " + text);

            }

            return toMessageBoxParam._DialogResult;
        }

        /// <summary>
        /// Ventana de mensajes estándar del Framework .NET, pero con autoadaptación.
        /// Versión de mensaje con botones de size variable.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="caption"></param>
        /// <param name="buttons"></param>
        /// <param name="icon"></param>
        /// <param name="defaultButton"></param>
        /// <param name="tdicTextoBotones">Key => Botones en los que tenemos mas de un texto, value => Lista de textos (si es mas largo que el botón lo acorta o pasa al siguiente en la lista)</param>
        /// <returns></returns>
        public DialogResult _MessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, Dictionary<MessageBoxButtons, List<string>> tdicTextoBotones) {

            // The list of alternative texts per button is kept in the parameter object, and the
            // call is forwarded with a default MessageBoxAutomatico.
            MessageBoxParam toMessageBoxParam = new MessageBoxParam(text, caption, buttons, icon, defaultButton, DialogResult.None, tdicTextoBotones);

            MessageBoxAutomatico toPantalla = new MessageBoxAutomatico();
            toMessageBoxParam._DialogResult = _MessageBox(text, caption, buttons, icon, defaultButton, tdicTextoBotones, toPantalla);

            return toMessageBoxParam._DialogResult;
        }

        /// <summary>
        /// Ventana de mensajes estándar del Framework .NET, pero con autoadaptación.
        /// Versión de mensaje con botones de size variable.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="caption"></param>
        /// <param name="buttons"></param>
        /// <param name="icon"></param>
        /// <param name="defaultButton"></param>
        /// <param name="toPantalla">Si __EW_CONFIG_USUARIO_.lEw_MsgBox = 0, no se mostrará ningún mensaje en pantalla y se cogerá directamente la respuesta de lResultadoDefecto.</param>
        /// <param name="tdicTextoBotones">Key => Botones en los que tenemos mas de un texto, value => Lista de textos (si es mas largo que el botón lo acorta o pasa al siguiente en la lista)</param>
        /// <returns></returns>
        public DialogResult _MessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, Dictionary<MessageBoxButtons, List<string>> tdicTextoBotones, MessageBoxAutomatico toPantalla) {

            // The parameter object carries the alternative texts for buttons whose label may not
            // fit.
            MessageBoxParam toMessageBoxParam = new MessageBoxParam(text, caption, buttons, icon, defaultButton, DialogResult.None, tdicTextoBotones);

            if (System.Windows.Forms.Application.OpenForms.Count > 0 || Debugger.IsAttached) {

                onMessageBoxBefore?.Invoke(ref toMessageBoxParam);

                // The default answer is returned while options load.
                if (_ConfigUserOptionsLoading) {
                    return toMessageBoxParam._DialogResultDefecto;
                } else if (!EW_GLOBAL._lLoginFinalizado) {
                    // Before login the standard MessageBox is shown with its own button texts.
                    toMessageBoxParam._DialogResult = MessageBox.Show(toMessageBoxParam._Mensaje, toMessageBoxParam._Caption, toMessageBoxParam._Botones, toMessageBoxParam._Icono, toMessageBoxParam._BotonDefecto);
                    return toMessageBoxParam._DialogResult;
                } else {
                    // Setting _Cancel here returns the default answer.
                    onMessageBoxInvalidate?.Invoke(ref toMessageBoxParam);
                    if (!toMessageBoxParam._Cancel) {
                        DialogResult _Res = DialogResult.None;
                        //Si encontramos la respuesta guardada no sacamos pantalla.
                        if (_RespuestaEncontrada(toPantalla, ref _Res)) {
                            toMessageBoxParam._DialogResult = _Res;
                        } else {

                            using (MessageBoxTactil MessageBoxTactil = new MessageBoxTactil()) {
                                MessageBoxAutomatico toColor = _MessageBoxAutomatic ? toPantalla : null;
                                toMessageBoxParam._DialogResult = MessageBoxTactil.Show(toMessageBoxParam._Mensaje, toColor, toMessageBoxParam._Caption, toMessageBoxParam._Botones, toMessageBoxParam._Icono, toMessageBoxParam._BotonDefecto);
                                // The answer is saved only when the user ticked the checkbox.
                                if (MessageBoxTactil._EwchkGuardar_Checked)
                                    _GuardarRespuesta(toPantalla, MessageBoxTactil._DiccionarioBotonesRespuestas, toMessageBoxParam._Mensaje, toMessageBoxParam._DialogResult.ToString());
                            }
                        }
                    } else {
                        return toMessageBoxParam._DialogResultDefecto;
                    }
                }

                onMessageBoxAfter?.Invoke(ref toMessageBoxParam);

            } else {
                //si no llegamos a MessageBoxTactil lanzamos el mensaje para tenerlo en el ERROR_TMP_*.log
                // (tanto si se trata de un MessageBox normal como de MessageBoxTactil)
                // en ES.ERP si se trata de una aplicación en proceso de desarrollo siempre debe de abrir la ventana MessageBoxTactil
                // ya que Visial Studio cierra la ventana de diálogo con el botón pulsado, sin preguntar al usuario
                // podemos obtener el texto del MessageBoxTactil si pulsamos ctrl lado izquierdo + Y lado izquierdo
                // en el caso de que ocurra un problema con el fichero *.log que nos deja en bloqueo la ruta
                // para que el programa pueda escribirlo : EW_GLOBAL._wcRutaClaseglobal(sistema)  + nombre del fichero
                new Exception("Se ha lanzado este mensaje visual :" + text);
                // Unlike the other overloads, this branch returns DialogResult.OK when no form is
                // open and no debugger is attached.
                toMessageBoxParam._DialogResult = DialogResult.OK;

            }

            return toMessageBoxParam._DialogResult;
        }


        /// <summary>
        /// Guardar en la base de datos la respuesta del mensaje para la pantalla correspondiente
        /// </summary>
        /// <param name="toPantalla"></param>
        /// <param name="toDiccionarioBotonesRespuestas">clave: texto linea de abajo del boton; valor: label del boton</param>
        /// <param name="toMensaje"></param>
        /// <param name="toDialogResult"></param>
        private void _GuardarRespuesta(MessageBoxAutomatico toPantalla, Dictionary<string, string> toDiccionarioBotonesRespuestas, string toMensaje, string toDialogResult) {
            // Saving requires a MessageBoxAutomatico with non-blank _Guid and _Pantalla, the same
            // condition _RespuestaEncontrada checks. Both are upper-cased here and there, so
            // stored and looked-up keys match regardless of case.
            if (toPantalla != null && !string.IsNullOrWhiteSpace(toPantalla._Guid) && !string.IsNullOrWhiteSpace(toPantalla._Pantalla)) {
                // The user key comes from the global "wc_usuario" variable, so saved answers are
                // per user.
                string _Usuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
                UserMessageBox _UserMessageBox = new UserMessageBox() {
                    _MsgBox = toPantalla._Guid.ToUpper(),
                    _Pantalla = toPantalla._Pantalla.ToUpper(),
                    _Usuario = _Usuario,
                    _Pregunta = toMensaje
                };
                // The button labels and the chosen result are loaded as options before the record
                // is saved.
                _UserMessageBox._CargarOpciones(toDiccionarioBotonesRespuestas, toDialogResult);
                _UserMessageBox._Save();
            }
        }
        /// <summary>
        /// Looks up the current user's saved answer for this screen and message. It returns true
        /// and sets toDialogResult only when a record loads. With a null or incomplete
        /// MessageBoxAutomatico, toDialogResult is left unchanged and the method returns false.
        /// </summary>
        private bool _RespuestaEncontrada(MessageBoxAutomatico toPantalla, ref DialogResult toDialogResult) {
            bool _RespuestaEncontrada = false;
            if (toPantalla != null && !string.IsNullOrWhiteSpace(toPantalla._Guid) && !string.IsNullOrWhiteSpace(toPantalla._Pantalla)) {
                string _Usuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
                UserMessageBox _UserMessageBox = new UserMessageBox();
                // Upper-casing keeps the lookup consistent with _GuardarRespuesta, which stores
                // the keys upper-cased.
                _UserMessageBox._MsgBox = toPantalla._Guid.ToUpper();
                _UserMessageBox._Pantalla = toPantalla._Pantalla.ToUpper();
                _UserMessageBox._Usuario = _Usuario;
                // _Load returning true means a record exists for this message, screen and user.
                if (_UserMessageBox._Load()) {
                    UserMessageBoxOpcion _Opcion = _UserMessageBox._DialogOpcionSel();
                    string _DeAbajo = _Opcion._DialogResult;
                    // The stored text must be a DialogResult name, for example "No" becomes
                    // DialogResult.No. Any other text makes Enum.Parse throw an ArgumentException.
                    toDialogResult = (DialogResult)Enum.Parse(typeof(DialogResult), _DeAbajo);
                    _RespuestaEncontrada = true;

                    // When the notice flag is set, the user is shown that an automatic answer was
                    // applied, with the question and the chosen response.
                    if (_UserMessageBox._AvisoActivo)
                        _ShowMessageBoxAutomatic(PanelAvisoRespAuto.TipoAviso.Info, "Respuesta automática activada", _UserMessageBox._Pregunta, _Opcion._Respuesta, _UserMessageBox._MsgBox, 15, 600);
                }
            }
            return _RespuestaEncontrada;
        }

        /// <summary>
        /// Bloquea el repintado del formulario actual si está visible
        /// </summary>
        /// <param name="tlBloquear">Parametro que te permite desbloquear el control si se manda a false</param>
        public void _LockScreen(bool tlBloquear) {
            // Nothing is done for a hidden form. Reading Handle on it could force creation of the
            // window handle.
            if (!this.Visible) return;

            // WM_SETREDRAW with false stops repainting and with true resumes it. Every lock call
            // must be paired with an unlock call, or the form stays frozen.
            SendMessage(this.Handle, WM_SETREDRAW, !tlBloquear, 0);
            // Turning redraw back on does not repaint what changed meanwhile, so a full Refresh
            // follows.
            if (!tlBloquear)
                this.Refresh();
        }

        /// <summary>
        /// Obtiene una clon del FormBase actual
        /// </summary>
        /// <returns></returns>
        protected virtual FormBase Clone() {
            // A new instance of the runtime type is created, so no state of the current form is
            // copied. The derived type needs a public parameterless constructor, or Activator
            // throws MissingMethodException.
            return (FormBase)Activator.CreateInstance(GetType());
        }
    }
}
