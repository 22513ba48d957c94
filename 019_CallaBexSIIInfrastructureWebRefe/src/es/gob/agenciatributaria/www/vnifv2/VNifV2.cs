#region Resto de espacios de nombres

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using CallaBex.SII.Infrastructure.WebReferences.VNif.Properties;

#endregion

namespace CallaBex.SII.Infrastructure.WebReferences.VNif.es.gob.agenciatributaria.www.vnifv2 {
    [GeneratedCodeAttribute("System.Web.Services", "4.6.1087.0")]
    public delegate void VNifV2CompletedEventHandler(object sender, VNifV2CompletedEventArgs e);
    
    [GeneratedCodeAttribute("System.Web.Services", "4.6.1087.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class VNifV2CompletedEventArgs : AsyncCompletedEventArgs {
        private object[] results;
        
        internal VNifV2CompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public VNifV2SalContribuyente[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((VNifV2SalContribuyente[])(this.results[0]));
            }
        }
    }
}
