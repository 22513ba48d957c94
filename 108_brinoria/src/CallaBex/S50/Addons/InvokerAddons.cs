/*
 * Base for classes that run addon commands and re-raise each command's begin, end and error events
 * as their own. ExecuteCommandAddons subscribes to the command's three events, runs Execute with
 * the given arguments, then unsubscribes, so listeners of this invoker hear the events raised
 * during that call.
 */
using brinoria.interficies;
using brinoria.@global;

namespace CallaBex.S50.Addons
{
    public abstract class InvokerAddons
    {
        public event InvokeCommandEventHandler OnBeginInvokeCommandAddon;
        public event InvokeCommandEventHandler OnEndInvokeCommandAddons;
        public event InvokeCommandErrorEventHandler OnErrorInvokeCommandAddons;

        /// <summary>
        /// The addons manager passed at construction, kept for derived classes.
        /// </summary>
        protected readonly IAddonsManager oAddons;

        internal InvokerAddons(IAddonsManager addons)
        {
            oAddons = addons;
        }

        public delegate void InvokeCommandErrorEventHandler(object sender, CommandErrorEventArgs e);

        public delegate void InvokeCommandEventHandler(object sender, CommandEventArgs e);

        private void Method_OnErrorActionAddons(object sender, CommandErrorEventArgs e)
        {
            // Listeners receive the command's original sender, not this invoker.
            this.OnErrorInvokeCommandAddons?.Invoke(sender, e);
        }

        private void Method_OnEndActionAddons(object sender, CommandEventArgs e)
        {
            this.OnEndInvokeCommandAddons?.Invoke(sender, e);
        }

        private void Method_OnBeginActionAddon(object sender, CommandEventArgs e)
        {
            this.OnBeginInvokeCommandAddon?.Invoke(sender, e);
        }
        /// <summary>
        /// Uses method groups bound to this instance, so the -= in UnSuscriveEventsMethods removes
        /// exactly these subscriptions.
        /// </summary>
        private void SuscriveEventsMethods(ICommand method)
        {
            method.OnBeginActionAddon += Method_OnBeginActionAddon;
            method.OnEndActionAddons += Method_OnEndActionAddons;
            method.OnErrorActionAddons += Method_OnErrorActionAddons;
        }
        private void UnSuscriveEventsMethods(ICommand method)
        {
            method.OnBeginActionAddon -= Method_OnBeginActionAddon;
            method.OnEndActionAddons -= Method_OnEndActionAddons;
            method.OnErrorActionAddons -= Method_OnErrorActionAddons;
        }

        protected object ExecuteCommandAddons(ICommand method, params object[] parameters)
        {
            this.SuscriveEventsMethods(method);
            object ret = method.Execute(parameters);
            this.UnSuscriveEventsMethods(method);
            return ret;
        }
    }
}
