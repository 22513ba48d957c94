namespace brinoria.cliente {
}
