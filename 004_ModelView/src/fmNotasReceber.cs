/*
 * Receivables summary: amount and note count still to receive, and already received.
 */
namespace ModelView
{
    public class fmNotasReceber
    {
        public decimal ValorReceber { get; set; }
        public int QtdNotasReceber { get; set; }
        public decimal ValorRecebido { get; set; }
        public int QtdNotasRecebidas { get; set; }
    }
}
