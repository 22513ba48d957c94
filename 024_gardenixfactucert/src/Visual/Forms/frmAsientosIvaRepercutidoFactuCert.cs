/*
 * Adds certified-invoicing checks to the output-VAT journal-entry form it wraps. _Init casts the
 * wrapped form, skips entries of type Cobros, and hooks the Accept and Delete buttons so their
 * invalidate handlers can cancel the click. Accept is cancelled for an entry whose date counts as
 * under certified invoicing if the VAT data changed and both line checks pass, or if _SerieValida
 * rejects the series. With the add-on active and uncertified invoices allowed, _Init also prefills
 * the invoice letter and records the invoice number, so that closing the form reloads the add-on
 * extension if that number changed.
 */
using System;
using System.Windows.Forms;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Documentos;
using brinoria.contabilidad;
using brinoria.functions;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.global;
using brinoria.interficies;
using brinoria.objetos;

namespace gardenix.factucert.Visual.Forms
{
public class frmAsientosIvaRepercutidoFactuCert : frmAsientosIvaFactuCert
{
private string _cFactura;
private frmAsientosIvaRepercutido _oFormMiClase;
/// <summary>
/// Read once when the instance is built; used only as the tax name inside the error message about
/// intra-community operations.
/// </summary>
private string _cDefIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim();

public frmAsientosIvaRepercutidoFactuCert(IFormBase _toFormBase) : base(_toFormBase) { }


public override void _Init()
{
_oFormMiClase = (frmAsientosIvaRepercutido)_oForm;
// Cobros entries return before any handler is attached, so none of the checks below apply to them.
if (_oFormMiClase._Asiento is Asientos asiento
&& asiento._TipoAsiento == eTipoAsiento.Cobros)
{
return;
}
_oFormIva = _oFormMiClase;
 

 

SubscripcionEventosInvalidate();

if (FACTUCERT._FactuCertConfig._Activar && FACTUCERT._FactuCertConfig._No_cert)
{
object oNumero = _oFormMiClase._FindControl("txtFactura");
// The configured letter is set only when the number is blank, so an existing invoice keeps its own
// letter.
if (((dynamic)oNumero != null) && string.IsNullOrWhiteSpace(((dynamic)oNumero)._Numero))
{
((dynamic)oNumero)._Letra = FACTUCERT._FactuCertConfig._Letra_Nc;
}
// Snapshot of the invoice at open time; FormClosing compares it with the current value.
_cFactura = _oFormMiClase._Asiento?._Factura;
_oFormMiClase.FormClosing += _oFormMiClase_FormClosing;
}
}

private void SubscripcionEventosInvalidate()
{
_oFormMiClase._Aceptar.OnClickInvalidate += ButtonAceptar_OnClickInvalidate;
_oFormMiClase._Aceptar.OnClickAfter += ButtonAceptar_OnClickAfter;
Object oButtonBorrar = _FindControl("btBorrar");
if (oButtonBorrar != null)
{
((ewbutton)oButtonBorrar).OnClickInvalidate += ButtonBorrar_OnClickInvalidate;
}
}


private void ButtonBorrar_OnClickInvalidate(ewbutton toButton, ref Boolean tlCancel)
{
var warningText = string.Empty;
// The Delete click is cancelled only when both checks return true, and the text filled by
// _CheckCuentaPermitida is the one shown.
if (_PermitirModificarAsientoLinea() && _CheckCuentaPermitida(out warningText))
{
FUNCTIONS._MessageBox(warningText, _oFormMiClase.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning,
MessageBoxDefaultButton.Button1);
tlCancel = true;
return;
}
}
private void ButtonAceptar_OnClickInvalidate(ewbutton toButton, ref bool tlCancel)
{
if (_oFormMiClase._Asiento != null)
{
if (FACTUCERT.SeConsideraActivadaFacturacionCertificada(((IDivisaOperable)((frmAsientosBaseTipo)_oFormMiClase)._Asiento)._Fecha))
{
var warningText = string.Empty;
if (_PermitirModificarAsientoLinea() && _CheckCuentaPermitida(out warningText) && _DatosIvaModificados())
{
FUNCTIONS._MessageBox(warningText, _oFormMiClase.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
tlCancel = true;
return;
}
// Reached when the modification checks do not all pass; the click is cancelled whenever the series
// is rejected.
tlCancel = !_SerieValida();
}
}
}

private bool _SerieValida()
{
var bSerieValida = true;
bool bSerieVerifactuEnviadaTerceros = false;
// With uncertified invoices not allowed, every series is rejected.
if (!FACTUCERT._FactuCertConfig._No_cert)
{
FUNCTIONS._MessageBox(
"Tiene activado la Facturación Certificada. Para poder crear facturas en contabilidad deberá activar la opción 'Permitir crear facturas/tickets no certificados' de configuración del Add-on Facturación certificada",
MessageBoxButtons.OK, MessageBoxIcon.Warning,
MessageBoxDefaultButton.Button1);
bSerieValida = false;
}
else
{
// The series is the first two characters of the bound line's invoice, e.g. "AB123" gives "AB",
// while a one-character invoice or no bound line gives "".
var sSerie = _oFormMiClase._AsientoLineaBind != null ? (_oFormMiClase._AsientoLineaBind._Factura.Length>1? _oFormMiClase._AsientoLineaBind._Factura.Substring(0, 2) : "") : "";
bSerieVerifactuEnviadaTerceros = FACTUCERT.SerieCertificadaTerceros(sSerie);

if (_oFormMiClase._Asiento != null)
{
var operacion = (eOperacionesAsientos)((Asientos)_oFormMiClase._Asiento)._Operacion;
if (bSerieVerifactuEnviadaTerceros)
{
// Series certified by third parties cannot be used for card collections, confirming or leasing
// risk operations.
if (operacion == eOperacionesAsientos.CobroTarjeta ||
operacion == eOperacionesAsientos.ConfirmingRiesgo ||
operacion == eOperacionesAsientos.LeasingRiesgo)
{
FUNCTIONS._MessageBox("La serie indicada está marcada como certificada enviada por terceros." + Environment.NewLine + Environment.NewLine + "No se puede dar por certificado un documento si el tipo de operación es '" + ExtensionesControles.__GetDescription(operacion) + "', porque este tipo de operaciones no se deben certificar. Por lo que deberá crear una factura no certificable para registrar dicha operación.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
return false;
}
}

// The VAT type is taken from the bound line's VAT data and checked against the intra-community
// operations rule only for third-party series.
string cIVA = ((AsientosDatosIva)_oFormMiClase._AsientoLineaBind?._DatosIva)?._TipoIva;
if (bSerieVerifactuEnviadaTerceros && !FunctionsFactuCert._ValidacionCertificacionTiposIVADOI(cIVA))
{
FUNCTIONS._MessageBox("La serie indicada está marcada como certificada enviada por terceros." + Environment.NewLine + Environment.NewLine + "No se puede dar por certificado un documento si el tipo de " + _cDefIva + " indicado está configurado para incluir la operación en el Libro de determinadas operaciones intracomunitarias." + Environment.NewLine + "Este tipo de operación no se debe certificar, por lo que deberá crear una factura no certificable para registrar dicha operación.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
return false;
}
}
// This check runs even without an entry: a non-blank series that is not third-party certified is
// accepted only if it is marked non-certified or listed, trimmed, among the third-party series not
// sent.
if (!bSerieVerifactuEnviadaTerceros && !string.IsNullOrWhiteSpace(sSerie) && !FACTUCERT.SerieNoCertificada(sSerie)
&& !FACTUCERT._SeriesCertificadasTercerosNoEnviada.Contains(sSerie.Trim()))
{
FUNCTIONS._MessageBox(
"Tiene activado la Facturación Certificada. Las facturas introducidas directamente desde Contabilidad no se Certifican y envían, la serie debe ser No certificable/certificable por otro software. Utilice el módulo de ventas si necesita que sean certificadas.",
MessageBoxButtons.OK, MessageBoxIcon.Warning,
MessageBoxDefaultButton.Button1);
bSerieValida = false;
}
}
return bSerieValida;

}

/// <summary>
/// After Accept, the read-only bypass flag on the entry's add-on extension is turned off again.
/// </summary>
private void ButtonAceptar_OnClickAfter(object sender, EventArgs e)
{
if (_oFormMiClase._Asiento != null)
{
((ExtensionAsientos)((Asientos)_oFormMiClase._Asiento)._Addons[FACTUCERT._NombreAddOn])._NoValidarSoloLectura = false;
}
}

private void _oFormMiClase_FormClosing(object sender, FormClosingEventArgs e)
{
// Nothing is reloaded when both invoice numbers are empty or when they are equal.
if (!string.IsNullOrEmpty(_cFactura) || !string.IsNullOrEmpty(_oFormMiClase._Asiento?._Factura))
{
if (_cFactura != _oFormMiClase._Asiento?._Factura)
{
if (!((_oFormMiClase._Asiento as Asientos)?._Addons[FACTUCERT._NombreAddOn] is IExtensionAsientos oExtensionDatosGenerales))
{
return;
}
// Unloads the extension's data and then loads it again, so it reflects the invoice now on the
// entry.
oExtensionDatosGenerales?._DescargarDatos();
if (oExtensionDatosGenerales == null)
{
return;
}
oExtensionDatosGenerales._Load();

}
}
}

}
}
