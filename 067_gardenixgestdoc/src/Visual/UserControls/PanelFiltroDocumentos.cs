

/*
 * Builds the document filter panel by registering five filters. Each filter is created with a key,
 * given the title shown to the user, filled through _LoadElementsFrom and added with _AddFiltro.
 * Only after all five are added does the base implementation run.
 */
using brinoria.formul;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.functions;
using System.Windows.Forms;


namespace gardenix.gestdoc.Visual.UserControls
{
    public class PanelFiltroDocumentos : brinoria.objetos.UserControls.FiltroDocumentosPanel
    {

        public override void _AddFiltros()
        {
            FiltroDocumentos oFiltroTags = new brinoria.objetos.UserControls.FiltroDocumentos("Tags");
            oFiltroTags._Titulo = "Etiquetas";
            oFiltroTags._LoadElementsFrom("GESTDOC", "TAGS", "Cadena");
            _AddFiltro(oFiltroTags);

            FiltroDocumentos oFiltroUsuarios = new brinoria.objetos.UserControls.FiltroDocumentos("UserCreate");
            oFiltroUsuarios._Titulo = "Usuarios creación";
            // The three user filters pass the same source arguments, the same false flag and the
            // same 'Visible = 1' condition string. Only their keys and titles differ, so a change
            // to that source has to be made in all three.
            oFiltroUsuarios._LoadElementsFrom("COMUNES", "USUARIOS", "Nombre", false, "Visible = 1");
            _AddFiltro(oFiltroUsuarios);

            FiltroDocumentos oFiltroUserWrite = new brinoria.objetos.UserControls.FiltroDocumentos("UserWrite");
            oFiltroUserWrite._Titulo = "Usuarios última escritura";
            oFiltroUserWrite._LoadElementsFrom("COMUNES", "USUARIOS", "Nombre", false, "Visible = 1");
            _AddFiltro(oFiltroUserWrite);

            FiltroDocumentos oFiltroUserRead = new brinoria.objetos.UserControls.FiltroDocumentos("UserRead");
            oFiltroUserRead._Titulo = "Usuarios última lectura";
            oFiltroUserRead._LoadElementsFrom("COMUNES", "USUARIOS", "Nombre", false, "Visible = 1");
            _AddFiltro(oFiltroUserRead);

            FiltroDocumentos oFiltroExtension = new brinoria.objetos.UserControls.FiltroDocumentos("Extension");
            oFiltroExtension._Titulo = "Extensiones";
            // Unlike the user filters, this one passes true as the fourth argument and gives no
            // condition string.
            oFiltroExtension._LoadElementsFrom("GESTDOC", "DOCUMENT_C", "Extension", true);
            _AddFiltro(oFiltroExtension);

            // The base call comes last, so the five filters above are already registered before
            // the base implementation does anything.
            base._AddFiltros();
        }

        #region =================== CODIGO GENERADO =========================

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call (disposing true), not during
            // finalization, and only when it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScroll = true;
            this.ResumeLayout(false);
        }

        #endregion CODIGO GENERADO
    }
}
