using brinoria.images.Properties;
using brinoria.interficies;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.objetos
{
    /// <summary>
    /// Error provider that keeps a list of IValidationControl controls, each with its own coloured
    /// tooltip, and sets their error border flag.
    /// </summary>
    public class ewErrorProvider : ErrorProvider
    {
        private readonly List<Control> controls = new List<Control>();
        private readonly Dictionary<Control, ewErrorToolTip> _errorToolTip = new Dictionary<Control, ewErrorToolTip>();
        /// <summary>
        /// Changing the icon also sets the tooltip colour used for later messages.
        /// </summary>
        public ProviderIcon _IconSel
        {
            get
            {
                return eIconSel;
            }
            set
            {
                eIconSel = value;
                AssignIcon();
            }
        }
        // Nos indica si queremos mostrar los mensajes de error
        public bool _ErrorToolTipActive { get => _bErrorToolTipActive; set => _bErrorToolTipActive = value; }

        private bool _bErrorToolTipActive = true;

        private ProviderIcon eIconSel;
        private ewErrorToolTip.ErrorToolTipColor eToolTipColor;

        public enum ProviderIcon
        {
            Error = 0,
            Aviso = 1
        }

        /// <summary>
        /// Sets the error icon directly, without going through _IconSel, so the tooltip colour
        /// stays at its field default.
        /// </summary>
        public ewErrorProvider()
        {
            this.Icon = Resources.error_icon;
        }

        public ewErrorProvider(ProviderIcon toIcono)
        {
            _IconSel = toIcono;
        }


        public new void SetError(Control control, string value)
        {
            // For an ewtxtcodlabel shown as a text box, the error is attached to its inner text
            // box.
            if (control is ewtxtcodlabel _ewtxcodl && _ewtxcodl._Tipo_Visual == ewtxtcodlabel._Tipos_Visuales.Estandar)
            {
                control = _ewtxcodl._GetTextBox();
            }
            // Registration must come first: SetToolTip only acts on registered controls. Controls
            // that are not IValidationControl get the icon and base error but no tooltip.
            RegisterControl(control);
            SetIcon(control);

            if (control is IValidationControl _iValidationControl)
            {
                // A null or empty message clears the error flag, which removes the error border.
                _iValidationControl._ErrorValidation = (!String.IsNullOrEmpty(value));
            }

            SetToolTip(control, value);
            base.SetError(control, value);
        }
        protected override void Dispose(bool disposing)
        {
            //Nos recorremos los ToolTips y los eliminamos

            foreach (var items in _errorToolTip)
            {
                var tooltip = items.Value;
                tooltip.RemoveAll();
                tooltip.Dispose();
            }

            base.Dispose(disposing);
        }
        /// <summary>
        /// Método que realiza el Clear limpiando FULL el ErrorProvider y todos sus contenidos
        /// </summary>
        public new void Clear()
        {
            //Nos recorremos todos los controles y limpiamos lo que haya dentro del Provider (ToolTips e Icon)
            foreach (Control ctrl in controls)
            {
                if (ctrl is IValidationControl _iValidationControl)
                {
                    _iValidationControl._ErrorValidation = false;

                    // Every registered control is an IValidationControl, so each one here has a
                    // tooltip entry.
                    _errorToolTip[ctrl].RemoveAll(); // Nos recorremos los ToolTips y los eliminamos
                    _errorToolTip[ctrl].Dispose();

                    _errorToolTip.Remove(ctrl);

                    if (ctrl != null)
                    {
                        ctrl.GotFocus -= Control_GotFocus;
                    }
                }
            }
            _errorToolTip.Clear();
            controls.Clear();
            base.Clear();
        }
        private bool RegisterControl(Control control)
        {
            if (control is IValidationControl)
            {
                if (!controls.Contains(control))
                {
                    controls.Add(control);
                    _errorToolTip.Add(control, new ewErrorToolTip());

                    //Suscribimos el evento para cuando entre en focus eliminar el mensaje de error {SI ES TEXTBOX o algo con su propio PADRE}
                    control.GotFocus += Control_GotFocus;

                    return true;
                }
            }
            return false;
        }

        private void Control_GotFocus(object sender, EventArgs e)
        {
            // Focusing a control clears its message and error flag. The control stays registered.
            SetError(sender as Control, "");
        }

        private void SetIcon(Control control)
        {
            bool resized = false;
            // Controls narrower than 42 px get -9 padding. That takes priority over the -20
            // applied to text boxes and numeric boxes below.
            if (control.Width < 42)
            {
                SetIconPadding(control, -9);
                resized = true;
            }
            if (control is ewtextbox)
            {
                if (!resized) { SetIconPadding(control, -20); }
                switch ((control as ewtextbox).TextAlign)
                {
                    case HorizontalAlignment.Left:
                    case HorizontalAlignment.Center:
                        SetIconAlignment(control, ErrorIconAlignment.MiddleRight);
                        break;
                    // Right-aligned text puts the icon on the left so it does not cover the text.
                    case HorizontalAlignment.Right:
                        SetIconAlignment(control, ErrorIconAlignment.MiddleLeft);
                        break;
                    default:
                        SetIconAlignment(control, ErrorIconAlignment.MiddleRight);
                        break;
                }
            }
            if (control is ewnumericupdown)
            {
                SetIconAlignment(control, ErrorIconAlignment.MiddleLeft);
                if (!resized) { SetIconPadding(control, -20); }
            }
        }

        /// <summary>
        /// Metodo que asigna los mensajes de error a los FORMS especificados, para esto hay comprobar si el control esta dentro de la lista del Provider y despues
        /// asignarle su correspondiente mensaje de Error-Aviso con el siguiente tipo segun si es aviso o error el color del mensaje
        /// </summary>
        /// <param name="control">Control que va a ser identificado por el Provider</param>
        /// <param name="value">Mensaje del ToolTip que aparecera encima del control</param>
        private void SetToolTip(Control control, string value)
        {
            if (_errorToolTip.ContainsKey(control))
            {
                // When tooltips are off, messages are not shown or removed. The icon and base
                // error still apply.
                if (_ErrorToolTipActive)
                {
                    var current = _errorToolTip[control];
                    current.SetToolTip(control, value);
                    if (string.IsNullOrEmpty(value))
                    {
                        current.RemoveAll();
                    }
                    else
                    {
                        current._ColorSel = eToolTipColor;
                        Point pt = new Point(0, 0);
                        // The tooltip appears 3 px to the right of the control and 1 px down, for
                        // 5 seconds, and only while the control is visible.
                        pt.Offset(control.Width + 3, 1);   // El ToolTip que mostrarÃ© aparecerÃ© a la derecha del control que tiene el error.
                        if (control.Visible)
                        {
                            current.Show(value, control, pt, 5000);
                        }
                    }
                }
            }
        }

        private void AssignIcon()
        {
            switch (eIconSel)
            {
                case ProviderIcon.Error:
                    this.Icon = Resources.error_icon;
                    eToolTipColor = ewErrorToolTip.ErrorToolTipColor.Error;
                    break;
                case ProviderIcon.Aviso:
                    this.Icon = Icon.FromHandle(Resources.aviso_icon.GetHicon());
                    eToolTipColor = ewErrorToolTip.ErrorToolTipColor.Aviso;
                    break;
                default:
                    break;
            }
        }
    }
}
