/*
 * Lets the user pick articles by image and adds them as lines to the document held in _Documento.
 * A click first raises _Click_Before, whose handlers can cancel by clearing the flag. It then
 * requires a document number and branches on __Abrir_Formulario_En: mode 2 opens a .NET dialog and
 * adds every returned row, while modes 0 and 1 open a VFP form and add the single returned code.
 * _Click_After runs last, and only on paths that reach the end of the click handler.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.articulo;
using brinoria.formul;
using brinoria.functions;
using brinoria.netvfp;

namespace brinoria.botones
{
    public class btBuscarArticulosImagen : brinoria.objetos.ewbutton, brinoria.interficies.IObjetoDocumento
    {
        /// <summary>
        /// Handlers get the flag by reference, so setting it to false skips the whole search and
        /// also _Click_After.
        /// </summary>
        public delegate void _Click_Before_Handler(ref bool tlOk);
        public delegate void _Click_After_Handler(bool tlOk);

        public event btBuscarArticulosImagen._Click_Before_Handler _Click_Before;
        public event btBuscarArticulosImagen._Click_After_Handler _Click_After;

        /// <summary>
        /// Typed dynamic, so _Numero, _AddLinea, _Solo_Lectura and _MessageBox are resolved only at
        /// run time.
        /// </summary>
        private dynamic _oDocumento;
        public dynamic _Documento
        {
            get { return this._oDocumento; }
            set { this._oDocumento = value; }
        }

        public btBuscarArticulosImagen():base()
        {
            this.Text = "Buscar artículo por imagen";
            this.Click += btBuscarArticulosImagen_Click;
        }
       
        public void btBuscarArticulosImagen_Click(System.Object sender, System.EventArgs e)
        {
            bool lbok = true;
            var loserror = string.Empty;

            string errorMessage = "";
            if (_Click_Before != null)
                _Click_Before(ref lbok);
            if (lbok)
            {
                // A blank or whitespace number stops with a warning, but lbok stays true, so
                // _Click_After still fires.
                if (string.IsNullOrWhiteSpace(_Documento._Numero))
                {
                    errorMessage = "Es necesario entrar el número del documento.";
                    _Documento._MessageBox(errorMessage, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                }
                else
                {
                    // Return values other than 0, 1 or 2 open nothing and fall through to
                    // _Click_After.
                    switch (this.__Abrir_Formulario_En())
                    {
                        case 2:
                            frmBuscarArticuloImagen franCodigoBarra = new frmBuscarArticuloImagen();
                            franCodigoBarra._Documento = _Documento;
                            franCodigoBarra._ShowDialog();
                          

                            var loway = franCodigoBarra.DialogResult == DialogResult.OK;
                            // Lines are added only when the dialog closed with OK, the document
                            // exists and is writable, and at least one row came back; each row
                            // supplies a code and a unit count.
                            if (loway && _Documento != null && !_Documento._Solo_Lectura && franCodigoBarra._Articulos.Rows.Count > 0)
                            {
                                foreach (DataRow row in franCodigoBarra._Articulos.Rows)
                                {
                                    Articulo articulo = new Articulo(System.Convert.ToString(row["codigo"]), "", "");
                                    _Documento._AddLinea(articulo, tnUnidades: Convert.ToInt32(row["unidades"]));
                                    
                                    // Each added article code is also passed to the containing
                                    // profile-management form, when one is found.
                                    brinoria.perfiles.Forms.frmGestionPerfil form = (brinoria.perfiles.Forms.frmGestionPerfil)FindForm();
                                    if (form != null)
                                    {
                                        form.Add_Articulo("btAlbaVenta_Click", articulo._Codigo, false);
                                    }
                                }                               
                            }
                            break;
                        case 0:
                        case 1:
                            object[] paoWay = {
                            false
                        };
                            // The returned string is taken as the chosen article code; an empty
                            // result adds no line.
                            loserror = NETVFP._Abrir_Formulario_VFP("IMGARTI", paoWay, FindForm());
                            // Returning here, unlike the break paths, skips _Click_After.
                            if (_Documento._Solo_Lectura) return;
                            if (string.IsNullOrWhiteSpace(loserror)) break;
                            Articulo loArticulo = new Articulo(loserror, "", "");
                            _Documento._AddLinea(loArticulo);
                            break;
                    }
                }
                if (_Click_After != null)
                    _Click_After(lbok);
            }
        }
    }
}
