/*
 * Locks the form's fields and buttons according to the document state, and handles the Escape key
 * and the start of a new document. A new document is started only after the abandon check passes,
 * with the form locked while the base reset and New run. Field locking uses a single flag built
 * from the document state and its read-only setting. Five action buttons are set separately, after
 * the base locking runs.
 */
using System;
using System.Windows.Forms;
using System.Xml.XPath;

namespace brinoria.contabilidad.Form
{
    public partial class frmLegalizacionLibros : brinoria.formul.FormBaseDocumento
    {
        #region "Metodos"


        protected override void FormDocument_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The Escape key cast to char is character code 27, so pressing Escape triggers the
            // exit button's own click handling.
            if (e.KeyChar == (char)System.Windows.Forms.Keys.Escape)
            {
                this.btSalir.PerformClick();
            }
        }

        protected override void _Nuevo_Documento()
        {
            // When the abandon check returns false, the current document and form are left as they
            // are.
            if (comprobacionesAbandonarDocumento())
            {
                // The form stays locked through the base reset and New, and is unlocked only once
                // both have finished.
                functions.FUNCTIONS._BloquearFormulario(this, true);
                base._Nuevo_Documento();
                New();
                functions.FUNCTIONS._BloquearFormulario(this, false);
            }
        }

        protected override void _Bloquear_Controles()
        {
            // Despite its name, this flag is true when fields must be locked. For example, if the
            // state is neither HayDocumento nor EntrandoNuevo, it is true straight away.
            Boolean DocumentoAbierto = (_EstadoDocumento != brinoria.formul.EstadosDocumento.HayDocumento && _EstadoDocumento != brinoria.formul.EstadosDocumento.EntrandoNuevo);
            // A loaded or newly entered document still locks its fields when it is read-only. For
            // example, HayDocumento with _Solo_Lectura true gives true.
            if (!DocumentoAbierto) DocumentoAbierto = _oDocumento._Solo_Lectura;
            // The number field is read-only in every state, independent of the flag.
            ewtextboxNumero.ReadOnly = true;
            // The date field and the retention checkbox use Enabled, so they take the inverse of
            // the flag. The text fields take the flag directly through ReadOnly.
            txtFecha.Enabled = !DocumentoAbierto;
            txtRutaDestinoFicheros._ReadOnly = DocumentoAbierto;
            ewchkSolicitarRetencion.Enabled = !DocumentoAbierto;
            //datos empresario
            ewtxtNombreEmpresario.ReadOnly = DocumentoAbierto;
            ewtxtApellido1Empresario.ReadOnly = DocumentoAbierto;
            ewtxtApellido2Empresario.ReadOnly = DocumentoAbierto;
            ewtxtCifEmpresario.ReadOnly = DocumentoAbierto;
            ewtxtDireccionEmpresario.ReadOnly = DocumentoAbierto;
            txtCodPosEmpresario._ReadOnly = DocumentoAbierto;
            ewtxtCiudadEmpresario.ReadOnly = DocumentoAbierto;
            ewtxtProvinciaEmpresario.ReadOnly = DocumentoAbierto;
            ewtxtTelefonoEmpresario.ReadOnly = DocumentoAbierto;
            ewtxtFaxEmpresario.ReadOnly = DocumentoAbierto;
            //datos presentador
            ewtxtNombrePresentador.ReadOnly = DocumentoAbierto;
            ewtxtApellido1Presentador.ReadOnly = DocumentoAbierto;
            ewtxtApellido2Presentador.ReadOnly = DocumentoAbierto;
            ewtxtCifPresentador.ReadOnly = DocumentoAbierto;
            ewtxtDireccionPresentador.ReadOnly = DocumentoAbierto;
            txtCodPosPresentador._ReadOnly = DocumentoAbierto;
            ewtxtCiudadPresentador.ReadOnly = DocumentoAbierto;
            ewtxtProvinciaPresentador.ReadOnly = DocumentoAbierto;
            ewtxtTelefonoPresentador.ReadOnly = DocumentoAbierto;
            ewtxtFaxPresentador.ReadOnly = DocumentoAbierto;
            ewtxtEmailPresentador.ReadOnly = DocumentoAbierto;
            //datos sociedad
            ewtxtCodigoRegistro.ReadOnly = DocumentoAbierto;
            ewtxtNumTomo.ReadOnly = DocumentoAbierto;
            ewtxtNumLibro.ReadOnly = DocumentoAbierto;
            ewtxtNumSeccion.ReadOnly = DocumentoAbierto;
            ewtxtNumFolio.ReadOnly = DocumentoAbierto;
            ewtxtNumHoja.ReadOnly = DocumentoAbierto;
            txtIRUS.ReadOnly = DocumentoAbierto;
            ewtxtTipoRegistro.ReadOnly = DocumentoAbierto;
            ewtxtRegistroOtros.ReadOnly = DocumentoAbierto;
            ewtxtRegistroMercantil.ReadOnly = DocumentoAbierto;
            mtgLibros._ReadOnly = DocumentoAbierto;

            // The base locking runs after the fields are set and before the buttons below, so
            // those buttons end with the values assigned here.
            base._Bloquear_Controles();

            // Each of these five buttons depends only on full access and the document not being in
            // use. They ignore the read-only flag, so they can be enabled on a read-only document.
            ewbtCargarDatos.Enabled = ((bool)(_NivelAcceso == brinoria.formul._TiposAccesosPantalla.Completo && !_oDocumento._EnUso));
            ewbtImportarFichero.Enabled = ((bool)(_NivelAcceso == brinoria.formul._TiposAccesosPantalla.Completo && !_oDocumento._EnUso));
            btImprimir.Enabled = ((bool)(_NivelAcceso == brinoria.formul._TiposAccesosPantalla.Completo && !_oDocumento._EnUso));
            ewbtCrearFicheros.Enabled = ((bool)(_NivelAcceso == brinoria.formul._TiposAccesosPantalla.Completo && !_oDocumento._EnUso));
            btBorrar.Enabled = ((bool)(_NivelAcceso == brinoria.formul._TiposAccesosPantalla.Completo && !_oDocumento._EnUso));
        }

        protected override void _Borrar_Documento(Boolean llPreguntar = true)
        {

        }

        #endregion
    }
}
