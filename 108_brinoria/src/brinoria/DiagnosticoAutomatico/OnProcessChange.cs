/*
 * Progress callback carrying the current count and a text to show.
 */
namespace brinoria.DiagnosticoAutomatico;

public delegate void OnProcessChange(int tnCont, string tcText);
