/*
 * A btMante subclass whose constructor sets _NombreManteNet to "estados".
 */
namespace gardenix.gaped.Visual.UserControls {
    using brinoria.botones;


  public class manteestados : btMante    {
      public manteestados()  {   _NombreManteNet = "estados";  }
  }
}
