/*
 * Declares Function, a parameterless void delegate visible only within this assembly.
 */
namespace SELRAZO.DigitalPersona
{
    delegate void Function();
}
