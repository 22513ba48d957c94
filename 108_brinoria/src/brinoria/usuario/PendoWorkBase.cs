/*
 * Default IPendoWork: it stores a key and a parent window, its guide hooks do nothing, and it
 * always reports itself valid.
 */
using Sage.AppMirror.Pendo;
using System.Windows.Forms;

namespace brinoria.usuario
{
    public abstract class PendoWorkBase : IPendoWork
    {
        private readonly string _cKey = null;
        private IWin32Window _oFormParent = null;
        /// <summary>
        /// Works built without a key must override Key; otherwise it stays null and PendoBase.Run
        /// ignores them.
        /// </summary>
        public virtual string Key => _cKey;
        public IWin32Window FormParent { get => _oFormParent; set => _oFormParent = value; }

        #region base methods
        public virtual void GuideAction(OPGuideEventArgs args)
        {
        }
        public virtual void GuideDismiss(OPGuideEventArgs args)
        {
        }
        public virtual void GuideStep(OPGuideEventArgs args)
        {
        }
        public virtual void IPDGuide(OPGuideEventArgs args)
        {
        }
        public virtual void ShowGuide(OPGuideEventArgs args)
        {
        }
        /// <summary>
        /// S50Pendo.IsValid consults this before queuing; overriding it to return false stops the
        /// guide from being queued.
        /// </summary>
        public virtual bool IsValid()
        {
            return true;
        }
        #endregion

        #region constructors
        public PendoWorkBase(string tcKey, IWin32Window toFormBase) : this(toFormBase)
        {
            _cKey = tcKey;
        }
        public PendoWorkBase(IWin32Window toFormBase)
        {
            _oFormParent = toFormBase;
        }
        public PendoWorkBase()
        {
        }
        #endregion
    }
}
