/*
 * Checks the presentation step lifecycle. PresentationModelBase.RunAsync gives a task that Finish
 * completes with a result, FinishWithError faults and the cancellation token cancels, each step
 * ending at most once. PresentationExecutionContext.RunAsync pushes a page that is a
 * LifecycleStep, hands itself to the step as its context, and pops the page when the step ends,
 * passing on its result or error.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Presentation.View;
using Solribex.Presentation.View.UseCase;
using Xamarin.Forms;
using Xunit;

namespace Solribex.Tests
{
    public class PresentationTests
    {
        [Fact]
        public async Task FinishEndsTheRunningStepOnlyOnce()
        {
            var modelo = new Modelo();
            var execucao = modelo.RunAsync(1, null);
            Assert.False(execucao.IsCompleted);

            Assert.True(await modelo.Finish("feito"));
            Assert.Equal("feito", await execucao);
            // Finish reports false once the step has ended, so a second result is dropped.
            Assert.False(await modelo.Finish("de novo"));
        }

        [Fact]
        public async Task FinishWithErrorFaultsTheStepAndCancellationCancelsIt()
        {
            var modelo = new Modelo();
            var execucao = modelo.RunAsync(1, null);
            Assert.True(await modelo.FinishWithError(new InvalidOperationException("falhou")));
            await Assert.ThrowsAsync<InvalidOperationException>(() => execucao);

            var cancelamento = new CancellationTokenSource();
            var outra = modelo.RunAsync(2, null, cancelamento.Token);
            cancelamento.Cancel();
            await Assert.ThrowsAnyAsync<OperationCanceledException>(() => outra);
            // Cancelling also ends the step, so a later Finish has nothing to complete.
            Assert.False(await modelo.Finish("tarde"));
        }

        [Fact]
        public async Task ContextPushesThePageReturnsItsResultAndPopsIt()
        {
            // Set before the context is used; the assert below expects the page already pushed
            // when RunAsync returns its task.
            Configuracao.SemContextoDeSincronizacao();
            var navegacao = new NavigationPage(new ContentPage());
            var contexto = new PresentationExecutionContext(navegacao.Navigation);
            var pagina = new Pagina();

            var execucao = contexto.RunAsync(pagina, 7);
            Assert.Same(pagina, navegacao.CurrentPage);
            Assert.Same(contexto, pagina.Modelo.Contexto);

            await pagina.Finish("pronto");
            Assert.NotSame(pagina, navegacao.CurrentPage);
            Assert.Equal("pronto", await execucao);
        }

        [Fact]
        public async Task ContextPopsAFailedPageAndPassesTheError()
        {
            Configuracao.SemContextoDeSincronizacao();
            var navegacao = new NavigationPage(new ContentPage());
            var pagina = new Pagina();

            var execucao = new PresentationExecutionContext(navegacao.Navigation).RunAsync(pagina, 7);
            await pagina.FinishWithError(new InvalidOperationException());
            Assert.NotSame(pagina, navegacao.CurrentPage);

            await Assert.ThrowsAsync<InvalidOperationException>(() => execucao);
        }

        /// <summary>
        /// Surfaces the base's Context so the test can see which context RunAsync handed it.
        /// </summary>
        private class Modelo : PresentationModelBase<int, string>
        {
            public PresentationExecutionContext Contexto => Context;
        }

        /// <summary>
        /// A page that forwards every lifecycle call to its own model, so the context can push it
        /// as a page and await it as a step.
        /// </summary>
        private class Pagina : ContentPage, LifecycleStep<int, string>
        {
            public Modelo Modelo { get; } = new Modelo();

            public Task<string> RunAsync(int input, PresentationExecutionContext context, CancellationToken cancellationToken = default) => Modelo.RunAsync(input, context, cancellationToken);

            public Task<bool> Finish(string result) => Modelo.Finish(result);

            public Task<bool> FinishWithError(Exception exception) => Modelo.FinishWithError(exception);
        }
    }
}
