/*
 * Sales-document transfer button that hides itself under the AsesorContable flavour when profile
 * editing is off. It disables itself when the assigned document's header is already marked as
 * transferred. It gives btTraspasoBase the document key (empresa, número, letra) and a way to
 * reload the document from that key. _Documento must be assigned before either override runs,
 * since both read _oDocumento.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.docsven.UserControls
{
    using brinoria.objetos.UserControls;
    using brinoria.@global;

    /// <summary>
    /// Botón de traspaso para los documentos del módulo de ventas.
    /// </summary>
    public class btTraspasoVentas : btTraspasoBase
    {
        #region METODOS

        private System.ComponentModel.IContainer components;
        #endregion

        #region CONSTRUCTORES

        public btTraspasoVentas()
        {
            if (!this.DesignMode)
            {
                if (!EW_GLOBAL._EdicionPerfiles)
                {
                    switch (EW_GLOBAL._SaborCallevan)
                    {
                        case EW_GLOBAL.SaboresCallevan.AsesorContable:
                            this.Visible = false;
                            break;
                    }
                }
            }
        }
        #endregion
        #region PROPIEDADES

        public override dynamic _Documento
        {
            set
            {
                _oDocumento = value;
                // This is re-evaluated on each assignment, so the enabled state always follows the
                // latest document's _Traspasado flag.
                Enabled = !_oDocumento._Cabecera._Traspasado;
            }
            get
            {
                return _oDocumento;
            }
        }

        /// <summary>
        /// The key order, empresa, número and letra, is what Cargar_Documento reads back by index
        /// 0, 1 and 2, so the two methods must change together.
        /// </summary>
        protected override List<string> Obtener_Campos_Clave()
        {
            List<string> toCamposClave = new List<string>();
            toCamposClave.Add(_oDocumento._Empresa);
            toCamposClave.Add(_oDocumento._Numero);
            toCamposClave.Add(_oDocumento._Letra);
            return toCamposClave;
        }

        protected override void Cargar_Documento(List<string> toCamposClave)
        {
            // This reloads into the same _oDocumento instance, not through the _Documento setter,
            // so Enabled is not recalculated here.
            _oDocumento._Load(toCamposClave[0], toCamposClave[1], toCamposClave[2]);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
