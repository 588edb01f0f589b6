namespace Entidades.View
{
    /// <summary>
    /// Separate subclass of Pessoas for views, so mapping errors point to the view and not the
    /// entity.
    /// </summary>
    public class vPessoas: Pessoas
    {
        // usar na(is) views q eu npos cair sm nenhum campo mapeado na entidade Pessoas
        // desta forma quando der erro saberemos de onde veio
    }
}
