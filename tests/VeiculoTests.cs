/*
 * Types speeds, row spacing and realignment distance on the vehicle page after touching each group
 * and field. It checks that each value is stored in its unit and that editing one field leaves the
 * others unchanged.
 */
using Solribex.Maquina.Controladores.Apresentacao.XamarinForms.Veiculo;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Xunit;

namespace Solribex.Tests
{
    public class VeiculoTests
    {
        [Fact]
        public void TypedSpeedsRealignmentAndRowSpacingAreShownAndStored()
        {
            var host = Configuracao.IniciarApp();
            var parametros = ((ApresentacaoConfiguracaoVeiculoGuia)host.PaginaAtual).ModeloApresentacao.ModeloAplicacaoControladorVeiculo.ParametrosEditavel;

            // Before any field is touched, typing changes no stored speed, so the maximum stays
            // zero.
            host.Fazer("teclar 9");
            Assert.Equal(KilometrePerHour.Zero, parametros.VelocidadeMaxima);

            host.Tocar("Velocidade máxima");
            Assert.Contains("] Velocidade máxima (km/h) 12", host.Fazer("teclar 12"));
            Assert.Equal(12, parametros.VelocidadeMaxima.Value);

            host.Tocar("Velocidade mínima");
            host.Fazer("teclar 4");
            Assert.Equal(4, parametros.VelocidadeMinima.Value);
            Assert.Equal(12, parametros.VelocidadeMaxima.Value);

            host.Tocar("Linhas");
            host.Tocar("Distância entre linhas");
            Assert.Contains("] Distância entre linhas (m) 0" + Configuracao.Separador + "75", host.Fazer("teclar 0" + Configuracao.Separador + "75"));
            // Compared to six decimal places, since 0.75 held as a double need not equal the value
            // of the typed text exactly.
            Assert.Equal(0.75, parametros.DistanciaEntreLinhas.Value, 6);

            host.Tocar("Realinhamento");
            host.Tocar("Distância de realinhamento");
            host.Fazer("teclar 15");
            Assert.Equal(15, parametros.DistanciaDeRealinhamento.Value);

            // Erasing 15 and typing a lone separator stores zero centimetres without changing the
            // row spacing.
            host.Fazer("teclar ⌫⌫" + Configuracao.Separador);
            Assert.Equal(Centimetre.Zero, parametros.DistanciaDeRealinhamento);
            Assert.Equal(0.75, parametros.DistanciaEntreLinhas.Value, 6);
        }
    }
}
