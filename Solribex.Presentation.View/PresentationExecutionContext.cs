using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Solribex.Presentation.View
{
    /// <summary>
    /// Runs steps that are pages on the app's navigation.
    /// </summary>
    public class PresentationExecutionContext
    {
        private readonly INavigation navigation;

        public PresentationExecutionContext(INavigation navigation)
        {
            this.navigation = navigation;
        }

        /// <summary>
        /// Pushes the page, runs it, and pops it once it has ended, also when it failed.
        /// </summary>
        public async Task<TOutput> RunAsync<TInput, TOutput>(LifecycleStep<TInput, TOutput> step, TInput input, CancellationToken cancellationToken = default)
        {
            await navigation.PushAsync((Page)step);
            try
            {
                return await step.RunAsync(input, this, cancellationToken);
            }
            finally
            {
                await navigation.PopAsync();
            }
        }
    }
}
