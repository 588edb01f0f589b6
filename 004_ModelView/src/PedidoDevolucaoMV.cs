/*
 * Row holding one product's bought, available and returned quantities plus QtdTrib and QtdCom;
 * this class enforces no relation between them.
 */
namespace ModelView
{
    public class PedidoDevolucaoMV
    {
        public int CodigovDet { get; set; }
        public int CodigoProduto { get; set; }
        public long CodBarra { get; set; }
        public string Produto { get; set; }
        public decimal ValorUnit { get; set; }
        public decimal QtdComprada { get; set; }
        public decimal QtdDisponivel { get; set; }
        public decimal QtdDevolvida { get; set; }

        public decimal QtdTrib { get; set; }
        public decimal QtdCom { get; set; }
    }
}
