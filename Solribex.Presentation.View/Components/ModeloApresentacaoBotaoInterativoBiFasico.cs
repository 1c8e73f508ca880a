using System.Windows.Input;

namespace Solribex.Presentation.View.Components
{
    /// <summary>
    /// A button's model: the text it shows and the command a touch executes.
    /// </summary>
    public record ModeloApresentacaoBotaoInterativoBiFasico(ICommand ComandoFuncionalidade, string MotivoDesabilitado);
}
