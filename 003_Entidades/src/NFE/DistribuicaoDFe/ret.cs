/*
 * Groups the three summary kinds a returned item can carry. Each one may be null.
 */
namespace Entidades.NFE.DistribuicaoDFe
{
    public class ret
    {
        public resNFe resNFe { get; set; }
        public resCanc resCanc { get; set; }
        public resCCe resCCe { get; set; }
    }
}
