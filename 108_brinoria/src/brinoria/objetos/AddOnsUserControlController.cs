using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.functions;

namespace brinoria.objetos
{
    /// <summary>
    /// Holds the plug-in panels of a container and runs load, validate and save on them in Position
    /// order with a chosen stop policy.
    /// </summary>
    public abstract class AddOnsUserControlController
    {
        /// <summary>
        /// When false, _ShowMessage returns its default result without showing a dialog.
        /// </summary>
        bool _bShowMessages = true;
        protected System.Windows.Forms.Control _oControl = null;

        /// <summary>
        /// Enum que indica como actuar cuando se producen errores en la validacion, carga o grabación de los UserControls
        /// </summary>
        public enum ActionType
        {
            IgnoreErrors = 0,
            /// <summary>
            /// Stops on a failing panel only when that panel's own StopOnError is set.
            /// </summary>
            StopOnErrorUserControl = 1,
            /// <summary>
            /// Stops on the first failing panel whatever its StopOnError says.
            /// </summary>
            StopOnError = 2
        }

        /// <summary>
        /// Representa un evento que se desencadena cuando se añade un control
        /// </summary>
        /// <param name="toSender">Control desde el que se lanza el evento</param>
        /// <param name="toUserControl">Control que se ha añadido</param>
        public delegate void DelegateOnUserControlAdded(AddOnsUserControlController toSender, IAddOnsUserControl toUserControl);
        /// <summary>
        /// Evento que se lanzará cuando se añada un control a la lista
        /// </summary>
        public event DelegateOnUserControlAdded _OnUserControlAdded;

        /// <summary>
        /// Representa un evento que se desencadena al finalizar cada proceso de carga del UserControl
        /// </summary>
        /// <param name="toSender">Control desde el que se lanza el evento</param>
        /// <param name="toValidationResult">Resultado de la validación</param>
        public delegate bool DelegateOnUserControlLoad(AddOnsUserControlController toSender, IValidationResult toValidationResult);
        /// <summary>
        /// Evento que se lanza al finalizar cada proceso de carga del UserControl
        /// </summary>
        public event DelegateOnUserControlLoad _OnAddUserControlLoad;
        /// <summary>
        /// Representa un evento que se desencadena al finalizar cada proceso de validación del UserControl
        /// </summary>
        /// <param name="toValidationResult">Resultado de la validación</param>
        public delegate bool DelegateOnUserControlValidate(AddOnsUserControlController toSender, IValidationResult toValidationResult);
        /// <summary>
        /// Evento que se lanza al finalizar cada proceso de validación del UserControl
        /// </summary>
        public event DelegateOnUserControlValidate _OnAddUserControlValidated;

        /// <summary>
        /// Representa un evento que se desencadena al finalizar cada proceso de guardado del UserControl
        /// </summary>
        /// <param name="toValidationResult">Resultado de la validación</param>
        public delegate bool DelegateOnUserControlSave(AddOnsUserControlController toSender, IValidationResult toValidationResult);
        /// <summary>
        /// Evento que se lanza al finalizar cada proceso de guardado del UserControl
        /// </summary>
        public event DelegateOnUserControlSave _OnUserControlSaved;

        #region Properties
        /// <summary>
        /// Obtiene o establecer si en caso de realizar operacion debe mostrar mensajes
        /// </summary>
        public bool _ShowMessages {
            get { return _bShowMessages; }
            set { _bShowMessages = value;  }
        }

        /// <summary>
        /// Kept in insertion order; the ordered view is built by _CustomUserControls.
        /// </summary>
        private List<IAddOnsUserControl> _oCustomUserControls = new List<IAddOnsUserControl>();
        /// <summary>
        /// Lista de UserControls
        /// </summary>
        protected List<IAddOnsUserControl> _CustomUserControls { get { return _oCustomUserControls.OrderBy(loUserControl => loUserControl.Position).ToList(); } }

        /// <summary>
        /// Añade un UserControl a la lista(_oCustomUserControls)
        /// </summary>
        /// <param name="toUserControl">UserControl a añadir</param>
        /// <returns>True si se ha añadido</returns>
        public Boolean AddUserControl(IAddOnsUserControl toUserControl)
        {
            // Both checks throw before anything is added, so a rejected argument leaves the list
            // and container unchanged.
            if (toUserControl == null) { throw new Exception("Se intenta añadir un objeto que no es de tipo Control"); }
            if (!(toUserControl is Control)) { throw new Exception("Se intenta añadir un objeto que no cumple la interfaz IAddOnsUserControl"); }
            Control loControl = toUserControl as Control;
            //Movemos el control a su container correspondiente
            if (_AddUserControl(loControl))
            {
                //Se ha añadido con exito el control, añadimos el Iterfaz de control a la lista
                _oCustomUserControls.Add(toUserControl);
                // Reordering runs after the list update so the new panel is included in the
                // positions.
                _OrderControls();
                // Lanzamos el evento
                if (_OnUserControlAdded != null) { _OnUserControlAdded(this, toUserControl); }
                return true;
            }
            return false;
        }


        protected abstract bool _AddUserControl(Control toUserControl);
        protected abstract void _OrderControls();
        #endregion

        public AddOnsUserControlController(Control toControl)
        {
            _oControl = toControl;
        }
        /// <summary>
        /// Función que guarda cada uno de los controles incluidos en la lista
        /// </summary>
        /// <returns>Resultado del guardado de cada uno de los controles</returns>
        public virtual List<IValidationResult> Save(ActionType toType = ActionType.IgnoreErrors)
        {
            return _DoAcction(e => e.Save(), (s, r) =>
            {
                // A null from a missing subscriber lets _DoAcction continue with the next panel.
                return _OnUserControlSaved?.Invoke(s, r);
            }, toType);
        }
        /// <summary>
        /// Valida cada uno de los controles incluidos en la lista
        /// </summary>
        /// <returns>Resultado de la validación de cada uno de los controles</returns>
        public virtual List<IValidationResult> Validate(ActionType toType = ActionType.IgnoreErrors)
        {
            return _DoAcction(e => e.Validate(), (s, r) => 
            {
                return _OnAddUserControlValidated?.Invoke(s, r);
            }, toType);
        }
        /// <summary>
        /// Ejecuta la acción indicada por loAccion en cada user control añadido a usar
        /// </summary>
        /// <param name="toAccion">Acción a realizar, EJ: e => e.Load()</param>
        /// <param name="toEvent">Evento a lanzar que tiene la información de la acción realizada</param>
        /// <param name="toType">Acción a realizar si se produce error</param>
        private List<IValidationResult> _DoAcction(Func<IAddOnsUserControl, bool> toAccion, Func<AddOnsUserControlController, IValidationResult, bool?> toEvent, ActionType toType = ActionType.IgnoreErrors)
        {
            List<IValidationResult> loUserControlsResult = new List<IValidationResult>();
            foreach (IAddOnsUserControl loUserControl in _CustomUserControls)
            {
                // A failing action records the panel's ErrorMessage read just after it ran.
                BaseValidationResult loResult = (toAccion(loUserControl) ? new BaseValidationResult(loUserControl) : new BaseValidationResult(false, loUserControl.ErrorMessage, loUserControl));
                loUserControlsResult.Add(loResult);
                // Si el evento detiene el proceso o se han producido errores en el UserControl
                if (toEvent?.Invoke(this, loResult) == false || (!loResult.Result && (toType == ActionType.StopOnError || (toType == ActionType.StopOnErrorUserControl && loUserControl.StopOnError))))
                {
                    return loUserControlsResult;
                }
            }
            return loUserControlsResult;
        }
        /// <summary>
        /// Carga los datos en los controles
        /// </summary>
        public virtual List<IValidationResult> Load(ActionType toType = ActionType.IgnoreErrors)
        {
            return _DoAcction(e => e.Load(), (s,r) =>
            {
                return _OnAddUserControlLoad?.Invoke(s, r);
            }, toType);
        }
        /// <summary>
        /// Realiza el proceso de Binding(Concreta en los datos los controles) de cada UserControl disponible
        /// </summary>
        public virtual void Binding()
        {
            foreach (IAddOnsUserControl loUserControl in _oCustomUserControls)
            {
                loUserControl.Binding();
            }
        }
        /// <summary>
        /// Usar para bloquear los UserControl con la propiedad Enabled
        /// </summary>
        public virtual void LockControls(Boolean toEnabled)
        {
            foreach (IAddOnsUserControl loUserControl in _oCustomUserControls)
            {
                loUserControl.LockControls(toEnabled);
            }
        }


        protected DialogResult _ShowMessage(String tcMessage, 
            MessageBoxButtons toButtons = MessageBoxButtons.OK, 
            MessageBoxIcon toIcon = MessageBoxIcon.Exclamation, 
            MessageBoxDefaultButton toDefaultButton = MessageBoxDefaultButton.Button1, 
            DialogResult toResult = DialogResult.OK)
        {
            // With messages off, the caller receives toResult as if the user had chosen it.
            if (!_ShowMessages) { return toResult; }
            return FUNCTIONS._MessageBox(tcMessage, toButtons, toIcon, toDefaultButton, toResult, true, "");
        }

    }
}
