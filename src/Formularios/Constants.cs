/*
 * Declares its own Function delegate, a type separate from the same-named one elsewhere.
 */
namespace SELRAZO.Formularios
{
    delegate void Function();
}
