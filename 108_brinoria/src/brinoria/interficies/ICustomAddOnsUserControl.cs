/*
 * Declares a host for add-on user controls registered through AddUserControl. Load, Save and
 * Validate each return a list of IValidationResult and use ActionType.IgnoreErrors when no action
 * type is given. A controller object is exposed read-only.
 */
using System.Collections.Generic;

namespace brinoria.interficies
{
    public interface ICustomAddOnsUserControl
    {
        brinoria.objetos.AddOnsUserControlController _UserControlController { get; }

        bool AddUserControl(IAddOnsUserControl toControl);

        List<IValidationResult> Load(brinoria.objetos.AddOnsUserControlController.ActionType toType = brinoria.objetos.AddOnsUserControlController.ActionType.IgnoreErrors);

        List<IValidationResult> Save(brinoria.objetos.AddOnsUserControlController.ActionType toType = brinoria.objetos.AddOnsUserControlController.ActionType.IgnoreErrors);

        List<IValidationResult> Validate(brinoria.objetos.AddOnsUserControlController.ActionType toType = brinoria.objetos.AddOnsUserControlController.ActionType.IgnoreErrors);

        void Binding();

        void LockControls(bool toEnabled);

    }
}
