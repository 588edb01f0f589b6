/*
 * Count of cancellations, held as an int, unlike fmRelatorio's decimal total.
 */
namespace ModelView
{
    public class fmCancelamentos
    {
        public int TotalCancelamentos { get; set; }
    }
}
