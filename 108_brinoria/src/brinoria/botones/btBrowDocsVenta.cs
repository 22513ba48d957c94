/*
 * Builds the query pieces for a browser of sales documents and loads the row the user picks.
 * _PopulateBrowser calls the base first and then overwrites the key, fields, titles, order and
 * grouping. _Cargar_Documento takes the base result and, when it is true, moves the open document
 * to the chosen series and number, then sets the focus.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria;


namespace brinoria.botones
{
    // Base
    public class btBrowDocsVenta : btBrowDocuments
    {
        //***********
        // Métodos
        //***********
        protected internal override void _PopulateBrowser()
        {
            //************************
            // Rellenar el browser
            //************************
            base._PopulateBrowser();

            //********** Definir los campos a mostrar *******************

            _Clave = "SERIE,DOCUMENTO";

            _Campos = "a.IMPRESO,";
            _Campos = _Campos + "a.LETRA as SERIE, a.NUMERO as DOCUMENTO, " + lcFecha + ", Max(a.CLIENTE) As CLIENTE, " + lcNombreCliente;
            // El importe neto puede cambiar en función del tipo de documento
            if (llObra) { _Campos += lcCamposObra; }
            string lcCadenaImporteNeto = string.Empty;
            switch (_TipoDocumento)
            {
                case brinoria.docsven.eTipoDocumento.AlbaranVenta:
                case brinoria.docsven.eTipoDocumento.FacturaVenta:
                    // Takes the prompt payment discount off IMPORTE and then adds the finance
                    // charge on what is left, e.g. IMPORTE 100, PRONTO 2, FINAN 5 gives 98 + 4.9 =
                    // 102.9.
                    lcCadenaImporteNeto = "Max( a.IMPORTE - (a.IMPORTE * a.PRONTO / 100) + ((a.IMPORTE - (a.IMPORTE * a.PRONTO / 100)) * a.FINAN / 100) )";
                    break;
                case brinoria.docsven.eTipoDocumento.PedidoVenta:
                    // Orders use TOTALPED and take off only the prompt payment discount, with no
                    // finance charge.
                    lcCadenaImporteNeto = "Max( a.TOTALPED - (a.TOTALPED * a.PRONTO / 100) )";
                    break;
                default:
                    lcCadenaImporteNeto = "Max( a.IMPORTE - (a.IMPORTE * a.PRONTO / 100) )";
                    break;
            }
            // The amounts are wrapped in Max because the query groups by number, series and
            // printed flag.
            _Campos = _Campos + ", Max(a.TOTALDOC) As TOTALDOC, " + lcCadenaImporteNeto + " As IMPORTE";
            if (llDivisaVenta) { _Campos += lcCamposMoneda; }
            _OrderBy = "a.FECHA desc,a.LETRA,a.NUMERO desc";

            _Campo_Predet = "NOMBRE";

            // Títulos de los campos.
            _Titulos_Campos = "Imprimido, Serie, Documento, Fecha, Cliente, Nombre cliente / Contado";
            if (llObra) { _Titulos_Campos += lcTitulosObra; }
            _Titulos_Campos += ",Total documento, Base";
            if (llDivisaVenta) { _Titulos_Campos += lcTitulosMoneda; }
            if (llDivisaVenta)
            {
                // These hidden columns carry the currency code and mask, and are only added when
                // sales currency is on.
                _Campos_No_Visibles = "Max(m.codigo) as ___divisa_codigo, Max(m.grantotal) as ___divisa_mascara ";
                _Titulos_Campos_No_Visibles += ", Divisa código, Divisa mascara";
            } else {
                _Campos_No_Visibles = "";
            }
            // Must list the plain columns that _Campos does not wrap in Max.
            _GroupBy = "a.NUMERO, a.LETRA, a.IMPRESO";
        }

        protected internal override bool _Cargar_Documento(bool aceptar)
        {
            // Documentos de Venta : Factura y Albarán
            //********************************************************

            aceptar = base._Cargar_Documento(aceptar);

            if (aceptar)
            {
                Dictionary<string, object> Dct1;
                // If the chosen row is the document already open, it returns false at once, with
                // no navigation and no focus change.
                if (_CodigosDiccionario["DOCUMENTO"].ToString() == _Documento._Numero && _CodigosDiccionario["SERIE"].ToString() == _Documento._Letra)
                {
                    return false;
                }

                Dct1 = new Dictionary<string, object>();
                Dct1.Add("C.EMPRESA", lcEmpresa);
                Dct1.Add("C.NUMERO", _CodigosDiccionario["DOCUMENTO"]);
                Dct1.Add("C.LETRA", _CodigosDiccionario["SERIE"]);
                _Documento._Navegacion._GoTo(Dct1);
            }

            if (_Documento != null)
            {
                if (_Documento._FormDocumento != null)
                {

                    // A document with lines gets focus in its grid, and an empty one gets focus on
                    // its number field.
                    if (_Documento._Lineas.Count > 0)
                    {
                        _Documento._FormDocumento._PasarFocoGrid();
                    }
                    else
                    {
                        _Documento._FormDocumento._Pasar_Foco_Numero();
                    }
                }
            }

            return aceptar;
        }

    }

}
