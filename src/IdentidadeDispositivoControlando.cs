namespace Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Dados
{
    /// <summary>
    /// The identity of the controlled device: the input of every configuration step.
    /// </summary>
    public class IdentidadeDispositivoControlando
    {
    }
}
