namespace CallaBex.Onboarding.Interfaces
{
    public enum Presentacion
    {
        PrimeraVez,
        Si,
        No,
        PosponerPresentacionAyuda
    }

    public enum eConfiguracionAyuda
    {
        Usuario,
        /// <summary>
        /// Named values with no explicit numbers, so inserting a member shifts every later one;
        /// PrimeraVez is 0 and is the default.
        /// </summary>
        Pantalla
    }
    public enum eRememberAccion
    {
        /// <summary>
        /// Explicit numbers fix each value; keep them stable if the value is stored or exchanged,
        /// and Indeterminado stays 0 as the default.
        /// </summary>
        Indeterminado   = 0,
        EnviarPorMail   = 1,    // Recordarme por mail     
        RecordarUnaHora =2 ,    // Recordarme pasada una hora
        RecordarDosHoras =3,    // Recordarme dentro de dos horas
        RecordarMañana =4,      // Recordarme mañana
        ConfigManual =5,        // Ir directamente a la configuracion manual de recordatorio
        MarcarLeida =6          // Marcar la noticia como leída
    }

    public enum eRememberPantalla
    {
        Indeterminado=0,
        UserNoticia = 1,
        Popup =2,
        Walkthroughs =3

    }

}
