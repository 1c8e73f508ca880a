/*
 * Checks that a JustOneAtATime SynchronizedCommand refuses to run while its first execution's task
 * is pending, raising CanExecuteChanged once on start and once on completion, and runs again
 * afterwards.
 */
using System.Threading.Tasks;
using Solribex.Presentation.View;
using Xunit;

namespace Solribex.Tests
{
    public class SynchronizedCommandTests
    {
        [Fact]
        public void JustOneAtATimeRefusesWhileAnExecutionRuns()
        {
            Configuracao.SemContextoDeSincronizacao();
            var execucoes = 0;
            var fim = new TaskCompletionSource<bool>();
            var comando = new SynchronizedCommand(_ => { execucoes++; return fim.Task; }, SynchronizationBehavior.JustOneAtATime);
            var mudancas = 0;
            comando.CanExecuteChanged += (sender, e) => mudancas++;

            comando.Execute(null);
            Assert.False(comando.CanExecute(null));
            // Ignored while the first task is pending, so the counter stays at 1.
            comando.Execute(null);
            Assert.Equal(1, execucoes);

            fim.SetResult(true);
            Assert.True(comando.CanExecute(null));
            Assert.Equal(2, mudancas);
            comando.Execute(null);
            Assert.Equal(2, execucoes);
        }
    }
}
