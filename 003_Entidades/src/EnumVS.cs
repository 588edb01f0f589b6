/*
 * Declares the empty class EnumVS, which has no members.
 */
namespace Entidades
{
    public class EnumVS
    {
    }
}
