// Written from its callers: the module's files name 108's namespaces as the other version did,
// `ew.*` for `brinoria.*` and `Diccionarios.*` for `brinoria.@global.Diccionarios.*`.
global using ew = global::brinoria;
global using Diccionarios = global::brinoria.@global.Diccionarios;
