using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace Solribex.Presentation.View.UseCase
{
    /// <summary>
    /// A model that is run as a step: RunAsync ends when Finish or FinishWithError ends it, or
    /// when its token is cancelled.
    /// </summary>
    public abstract class PresentationModelBase<TInput, TOutput> : LifecycleStep<TInput, TOutput>, INotifyPropertyChanged
    {
        private TaskCompletionSource<TOutput> execucao;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The context that the running step was given; the model's commands run further steps
        /// through it.
        /// </summary>
        protected PresentationExecutionContext Context { get; private set; }

        public virtual Task<TOutput> RunAsync(TInput input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
        {
            Context = context;
            var atual = execucao = new TaskCompletionSource<TOutput>();
            cancellationToken.Register(() => atual.TrySetCanceled(cancellationToken));
            return atual.Task;
        }

        public Task<bool> Finish(TOutput result) => Task.FromResult(Encerrar()?.TrySetResult(result) == true);

        public Task<bool> FinishWithError(Exception exception) => Task.FromResult(Encerrar()?.TrySetException(exception) == true);

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Takes the running step out before it is ended, so what runs on its end may run the model
        /// again.
        /// </summary>
        private TaskCompletionSource<TOutput> Encerrar()
        {
            var atual = execucao;
            execucao = null;
            return atual;
        }
    }
}
