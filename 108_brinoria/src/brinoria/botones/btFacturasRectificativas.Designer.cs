namespace brinoria.botones {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows.Forms;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using brinoria.functions;
    using brinoria.@global;

    public partial class btFacturasRectificativas : objetos.ewbutton, interficies.IObjetoDocumento {
        [DebuggerNonUserCode()]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public dynamic _Documento {
            get {
                return _oDocumento;
            }

            set {
                _oDocumento = value;
            }
        }

        private Object _oDocumento;
        // Component overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Required by the Component Designer 
        private System.ComponentModel.IContainer components;
        // NOTE: The following procedure is required by the Component Designer
// It can be modified using the Component Designer.  
// Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }
    }
}
