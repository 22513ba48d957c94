/*
 * Copies the current source into a destination sales document passed in through a parameter
 * dictionary: header first, then lines, then currency recalculation, totals and a save. When the
 * save succeeds and the document has content, the destination's letter and number are recorded on
 * this service and this service is saved. Optionally the saved document is then invoiced, either
 * with an automatic number or with an explicit series and number. The returned string is the
 * document key, the invoice result, or empty when the header or lines could not be transferred.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.docsven;

namespace gardenix.services.Negocio.Documentos
{
public partial class Services
{
private String To_Documento( Dictionary<string, Object> parameters )
{
string loDocu = "";
bool llGuardado = false;

int tnTipoDoc = GetParameterValue<int>(parameters, "tnTipoDoc");
DateTime tdFecha = GetParameterValue<DateTime>(parameters, "tdFecha");
int tnDocumentoDestino = GetParameterValue<int>(parameters, "tnDocumentoDestino");
dynamic toDocumento = GetParameterValue<object>(parameters, "toDocumento");
var tlEsNuevo = GetParameterValue<Boolean>(parameters, "tlEsNuevo");
var tcCliente = GetParameterValue<String>(parameters, "tcCliente");
var tcVendedor = GetParameterValue<String>(parameters, "tcVendedor");
var tcOperario = GetParameterValue<String>(parameters, "tcOperario");
var tcObra = GetParameterValue<String>(parameters, "tcObra");
var tlActCoste = GetParameterValue<Boolean>(parameters, "tlActCoste");
var tcAlmacen = GetParameterValue<String>(parameters, "tcAlmacen");
var tcFormaPago = GetParameterValue<String>(parameters, "tcFormaPago");
var tlInsertComen = GetParameterValue<Boolean>(parameters, "tlInsertComen");
var recalcularCambio = GetParameterValue<Boolean>(parameters, "recalcularCambio");
var codigoDivisa = GetParameterValue<String>(parameters, "codigoDivisa");
var cambioDivisa = GetParameterValue<Decimal>(parameters, "cambioDivisa");
var tlTraspasoPortes = GetParameterValue<Boolean>(parameters, "tlTraspasoPortes");
var tlFacturarAlbaran = GetParameterValue<Boolean>(parameters, "tlFacturarAlbaran");
var toPortes = GetParameterValue<brinoria.interficies.IPortes>(parameters, "toPortes");  //not used
var ContabilizarFactura = GetParameterValue<bool>(parameters, "ContabilizarFactura");
var tnEnv_cli = GetParameterValue<int>(parameters, "tnEnv_cli");
var numeroFacturaAGenerar = GetParameterValue<String>(parameters, "numeroFacturaAGenerar");

// Read-only mode stays disabled until the end; the early returns below restore it first.
this._Solo_Lectura_disabled = true;
decimal lnTotalDocumento = toDocumento._Pie._TotalDocumento;
// The currency is set on the header only for a new destination, before the header is transferred.
if (tlEsNuevo)
    toDocumento._Cabecera._TraspasoEstablecerDivisa(codigoDivisa, cambioDivisa);

if (!To_Documento_Cabecera_Destino(tnTipoDoc, tdFecha, tnDocumentoDestino, toDocumento, tlEsNuevo, tcCliente, tcVendedor, tcOperario, tcObra, tlActCoste, tcAlmacen, tcFormaPago, tnEnv_cli)) {
    // En caso de que no se traslade la cabecera, nos abandonamos:
    toDocumento._Abandonar_Documento();
    this._Solo_Lectura_disabled = false;
    return "";
}

// Lines are skipped only when esAGeneradoPresupestoDesglosado() is true and _precioSegun equals 1.
// Otherwise a failed line transfer abandons the document just as a failed header transfer does.
if ((!esAGeneradoPresupestoDesglosado() || _precioSegun != 1) && !To_Documento_Lineas_Destino(tnTipoDoc, tdFecha, tnDocumentoDestino, toDocumento, tlActCoste, tlInsertComen)) {
    toDocumento._Abandonar_Documento();
    this._Solo_Lectura_disabled = false;
    return "";
}

if (recalcularCambio) {
    toDocumento._Cabecera._TraspasoRecalcularCambioLineas(!tlEsNuevo, tdFecha);
}
// Totals are recomputed after any currency recalculation, so the saved footer reflects the
// converted line amounts.
toDocumento._Totalizar();

if (tlTraspasoPortes) {
    Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mcampos2"));
}

// The in-use flag is set only for the duration of the save and cleared afterwards. A document that
// was already in use keeps its flag untouched.
if (!toDocumento._EnUso) {
    toDocumento._EnUso = true;
    llGuardado = toDocumento._Save();
    toDocumento._EnUso = false;
} else {
    llGuardado = toDocumento._Save();
}

if (llGuardado && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mcampos2"))) {
    toDocumento._ListCamposAdicionales._CopyInfo(toDocumento._ListCamposAdicionales);
    toDocumento._InfoAdicional._CopyInfo(toDocumento._InfoAdicional);
    toDocumento._ListCamposAdicionales._Save();
    toDocumento._InfoAdicional._Save();
}

if (llGuardado) {
    if (!toDocumento._Documento_Vacio()) {
        // The key is the letter padded left to two characters, a dash, and the number padded right
        // to ten. For example, letter "A" and number 125 give " A-125       ".
        loDocu = toDocumento._Letra.ToString().PadLeft(2, ' ') + "-" + toDocumento._Numero.ToString().PadRight(10, ' ');
        if (toDocumento is brinoria.docsven.obveVanPRESUP) {
            // 	Guardar Valores del Presupuesto.
            _PresuvenEjer = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            _PresuvenLetra = toDocumento._Letra;
            _Presuven = toDocumento._Numero;

            // Guardar valores del presupuesto desglosado
            _PresuvenEjerDesglosado = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            _PresuvenLetraDesglosado = toDocumento._Letra;
            _PresuvenDesglosado = toDocumento._Numero;
        } else {
            // 	Guardar Valores del albarán.
            _AlbaranEjercicio = toDocumento._Cabecera._Ejercicio;
            _AlbaranLetra = toDocumento._Letra;
            _Albaran = toDocumento._Numero;
        }
        // These totals are stored only when the save succeeded and the document is not empty.
        _TotalDocumento = toDocumento._Pie._TotalImporte;
        _TotalIngresos = toDocumento._Cabecera._Importe;

        // A failure here shows _Mensaje_Error, but loDocu keeps the key already built.
        if (!this._Save())
            _MessageBox(_Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
    } else {
        _MessageBox("No se ha traspasado ningún artículo.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
    }
}

//Facturacion albaranes automática.
if (tlFacturarAlbaran) {
    toDocumento._ContabilizarFactura = ContabilizarFactura;
    if (string.IsNullOrWhiteSpace(numeroFacturaAGenerar)){
        // With no explicit number, the value returned by _Facturar replaces the key as the
        // method's result.
        loDocu = toDocumento._Facturar(toDocumento._Letra);
    }else{
        obveVanFRA loDocFac = new obveVanFRA();
        loDocFac._ContabilizarFactura = ContabilizarFactura;
        
        List<string> lnSeriesAlbaranesAFacturar = new List<string>(); 
        // The albaran is identified by its number text followed by its letter, for example "125A".
        lnSeriesAlbaranesAFacturar.Add(toDocumento._Numero + toDocumento._Letra);
        
        // The first two characters are the series and the rest is the number, so "FA000123" yields
        // series "FA" and number "000123". The value must therefore be at least two characters
        // long.
        string fraNum = numeroFacturaAGenerar.Substring(2); //NUMERO DE FACTURA
        string fraSerie = numeroFacturaAGenerar.Substring(0, 2); //SERIE DE FACTURA
        llGuardado = loDocFac._Facturar(lnSeriesAlbaranesAFacturar, fraNum, fraSerie);
        
        if(llGuardado){
            // On success the requested invoice number itself becomes the result. On failure loDocu
            // keeps its earlier value.
            loDocu = numeroFacturaAGenerar;
        }else{
            _MessageBox("No se ha podido generar la factura numero "+numeroFacturaAGenerar+"."+_Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
        }
    }
}
// Only this path destroys the document. The early returns call _Abandonar_Documento instead.
toDocumento._Destroy();
this._Solo_Lectura_disabled = false;
	return loDocu;
}
}
}
