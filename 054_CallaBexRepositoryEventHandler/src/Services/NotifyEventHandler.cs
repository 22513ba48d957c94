/*
 * Forwards a named event to the parent's ParentObject, through INotifiyEvent.EventRaised when
 * implemented or otherwise by calling the method named ParentMethodName with the name and
 * parameters via reflection.
 */
using CallaBex.Repository.EventHandler.Entities;
using CallaBex.Repository.EventHandler.Helpers;
using CallaBex.Repository.EventHandler.Interfaces.Entities;
using CallaBex.Repository.EventHandler.Interfaces.Services;

namespace CallaBex.Repository.EventHandler.Services {
    public class NotifyEventHandler {
        private IParentObject _parentObject;

        public NotifyEventHandler(IParentObject parentObject) {
            _parentObject = parentObject;
            Enabled = true;
        }

        public bool Enabled { get; set; }

        public void SendEvent(string name, IParams parameters) {
            try {
                if (_parentObject == null)
                    return;

                if (!Enabled)
                    return;

                // Enabled doubles as a re-entry guard: events raised during delivery are dropped,
                // and it is restored after delivery or any swallowed exception.
                Enabled = false;

                // A null argument becomes an empty Params; either way the parent is inserted at
                // index 0, so reusing one instance adds it again on each call.
                if (parameters == null)
                    parameters = new Params();

                (parameters as Params).Items.Insert(0, _parentObject);

                if (_parentObject.ParentObject is INotifiyEvent)
                    (_parentObject.ParentObject as INotifiyEvent).EventRaised(name, parameters);
                else
                    ReflectionHelper.InvokeMethod(_parentObject.ParentObject, _parentObject.ParentMethodName, new object[] { name, parameters });

                Enabled = true;
            }
            catch { Enabled = true; }
        }
    }
}
