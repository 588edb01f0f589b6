/*
 * Report row made of four string columns, Col01 through Col04.
 */
namespace ModelView.Relatorios
{
    public class Relatorio04x20
    {
        public string Col01 { get; set; }
        public string Col02 { get; set; }
        public string Col03 { get; set; }
        public string Col04{ get; set; }
    }
}
