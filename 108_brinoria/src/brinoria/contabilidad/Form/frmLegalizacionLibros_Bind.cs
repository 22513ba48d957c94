/*
 * Connects the book-legalization form's controls to properties of the Documento data source, for
 * the entrepreneur, the presenter and the registry details. Each control either gets a new binding
 * or has its existing binding re-read, so the method can run more than once without stacking
 * duplicate bindings. After the first bindings, a blank output path is filled from the global
 * variable wc_dirlibros when the document has a number. The method then calls
 * refrescarDatosCabecera, all while _isBinding is true.
 */
#region Usings

using brinoria.@global;
using System;
using System.Windows.Forms;
using brinoria.formul;

#endregion Usings
namespace brinoria.contabilidad.Form
{
    public partial class frmLegalizacionLibros : FormBaseDocumento
    {

#region "Metodos privados"
		
#region Metodo _Binding
/// <summary>
/// Runs the base binding first, then this form's bindings, then the header refresh. Each later call
/// re-reads values from the data source instead of adding bindings again.
/// </summary>
protected override void _Binding()
{
// In the designer, or when EW_GLOBAL._EsEjecutable is false, the method returns without binding
// anything and without touching _isBinding.
if (this.DesignMode || !EW_GLOBAL._EsEjecutable)
{
return;
}//if(this.DesignMode || !EW_GLOBAL._EsEjecutable)

// Stays true through the base call, every binding and refrescarDatosCabecera, and is cleared only
// at the end of the method.
_isBinding = true;
// The base class binds its own controls before this form adds its own.
base._Binding();
// Every binding line follows the same pattern. If the control already has a binding for the named
// property, ReadValue at index 0 pulls the current source value into the control. Otherwise a new
// binding is added with formatting enabled. For example, the first call adds the "_Numero" binding
// and a second call only refreshes the displayed number.
if (ewtextboxNumero.DataBindings["Text"] != null) { ((BindingsCollection)ewtextboxNumero.DataBindings)[0].ReadValue(); } else { ewtextboxNumero.DataBindings.Add("Text", Documento, "_Numero" , true); }
// The date control binds its Value property, not Text.
if (txtFecha.DataBindings["Value"] != null) { ((BindingsCollection)txtFecha.DataBindings)[0].ReadValue(); } else { txtFecha.DataBindings.Add("Value", Documento, "_Fecha" , true); }
if (ewchkSolicitarRetencion.DataBindings["Checked"] != null) { ((BindingsCollection)ewchkSolicitarRetencion.DataBindings)[0].ReadValue(); } else { ewchkSolicitarRetencion.DataBindings.Add("Checked", Documento, "_SolicitaRetencion" , true); }
// This control binds the "_Text" property rather than Text. The binding must exist before the path
// default below, which also writes to this control.
if (txtRutaDestinoFicheros.DataBindings["_Text"] != null) { ((BindingsCollection)txtRutaDestinoFicheros.DataBindings)[0].ReadValue(); } else { txtRutaDestinoFicheros.DataBindings.Add("_Text", Documento, "_RutaGeneracion" , true); }

// The default applies only when _Numero is not blank and _RutaGeneracion is null, empty or
// whitespace. For example, number "5" with an empty path receives the global directory, while a
// document that already has a path keeps it, and a document with a blank number is left alone.
if(!string.IsNullOrWhiteSpace(_oLegalizacionLibros._Numero) && string.IsNullOrWhiteSpace(_oLegalizacionLibros._RutaGeneracion))
{
	// Convert.ToString turns a null variable into an empty string. The global variable is read
	// separately for the document field and for the control, and both receive the same text.
	_oLegalizacionLibros._RutaGeneracion = Convert.ToString(EW_GLOBAL._GetVariable("wc_dirlibros"));
	txtRutaDestinoFicheros._Text = Convert.ToString(EW_GLOBAL._GetVariable("wc_dirlibros"));
}//if(!string.IsNullOrWhiteSpace(_oLegalizacionLibros._Numero) && string.IsNullOrWhiteSpace(_oLegalizacionLibros._RutaGeneracion))

// Entrepreneur fields follow: name, both surnames, tax id, address, postcode, city, province,
// phone and fax.
if (ewtxtNombreEmpresario.DataBindings["Text"] != null) { ((BindingsCollection)ewtxtNombreEmpresario.DataBindings)[0].ReadValue(); } else { ewtxtNombreEmpresario.DataBindings.Add("Text", Documento, "_NombreEmpresario" , true); }
if (ewtxtApellido1Empresario.DataBindings["Text"] != null) { ((BindingsCollection)ewtxtApellido1Empresario.DataBindings)[0].ReadValue(); } else { ewtxtApellido1Empresario.DataBindings.Add("Text", Documento, "_Apellido1Empresario" , true); }
if (ewtxtApellido2Empresario.DataBindings["Text"] != null) { ((BindingsCollection)ewtxtApellido2Empresario.DataBindings)[0].ReadValue(); } else { ewtxtApellido2Empresario.DataBindings.Add("Text", Documento, "_Apellido2Empresario" , true); }
if (ewtxtCifEmpresario.DataBindings["Text"] != null) { ((BindingsCollection)ewtxtCifEmpresario.DataBindings)[0].ReadValue(); } else { ewtxtCifEmpresario.DataBindings.Add("Text", Documento, "_CifEmpresario" , true); }
if (ewtxtDireccionEmpresario.DataBindings["Text"] != null) { ((BindingsCollection)ewtxtDireccionEmpresario.DataBindings)[0].ReadValue(); } else { ewtxtDireccionEmpresario.DataBindings.Add("Text", Documento, "_DireccionEmpresario" , true); }
// The postcode control binds its "_Codigo" property, not Text, and the presenter postcode below
// does the same.
if (txtCodPosEmpresario.DataBindings["_Codigo"] != null) { ((BindingsCollection)txtCodPosEmpresario.DataBindings)[0].ReadValue(); } else { txtCodPosEmpresario.DataBindings.Add("_Codigo", Documento, "_CodposEmpresario" , true); }
if (ewtxtCiudadEmpresario.DataBindings["Text"] != null) { ((BindingsCollection)ewtxtCiudadEmpresario.DataBindings)[0].ReadValue(); } else { ewtxtCiudadEmpresario.DataBindings.Add("Text", Documento, "_CiudadEmpresario" , true); }
if (ewtxtProvinciaEmpresario.DataBindings["Text"] != null) { ((BindingsCollection)ewtxtProvinciaEmpresario.DataBindings)[0].ReadValue(); } else { ewtxtProvinciaEmpresario.DataBindings.Add("Text", Documento, "_ProvinciaEmpresario" , true); }
if (ewtxtTelefonoEmpresario.DataBindings["Text"] != null) { ((BindingsCollection)ewtxtTelefonoEmpresario.DataBindings)[0].ReadValue(); } else { ewtxtTelefonoEmpresario.DataBindings.Add("Text", Documento, "_TelefonoEmpresario" , true); }
if (ewtxtFaxEmpresario.DataBindings["Text"] != null) { ((BindingsCollection)ewtxtFaxEmpresario.DataBindings)[0].ReadValue(); } else { ewtxtFaxEmpresario.DataBindings.Add("Text", Documento, "_FaxEmpresario" , true); }
// Presenter fields mirror the entrepreneur block and add an email field.
if (ewtxtNombrePresentador.DataBindings["Text"] != null) { ((BindingsCollection)ewtxtNombrePresentador.DataBindings)[0].ReadValue(); } else { ewtxtNombrePresentador.DataBindings.Add("Text", Documento, "_NombrePresentador" , true); }
if (ewtxtApellido1Presentador.DataBindings["Text"] != null) { ((BindingsCollection)ewtxtApellido1Presentador.DataBindings)[0].ReadValue(); } else { ewtxtApellido1Presentador.DataBindings.Add("Text", Documento, "_Apellido1Presentador" , true); }
if (ewtxtApellido2Presentador.DataBindings["Text"] != null) { ((BindingsCollection)ewtxtApellido2Presentador.DataBindings)[0].ReadValue(); } else { ewtxtApellido2Presentador.DataBindings.Add("Text", Documento, "_Apellido2Presentador" , true); }
if (ewtxtCifPresentador.DataBindings["Text"] != null) { ((BindingsCollection)ewtxtCifPresentador.DataBindings)[0].ReadValue(); } else { ewtxtCifPresentador.DataBindings.Add("Text", Documento, "_CifPresentador" , true); }
if (ewtxtDireccionPresentador.DataBindings["Text"] != null) { ((BindingsCollection)ewtxtDireccionPresentador.DataBindings)[0].ReadValue(); } else { ewtxtDireccionPresentador.DataBindings.Add("Text", Documento, "_DireccionPresentador" , true); }
if (txtCodPosPresentador.DataBindings["_Codigo"] != null) { ((BindingsCollection)txtCodPosPresentador.DataBindings)[0].ReadValue(); } else { txtCodPosPresentador.DataBindings.Add("_Codigo", Documento, "_CodposPresentador" , true); }
if (ewtxtCiudadPresentador.DataBindings["Text"] != null) { ((BindingsCollection)ewtxtCiudadPresentador.DataBindings)[0].ReadValue(); } else { ewtxtCiudadPresentador.DataBindings.Add("Text", Documento, "_CiudadPresentador" , true); }
if (ewtxtProvinciaPresentador.DataBindings["Text"] != null) { ((BindingsCollection)ewtxtProvinciaPresentador.DataBindings)[0].ReadValue(); } else { ewtxtProvinciaPresentador.DataBindings.Add("Text", Documento, "_ProvinciaPresentador" , true); }
if (ewtxtTelefonoPresentador.DataBindings["Text"] != null) { ((BindingsCollection)ewtxtTelefonoPresentador.DataBindings)[0].ReadValue(); } else { ewtxtTelefonoPresentador.DataBindings.Add("Text", Documento, "_TelefonoPresentador" , true); }
if (ewtxtFaxPresentador.DataBindings["Text"] != null) { ((BindingsCollection)ewtxtFaxPresentador.DataBindings)[0].ReadValue(); } else { ewtxtFaxPresentador.DataBindings.Add("Text", Documento, "_FaxPresentador" , true); }
if (ewtxtEmailPresentador.DataBindings["Text"] != null) { ((BindingsCollection)ewtxtEmailPresentador.DataBindings)[0].ReadValue(); } else { ewtxtEmailPresentador.DataBindings.Add("Text", Documento, "_EmailPresentador" , true); }
// Registry fields follow: registry code, volume, book, section, folio and sheet numbers, then IRUS
// and the mercantile registry type, other and name.
if (ewtxtCodigoRegistro.DataBindings["Text"] != null) { ((BindingsCollection)ewtxtCodigoRegistro.DataBindings)[0].ReadValue(); } else { ewtxtCodigoRegistro.DataBindings.Add("Text", Documento, "_CodigoRegistro" , true); }
if (ewtxtNumTomo.DataBindings["Text"] != null) { ((BindingsCollection)ewtxtNumTomo.DataBindings)[0].ReadValue(); } else { ewtxtNumTomo.DataBindings.Add("Text", Documento, "_NumeroTomoRegistro" , true); }
if (ewtxtNumLibro.DataBindings["Text"] != null) { ((BindingsCollection)ewtxtNumLibro.DataBindings)[0].ReadValue(); } else { ewtxtNumLibro.DataBindings.Add("Text", Documento, "_NumeroLibroRegistro" , true); }
if (ewtxtNumSeccion.DataBindings["Text"] != null) { ((BindingsCollection)ewtxtNumSeccion.DataBindings)[0].ReadValue(); } else { ewtxtNumSeccion.DataBindings.Add("Text", Documento, "_NumeroSeccionRegistro" , true); }
if (ewtxtNumFolio.DataBindings["Text"] != null) { ((BindingsCollection)ewtxtNumFolio.DataBindings)[0].ReadValue(); } else { ewtxtNumFolio.DataBindings.Add("Text", Documento, "_NumeroFolioRegistro" , true); }
if (ewtxtNumHoja.DataBindings["Text"] != null) { ((BindingsCollection)ewtxtNumHoja.DataBindings)[0].ReadValue(); } else { ewtxtNumHoja.DataBindings.Add("Text", Documento, "_NumeroHojaRegistro" , true); }
if (txtIRUS.DataBindings["Text"] != null) { ((BindingsCollection)txtIRUS.DataBindings)[0].ReadValue(); } else { txtIRUS.DataBindings.Add("Text", Documento, "_IRUS" , true); }
if (ewtxtTipoRegistro.DataBindings["Text"] != null) { ((BindingsCollection)ewtxtTipoRegistro.DataBindings)[0].ReadValue(); } else { ewtxtTipoRegistro.DataBindings.Add("Text", Documento, "_TipoRegistroMercantil" , true); }
if (ewtxtRegistroOtros.DataBindings["Text"] != null) { ((BindingsCollection)ewtxtRegistroOtros.DataBindings)[0].ReadValue(); } else { ewtxtRegistroOtros.DataBindings.Add("Text", Documento, "_OtrosRegistroMercantil" , true); }
if (ewtxtRegistroMercantil.DataBindings["Text"] != null) { ((BindingsCollection)ewtxtRegistroMercantil.DataBindings)[0].ReadValue(); } else { ewtxtRegistroMercantil.DataBindings.Add("Text", Documento, "_RegistroMercantil" , true); }

// Runs after every binding is in place and while _isBinding is still true, so it sees the values
// just read into the controls.
refrescarDatosCabecera();
// Cleared only when every step above completes normally.
_isBinding = false;
}//protected override void _Binding()
#endregion Metodo _Binding

#endregion Metodos privados

}
}
