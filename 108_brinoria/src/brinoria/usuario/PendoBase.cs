/*
 * Base for the Pendo guide integration. The constructor builds the account, user and settings from
 * abstract members that a subclass supplies, creates the worker, subscribes its five guide events
 * and starts it. Callers register IPendoWork objects by key with Run, and Run then queues an
 * interaction for that key. Each worker event is routed back to the registered work whose Key
 * matches the event's key. The subclass members are read inside this base constructor, before the
 * subclass constructor body runs, so they must not depend on fields that the subclass constructor
 * sets.
 */
using Sage.AppMirror.Pendo;
using System.Collections.Generic;
using System.Windows.Forms;

namespace brinoria.usuario
{
    public abstract class PendoBase : UsersConnectivity
    {
        private readonly OPAccount _oAccount = null;
        private readonly OPUser _oUser = null;        
        private readonly OPSettings _oSettings = null;
        private OPWorker _oWorker = null;

        protected abstract string _ApiKey { get; }
        protected abstract string _Product { get; }
        protected abstract string _App { get; }
        protected abstract string _Country { get; }
        protected abstract string _Plan { get; }
        protected abstract int _Version { get; }
        protected abstract int _Expires { get; }
        protected abstract bool _IsDemo { get; }
        protected abstract bool IsValid(string tcKey);
        protected abstract OPSettings _ConfigureSettings();


        #region worker events
        /// <summary>
        /// Each event handler below ignores null args and keys that were never registered, so
        /// events for unknown guides are dropped.
        /// </summary>
        private void _Worker_GuideDismiss(object sender, OPGuideEventArgs args)
        {
            if (args != null && _oWorks.ContainsKey(args.Key))
            {
                _oWorks[args.Key].GuideDismiss(args);
            }
        }
        private void _Worker_GuideStep(object sender, OPGuideEventArgs args)
        {
            if (args != null && _oWorks.ContainsKey(args.Key))
            {
                _oWorks[args.Key].GuideStep(args);
            }
        }
        private void _Worker_GuideAction(object sender, OPGuideEventArgs args)
        {
            if (args != null && _oWorks.ContainsKey(args.Key))
            {
                _oWorks[args.Key].GuideAction(args);
            }
        }
        /// <summary>
        /// The work's ShowGuide runs before the dialog opens, so it can hook the args' events
        /// first; the work's FormParent becomes the dialog owner.
        /// </summary>
        private void _Worker_ShowGuide(object sender, OPGuideEventArgs args)
        {
            if (args != null && _oWorks.ContainsKey(args.Key))
            {
                _oWorks[args.Key].ShowGuide(args);
                UIFactory.ShowDialog(args, _oWorks[args.Key].FormParent);
            }
        }
        private void _Worker_IPDGuide(object sender, OPGuideEventArgs args)
        {
            if (args != null && _oWorks.ContainsKey(args.Key))
            {
                _oWorks[args.Key].IPDGuide(args);
            }
        }
        #endregion

        #region public methods

        /// <summary>
        /// A null or empty key is ignored. If a work with the same key is already registered, the
        /// first instance is kept and toWork is discarded, but the key is still run.
        /// </summary>
        public void Run(IPendoWork toWork)
        {
            if (!string.IsNullOrEmpty(toWork.Key))
            {
                if (!_oWorks.ContainsKey(toWork.Key))
                {
                    _oWorks.Add(toWork.Key, toWork);
                }
                Run(toWork.Key);
            }
        }
        /// <summary>
        /// Queues only when the key is registered and the subclass's IsValid accepts it; otherwise
        /// the call does nothing.
        /// </summary>
        public void Run(string tcKey)
        {
            if (!string.IsNullOrEmpty(tcKey) && _oWorks.ContainsKey(tcKey) && IsValid(tcKey))
            {
                _oWorker.QueueInteraction(tcKey);
            }
        }
        #endregion

        /// <summary>
        /// Registered works keyed by IPendoWork.Key; the event handlers and both Run overloads read
        /// this map.
        /// </summary>
        protected Dictionary<string, IPendoWork> _oWorks = new Dictionary<string, IPendoWork>();

        #region constructor / destructor
        public PendoBase(string tcUserId, bool tlIsNew)
        {
            // _CustomerID and _CalculateUserID come from UsersConnectivity; the user ID is derived
            // from the customer ID, so both are computed from the same licence state.
            _oAccount = new OPAccount(_ApiKey, _CustomerID, _Product, _App, _Version, _Country, _Plan, _Expires);
            _oUser = new OPUser(_CalculateUserID(_CustomerID, tcUserId), _IsDemo, tlIsNew);
            _oSettings = _ConfigureSettings();

            // Handlers are attached before Run so that no guide event raised after the worker
            // starts is missed.
            _oWorker = OPWorker.Create(_oAccount).SetUser(_oUser);
            _oWorker.IPDGuide += new GuideEventHandler(_Worker_IPDGuide);
            _oWorker.ShowGuide += new GuideEventHandler(_Worker_ShowGuide);
            _oWorker.GuideAction += new GuideEventHandler(_Worker_GuideAction);
            _oWorker.GuideStep += new GuideEventHandler(_Worker_GuideStep);
            _oWorker.GuideDismiss += new GuideEventHandler(_Worker_GuideDismiss);
            _oWorker.Run(_oSettings);
        }
        /// <summary>
        /// The finalizer is the only place the worker is disposed; the null check covers a
        /// constructor that threw before the worker was created.
        /// </summary>
        ~PendoBase()
        {
            _oWorker?.Dispose();   
        }
        #endregion
    }
}
