/*
 * Declares an internal class with no state; its only member is an empty constructor.
 */
namespace MIT_MAN_WEB.Componentes
{
    class EnconderParameters
    {
        public EnconderParameters( )
        {
        }
    }
}
