using System.Windows.Forms;
using Newtonsoft.Json;
using System;
using brinoria.botones;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.interficies;


namespace brinoria.articulo
{
    public partial class Articulo : ewMante
    {
        public partial class Categorias : ewManteTRel<Categorias.Categoria, Categorias.Clave>
        {

            /// <summary>
            /// Sets up the category grid: the hidden owning item, the editable category code that
            /// is checked against the category table, and the read-only name filled in from that
            /// check.
            /// </summary>
            private void CrearEstructura()
            {
                //Configuración de la información de las relaciones en el TRel.
                _DataBase = "Lotes";
                _Tabla = "Art_cat";
                _Condicion = "";

                //Se agregan todos los campos de la relación.
                //Con el parámetro EsVisible marcamos los campos que queramos que se vean en el grid y en una posición específica
                //El parámetro Updatable nos dirá si un campo se puede actualizar o no, por ejemplo en el código del documento no se puede

                this._AddCampoTRel("_Articulo", "Articulo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);

                //Campo de la Categoría
                var llCategoria = this._AddCampoTRel("_Categoria", "Categoria", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Código", gridColumnsTypes.Texto);
                // The same category code may appear only once for a given item.
                llCategoria._PermiteDuplicados = false; //No se permitirán líneas duplicadas de artículos en un mismo documento.

                //Para poder realizar la validación y el autocompletado del código de artículo en el Tel es necesario informar
                //los campos Validar_Dato.
                llCategoria._Validar_Dato_BaseDatos = "Lotes";
                llCategoria._Validar_Dato_Tabla = "Categ";
                llCategoria._Validar_Dato_Clave = "Codigo";   //Campo que se va a filtrar para encontrar el dato
                llCategoria._Validar_Dato_Campos = "Nombre";//campo que se usará para recuperar la descripción del artículo
                // While rows are being loaded the lookup is skipped and the stored value is taken
                // as it is, so loading saved lines does not re-query the category table.
                llCategoria._Validar_Asignar_Cargando = true;//cuando estamos cargando datos nos saltamos la búsqueda y asignamos su valor
                // A successful lookup copies Nombre into this grid field, which is why _Nombre is
                // not updatable and has no database column.
                llCategoria._Validar_Dato_CampoTRel_Asignar = "_Nombre";//El campo del TRel donde saldrá el contenido
                llCategoria._Error_Validar_Dato = "El código de categoría relacionado en el artículo no existe en el mantenimiento de categorías";


                // Además del Validar_Dato podemos activar la opción de que una línea del Trel tenga asociado un buscador
                llCategoria._Browser = new btBrowser();
                llCategoria._Browser._Campos = "Codigo,Nombre";
                llCategoria._Browser._Campo_Predet = "Nombre";
                llCategoria._Browser._Clave = "Codigo";
                llCategoria._Browser._DataBase = "Lotes";
                llCategoria._Browser._Tabla = "CATEG";
                llCategoria._Browser._Titulo = "Listado de categorías";
                llCategoria._Browser._Titulos_Campos = "Código,Nombre";
                llCategoria._Browser.NombreMantenimiento = "CATEG";

                //Permite agregar un botón en el grid que abrirá el mantenimiento del campo seleccionado
                llCategoria._Mante = new btMante();
                llCategoria._Mante._NombreManteNet = "CATEG";


                //Campo de la Nombre
                this._AddCampoTRel("_Nombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Nombre", gridColumnsTypes.Texto);              
            }

            //Claves a través de las cuales se puede acceder a los elementos del TRel
            public class Clave : IClaves
            {
                public ClaveTRel _Articulo { get; set; }
                public ClaveTRel _Categoria { get; set; }

                /// <summary>
                /// Both key values start empty so the key can be read before an item code is
                /// assigned.
                /// </summary>
                public Clave()
                {
                    _Articulo = new ClaveTRel();
                    _Articulo._EsFiltro = true;//Con esto indicamos que el campo sirve para filtrar los datos del TRel

                    _Categoria = new ClaveTRel();
                    _Categoria._EsFiltro = false;//Si está a false es que el campo será usado para insertar datos en el TRel.

                    //Se deben inicializar los _Valor porque si no puede dar un error le inicializamos a vacío
                    _Articulo._Valor = "";
                    _Categoria._Valor = "";

                }
            }

            /// <summary>
            /// One category row of the grid; the parent reference is set through _Parent and is
            /// null until then.
            /// </summary>
            public class Categoria : ILinTRel
            {
                //Variable que hará de puntero al padre para poder acceder a sus métodos.
                private Categorias loParent;

                string _cArticulo = "";
                public string _Articulo
                {
                    get { return _cArticulo; }
                    set { _cArticulo = value;}
                }

                string _cCategoria = "";
                public string _Categoria {
                    // The getter trims, so comparisons in Fila_Plena and elsewhere ignore trailing
                    // padding from the database.
                    get { return _cCategoria.Trim(); }
                    set
                    {
                        //PROPIEDADES LOCALES
                        if (_cCategoria != value)
                        {

                            // A true result from the parent check means the value was rejected, so
                            // the previous code is kept. With no parent attached the value is
                            // accepted without checks.
                            if (loParent != null && loParent.CamposTRel_Validar_Valor("_Categoria", value, this))
                            {
                                value = _cCategoria;
                            }
                            _cCategoria = value;
                        }
                    }
                }

                private string _cNombre = "";
                public string _Nombre
                {
                    get { return _cNombre; }
                    set { _cNombre = value; }
                }

                //Hay que implementar la propiedad Parent
                public object _Parent
                {
                    get { return loParent; }
                    set { loParent = (Categorias)value; }
                }

                /// <summary>
                /// Funcion para saber si una fila tiene algun campo informado. Si lo esta se considera que esta informada y que no esta vacia
                /// </summary>
                /// <returns>si lo esta devuelve true y si no false</returns>
                public bool Fila_Plena()
                {
                    // A row counts as filled only when it has a category code; rows with no code
                    // are treated as empty.
                    return this._Categoria != "";
                }

            }



        }
    }
}
