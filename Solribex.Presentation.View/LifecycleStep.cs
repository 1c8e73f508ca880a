using System;
using System.Threading;
using System.Threading.Tasks;

namespace Solribex.Presentation.View
{
    /// <summary>
    /// A step of the presentation: it runs with an input and ends with a result or an error.
    /// </summary>
    public interface LifecycleStep<TInput, TOutput>
    {
        Task<TOutput> RunAsync(TInput input, PresentationExecutionContext context, CancellationToken cancellationToken = default);

        Task<bool> Finish(TOutput result);

        Task<bool> FinishWithError(Exception exception);
    }
}
