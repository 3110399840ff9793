/*
 * Declares a parameterless delegate type whose methods return a bool.
 */
namespace MIT_MAN
{
  public delegate bool MetodoValidaRegistro();
}
