/*
 * Carries the outcome of a user validation: a Correcta flag and a MotivoValidacionIncorrecta
 * reason that the predicate methods test one value at a time. The factory methods build passing or
 * failing results.
 */
namespace brinoria.usuario;

internal class ValidacionCentroUsuarios
{
    public ValidacionCentroUsuarios()
    {
    }

    public ValidacionCentroUsuarios(bool correcta, MotivoValidacionIncorrecta motivo) : this()
    {
        Correcta = correcta;
        Motivo = motivo;
    }

    /// <summary>
    /// Motivo is not set here, so it keeps the enum's zero value.
    /// </summary>
    public static ValidacionCentroUsuarios NewCorrecta()
    {
        return new ValidacionCentroUsuarios
        {
            Correcta = true
        };
    }

    public static ValidacionCentroUsuarios NewFallida(MotivoValidacionIncorrecta motivo)
    {
        return new ValidacionCentroUsuarios
        {
            Correcta = false,
            Motivo = motivo
        };
    }

    public bool ElUsuarioNoEstaUnificado()
    {
        return Motivo.Equals(MotivoValidacionIncorrecta.UsuarioNoUnificado);
    }

    public bool ElUsuarioNoExiste()
    {
        return Motivo.Equals(MotivoValidacionIncorrecta.UsuarioInexistente);
    }

    public bool SinAccesoEmpresa()
    {
        return Motivo.Equals(MotivoValidacionIncorrecta.SinAccesoEmpresa);
    }

    public bool SoloExisteUnUsuario()
    {
        return Motivo.Equals(MotivoValidacionIncorrecta.SoloExisteUnUsuario);
    }

    public bool NoHayMasUsuariosUnificados()
    {
        return Motivo.Equals(MotivoValidacionIncorrecta.NoHayMasUsuariosUnificados);
    }

    public bool Correcta { get; set; }
    public MotivoValidacionIncorrecta Motivo { get; set; }
}

internal class ValidacionCorrecta : ValidacionCentroUsuarios
{
    /// <summary>
    /// Builds a passing result whose reason is explicitly Indeterminado.
    /// </summary>
    public ValidacionCorrecta() : base(true, MotivoValidacionIncorrecta.Indeterminado)
    {
    }
}
