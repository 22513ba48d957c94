/*
 * Sets up an article lookup browser on the GESTION database. _PopulateBrowser fills the columns,
 * titles, joined tables and key, then builds _Condicion: through _Documento_Set when a document is
 * attached, or with a plain a.tipo = 1 filter otherwise. Either way it ends by excluding rows with
 * an empty name. _Documento_Set narrows the articles by the document's general type, and
 * _LoadDataTablePersonalizado reuses whatever _Condicion holds to fill a custom DataTable with its
 * own query.
 */
using System;
using System.Linq;
using brinoria.db;
using brinoria.@global;

namespace brinoria.botones
{
    public partial class btBrowArticulo : btBrowser, brinoria.interficies.IObjetoDocumento
    {       
        public btBrowArticulo()
        {
            _Click_Before += btBrowArticulo__Click_Before;
        }

        protected override void _Documento_Set() 
        {
            base._Documento_Set();

            // Without a document nothing is changed, so the condition set earlier stays as it was.
            if (_Documento != null)
            {
                string lsCondiBroArti = " A.BAJA = " + DB.SQLFalse() + " ";

                // The type is read as dynamic and tested before the cast, so a value that is not
                // an eTipoDocumentoGeneral keeps only the not-deleted filter.
                dynamic _lTipoDocumento = _Documento._TipoDocumentoGeneral;

                if (_lTipoDocumento is eTipoDocumentoGeneral)
                {
                    // Document types not listed here add no extra filter.
                    switch ((eTipoDocumentoGeneral)_lTipoDocumento)
                    {
                        case eTipoDocumentoGeneral.Ventas:
                            lsCondiBroArti += "And A.TIPO_ART != 3 ";
                            break;
                        case eTipoDocumentoGeneral.Compras:
                            lsCondiBroArti += "And A.TIPO_ART != 2 ";
                            break;
                        case eTipoDocumentoGeneral.Stocks:
                            lsCondiBroArti += "And A.TIPO = 1 ";
                            break;
                    }
                }

                // Any existing condition is emptied here, so afterwards _Condicion holds only the
                // filter built above; for Ventas it becomes ' A.BAJA = <false value> And
                // A.TIPO_ART != 3 '.
                if (!string.IsNullOrWhiteSpace(_Condicion))
                    _Condicion = "";
                
                _Condicion += lsCondiBroArti;
            }

        }

        protected internal override void _PopulateBrowser()
        {
            base._PopulateBrowser();

            _Titulos_Campos = "Código, Nombre, Marca, Nombre marca, Familia, Nombre familia, Subfamilia, Nombre subfamilia, Código alternativo, Localización, Ampliación definición, Observaciones, Tipo artículo, Baja, Fecha baja";
            _Campos = "a.codigo, a.nombre, a.marca," + DB.SQLNvl("m.nombre", "''") + " as nombremar, a.familia, f.nombre as nombrefam, a.subfamilia," + DB.SQLNvl("s.nombre", "''") + " as nombresub, a.abrev, Cast(a.ubicacion as char(50)) as ubicacion, Cast(a.nombre2 as char(50)) as nombre2, Cast(a.observacio as char(50)) as observacio, case when a.tipo = 1 then 'Artículo' else 'Concepto facturable' end as tipo, a.baja, case when cast(a.baja as bit) = 1 then a.fechabaja else null end as fechabaja ";
            // Family, subfamily and brand are left joins, so an article with no match still
            // appears and the NVL calls show an empty name.
            _Tabla = "articulo a left join " + DB.SQLDatabase("gestion", "familias") + " f on a.familia = f.codigo " +
                    " left join " + DB.SQLDatabase("gestion", "subfam") + " s on a.subfamilia = s.codigo " +
                    " left join " + DB.SQLDatabase("gestion", "marcas") + " m on a.marca = m.codigo ";
            
            _Campo_Predet = "NOMBRE";
            _Clave = "CODIGO";
            _DataBase = "GESTION";

            if (EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.AsesorContable)
            {
                _Titulo = "Listado de conceptos facturables";
                NombreMantenimiento = "CONCEPTOSFACTURABLES";
            } else
            {
                _Titulo = "Listado de artículos";
                NombreMantenimiento = "ARTICULO";
            }

			_Alias = "a.";
            _Codigo = "";
            _Condicion = "";
            if (_Documento != null)
            {
                _Documento_Set();
            }else
            {
                _Condicion = " a.tipo = 1 ";
            }
            // The name filter is joined with ' and ' only when a condition already exists; with no
            // document the result is ' a.tipo = 1  and  a.nombre <> '' '.
            _Condicion += (!string.IsNullOrWhiteSpace(_Condicion) ? " and " : " " ) + " a.nombre <> '' ";
        }

        private void btBrowArticulo__Click_Before(ref bool tlOk)
        {
        }

        public enum TipoArticulo
        {
            Articulo = 1,
            Servicio = 2
        }

        public void _LoadDataTablePersonalizado()
        {
            // Si es torbetro, no se muestra esta columna
            string lcMarca = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) ? "" : $"{DB.SQLNvl("d.nombre", "space(2)")} as MARCA, ";

            string consulta = _Condicion;

            // The condition is appended after the fixed baja filter, so it gets a leading And
            // unless it already starts with one; 'a.tipo = 1' becomes ' And a.tipo = 1'.
            if(!string.IsNullOrWhiteSpace(consulta) && consulta.Trim().Substring(0, 3).ToLower() != "and")
            {
                consulta = $" And {consulta}";
            }

            System.Data.DataTable tabla = new System.Data.DataTable();
            // Family is an inner join here, so articles whose family has no row in FAMILIAS are
            // left out of this table, unlike in the browser query built by _PopulateBrowser.
            DB.SQLExec($@"select a.codigo as CODIGO, a.nombre as NOMBRE, b.nombre as FAMILIA, {DB.SQLNvl("c.nombre", "space(2)")} as SUBFAMILIA, {lcMarca}a.imagen as IMAGEN from {DB.SQLDatabase("GESTION", "ARTICULO")} a 
                            inner join {DB.SQLDatabase("GESTION", "FAMILIAS")} b on a.familia = b.codigo left join {DB.SQLDatabase("GESTION", "SUBFAM")} c on a.familia = c.familia and a.subfamilia = c.codigo
                            left join {DB.SQLDatabase("GESTION", "MARCAS")} d  on a.marca = d.codigo 
                            where a.baja = {DB.SQLFalse()} {consulta}", ref tabla);
            
            _DatatablePersonalizado = tabla;
        }

    }
}
