/*
 * Per-test progress callback carrying the current count, its maximum and a text.
 */
namespace brinoria.DiagnosticoAutomatico;

public delegate void OnTestProcessChange(int tnCont, int tnContMax, string tcText);
