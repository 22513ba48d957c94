using Tests.Brinoria;
using Xunit;

namespace Tests.GardenixIdatos
{
    /// <summary>
    /// A guide's additional information (frmDatosAdicionales) as the guide screen opens it for a
    /// column (MapeoGuia), under Xvfb.
    /// </summary>
    [Collection("Sesion108")]
    public class IdatosInformacionAdicionalTests : System.IDisposable
    {
        private readonly string _cDbComunes = brinoria.db.DB.DbComunes;
        private readonly object _oAny = brinoria.@global.EW_GLOBAL._GetVariable("wc_any");

        public IdatosInformacionAdicionalTests()
        {
            brinoria.db.DB.DbComunes = "COMU0001";
            brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            // The number separators the program reads from the system on start; the numeric boxes take them.
            brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
        }

        public void Dispose()
        {
            brinoria.db.DB.DbComunes = _cDbComunes;
            brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wc_any", _oAny);
        }

        // A guide shown, not edited (MostrandoRegistro), opens the page read-only.
        [Fact]
        public void DeUnaGuiaMostrada_LaInformacionAdicionalEsDeSoloLectura()
        {
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                var loGuia = new gardenix.idatos.Negocio.Mantes.plinter_c { _Lineas = new System.ComponentModel.BindingList<gardenix.idatos.Negocio.Interficies.ILineaPlinterD>() };
                loGuia._Lineas.Add(new gardenix.idatos.Negocio.Clases.plinter_d { _IdCampo = 70, _Columna = "A" });
                loGuia._Estado = brinoria.ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro;
                using (var loForm = new gardenix.idatos.Visual.Forms.frmDatosAdicionales(0, 70, "A", "G1", "", loGuia))
                    return loForm._ReadOnly;
            });

            Assert.Empty(loResultado.Errores);
            Assert.Equal(true, loResultado.Estado);
        }
    }
}
