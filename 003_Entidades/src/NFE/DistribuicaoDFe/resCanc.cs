/*
 * Adds nothing to resConsDest. Its separate type lets ret tell cancellation entries apart.
 */
namespace Entidades.NFE.DistribuicaoDFe
{
    public class resCanc : resConsDest
    {
    }
}
