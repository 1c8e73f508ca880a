using System;

namespace Solribex.Presentation.View.UseCase
{
    /// <summary>
    /// A page that presents a model of type TModel as a step.
    /// </summary>
    public interface PresenterBase<TModel, TInput, TOutput> : LifecycleStep<TInput, TOutput>, PresenterHandle, IDisposable
    {
    }
}
