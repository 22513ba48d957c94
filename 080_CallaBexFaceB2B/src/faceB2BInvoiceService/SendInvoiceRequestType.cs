#pragma warning disable 1591

namespace CallaBex.FaceB2B.faceB2BInvoiceService {
    using System.Xml.Serialization;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://webservice.faceb2b.gob.es")]
    public partial class SendInvoiceRequestType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private InvoiceFileType invoiceFileField;
        
        private AttachmentFileType attachmentFileField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public InvoiceFileType invoiceFile {
            get {
                return this.invoiceFileField;
            }
            set {
                this.invoiceFileField = value;
                this.RaisePropertyChanged("invoiceFile");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public AttachmentFileType attachmentFile {
            get {
                return this.attachmentFileField;
            }
            set {
                this.attachmentFileField = value;
                this.RaisePropertyChanged("attachmentFile");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

#pragma warning restore 1591
