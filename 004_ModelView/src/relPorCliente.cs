/*
 * Report row per client with Vendedor, TotalVenda, QtdNotas, QtdClientes and ComissaoVendedor, all
 * stored values that this class does not compute.
 */
namespace ModelView
{
   public class relPorCliente
    {
        public int CodigoCab { get; set; }
        public int CodCliente { get; set; }
        public string Cliente { get; set; }
        public string FamiliaCliente { get; set; }
        public string Vendedor { get; set; }
        public decimal TotalVenda { get; set; }
        public int QtdNotas { get; set; }
        public int QtdClientes { get; set; }
        public decimal ComissaoVendedor { get; set; }

    }
}
