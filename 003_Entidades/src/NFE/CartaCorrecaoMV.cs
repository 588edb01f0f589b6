/*
 * Groups the header records, the issuer and recipient people, and CCeNFe entries both as a list
 * and as a single item.
 */
#region

using System.Collections.Generic;


#endregion

namespace Entidades.NFE
{
    public class CartaCorrecaoMV
    {
        public VendasCab Cab { get; set; }
        public VendasCabE CabE { get; set; }
        public Pessoas Emitente { get; set; }
        public Pessoas Destina { get; set; }
        public List<CCeNFe> CCeNfe { get; set; }
        public CCeNFe CCeNfe1 { get; set; }
    }
}
