/*
 * Packaging name with a decimal quantity and a unit of measure.
 */
namespace ModelView
{
    public class EmbalagemMV
    {
        public string Embalagem { get; set; }
        public decimal Qtd { get; set; }
        public string UnMed { get; set; }
    }
}
