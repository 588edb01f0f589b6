/*
 * Declares no members, so an instance carries no data.
 */
namespace Entidades.NFE
{
    public class itemDetNfe
    {
    }
}
