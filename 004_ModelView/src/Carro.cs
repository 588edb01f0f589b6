/*
 * Plain car record with model, make, door count, price, mileage, year and fuel, stored as given.
 */
namespace ModelView
{
    public class Carro
    {
        public int Codigo { get; set; }
        public string Modelo { get; set; }
        public string Marca { get; set; }
        public int QtdPortas { get; set; }
        public decimal Valor { get; set; }
        public int KM { get; set; }
        public int Ano { get; set; }
        public string Combustivel { get; set; } 
    }
}
