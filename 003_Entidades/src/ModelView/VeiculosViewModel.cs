/*
 * Adds a RegistroAlterado flag to the Veiculos fields.
 */
namespace Entidades.ModelView
{
    public class VeiculosViewModel:Veiculos
    {
        public bool RegistroAlterado { get; set; }
    }
}
