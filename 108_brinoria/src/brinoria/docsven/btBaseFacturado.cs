/*
 * Turns a button into an "invoice" action for whatever document object is attached to it. On click
 * it checks that a document is shown, passes its validation, and then saves it and invoices it. It
 * then unloads the document's data and reloads the same document by company, number and series.
 * The document is late-bound through `dynamic`, so every member it uses is resolved only at run
 * time.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.formul.Clases;

namespace brinoria.docsven
{
        public class btBaseFacturado : brinoria.objetos.ewbutton, IObjetoDocumento
        {
                /// <summary>
                /// Backing store for `_Documento`. It stays null until a caller attaches a
                /// document, and while it is null a click does nothing.
                /// </summary>
                private object _oDocumento;
                private System.ComponentModel.IContainer components;

                protected override void OnPaint(PaintEventArgs pe)
                {
                    // Call the OnPaint method of the base class.
                    base.OnPaint(pe);
                }


                /// <summary>
                /// Because the type is `dynamic`, any object can be assigned here. A missing member
                /// such as `_Numero` or `_Facturar` fails only when the click handler calls it.
                /// </summary>
                public dynamic _Documento
                {
                        get { return _oDocumento; }
                        set { _oDocumento = value; }
                }

                /// <summary> 
                /// Clean up any resources being used.
                /// </summary>
                protected override void Dispose(bool disposing)
                {
                        if (disposing && (components != null))
                        {
                                components.Dispose();
                        }
                        base.Dispose(disposing);
                }

                #region Component Designer generated code

                /// <summary> 
                /// Required method for Designer support - do not modify 
                /// the contents of this method with the code editor.
                /// </summary>
                private void InitializeComponent()
                {
                        this.SuspendLayout();
                        // 
                        // btBaseFacturado
                        //                        
                        this.Text = "Facturar";
                        this.Click +=new EventHandler(btBaseFacturado_Click);
                        this.ResumeLayout(false);

                }

                #endregion
                public btBaseFacturado()
                {
                        // This call is required by the Windows.Forms Designer.
                        InitializeComponent();
                }

                /// <summary>
                /// The three checks run in order, and each one ends the click early. No save or
                /// invoice happens unless all of them pass.
                /// </summary>
                private void btBaseFacturado_Click(object sender, System.EventArgs e)
                {
                        string sNumBase = "";
                        string sSerieBase = "";
                        string sEmpBase = "";
                        if (_Documento == null)
                        {
                                return;
                        }

                        if (String.IsNullOrWhiteSpace(_Documento._Numero))
                        {
                                _Documento._MessageBox("Para poder facturar es necesario tener un documento en pantalla.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
                                return;
                        }

                        // The check receives `MessageBoxString.SoloLectura`. A false result stops
                        // the click before anything is saved.
                        if (!_Documento._Botones._Validar_Documento(MessageBoxString.SoloLectura))
                        {
                                return;
                        }
                        if (!_Documento._Es_Valido())
                        {
                                return;
                        }

                        // `_Save` is called before `_Facturar`, and neither runs unless the checks
                        // above succeed.
                        _Documento._Save();
                        _Documento._Facturar();
                        // Company, number and series are copied before `_DescargarDatos`, so the
                        // reload uses the values from before the unload.
                        sEmpBase = _Documento._Empresa;
                        sNumBase = _Documento._Numero;
                        sSerieBase = _Documento._Letra;
                        _Documento._DescargarDatos();

                        // Reloads the same document so the screen reflects its state after
                        // invoicing.
                        _Documento._Load(sEmpBase, sNumBase, sSerieBase);
                }
        }
}
