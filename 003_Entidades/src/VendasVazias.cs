namespace Entidades
{
    /// <summary>
    /// NF-e data of a sale header; nothing reads its members yet.
    /// </summary>
    public class VendasCabE
    {
    }

    /// <summary>
    /// Notes of a sale header; nothing reads its members yet.
    /// </summary>
    public class VendasCab_OBS
    {
    }

    /// <summary>
    /// Card transactions of a sale; nothing reads its members yet.
    /// </summary>
    public class VendasCartao
    {
    }

    /// <summary>
    /// Vehicle; only the base of VeiculosViewModel.
    /// </summary>
    public class Veiculos
    {
    }
}
