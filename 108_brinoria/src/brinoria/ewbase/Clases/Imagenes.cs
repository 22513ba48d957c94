/*
 * Manages the image rows of one article in the Art_foto table of the Gestion database, as a
 * line-based relation built on ewManteTRel. The constructors define the grid columns, adding the
 * optional tracking columns only when the table has them; the string constructor also sets the
 * article key that filters the rows. Each row is an Imagen, and a row with _Orden set is the
 * default image. Saving swaps the default's line number with the first row's, and deleting the
 * default clears the owning article's image field.
 */
using brinoria.db;
using brinoria.interficies;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.ewbase.Clases
{
    public class Imagenes : ewManteTRel<Imagenes.Imagen, Imagenes.Clave>
    {
        /// <summary>
        /// Without an article, the key stays at the empty value set in Clave.
        /// </summary>
        public Imagenes()
        {
            CrearEstructura();
        }
        public Imagenes(string tcCodigoArticulo)
        {
            CrearEstructura();

            _Claves._Articulo._Valor = tcCodigoArticulo;
        }
        /// <summary>
        /// Each _AddCampoTRel call binds a property name to a table column with the visibility,
        /// update and edit flags shown.
        /// </summary>
        private void CrearEstructura()
        {
            _DataBase = "Gestion";
            _Tabla = "Art_foto";
            _Condicion = "";

            _AddCampoTRel("_Articulo", "Articulo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0, null, "");
            _AddCampoTRel("_Imagen", "Imagen", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Imagen", gridColumnsTypes.Texto, null, 0, null, "");
            // This entry has no property or table column and is not updatable. It is a visible
            // button column with "..." as its text, so it only adds a grid control.
            _AddCampoTRel("", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "", gridColumnsTypes.Boton, null, 2, null, "...");
            _AddCampoTRel("_Linia", "Linea", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0, null, "");
            // The only editable column: a logical value captioned Pred. that marks the default
            // image.
            _AddCampoTRel("_Orden", "Orden", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Pred.", gridColumnsTypes.Lógico, null, 0, null, "");

            // Each remaining column is bound only when DB.SQLExisteCampo finds it in Art_foto, so
            // tables without these fields still load. When present they are hidden but written
            // back.
            if (DB.SQLExisteCampo(_DataBase, _Tabla, "Guid"))
            {
                _AddCampoTRel("_Guid", "Guid", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0, null, "");
            }
            if (DB.SQLExisteCampo(_DataBase, _Tabla, "Guid_exp"))
            {
                _AddCampoTRel("_Guid_Exp", "Guid_exp", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0, null, "");
            }
            if (DB.SQLExisteCampo(_DataBase, _Tabla, "Exportar"))
            {
                _AddCampoTRel("_Exportar", "Exportar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0, null, "");
            }
            if (DB.SQLExisteCampo(_DataBase, _Tabla, "Importar"))
            {
                _AddCampoTRel("_Importar", "Importar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0, null, "");
            }
            if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_estado"))
            {
                _AddCampoTRel("_Com_estado", "Com_estado", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0, null, "");
            }
            if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_fecha"))
            {
                _AddCampoTRel("_Com_fecha", "Com_fecha", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0, null, "");
            }
            if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_ini"))
            {
                _AddCampoTRel("_Com_ini", "Com_ini", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0, null, "");
            }
            if (DB.SQLExisteCampo(_DataBase, _Tabla, "Sucursal"))
            {
                _AddCampoTRel("_Sucursal", "Sucursal", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0, null, "");
            }
        }

        public override string _NombreManteTRel => "Documentos";

        public override bool _Save()
        {
            if(_Items != null && _Items.Count > 1 && !_Items[0]._Orden)
            {
                // When several rows are marked, the first marked one in the list is used.
                Imagen loImagen = _Items.Where(i => i._Orden.Equals(true)).FirstOrDefault();
                if(loImagen != null)
                {
                    var i = _Items[0]._Linia;
                    var l = loImagen._Linia;

                    loImagen._Linia = i;
                    _Items[0]._Linia = l;
                }
            }

            return base._Save();
        }

        /// <summary>
        /// The base delete runs first and its result is returned either way. If the removed row was
        /// the default, the owner's _Imagen is cleared; the owning object must be an
        /// articulo.Articulo or the cast throws.
        /// </summary>
        public override bool _DeleteItem(Imagen toItem)
        {
            bool lRes = base._DeleteItem(toItem);

            if (toItem._Orden)
            {
                ((articulo.Articulo)_ewMantePrincipal)._Imagen = "";
            }

            return lRes;
        }

        /// <summary>
        /// Relation key: _Articulo filters the rows to one article, and _Linia is the per-row line
        /// number, marked as neither a filter nor a key field.
        /// </summary>
        public class Clave : IClaves
        {
            public ClaveTRel _Articulo { get; set; }
            public ClaveTRel _Linia { get; set; }

            public Clave()
            {
                _Articulo = new ClaveTRel();
                _Articulo._EsFiltro = true;

                _Linia = new ClaveTRel();
                _Linia._EsCampoLinea = true;
                _Linia._EsFiltro = false;
                _Linia._EsClave = false;

                _Articulo._Valor = "";
                _Linia._Valor = 0;
            }
        }

        /// <summary>
        /// One Art_foto row. The Com_, Guid, Exportar, Importar and Sucursal properties mirror
        /// optional columns and are mapped only when those columns exist.
        /// </summary>
        public class Imagen : ILinTRel
        {
            public string _Articulo { get => _cArticulo; set => _cArticulo = value; }
            public string _Imagen { get => _cImagen; set => _cImagen = value; }
            public int _Linia { get => _nLinia; set => _nLinia = value; } private int _nLinia;
            public bool _Orden { get => _lOrden; set => _lOrden = value; }
            public string _Guid_Exp { get => _cGuid_Exp; set => _cGuid_Exp = value; }
            public string _Guid { get => _cGuid; set => _cGuid = value; }
            public DateTime? _Importar { get => _dImportar; set => _dImportar = value; }
            public DateTime? _Exportar { get => _dExportar; set => _dExportar = value; }
            public int _Com_estado { get => _nCom_estado; set => _nCom_estado = value; }
            public DateTime _Com_fecha { get => _dCom_fecha; set => _dCom_fecha = value; }
            public DateTime _Com_ini { get => _dCom_ini; set => _dCom_ini = value; }
            public string _Sucursal { get => _cSucursal; set => _cSucursal = value; }

            /// <summary>
            /// The setter casts to Imagenes, so assigning any other type throws.
            /// </summary>
            public object _Parent { get => loParent; set => loParent = (Imagenes)value; }

            private string _cArticulo = "";
            private string _cImagen = "";
            private bool _lOrden;
            private string _cGuid_Exp = "";
            private string _cGuid = "";
            private string _cSucursal = "";
            private DateTime? _dImportar;
            private DateTime? _dExportar;

            private int _nCom_estado;
            private DateTime _dCom_fecha;
            private DateTime _dCom_ini;

            private Imagenes loParent;

            public Imagen()
            {

            }

            /// <summary>
            /// A row counts as filled only when it names an image; an empty _Imagen marks it as
            /// blank.
            /// </summary>
            public bool Fila_Plena()
            {
                return _Imagen != "";
            }
        }
    }
}
