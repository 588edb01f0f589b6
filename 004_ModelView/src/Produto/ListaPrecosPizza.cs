/*
 * One row per Sabor with eight size columns, each an Id_ int paired with a decimal price of the
 * same suffix, e.g. Id_MEDIA with MEDIA, plus the ItemJaCadastrado flag.
 */
namespace ModelView.Produto
{
    public class ListaPrecosPizza
    {
        public string SaborBase { get; set; }
        public string Sabor { get; set; }
        public int Id_MINI { get; set; }
        public decimal MINI { get; set; }
        public int Id_BROTINHO { get; set; }
        public decimal BROTINHO { get; set; }
        public int Id_BROTAO { get; set; }
        public decimal BROTAO { get; set; }
        public int Id_PEQUENA { get; set; }
        public decimal PEQUENA { get; set; }
        public int Id_MEDIA { get; set; }
        public decimal MEDIA { get; set; }
        public int Id_GRANDE { get; set; }
        public decimal GRANDE { get; set; }
        public int Id_FAMILIA { get; set; }
        public decimal FAMILIA { get; set; }
        public int Id_EXTRAG { get; set; }
        public decimal EXTRAG { get; set; }
        public bool ItemJaCadastrado { get; set; }
    }
}
