/*
 * Validates and prints a sales document. _Comprobaciones_Click runs the base checks, rejects a
 * document with no printable lines, records validity and stops read-only documents whose header
 * type is 1. _Imprimir either calls the document's own print when the form opens in NET mode, or
 * saves the document and passes its header data to a VFP routine.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using brinoria;
using brinoria.functions;

namespace brinoria.botones
{
    public class btDocImprimirVenta : btDocImprimirBase
    {
        public override bool _Comprobaciones_Click()
        {
            Boolean _Resultado = true;

            _Resultado = base._Comprobaciones_Click();
            if (!_Resultado) return false;

            // A document counts as empty with no lines, or with a single line whose article,
            // definition and VAT type are all blank.
            if (_Documento._Lineas.Count == 0 ||
                (_Documento._Lineas.Count == 1 &&
                 string.IsNullOrWhiteSpace(_Documento._Lineas[0]._Articulo) &&
                 string.IsNullOrWhiteSpace(_Documento._Lineas[0]._Definicion) &&
                 string.IsNullOrWhiteSpace(_Documento._Lineas[0]._TipoIva)))
            {
                _Documento._MessageBox("No hay líneas para imprimir", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            };

            // This validity result is what gets returned, unless the read-only check below returns
            // false first.
            _Resultado = _Documento._Es_Valido();

            if (_Documento._Solo_Lectura)
            {
                // Read-only blocks printing only when the header type is 1; other types fall
                // through.
                if (_Documento._Cabecera._Tipo_Doc == 1)
                {
                    _Documento._MessageBox("El documento está marcado como sólo lectura. No se puede imprimir.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;
                }
            };

            return _Resultado;
        }

        public override bool _Imprimir()
        {
            Boolean _Resultado = true;

            if (ExtensionesFUNCTIONS.__Abrir_Formulario_En(this) == brinoria.interficies.FORMULARIO.NET)
            {
                _Resultado = _Documento._Print();
            }
            else
            {
                Object[] _Datos = null;
                Boolean _Mostrar = true;
                Boolean _Confirmar = true;

                // Order: invoice, number plus letter, currency, client, whether the type is
                // Factura, a false flag, then the show and confirm flags.
                _Datos = new Object[] {_Documento._Cabecera._Factura,
                                   _Documento._Numero + _Documento._Letra, 
                                   _Documento._Cabecera._Divisa, 
                                   _Documento._Cabecera._Cliente,
                                   _Documento._TipoDocumento == brinoria.docsven.eTipoDocumento.Factura, 
                                   false, 
                                   _Mostrar, 
                                   _Confirmar};
                _Documento._Save();
                if (_Datos != null)
                {
                    // The response is compared lower-cased to "true", but this branch returns true
                    // whatever it says.
                    string _Respuesta = brinoria.netvfp.NETVFP._Ejecutar_Funcion_VFP("Imprimir_Facturar_NET", _Datos, false);
                    bool _Impreso = _Respuesta.ToLower().Equals("true");
                }
            }

            return _Resultado;
        }
    }
}
