/*
 * Configuration presentation model whose Confirmar returns the inherited Voltar command itself, so
 * confirming runs whatever Voltar runs.
 */
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Dados;
using Solribex.Presentation.View;

namespace Solribex.Maquina.Controladores.ModeloAplicacao.Veiculo
{
    public class ModeloApresentacaoDeslocamentoAntena : ModeloApresentacaoConfiguracao<IdentidadeDispositivoControlando>
    {
        public SynchronizedCommand Confirmar => Voltar;
    }
}
