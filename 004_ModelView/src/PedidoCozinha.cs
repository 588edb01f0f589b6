/*
 * Row whose status is stored as the int IdStatusPed and read back as the nested statusPed enum.
 */
namespace ModelView
{
    public class PedidoCozinha
    {
        public int CodigoCab { get; set; }
        public int CodCliente { get; set; }
        public int CodigoVD { get; set; }
        public int numPed { get; set; }
        public string tipoPed { get; set; }
        public System.DateTime horaPed { get; set; }
        public statusPed StatusPed
        {
            get
            {
                // Read-only view computed on each access; e.g. an IdStatusPed of 3 maps to Pronto.
                return this.IdStatusPed.IntToEnum<statusPed>();
            }
        }

        public int IdStatusPed { get; set; }

        /// <summary>
        /// Values start at 1, so the default IdStatusPed of 0 matches no member.
        /// </summary>
        public enum statusPed
        {
            Fila = 1,
            Preparo = 2,
            Pronto = 3,
            Entrega = 4,
            Entregue = 5,
        }
    }
   
}
