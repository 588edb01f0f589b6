/*
 * TotalOutrasSaidas as an int, while fmRelatorio keeps its own as decimal.
 */
namespace ModelView
{
    public class fmOutrasSaidas
    {
        public int TotalOutrasSaidas { get; set; }
    }
}
