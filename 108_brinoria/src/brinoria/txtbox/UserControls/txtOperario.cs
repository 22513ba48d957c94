// Written from its callers: no file of the first commit held this control.
using System;
using System.Windows.Forms;
using brinoria.db;
using brinoria.formul.Forms;

using brinoria.interficies;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Worker (operario) lookup on COMUNES.OPERARIO. With _ValidarClaveOperario a worker that has
    /// a password is accepted only after it is typed in the worker sign-in form.
    /// </summary>
    public class txtOperario : ewtxtcodlabel, IObjetoDocumento
    {
        /// <summary>
        /// The point-of-sale screens turn it on so that a worker can't be chosen without his
        /// password.
        /// </summary>
        public bool _ValidarClaveOperario { get; set; }

        private object _oDocumento;
        /// <summary>
        /// The document whose header _Operario the code is bound to, as txtAlmacen does.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public object _Documento
        {
            get { return _oDocumento; }
            set
            {
                _oDocumento = value;
                if (_oDocumento == null)
                    return;

                this.DataBindings.Clear();
                this.DataBindings.Add("_Codigo", ((dynamic)_oDocumento)._Cabecera, "_Operario");
            }
        }

        public txtOperario()
        {
            this._Codigo_Cambiado_Before_Extended += txtOperario__Codigo_Cambiado_Before_Extended;
        }

        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();

            _Valor_Vacio = true;
            _Tactil = false;
            _Codigo = "";
            _Relleno = '0';
            _Clave = "CODIGO";
            _Len = 2;
            _Expandir = false;
            _Database = "COMUNES";
            _Tabla = "OPERARIO";
            _Nombre = "NOMBRE";
            _Mante = "OPERARIOS";
            _Mensaje_No_Existe = "El código de operario no existe";

            _Browser_Clave = "CODIGO";
            _Browser_Database = "COMUNES";
            _Browser_Campo_Predet = "NOMBRE";
            _Browser_Campos = "CODIGO,NOMBRE";
            _Browser_Condicion = "";
            _Browser_Tabla = "OPERARIO";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de operarios";

            _TooltipBrowser = "Consultar operarios";
            _TooltipMante = "Mantenimiento de operarios";
        }

        private void txtOperario__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            if (!_ValidarClaveOperario || !tlOk || string.IsNullOrWhiteSpace(tcValorCandidato))
                return;

            // A worker without a password needs no check.
            string lcClave = Convert.ToString(DB.SQLValor("OPERARIO", "CODIGO", tcValorCandidato, "CLAVE", "COMUNES")).Trim();
            if (string.IsNullOrEmpty(lcClave))
                return;

            using (frmSelOper loForm = new frmSelOper(tcValorCandidato))
            {
                tlOk = loForm.ShowDialog() == DialogResult.OK && loForm._Operario.Trim() == tcValorCandidato.Trim();
            }
        }
    }
}
