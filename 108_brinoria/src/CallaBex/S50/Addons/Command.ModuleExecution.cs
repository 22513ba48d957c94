/*
 * Runs one command across the loaded addon modules. Execute checks the arguments against the
 * subclass's expected types and checks the subclass's precondition. It then passes the arguments
 * to CommandModulo for each addon that passes the per-addon Condition, with begin and end events
 * fired around each call. A subclass can stop the loop early by making Exit true, and it supplies
 * the result through Return. An error inside one addon is reported, and the loop moves on to the
 * next addon.
 */
using brinoria.db;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CallaBex.S50.Addons
{
    public abstract partial class Command : ICommand
    {

        protected string Name { get; set; }

        /// <summary>
        /// Binding event
        /// </summary>
        public event ActionAddonsEventHandler? OnBeginActionAddon;

        /// <summary>
        /// Binding event
        /// </summary>
        public event ActionAddonsEventHandler? OnEndActionAddons;

        public event ActionErrorEventHandler? OnErrorActionAddons;

        public event ValidationErrorEventHandler? OnErrorValidation;

        public virtual object? Execute(params object[] parameters)
        {
            // Invalid arguments raise OnErrorValidation and give null without visiting any module.
            if (!ValidateParameters(parameters))
            {
                OnError(new CommandErrorEventArgs(this.Name, "", string.Format("Parámetros incorrectos: {0}", (object)parameters)));
                return null;
            }

            // A false precondition gives null silently, with no event.
            if (!Condition(parameters))
            {
                return null;
            }

            var addons = GetAddons();
            foreach (var addon in addons)
            {
                // An exception from the condition, the module call or an event handler is caught
                // here, so one failing addon does not stop the others; only OnErrorActionAddons
                // hears of it.
                try
                {
                    if (Condition(addon))
                    {
                        var cmdEventArgs = new CommandEventArgs(this.Name, ((IModulo)addon.Value)._Nombre);

                        // BEGIN ADDON
                        if (OnBeginActionAddon != null)
                            OnBeginActionAddon(null, cmdEventArgs);

                        var module = (IModulo)addon.Value;

                        CommandModulo(module, parameters);

                        // END ADDON
                        if (OnEndActionAddons != null)
                            OnEndActionAddons(null, cmdEventArgs);

                        // Checked after every module, so the first module that meets the
                        // subclass's stop rule ends the search and later modules are not called.
                        if (Exit())
                        {
                            return Return();
                        }

                    }
                }
                catch (Exception errorAddon)
                {
                    // control por si hay un error en el addon, 
                    // se añade en error pero el programa puede continuar
                    if (OnErrorActionAddons != null)
                        OnErrorActionAddons(this, new CommandErrorEventArgs(this.Name, ((IModulo)addon.Value)._Nombre, errorAddon.Message));
                }
            }

            // Reached when no module asked to stop, including when there are no addons at all.
            return Return(parameters);
        }

        protected virtual object? Return(params object[] parameters)
        {
            return null;
        }

        protected bool ValidateParameters(params object[] parameters)
        {
            var expectedParameters = GetExpectedParameters();
            // A subclass without expected parameters accepts any arguments.
            if (expectedParameters == null)
            {
                return true;
            }

            var validateParameters = new ValidateParameters(expectedParameters, parameters);
            return validateParameters.Validate();
        }

        protected virtual void OnError(CommandErrorEventArgs e)
        {
            if (OnErrorValidation != null)
                OnErrorValidation(this, e);
        }

        protected virtual bool Exit()
        {
            return false; // por defecto no existe, los demás se sobrescriben
        }

        public delegate void ActionAddonsEventHandler(object sender, CommandEventArgs e);
        public delegate void ActionErrorEventHandler(object sender, CommandErrorEventArgs e);
        public delegate void ValidationErrorEventHandler(object sender, CommandErrorEventArgs e);
    }
}
