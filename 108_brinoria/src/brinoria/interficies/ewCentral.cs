namespace brinoria.interficies
{
    /// <summary>
    /// Carries cash notification arguments to listeners.
    /// </summary>
    public delegate void UserNotifyerEvent(object sender, EwCashNotifyEventArgs e);
    /// <summary>
    /// Delegado de los eventos de la cuenta liberada
    /// </summary>
    public delegate void _CuentaLiberadaDelegado();
}
