/*
 * Browse button for cost reports. _PopulateBrowser sets the listing query, columns and ordering
 * for the current company, newest first. _Cargar_Documento then loads the picked number into the
 * current document.
 */
using System;
using System.Windows.Forms;
using brinoria.db;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.@global;

namespace CallaBex.S50.Fabricacion.Visual.UserControls
{
    public class btBrowPartesCostes : brinoria.botones.btBrowDocumentoBase
    {

        protected internal override void _PopulateBrowser()
        {
            base._PopulateBrowser();

            string lcCodigoEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();

            _Titulo = "Partes de costes";
            _Campos = "a.NUMERO as NUMERO,a.tipo_coste as tipo_coste, b.nombre as nombrecoste, a.totaldoc as total";
            _Titulos_Campos = "Nº Parte, Tipo coste, Nombre coste, Total (€)";
            _Tabla = "C_PARTES as a";
            // The left join keeps reports that have no matching cost type; their name column comes
            // back empty.
            _Tabla += " left join " + DB.SQLDatabase("TIPO_COST") + " as b on a.tipo_coste=b.CODIGO";
            _Condicion = " a.EMPRESA = " + DB.SQLString(lcCodigoEmpresa);
            _DataBase = "GESTION";
            _OrderBy = "a.FECHA desc, a.NUMERO desc";
            _Campo_Predet = "NUMERO";
            _Clave = "NUMERO";
            _TipoDocumento = eTipoDocumento.PartesCostes;
        }

        protected internal override bool _Cargar_Documento(bool aceptar)
        {
            aceptar = base._Cargar_Documento(aceptar);

            if (aceptar)
            {
                // Picking the report that is already open returns false, so the current document
                // is neither abandoned nor reloaded.
                if (_Codigo == _Documento._Numero)
                {
                    return false;
                }
                // The open document is abandoned before its number is replaced with the picked
                // code.
                _Documento._Abandonar_Documento();
                _Documento._Numero = _Codigo;
            }
            return aceptar;
        }
    }
}
