using brinoria.images.Properties;


namespace brinoria.objetos.UserControls
{
    /// <summary>
    /// Permite mostrar un sello en pantalla.
    /// </summary>
    public class ewSelloAcabada : ewSello
    {
        /// <summary>
        /// This preset is a 200×200 image stamp. The type is set before the image, which keeps the
        /// same order as the other presets.
        /// </summary>
        public ewSelloAcabada()
        {
            this.Size = new System.Drawing.Size(200, 200);
            _TipoSello = ewSello.enumTipoSellos.Imagen;
            _Imagen = Resources.stamp_finished;
        }
    }
}
