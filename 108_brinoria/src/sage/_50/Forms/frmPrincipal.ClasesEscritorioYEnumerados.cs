/*
 * Holds the desktop-layout model that frmPrincipal edits through property-grid attributes, plus
 * enums and selection-drawing styles for the desktop designer. FormularioDesktopSerialize carries
 * the state meant for serialization: a background image kept as a copy inside the user graphics
 * folder, a resolution and four design margins. FormularioDesktop derives from it for editing,
 * adding a length-capped name, a Color-typed background kept in step with its stored name, and a
 * constructor that rebuilds an editable object from a serializable one. Assigning _Imagen does
 * file copying and can show dialogs, so it has side effects beyond storing a string.
 */
using brinoria.formul;
using brinoria.functions;
using brinoria.@global;
using brinoria.objetos.Widgets;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace sage._50.Forms
{
  public partial class frmPrincipal : FormBase
  {
    #region Clases

    #region Escritorio

    #region Clase Desktop Serializable
    private partial class FormularioDesktopSerialize
    {
      #region Variables

      /// <summary>
      /// Holds the full path of the image copy inside the user graphics folder, not the path the
      /// user picked; it is set only at the end of the _Imagen setter or cleared on blank input.
      /// </summary>
      private string _cImagen = string.Empty;
      private Size _sizeResolucion = new Size(0, 0);
      /// <summary>
      /// Product name read once per instance from the global variables; it is used only in message
      /// box captions.
      /// </summary>
      private string _cNameProd = Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"));

      #endregion Variables

      #region Constructor

      public FormularioDesktopSerialize()
      {
      }

      #endregion Constructor

      /// <summary>
      /// Bare file name of the current image, hidden from the grid; the FormularioDesktop
      /// constructor rebuilds the full path by prefixing the current user graphics folder.
      /// </summary>
      [Browsable(false)]
      public string _ImagenSinPath = string.Empty;

      #region Funcion Imagen

      [RefreshProperties(RefreshProperties.All)]
      [Category("General")]
      [DisplayName("Imagen")]
      [DefaultValue("Imagen por defecto")]
      [Description("Indica la imagen asociada al escritorio.")]
      [Browsable(true)]
      [Editor(typeof(brinoria.objetos.Widgets.ImageEditor), typeof(UITypeEditor))]
      public virtual string _Imagen
      {
        get { return _cImagen; }
        set
        {
          // Becomes true when the user declines to overwrite; the existing copy in the folder is
          // then kept and nothing is copied.
          bool pbReplace = false;
          bool lbIsDefaultParth = false;
          bool lbIsDefaultImagen = false;
          string lcPathCopyImage = string.Empty;
          string lcImage = Path.GetFileName(value.Trim());
          string lcNuevoPath = WidgetsFunctions._GetPathUserGraf();

          if (!string.IsNullOrWhiteSpace(lcImage))
          {
            // Target of the copy: picking an image named fondo.png anywhere gives the user
            // graphics folder plus fondo.png.
            lcPathCopyImage = lcNuevoPath + lcImage;
          }

          lbIsDefaultImagen = value.Trim() == "Imagen por defecto";

          // Blank input clears both the path and the bare name, which is how _ResetProperties
          // removes the image.
          if (string.IsNullOrWhiteSpace(value))
          {
            _cImagen = "";
            _ImagenSinPath = "";
            return;
          }

          // True when the value already points at the folder copy, as when FormularioDesktop
          // rebuilds it; the copy block is skipped and the final check simply adopts that file.
          lbIsDefaultParth = (lcPathCopyImage == value);

          // Copying is attempted only for a real new selection: not the default-image text, not
          // the current image, and not already the folder copy.
          if (!lbIsDefaultImagen && value.Trim().Length > 0 &&
              value != this._cImagen && lcImage != this._cImagen && !lbIsDefaultParth)
          {
            if (lcImage != this._cImagen)
              if (!File.Exists(value.Trim()))
              {
                if (!File.Exists(lcPathCopyImage.Trim()))
                {
                  FUNCTIONS._MessageBox("El fichero seleccionado no existe.",
                    "Gestión de perfiles",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                  );

                  lcPathCopyImage = _cImagen;
                  value = _cImagen;
                }
              }
              else
              {
                var lcFullName = value.Trim();
                var lbCompare = false;

                // Identical content means the existing copy can be overwritten without asking.
                if (File.Exists(lcPathCopyImage) &&
                    FUNCTIONS._CompareImages(lcFullName, lcPathCopyImage))

                {
                  lbCompare = true;
                }

                // Only a same-named file with different content prompts; answering No sets
                // pbReplace.
                if (File.Exists(lcPathCopyImage) && !lbCompare &&
                  FUNCTIONS._MessageBox("El fichero de imagen seleccionado existe en la ruta  '"
                   + lcNuevoPath + "'. \n\n ¿ Desea sobreescibir la imagen ?",
                     "Gestión de perfiles",
                     MessageBoxButtons.YesNo,
                     MessageBoxIcon.Warning) == DialogResult.No)
                {
                  pbReplace = true;
                }

                if (pbReplace)
                {
                  value = lcImage;
                }
                else if (value != _cImagen && value != lcPathCopyImage)
                {
                  if (!Directory.Exists(lcNuevoPath)) Directory.CreateDirectory(lcNuevoPath);

                  if (!string.IsNullOrWhiteSpace(lcPathCopyImage))
                  {
                    try
                    {
                      FileInfo lofileInfo = new FileInfo(lcPathCopyImage);
                      if (lofileInfo.Exists)
                      {
                        // A locked copy is not overwritten; the image is written under a numbered
                        // name instead.
                        if (!FUNCTIONS.IsFileLocked(lofileInfo))
                        {
                          File.Delete(lcPathCopyImage);
                          File.Copy(value, lcPathCopyImage, true);
                        }
                        else
                        {
                          int Indice = 1;
                          string lcExt = Path.GetExtension(lcPathCopyImage);
                          string lcNuevoNombre = lcPathCopyImage;
                          // Inserts an index before the extension until an unused name is found:
                          // fondo.png tries fondo.1.png, then fondo.2.png; lcPathCopyImage then
                          // points to the new name so the final step stores it.
                          do
                          {
                            lcNuevoNombre = lcPathCopyImage;
                            lcNuevoNombre = lcNuevoNombre.Replace(lcExt,
                              '.' + Indice.ToString() + lcExt);
                            Indice++;
                          } while (File.Exists(lcNuevoNombre));
                          File.Copy(value, lcNuevoNombre, true);
                          lcPathCopyImage = lcNuevoNombre;
                        }
                      }
                      else
                        File.Copy(value, lcPathCopyImage, true);
                    }
                    catch (Exception ex)
                    {
                      FUNCTIONS._MessageBox(
                                        "Se ha producido un error al sobreescribir el fichero en la ruta '"
                                        + lcNuevoPath + "'."
                                        + Environment.NewLine + Environment.NewLine
                                        + "Descripción del error: " + ex.Message,
                                         "Gestión del escritorio de " + _cNameProd,
                                         MessageBoxButtons.OK,
                                         MessageBoxIcon.Warning);
                    }

                  }
                  // If no copy exists after the attempt, value reverts to the current image.
                  if (!File.Exists(lcPathCopyImage))
                  {
                    FUNCTIONS._MessageBox(
                      "Se ha producido un error al copiar el fichero en la ruta " + lcNuevoPath + ".",
                       "Gestión del escritorio de " + _cNameProd,
                       MessageBoxButtons.OK,
                       MessageBoxIcon.Warning);
                    value = _cImagen;
                  }
                  else
                  {
                    value = lcImage;
                  }
                }
              }
          }
          // The stored image changes only when a file exists at lcPathCopyImage, so a failed or
          // refused selection keeps the previous one; the default-image text changes nothing
          // unless a file by that name is in the folder.
          if (File.Exists(lcPathCopyImage))
          {
            _cImagen = lcPathCopyImage;
            _ImagenSinPath = Path.GetFileName(lcPathCopyImage);
          }
        }
      }
      #endregion Imagen

      /// <summary>
      /// Hidden from the grid and stored as given, with no validation.
      /// </summary>
      [Browsable(false)]
      public virtual Size _Resolucion
      {
        get => _sizeResolucion;
        set
        {
          _sizeResolucion = value;
        }
      }

      /// <summary>
      /// The design margins are stored as given, without range checks, and the FormularioDesktop
      /// constructor copies each one from the serializable object.
      /// </summary>
      [Browsable(false)]
      [DefaultValue(0)]
      public virtual int _TopDesign
      {
        get => _topDesign;
        set
        {
          _topDesign = value;
        }
      }

      [Browsable(false)]
      [DefaultValue(0)]
      public virtual int _BottomDesign
      {
        get => _bottomDesign;
        set
        {
          _bottomDesign = value;
        }
      }

      [Browsable(false)]
      [DefaultValue(0)]
      public virtual int _LeftDesign
      {
        get => _leftDesign;
        set
        {
          _leftDesign = value;
        }
      }

      [Browsable(false)]
      [DefaultValue(0)]
      public virtual int _RightDesign
      {
        get => _rightDesign;
        set
        {
          _rightDesign = value;
        }
      }

    }
    #endregion Clase Desktop Serializable

    #region Clase Desktop
    private class FormularioDesktop : FormularioDesktopSerialize
    {
      #region Variables

      private string _cNameProd = Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"));

      private string _lcNombre = string.Empty;
      private Color _oColorFondoEscritorio = SystemColors.Control;

      #endregion Variables

      #region Constructores
      public FormularioDesktop() { }

      public FormularioDesktop(string tcNombre)
      {
        _Nombre = tcNombre;
      }

      /// <summary>
      /// The color name is read first and converted to a Color; that assignment writes the name
      /// back through Color_To_Name, keeping both forms in step. The image goes through the _Imagen
      /// setter, so when the rebuilt path exists in the folder it is adopted without copying or
      /// prompting.
      /// </summary>
      public FormularioDesktop(FormularioDesktopSerialize toFormularioDesktopSerialize)
      {
        _ColorFondo = toFormularioDesktopSerialize._ColorFondo;
        if (!string.IsNullOrWhiteSpace(_ColorFondo))
        {
          _ColorFondoEscritorio = FUNCTIONS.Name_To_Color(_ColorFondo);
        }

        if (!string.IsNullOrWhiteSpace(toFormularioDesktopSerialize._ImagenSinPath))
        {
          _Imagen = WidgetsFunctions._GetPathUserGraf() + toFormularioDesktopSerialize._ImagenSinPath;
        }
        else
        {
          _Imagen = toFormularioDesktopSerialize._Imagen;
        }

        _Resolucion = toFormularioDesktopSerialize._Resolucion;
        _TopDesign = toFormularioDesktopSerialize._TopDesign;
        _BottomDesign = toFormularioDesktopSerialize._BottomDesign;
        _LeftDesign = toFormularioDesktopSerialize._LeftDesign;
        _RightDesign = toFormularioDesktopSerialize._RightDesign;
      }


      #endregion Constructores

      /// <summary>
      /// Hidden from the grid and with no logic of its own.
      /// </summary>
      [Browsable(false)]
      public bool _Editando { get; set; }

      #region Funcion Nombre
      [Category("General")]
      [DisplayName("Nombre")]
      [Description("Indica el nombre del diseño")]
      [DefaultValue("")]
      public string _Nombre
      {
        get => _lcNombre;

        set
        {
          // The name is trimmed, then capped: a 60-character name shows a warning and keeps its
          // first 50 characters.
          value = value.Trim();

          if (value.Length > 50)
          {
            MessageBox.Show("La longitud máxima para el nombre del diseño es de 50 carácteres.", "Edición del diseño de " + _cNameProd, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            value = value.Substring(0, 50);
          }

          _lcNombre = value;
        }
      }
      #endregion Nombre

      #region Funcion Color
      [Category("General")]
      [DisplayName("Color de fondo del escritorio")]
      [Description("Indica el color de fondo del escritorio")]
      [Browsable(true)]
      [ReadOnly(false)]
      public Color _ColorFondoEscritorio
      {
        get => _oColorFondoEscritorio;
        set
        {
          // Keeps the string form stored in _ColorFondo matched to the Color shown in the grid.
          _ColorFondo = FUNCTIONS.Color_To_Name(value);
          _oColorFondoEscritorio = value;
        }
      }
      #endregion Color

      #region FUNCION IMAGEN
      /// <summary>
      /// Redeclares the grid attributes on the override while leaving all copy logic to the base
      /// setter.
      /// </summary>
      [RefreshProperties(RefreshProperties.All)]
      [Category("General")]
      [DisplayName("Imagen")]
      [DefaultValue("Imagen por defecto")]
      [Description("Indica la imagen asociada al escritorio.")]
      [Browsable(true)]
      [Editor(typeof(brinoria.objetos.Widgets.ImageEditor), typeof(System.Drawing.Design.UITypeEditor))]
      public override string _Imagen
      {
        get { return base._Imagen; }
        set
        {
          base._Imagen = value;
        }
      }
      #endregion Imagen

      /// <summary>
      /// The color is reset first because its setter writes a color name; _ColorFondo is cleared
      /// afterwards so the stored name ends empty. Clearing _Imagen takes the blank branch of the
      /// setter, removing path and bare name without dialogs.
      /// </summary>
      public void _ResetProperties()
      {
        _ColorFondoEscritorio = SystemColors.Control;
        _ColorFondo = string.Empty;
        _Imagen = string.Empty;
      }
    }
    #endregion Clase Desktop

    #region Import/Export Desktop
    /// <summary>
    /// Plain data holder for a desktop's strings and image names; _Imagenes starts as an empty list
    /// so items can be added directly.
    /// </summary>
    private class ImportExportDesktop
    {
      public string _Nombre;
      public string _DeskProp;
      public string _Desktop;
      public string _Sabor;
      public List<string> _Imagenes = new List<string>();
    }
    #endregion

    #endregion Escritorio

    #endregion Clases

    #region Delegados

    #endregion Delegados

    #region Enumerados

    /// <summary>
    /// Which edge or corner of a control a resize acts on, with Ninguno meaning none.
    /// </summary>
    public enum Tipo_Redimensionado_Control
    {
      Ninguno = 0,
      Top = 1,
      Right = 2,
      Bottom = 3,
      Left = 4,
      TopLeft = 5,
      TopRight = 6,
      BottomLeft = 7,
      BottomRight = 8
    }

    private enum _eMenuDesktop
    {
      Propiedades = 0,
      Accesos = 1,
      Align_Right = 2,
      Align_Left = 3,
      Align_Top = 4,
      Align_Bottom = 5,
      Mover = 6,
      Duplicar = 7
    }

    private enum _eMenuDesktopForm
    {
      PegarControl = 0,
      Propiedades = 1
    }

    private enum eReuseDesktop
    {
      None = 0,
      Reuse = 1,
      ReuseAndRefresh = 2,
      ReuseAndOnShown = 3
    }

    #endregion Enumerados

    #region Eventos

    #endregion Eventos

    #region Variables
    #region Variables de proceso
    #endregion Variables de proceso
    #endregion Variables

    #region Constructores

    #endregion Constructores
  }

  #region Estilos
  /// <summary>
  /// Shared styling for drawing a selected control: corner squares 7 wide, white with a black
  /// border, and a dotted black outline 1 thick. The fields are public, static and writable, so a
  /// change affects every later drawing that reads them.
  /// </summary>
  public static class Estilo_Seleccion_Control
  {
    public static int _AnchoCuadrosEsquinas = 7;
    public static Color _ColorBordeCuadroEsquinas = Color.Black;
    public static Color _ColorFondoCuadrosEsquinas = Color.White;
    public static Color _ColorLineaBordeControl = Color.Black;
    public static int _GrosorLineaBordeControl = 1;
    public static DashStyle _EstiloLineaBordeControl = DashStyle.Dot;
  }
  #endregion Estilos
}
