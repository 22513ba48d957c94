/*
 * Annual SII model that passes true for the annual flag to its base.
 */
namespace CallaBex.S50.Modelos
{
	public class ModeloFiscalSIIAnual : ModeloFiscalSII
	{
	    #region Constructores
		/// <summary>
		/// Copies the send flags here because the base's bool constructor does not.
		/// </summary>
		public ModeloFiscalSIIAnual() : base(true) 
		{
            _EnviarDatos = _EnviarDatos = brinoria.global.EW_GLOBAL._Empresa._SIIEnvio;
            _EnviarDatosTerritorio2 = _EnviarDatosTerritorio2 = brinoria.global.EW_GLOBAL._Empresa._SIIEnvioTerritorio2;
        }
		#endregion
	}
}
