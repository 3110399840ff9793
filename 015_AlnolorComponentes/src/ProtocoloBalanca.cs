/*
 * Scale protocol choice; P03, value zero, is its only member.
 */
namespace Alnolor.Componentes
{
    public enum ProtocoloBalanca
    {
        P03=0
    }
}
