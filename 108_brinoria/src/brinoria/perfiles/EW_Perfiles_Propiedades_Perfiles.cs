/*
 * Property classes for configuring profile controls in a property grid: a barcode search box,
 * buttons that open a listing, chart, process or maintenance screen, image-bearing labels and
 * buttons, an article grid for sales documents and a point-of-sale form. Setters check values
 * against shared state in PROFILES, such as the table of quick keys in use and the dictionaries
 * that map display names to screen codes. When a check fails they warn with a message box and keep
 * the old value. Many setters act only when _Cargando is false, so values read back during loading
 * are stored without checks, lookups or file copies. The image property copies a picked file into
 * a UserGraf folder under the server root, keeps only its file name and resizes the control from
 * the image's dimensions.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using brinoria.formul.UserControls;
using brinoria.functions;
using brinoria.images;
using static brinoria.objetos.ewgrid;

namespace brinoria.perfiles
{
    /// <summary>
    /// Properties for the barcode search control: where its units control sits, and a quick key
    /// that must not already appear in the shared table of keys in use.
    /// </summary>
    public class EWPropiedades_Perfil_ctBusCodBarras : EWPropiedades_Perfil_Ampliado
    {


        #region propiedades Tecla rapida
        //tecla rápida
        private brinoria.formul.TeclasRapidas _tecla_rapida = brinoria.formul.TeclasRapidas.ninguna;


        #endregion

        // posición del control de unidades
        private brinoria.formul.UserControls.Ubicacion _oPosicionUnidades = brinoria.formul.UserControls.Ubicacion.Abajo;

        /// <summary>
        /// DefaultValue matches the field's initial value, so the designer treats Abajo as
        /// unchanged.
        /// </summary>
        [DefaultValue(brinoria.formul.UserControls.Ubicacion.Abajo)]
        [DisplayName("Posición unidades")]
        [Description("Posición del control de unidades.")]
        [Browsable(true)]
        public brinoria.formul.UserControls.Ubicacion _PosicionUnidades
        {
            get { return _oPosicionUnidades; }
            set { _oPosicionUnidades = value; }
        }




        // *********************************************************************** TECLA RAPIDA
        [Category("Tecla rápida")]
        [DisplayName("Tecla rápida")]
        [Description("Tecla rápida para acceder al control.")]
        [Browsable(true)]
        public brinoria.formul.TeclasRapidas _TeclaRapida
        {
            get { return _tecla_rapida; }
            set
            {
                // Looks the key up by its enum name in the table of keys already in use; any
                // matching row blocks the assignment.
                DataRow[] aRow = brinoria.perfiles.PROFILES.dtTeclasRapidasUsadas.Select("TeclaRapida = '" + value.ToString() + "'");
                if (aRow.Length > 0)
                {
                    string cObjeto = string.Empty;
                    // Names the holder by its Texto column and falls back to Nombre_Objeto when
                    // the text is blank, so the warning always names something.
                    if (string.IsNullOrWhiteSpace(aRow[0]["Texto"].ToString().Trim()))
                    {
                        cObjeto = aRow[0]["Nombre_Objeto"].ToString().Trim();
                    }
                    else
                    {
                        cObjeto = aRow[0]["Texto"].ToString().Trim();
                    }
                    brinoria.functions.FUNCTIONS._MessageBox("Tecla rápida " + value.ToString() + " asignada a '" + cObjeto + "'", "Gestión de perfiles", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Returns without storing, so the previous key stays in place after the
                    // warning.
                    return;
                }
                else
                {
                    _tecla_rapida = value;
                }

            }
        }






    }




    /// <summary>
    /// Button that opens a listing screen. It keeps two linked values: _NombreListado holds the
    /// value side of PROFILES.dictListados, and _sNombreListado holds the key side shown in the
    /// grid's combo. Each setter keeps the other in step.
    /// </summary>
    public class EWPropiedades_Perfil_Boton_Listado : EWPropiedades_Perfil_Boton
    {


        //nombre privado que no es visible para la propiedad Nombre Listado
        private string _cNombreListado = string.Empty;

        /// <summary>
        /// Title given to the button when it has none; subclasses override it so charts and
        /// processes get their own default text. The display-name setter also compares against it
        /// to tell whether the title is still untouched.
        /// </summary>
        [Bindable(false)]
        [DefaultValue("")]
        [Browsable(false)]
        [Localizable(false)]
        public virtual string _NombreListadoDefecto
        {
            get
            {
                return "Listado configurable";
            }
        }


        [DefaultValue("")]
        [Browsable(false)]
        public string _NombreListado
        {
            get { return _cNombreListado; }
            set
            {
                _cNombreListado = value;
                // Reverse lookup that finds the dictionary key whose value equals the code. With
                // no match, FirstOrDefault yields a default pair whose Key is null, and the next
                // check skips it.
                string temp = brinoria.perfiles.PROFILES.dictListados.FirstOrDefault(x => x.Value == value).Key;
                if (temp != null && !string.IsNullOrWhiteSpace(temp) && _csNombreListado != temp)
                {
                    // Writes the backing field directly rather than _sNombreListado, so the
                    // display setter's title logic and forward lookup do not run again.
                    _csNombreListado = temp;
                }
                if (string.IsNullOrEmpty(this._Titulo)) { this._Titulo = _NombreListadoDefecto; }
            }
        }


        #region sobreescribimos la Propiedad _NombreListado
        //nombre de la propiedad del listado que se a mostrar en el visual designer
        private string _csNombreListado = string.Empty;

        [Category("Nombre del listado")]
        [DisplayName("Nombre del listado")]
        [TypeConverter(typeof(EWPropiedades_Perfil_Ampliado.cmb_Listados))]
        [Description("Nombre de la pantalla del listado a mostrar.")]
        [Browsable(true)]
        public virtual string _sNombreListado
        {
            get { return _csNombreListado; }
            set
            {
                // The title follows the chosen name only while it is untouched, meaning it still
                // equals the previous display name or the default text. E.g. with title 'Ventas'
                // and previous name 'Ventas', picking 'Compras' makes the title 'Compras'; a title
                // typed as 'Mis ventas' stays.
                if (_csNombreListado != value)
                {
                    if (_csNombreListado == this._Titulo || this._Titulo == _NombreListadoDefecto)
                    {
                        this._Titulo = value;
                    }
                }
                _csNombreListado = value;
                // During loading the setter stops here, so the saved code in _NombreListado is not
                // recalculated from the display name.
                if (this._Cargando) return;
                string cListado;
                // Trims the chosen name before the lookup. An unknown name clears the code, so the
                // button then points to no listing.
                if (brinoria.perfiles.PROFILES.dictListados.TryGetValue(value.Trim(), out cListado))
                {
                    // Assigns only on a change, which avoids re-running the reverse lookup when
                    // the code already matches.
                    if (this._NombreListado != cListado) this._NombreListado = cListado;
                }
                else
                {
                    this._NombreListado = string.Empty;
                }
            }
        }
        #endregion
    }



    /// <summary>
    /// Listing button variant for charts: it changes the default title and grid labels and adds a
    /// Si/No flag for contextual data. The listing-name handling is inherited unchanged.
    /// </summary>
    public class EWPropiedades_Perfil_Boton_Graficas : EWPropiedades_Perfil_Boton_Listado
    {
        #region sobreescribimos la propiedad _NombreListadoDefecto

        [Bindable(false)]
        [DefaultValue("")]
        [Browsable(false)]
        [Localizable(false)]
        public override string _NombreListadoDefecto
        {
            get
            {
                return "Gráfica configurable";
            }
        }
        #endregion


        #region sobreescribimos la propiedad _InformacionContextual

        // valores de información contextual
        private _Tipos_Si_No _lInformacionContextual = _Tipos_Si_No.Si;

        [Bindable(false)]
        [Category("Nombre de la gráfica")]
        [DisplayName("Datos contextuales")]
        [DefaultValue(true)]
        [Description("Indica si el control debe obtener información del entorno. ")]
        [Localizable(false)]
        [Browsable(true)]
        public _Tipos_Si_No _InformacionContextual
        {
            get { return _lInformacionContextual; }
            set { _lInformacionContextual = value; }
        }

        #endregion


        #region sobreescribimos la Propiedad _NombreListado
        /// <summary>
        /// Overridden only to give chart-specific category, name and description. Get and set go
        /// straight to the listing logic, including the title rule and dictionary sync.
        /// </summary>
        [Category("Nombre de la gráfica")]
        [DisplayName("Nombre de la gráfica")]
        [TypeConverter(typeof(EWPropiedades_Perfil_Ampliado.cmb_Listados))]
        [Description("Nombre de la pantalla de la gráfica a mostrar.")]
        [Browsable(true)]
        public override string _sNombreListado
        {
            get
            {
                return base._sNombreListado;
            }
            set
            {
                base._sNombreListado = value;
            }
        }
        #endregion
    }


    /// <summary>
    /// Process button built on the listing button. The same dictListados lookup picks the process;
    /// only the labels and default title differ.
    /// </summary>
    public class EWPropiedades_Perfil_Boton_Procesos : EWPropiedades_Perfil_Boton_Listado
    {
        #region sobreescribimos la propiedad _NombreListadoDefecto

        [Bindable(false)]
        [DefaultValue("")]
        [Browsable(false)]
        [Localizable(false)]
        public override string _NombreListadoDefecto
        {
            get
            {
                return "Proceso configurable";
            }
        }
        #endregion




        #region sobreescribimos la Propiedad _NombreListado

        /// <summary>
        /// Relabels the inherited property for processes; the behaviour is that of the base setter.
        /// </summary>
        [Category("Nombre del proceso")]
        [DisplayName("Nombre del proceso")]
        [TypeConverter(typeof(EWPropiedades_Perfil_Ampliado.cmb_Listados))]
        [Description("Nombre del proceso a ejecutar.")]
        [Browsable(true)]
        public override string _sNombreListado
        {
            get
            {
                return base._sNombreListado;
            }
            set
            {
                base._sNombreListado = value;
            }
        }
        #endregion
    }







    /// <summary>
    /// Button that opens a maintenance screen. It mirrors the listing button but uses
    /// PROFILES.dictMantes and a fixed default title text instead of a virtual property.
    /// </summary>
    public class EWPropiedades_Perfil_Boton_Mante : EWPropiedades_Perfil_Boton
    {



        private string _cNombreMante = string.Empty;

        [DefaultValue("")]
        //propiedad que guarda en el xml el codigo del mantenimiento a controlar
        [Browsable(false)]
        public string _NombreMante
        {
            get { return _cNombreMante; }
            set
            {
                _cNombreMante = value;
                // Reverse lookup from the saved code to the display name. A null Key means no
                // match and leaves the display name alone.
                string temp = brinoria.perfiles.PROFILES.dictMantes.FirstOrDefault(x => x.Value == value).Key;
                if (temp != null && !string.IsNullOrWhiteSpace(temp) && _csNombreMante != temp)
                {
                    _csNombreMante = temp;
                }
                if (string.IsNullOrEmpty(this._Titulo))
                { this._Titulo = "Mantenimiento configurable"; }
            }
        }


        #region sobreescribimos la Propiedad _NombreListado
        //nombre de la propiedad del listado que se a mostrar en el visual designer
        private string _csNombreMante = string.Empty;

        /// <summary>
        /// Display name picked from the maintenance combo. It is linked to _NombreMante the same
        /// way the listing button links its two properties.
        /// </summary>
        [Category("Nombre del mantenimiento")]
        [DisplayName("Nombre del mantenimiento")]
        [TypeConverter(typeof(EWPropiedades_Perfil_Ampliado.cmb_Mantes))]
        [Description("Nombre de la pantalla del mantenimiento a mostrar.")]
        [Browsable(true)]
        public string _sNombreListado
        {
            get { return _csNombreMante; }
            set
            {
                if (_csNombreMante != value) //que solo cambie cuando cambia el valor vamos ha hacerlo en el listado porque en el mantenimiento no veo viable estar obteniendo el resultado del combo del mantenimiento
                {
                    // Same rule as the listing button: the title follows the new name only when it
                    // still equals the old name or the fixed default text.
                    if (_csNombreMante == this._Titulo || this._Titulo == "Mantenimiento configurable")
                    {
                        this._Titulo = value;
                    }
                }
                _csNombreMante = value;
                // Skips the lookup during loading so the saved code is kept as read.
                if (this._Cargando) return;
                string cMante;
                // The name is trimmed before the lookup; an unknown name clears the saved code.
                if (brinoria.perfiles.PROFILES.dictMantes.TryGetValue(value.Trim(), out cMante))
                {
                    if (this._NombreMante != cMante) this._NombreMante = cMante;
                }
                else
                {
                    this._NombreMante = string.Empty;
                }
            }
        }
        #endregion
    }


    /// <summary>
    /// Base for controls that show an image and text. It holds the alignment of both, the chosen
    /// image and its resolved location, and the logic that resizes the control to fit the image.
    /// </summary>
    public class EWPropiedades_Perfil_ImagenBase : EWPropiedades_Perfil_Label
    {



        #region propiedades    

        /// <summary>
        /// When true, Buscar_Dimensiones_Imagen writes the measured size into _Alto and _Ancho;
        /// when false it only measures.
        /// </summary>
        public bool _Actualizar_Dimensiones = false;

        private _Tipos_Alineaciones _cAlineacion;
        private _Tipos_Alineaciones _cAlineacion_Texto;

        private string _cImagen = string.Empty;
        /// <summary>
        /// Resolved location used for sizing, or one of the markers Sin imagen / Imagen por
        /// defecto. _cImagen holds what is saved, usually just a file name.
        /// </summary>
        private string _cImagen_Y_Ruta = string.Empty;

        // alineacion dentro del grupo imagen y texto (ventana principal)
        [Category("Imagen")]
        [DisplayName("Alineación de la imagen")]
        [Description("Alineación de la imagen.")]
        [Browsable(true)]
        public virtual _Tipos_Alineaciones _Alineacion
        {
            get { return _cAlineacion; }
            set { _cAlineacion = value; }
        }

        // alineacion del texto del grupo imagen y texto (ventana principal)
        [Category("Imagen")]
        [DisplayName("Alineación del texto")]
        [Description("Alineación del texto.")]
        [Browsable(true)]
        public virtual _Tipos_Alineaciones _Alineacion_Texto
        {
            get { return _cAlineacion_Texto; }
            set { _cAlineacion_Texto = value; }
        }




        //propiedad que nos indica la ruta de la imagen y tambien puede contener la palabra Sin imagen si no hay imagen o Imagen por defecto si es la imagen de por defecto.
        [Browsable(false)]
        public string _Imagen_Y_Ruta
        {
            get { return _cImagen_Y_Ruta; }
            set { _cImagen_Y_Ruta = value; }
        }

        /// <summary>
        /// Obtiene el ancho y el alto de una imagen dada y, si procede, actualiza las dimensiones del control
        /// </summary>
        /// <param name="tcImagen">Nombre de la imagen de la que se desea obtener los datos</param>
        public void Buscar_Dimensiones_Imagen(string tcImagen)
        {
            int nAlto = 0, nAncho = 0, nMedida = 0;

            //Buscamos le tamaño de la imagen a usar
            Devolver_Imagen_Perfil oImagen = new Devolver_Imagen_Perfil();
            // The helper fills height and width by reference. tcImagen is passed by reference as
            // well, so the helper may change this local copy of the name.
            oImagen.Devolver_Dimensiones_Imagen(ref tcImagen, ref nAlto, ref nAncho);
            if (_Actualizar_Dimensiones)
            {
                // Scaling applies only when either side exceeds its maximum; smaller images keep
                // their own size.
                if ((nAncho > _Ancho_maximo) || (nAlto > _Alto_maximo)) // Si es mas grande lo adapto.
                {
                    // Picks the divisor from the side that overshoots more. E.g. a 400x200 image
                    // with maximums of 100x100 gives a width gap of -300 and a height gap of -100,
                    // so nMedida = 400 / 100 = 4 and the result is 100x50.
                    if ((_Ancho_maximo - nAncho) < (_Alto_maximo - nAlto) )
                    {
                        nMedida = Convert.ToInt32(nAncho / _Ancho_maximo);
                    }
                    else
                        nMedida = Convert.ToInt32(nAlto / _Alto_maximo);

                    nAncho = Convert.ToInt32(nAncho / nMedida);
                    nAlto = Convert.ToInt32(nAlto / nMedida);
                    
                }

                // The size, scaled or not, replaces the control's height and width.
                _Alto = nAlto;
                _Ancho = nAncho;
            }
        }


        /// <summary>
        /// Esta propiedad sobre escribe la propiedad Imagen por si se quiere guardar las imágenes en una carpeta Zallavia y tener un código mas organizado 
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        [Category("Imagen")]
        [DisplayName("Imagen")]
        [DefaultValue("Imagen por defecto")]
        [Description("Permite seleccionar imágenes a mostrar en el botón.")]
        [Browsable(true)]
        [Editor(typeof(ImageEditor), typeof(UITypeEditor))]
        public string _Imagen
        {
            get
            {
                return _cImagen;
            }

            set
            {
                // lCopiar is set only when the user answers No to overwriting an existing
                // destination; the setter then keeps that file and skips the copy.
                bool lCopiar = false; // comprobación a si se debe de copiar
                bool lMismo_Nombre = false; // confirma que se elige el mismo nombre.
                bool lPorDefecto = false; // si se utiliza la imagen por defecto
                string cRuta_Destino = string.Empty; // Ruta destino de la imagen   

                // Le damos valores correctos a las variables cadena 
                string cRuta_Origen = brinoria.@global.EW_GLOBAL._GetVariable("wc_iniservidor").ToString();
                // The server root comes from a global variable, and a fixed local folder is used
                // when it is blank.
                if (string.IsNullOrWhiteSpace(cRuta_Origen))
                {
                    cRuta_Origen = @"C:\Projectes\proyectos-8\Zallavia\";
                }
                string cNombre = Path.GetFileName(value.Trim());
                // The destination is the UserGraf folder plus the file name, prefixed with
                // _BaseObject and a dot unless the name already contains it. E.g. _BaseObject
                // 'btn1' and a picked 'logo.png' give 'btn1.logo.png' inside UserGraf.
                string cCarpeta = Path.Combine(cRuta_Origen, @"UserGraf\");


                // comprobamos que no hay ruta y libreria sobre la ruta destino.
                if (!string.IsNullOrWhiteSpace(cNombre))
                {
                    // ¿ el nombre contiene la subcadena ?
                    if (cNombre.Contains(this._BaseObject))
                    { cRuta_Destino = cCarpeta + cNombre; }
                    else
                    { cRuta_Destino = cCarpeta + string.Format("{0}.{1}", _BaseObject, cNombre); }
                }

                // The marker text means the built-in image: no file checks or copies are made, and
                // _Imagen_Y_Ruta gets the marker.
                lPorDefecto = (value.Trim() == "Imagen por defecto");


                // During loading the saved value is stored as is, with no file access or prompts;
                // only the location and size are recalculated below.
                if (!this._Cargando)
                {
                    //si el value es string.Empty la imagen es sin imagen
                    if (string.IsNullOrWhiteSpace(value))
                    {
                        // A blank value clears the image, centres the alignment and returns early,
                        // which leaves _Imagen_Y_Ruta empty rather than set to Sin imagen.
                        _cImagen = "";
                        Buscar_Dimensiones_Imagen(_cImagen);
                        _Imagen_Y_Ruta = "";
                        _Alineacion = _Tipos_Alineaciones.Centrado;
                        return;
                    }

                    //comprobamos que no haya elegido el mismo nombre.
                    lMismo_Nombre = cRuta_Destino == value;
                    // Si el nombre de la imagen original es imagen Defecto, no hago nada
                    if (!lPorDefecto)
                    {
                        // si el value es distinto al nombre actual y la variable nombre es distinta de la actual es que ha cambiado la imagen
                        if ((value.Trim().Length > 0) && (value != _cImagen) && (cNombre != _cImagen) && !lMismo_Nombre)
                        {
                            // trabajamos con la ruta completa
                            if (!File.Exists(value.Trim())) // sino existe el fichero indicamos que no existe 
                            {
                                // The source path does not exist. If the destination already has
                                // the file, the typed value is kept; otherwise the user is warned
                                // and the current image is restored.
                                if (!File.Exists(cRuta_Destino.Trim()))
                                {
                                    brinoria.functions.FUNCTIONS._MessageBox("El fichero seleccionado no existe.", "Gestión de perfiles", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    cRuta_Destino = _cImagen;
                                    value = _cImagen;
                                }
                            }
                            else // vemos si exite el fichero en destino y preguntamos para sobreescribir.
                            {
                                // Preguntar si esta seguro de querer sobre escribir la imagen
                                if (File.Exists(cRuta_Destino))
                                {
                                    // An existing destination file triggers a confirmation.
                                    // Answering No keeps that file and stores only the selected
                                    // file's name.
                                    DialogResult result = brinoria.functions.FUNCTIONS._MessageBox("El fichero de imagen seleccionado existe en la ruta  '" + cCarpeta + "'. \n\n ¿ Desea sobreescibir la imagen ?", "Gestión de perfiles", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                    if (result == DialogResult.No)
                                    {
                                        lCopiar = true;
                                    }
                                }

                                // grabamos en el Xml el nombre de la imagen si no hay que copiar 
                                if (lCopiar)
                                {
                                    value = cNombre;
                                }
                                else
                                {   // todo es correcto y copiamos la imagen 
                                    if (value != _cImagen && value != cRuta_Destino)
                                    {
                                        // comprobamos que existen las subcarpetas.
                                        if (!Directory.Exists(cCarpeta))
                                        {
                                            // Creates the UserGraf folder on first use.
                                            Directory.CreateDirectory(cCarpeta);
                                        }


                                        try
                                        {
                                            // Deletes, then copies with overwrite. Any failure
                                            // only shows a warning, and the existence check below
                                            // decides the outcome.
                                            File.Delete(cRuta_Destino);
                                            File.Copy(value, cRuta_Destino, true);
                                        }
                                        catch
                                        {
                                            brinoria.functions.FUNCTIONS._MessageBox("Se ha producido un error al sobreescribir el fichero en la ruta '" + cCarpeta + "'.", "Gestión de perfiles", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        }

                                        // If the destination is still missing, the old image is
                                        // kept. Otherwise only the destination's file name is
                                        // saved, never the full path.
                                        if (!File.Exists(cRuta_Destino))
                                        {
                                            //indicamos que la imagen se ha copiado incorrectamente
                                            brinoria.functions.FUNCTIONS._MessageBox("Se ha producido un error al copiar el fichero en la ruta " + cCarpeta + ".", "Gestión de perfiles", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            value = _cImagen; //indicamos que la imagen no cambie
                                        }
                                        else
                                        {
                                            //devolvemos esto para que en la base de datos este guardado el nombre de la imagen.
                                            value = Path.GetFileName(cRuta_Destino);
                                            // NO UTILIZAMOS LA RUTA COMPLETA EN EL XML 
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Stores the final value. It may be the copied file name, the previous image, the
                // marker, or the value as received.
                _cImagen = value;

                // actualizamos la carpeta y la imagen.
                _Imagen_Y_Ruta = "";
                // _Imagen_Y_Ruta gets the marker for the default image and Sin imagen when there
                // is no file name. Otherwise it gets the destination path computed above, which is
                // then used to re-measure the image.
                if (lPorDefecto)
                    _Imagen_Y_Ruta = "Imagen por defecto";
                else if (string.IsNullOrWhiteSpace(cNombre))
                    _Imagen_Y_Ruta = "Sin imagen";
                else
                {
                    _Imagen_Y_Ruta = cRuta_Destino;
                }


                //habrá que comprobar el tamaño de la imagen y ver las medidas máximas de los controles en perfiles de usuario para adaptarla.
                Buscar_Dimensiones_Imagen(_Imagen_Y_Ruta);
            }
        }

        #endregion


        #region Editores

        /// <summary>
        /// Editor para poder seleccionar la imagen del botón de la barra de control de formulario
        /// </summary>
        public class ImageEditor : UITypeEditor
        {
            /// <summary>
            /// Modal style makes the grid show a button that opens EditValue.
            /// </summary>
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;
            }


            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                // Without a design context, instance or provider, the base editor handles the call
                // and returns the value unchanged.
                if (context == null || context.Instance == null || provider == null)
                {
                    return base.EditValue(context, provider, value);
                }

                using (OpenFileDialog openFileDialog = new OpenFileDialog())
                {
                    openFileDialog.Filter = "Bitmap (*.bmp)|*.bmp|Gif (*.gif)|*.gif|JGP (*.jpg)|*.jpg|PNG (*.png)|*.png";
                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // Returns the full path of the chosen file, which the _Imagen setter then
                        // copies and shortens to a file name. Cancelling returns the old value.
                        value = openFileDialog.FileName;
                    }
                }

                return value;
            }
        }
        #endregion
    
    
    
    }


    /// <summary>
    /// Button properties: a quick key checked against keys in use, an extended description, the
    /// input order flag (No by default), a hidden border and an outline flag.
    /// </summary>
    public class EWPropiedades_Perfil_Boton : EWPropiedades_Perfil_ImagenBase
    {
        #region propiedades Tecla rapida
        //tecla rápida
        private brinoria.formul.TeclasRapidas _tecla_rapida = brinoria.formul.TeclasRapidas.ninguna;

        [Category("Tecla rápida")]
        [DisplayName("Tecla rápida")]
        [Description("Tecla rápida para acceder al control.")]
        [Browsable(true)]
        public brinoria.formul.TeclasRapidas _TeclaRapida
        {
            get { return _tecla_rapida; }
            set
            {
                // Same rule as the barcode control: a key already listed as used is rejected with
                // a warning naming its holder, and the old key stays.
                DataRow[] aRow = brinoria.perfiles.PROFILES.dtTeclasRapidasUsadas.Select("TeclaRapida = '" + value.ToString() + "'");
                if (aRow.Length > 0)
                {
                    string cObjeto = string.Empty;
                    if (string.IsNullOrWhiteSpace(aRow[0]["Texto"].ToString().Trim()))
                    {
                        cObjeto = aRow[0]["Nombre_Objeto"].ToString().Trim();
                    }
                    else
                    {
                        cObjeto = aRow[0]["Texto"].ToString().Trim();
                    }
                    brinoria.functions.FUNCTIONS._MessageBox("Tecla rápida " + value.ToString() + " asignada a '" + cObjeto + "'", "Gestión de perfiles", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    _tecla_rapida = value;
                }
            }
        }

        #endregion

        #region propiedades elegir tooltip


        //texto de la descripción ampliada
        private string _cTooltip;

        [Category("Descripción")]
        [DisplayName("Descripción ampliada")]
        [Description("Descripción ampliada.")]
        [Browsable(true)]
        public virtual string _Tooltip
        {
            get { return _cTooltip; }
            set { _cTooltip = value; }
        }
        #endregion

        #region propiedades Tabulacion
        // tabulacion
        private _Tipos_Si_No _cTabulacion = _Tipos_Si_No.No;

        /// <summary>
        /// Overrides the label's input-order setting with its own field, so buttons start outside
        /// the input order unless set to Si.
        /// </summary>
        [Category("Introducción")]
        [DisplayName("Introducción")]
        [Description("Tener en cuenta en el orden de introducción.")]
        [Browsable(true)]
        public override _Tipos_Si_No _Tabulacion
        {
            get { return _cTabulacion; }
            set { _cTabulacion = value; }
        }
        #endregion

        #region sobreescribimos la propiedad _Border privada
        /// <summary>
        /// The border is hidden from the grid and starts as Ninguno.
        /// </summary>
        private _Tipos_BorderStyle _tipo_Borde_Label = _Tipos_BorderStyle.Ninguno;
        [Category("Estilos")]
        [DisplayName("Estilo del borde")]
        [Description("Permite seleccionar el estilo del borde.")]
        [Browsable(false)]
        public override _Tipos_BorderStyle _Borde
        {
            get { return _tipo_Borde_Label; }
            set { _tipo_Borde_Label = value; }
        }
        #endregion


        //contorno
        private _Tipos_Si_No _cContorno = _Tipos_Si_No.Si;
        /// <summary>
        /// DefaultValue matches the initial Si, so the designer treats only No as a change.
        /// </summary>
        [Category("Estilos")]
        [DisplayName("Contorno")]
        [Description("Permite configurar si el botón presenta el contorno cuando no tiene configurada la opción de aplicar estilos.")]
        [DefaultValue(typeof(_Tipos_Si_No), "Si")]
        [Browsable(true)]
        public virtual _Tipos_Si_No _Contorno
        {
            get { return _cContorno; }
            set { _cContorno = value; }
        }

        private string _cNombre_Imagen = string.Empty;
    }


    /// <summary>
    /// Article grid for a sales document: column visibility and order edited through custom
    /// editors, a row height with a minimum, and the scroll bar type.
    /// </summary>
    public class EWPropiedades_Perfil_GridArtDocVenta : EWPropiedades_Perfil_Ampliado
    {
        #region Variables propias y sobreescrituras

        private string _cColumnas;  // Texto que sale al grabar
        private string _cOrden;  // Texto que sale al grabar

        private int _nAlto_Filas;

        #endregion

        #region Funciones
        [Editor(typeof(tipo_GridArtDocVenta), typeof(UITypeEditor))]
        [Category("Columnas")]
        [DisplayName("Visibilidad")]
        [Description("Configurar las columnas a presentar")]
        [Browsable(true)]
        public string _Columnas
        {
            get { return (_cColumnas); }
            set
            {
                // The incoming value is replaced by the stored one before assignment, so assigning
                // this property leaves _cColumnas as it was.
                value = _cColumnas;
                _cColumnas = value;
            }
        }

        [Editor(typeof(tipo_Orden_GridArtDocVenta), typeof(UITypeEditor))]
        [Category("Columnas")]
        [DisplayName("Orden")]
        [Description("Configurar el orden de las columnas")]
        [Browsable(true)]
        public string _Orden
        {
            get { return (_cOrden); }
            set
            {
                // As with _Columnas, the incoming value is replaced by the stored one, so
                // assigning leaves _cOrden unchanged.
                value = _cOrden;
                _cOrden = value;
            }
        }

        public void Pasar_Datos(string tcTipo, DataTable tdtDatos)
        {
            // Copies the table into the shared PROFILES.dtColumnas, so later changes to the
            // caller's table do not reach it.
            PROFILES.dtColumnas = tdtDatos.Copy();
        }


        #endregion
        #region propiedades Alto_filas
        [Category("Tipo")]
        [DisplayName("Alto filas")]
        [Description("Alto de las filas de la grid.")]
        [Browsable(true)]
        public int _Alto_Filas
        {
            get { return _nAlto_Filas; }
            set
            {
                // Outside loading, any height below 7 is forced to 6 with a warning: 3 becomes 6,
                // and 6 itself also triggers the message. During loading any value is stored,
                // however small.
                if (!_Cargando)
                    if (value < 7)
                    {
                        value = 6;
                        brinoria.functions.FUNCTIONS._MessageBox("El alto mínimo de las filas de la grid es 6.", "Gestión de perfiles", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                _nAlto_Filas = value;
            }
        }
        #endregion

        #region propiedades tipo barra de desplazamiento
        /// <summary>
        /// Normal by default and stored without checks.
        /// </summary>
        private ewGridScrollBars _cScrollBars = ewGridScrollBars.Normal;
        [Category("Tipo")]
        [DisplayName("Barra de desplazamiento")]
        [Description("Tipo de barras de desplazamiento.")]
        public ewGridScrollBars _TipoScrollBars
        {
            get { return _cScrollBars; }
            set { _cScrollBars = value; }
        }
        #endregion
    }


    /// <summary>
    /// Point-of-sale form properties: a summary of the allowed document types that cannot be edited
    /// directly, and a display flag.
    /// </summary>
    public class EWPropiedades_Perfil_Formulario_Albatpv : EWPropiedades_Perfil_Formulario_Base
    {

        #region Variables locales

        string _cTipo_Documentos = string.Empty;


        // display
        private brinoria.perfiles._Tipos_Si_No _lDisplay = brinoria.perfiles._Tipos_Si_No.No;


        #endregion



        #region Funciones

        private string _devolver_Tipos_Documentos()
        {
            string cExpresion = string.Empty;
            string cSep = string.Empty;

            if (PROFILES.listTipo_Documentos.Count == 3)
            {
                cExpresion = "Todos";
            }
            else
            {
                if (PROFILES.listTipo_Documentos.Contains("Ticket")) { cExpresion += "Ticket"; cSep = ","; }
                if (PROFILES.listTipo_Documentos.Contains("Albarán")) { cExpresion += cSep + "Albarán"; cSep = ","; }
                if (PROFILES.listTipo_Documentos.Contains("Factura")) { cExpresion += cSep + "Factura"; }
            }


            if (!string.IsNullOrWhiteSpace(PROFILES._Documento_Habitual))
            {
                cExpresion = cExpresion + " (" + Convert.ToString(PROFILES._Documento_Habitual) + ") ";
            }

            return cExpresion;
        }
        #endregion



        #region  TIPO DE DOCUMENTOS
        [Editor(typeof(brinoria.perfiles.EWPropiedades_Perfil_Formulario_Base.Editor_Tipo_Documentos), typeof(UITypeEditor))]
        [Category("Documento")]
        [DisplayName("Tipo de documento")]
        [Description("Permite definir los tipos de documentos que podrá realizar.")]
        [Browsable(true)]
        public virtual string _Tipo_Documentos
        {
            get
            {
                return _cTipo_Documentos;
            }
            set
            {
                // Only loading or the sentinel text Refrescar_Propiedad refresh the value, and
                // then it is rebuilt from PROFILES rather than taken from the input. Any other
                // assignment warns and keeps the current summary.
                if (_Cargando || value == "Refrescar_Propiedad")
                {
                    value = _devolver_Tipos_Documentos();
                }
                else
                {
                    brinoria.functions.FUNCTIONS._MessageBox("No se puede modificar los tipos de documento del perfil. Entre a la opción para poder seleccionarlos.", "Gestión de perfiles", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    value = _cTipo_Documentos;
                }
                _cTipo_Documentos = value;
            }
        }
        #endregion





        #region propiedad Display
        [Category("Display")]
        [DisplayName("Display")]
        [Description("Trabajar con Display.")]
        [Browsable(true)]
        public brinoria.perfiles._Tipos_Si_No _Display
        {
            get { return _lDisplay; }
            set { _lDisplay = value; }
        }
        #endregion

    }
}
