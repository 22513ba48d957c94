using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.interficies;

namespace brinoria.objetos
{
    /// <summary>
    /// Gestiona el control de UserControls agregados al ewTabControl.
    /// Permite añadir una forma dinamica añadir UserControls dentro de un TabIndex del TabControl.
    /// Cada TabControl retorna su ultimo TabIndex con el valor de _CustomTabPage
    /// </summary>
    public class ewTabControlAddOnsManager : ewtabcontrol, ICustomAddOnsUserControl
    {
        /// <summary>
        /// Created on first use of _UserControlController; every public operation below goes
        /// through that getter, so the controller and its event wiring always exist before any add,
        /// load, save or validate.
        /// </summary>
        private AddOnsUserControlController _oAddOnsUserControlController = null;

        /// <summary>
        /// Acceso a la Clase AddOnsUserControlManager
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public AddOnsUserControlController _UserControlController
        {
            get
            {
                if (_oAddOnsUserControlController == null)
                {
                    // The controller keeps this tab control as its container, so each added panel
                    // lands on a new TabPage of this control.
                    _oAddOnsUserControlController = new TabControlAddOnsManager(this);
                    // Each controller event is subscribed once, here, and forwarded to the
                    // matching public event of this class, so callers subscribe on the tab control
                    // rather than on the controller.
                    _oAddOnsUserControlController._OnAddUserControlLoad += new AddOnsUserControlController.DelegateOnUserControlLoad(_ControlController__OnAddUserControlLoad);
                    _oAddOnsUserControlController._OnAddUserControlValidated += new AddOnsUserControlController.DelegateOnUserControlValidate(_ControlController__OnAddUserControlValidated);
                    _oAddOnsUserControlController._OnUserControlSaved += new AddOnsUserControlController.DelegateOnUserControlSave(_ControlController__OnUserControlSaved);
                    _oAddOnsUserControlController._OnUserControlAdded += new AddOnsUserControlController.DelegateOnUserControlAdded(_ControlController__OnUserControlAdded);
                }
                return _oAddOnsUserControlController;
            }
        }
        /// <summary>
        /// Evento declarado en la clase AddOnsUserControlController
        /// Se lanza cuando se ha añadido un UserControl
        /// </summary>
        public event AddOnsUserControlController.DelegateOnUserControlAdded _OnUserControlAdded;
        /// <summary>
        /// Evento declarado en la clase AddOnsUserControlController
        /// Se lanza cuando se ha añadido un UserControl
        /// </summary>
        private void _ControlController__OnUserControlAdded(AddOnsUserControlController toSender, IAddOnsUserControl toUserControl)
        {
            // Copy-free null check: with no subscribers the add notification is simply dropped.
            if (_OnUserControlAdded != null)
            {
                _OnUserControlAdded(toSender, toUserControl);
            }
        }
        /// <summary>
        /// Evento declarado en la clase AddOnsUserControlController
        /// Se lanza al finalizar cada proceso de guardado del UserControl
        /// </summary>
        public event AddOnsUserControlController.DelegateOnUserControlSave _OnUserControlSave;
        /// <summary>
        /// Evento declarado en la clase AddOnsUserControlController
        /// Se lanza al finalizar cada proceso de guardado del UserControl
        /// </summary>
        private bool _ControlController__OnUserControlSaved(AddOnsUserControlController toSender, IValidationResult toValidationResult)
        {
            // With no subscriber this returns true, so the save loop goes on; a subscriber
            // returning false stops the remaining panels from being saved.
            return Convert.ToBoolean(_OnUserControlSave != null ? _OnUserControlSave(toSender, toValidationResult) : true);
        }
        /// <summary>
        /// Evento declarado en la clase AddOnsUserControlController
        /// Se lanza al finalizar cada proceso de validación del UserControl
        /// </summary>
        public event AddOnsUserControlController.DelegateOnUserControlValidate _OnAddUserControlValidate;
        /// <summary>
        /// Evento declarado en la clase AddOnsUserControlController
        /// Se lanza al finalizar cada proceso de validación del UserControl
        /// </summary>
        private bool _ControlController__OnAddUserControlValidated(AddOnsUserControlController toSender, IValidationResult toValidationResult)
        {
            // With no subscriber this returns true and validation continues; a false from a
            // subscriber ends the pass after the current panel.
            return Convert.ToBoolean(_OnAddUserControlValidate != null ? _OnAddUserControlValidate(toSender, toValidationResult) : true);
        }
        /// <summary>
        /// Evento declarado en la clase AddOnsUserControlController
        /// Se lanza al finalizar cada proceso de carga del UserControl
        /// </summary>
        public event AddOnsUserControlController.DelegateOnUserControlLoad _OnAddUserControlLoad;
        /// <summary>
        /// Evento declarado en la clase AddOnsUserControlController
        /// Se lanza al finalizar cada proceso de carga del UserControl
        /// </summary>
        private bool _ControlController__OnAddUserControlLoad(AddOnsUserControlController toSender, IValidationResult toValidationResult)
        {
            // With no subscriber this returns true and loading continues; a false from a
            // subscriber stops loading the remaining panels.
            return Convert.ToBoolean(_OnAddUserControlLoad != null ? _OnAddUserControlLoad(toSender, toValidationResult) : true);
        }

        /// <summary>
        /// Añade un UserControl
        /// </summary>
        /// <param name="toControl">Control a añadir</param>
        /// <returns>True Si se ha añadido correctamente</returns>
        public bool AddUserControl(IAddOnsUserControl toControl)
        {
            // Throws when the argument is null or not a Control; returns false only when the tab
            // page could not be created.
            return _UserControlController.AddUserControl(toControl);
        }
        /// <summary>
        /// Carga los Controles añadidos
        /// </summary>
        /// <param name="toType">Acciones que se hacen cuando se produce errores </param>
        public virtual List<IValidationResult> Load(AddOnsUserControlController.ActionType toType = AddOnsUserControlController.ActionType.IgnoreErrors)
        {
            // Panels are loaded in ascending Position order, not in the order they were added.
            return _UserControlController.Load(toType);
        }
        /// <summary>
        /// Guarda los Controles añadidos
        /// </summary>
        /// <param name="toType">Acciones que se hacen cuando se produce errores </param>
        public virtual List<IValidationResult> Save(AddOnsUserControlController.ActionType toType = AddOnsUserControlController.ActionType.IgnoreErrors)
        {
            // Runs a validation pass first; nothing is saved when any panel fails validation.
            return _UserControlController.Save(toType);
        }
        /// <summary>
        /// Valida los Controles añadidos
        /// </summary>
        /// <param name="toType">Acciones que se hacen cuando se produce errores </param>
        /// <returns>Resultado de la validación de cada uno de los UserControls</returns>
        public virtual List<IValidationResult> Validate(AddOnsUserControlController.ActionType toType = AddOnsUserControlController.ActionType.IgnoreErrors)
        {
            // On failure the first failing panel's tab is selected and the messages are shown.
            return _UserControlController.Validate(toType);
        }
        /// <summary>
        /// Realiza el proceso de Binding(Concreta en los datos los controles) de cada UserControl disponible
        /// </summary>
        public virtual void Binding()
        {
            // Unlike Load, Save and Validate, this walks panels in insertion order and cannot be
            // stopped by events.
            _UserControlController.Binding();
        }
        /// <summary>
        /// Usar para bloquear los UserControl con la propiedad Enabled
        /// </summary>
        public virtual void LockControls(bool toEnabled)
        {
            // Forwarded to every panel in insertion order with no result collected.
            _UserControlController.LockControls(toEnabled);
        }
    }
}
