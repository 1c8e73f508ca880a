/*
 * An ICommand that refuses to start while an earlier execution's task is still pending, and raises
 * CanExecuteChanged when such a run starts and when it ends.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Solribex.Presentation.View
{
    public enum SynchronizationBehavior
    {
        /// <summary>
        /// While one execution runs, the command cannot execute again.
        /// </summary>
        JustOneAtATime,
    }

    public class SynchronizedCommand : ICommand
    {
        private readonly Func<object, Task> acao;
        private Task emExecucao;

        /// <summary>
        /// A synchronous action finishes before Execute checks the task, so this command never
        /// reports itself busy.
        /// </summary>
        public SynchronizedCommand(Action acao)
            : this(_ => { acao(); return Task.CompletedTask; }, SynchronizationBehavior.JustOneAtATime)
        {
        }

        public SynchronizedCommand(Func<object, Task> acao, SynchronizationBehavior comportamento)
        {
            this.acao = acao;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => emExecucao == null;

        public async void Execute(object parameter)
        {
            if (!CanExecute(parameter))
            {
                return;
            }
            var tarefa = acao(parameter);
            // A task that has already finished is still awaited so that a fault surfaces, but it
            // skips the busy state and raises no event.
            if (tarefa.IsCompleted)
            {
                await tarefa;
                return;
            }
            emExecucao = tarefa;
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
            try
            {
                await tarefa;
            }
            finally
            {
                // This runs in finally, so a faulting run still leaves the command usable again.
                emExecucao = null;
                CanExecuteChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
