/*
 * Per seller and customer, the number of notes as an int.
 */
namespace ModelView
{
    public class fmClientesNotas
    {
        public string Vendedor { get; set; }
        public string Cliente { get; set; }
        public int Notas { get; set; }
    }
}
