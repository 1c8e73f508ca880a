/*
 * Holds the guidance vehicle's editable parameters in one object that every configuration page
 * model receives through the application model, so edits made on one page are seen by the others.
 * Each parameter is a field behind a property whose setter goes through Definir. Definir stores
 * the value and raises PropertyChanged with that property's name, but only when the value differs.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;

namespace Solribex.Maquina.Controladores.ModeloAplicacao.Veiculo
{
    public class ModeloAplicacaoControladorVeiculoGuia
    {
        /// <summary>
        /// Get-only: the instance is made once with the model and never replaced, so subscribers to
        /// its PropertyChanged stay attached.
        /// </summary>
        public ParametrosControladorVeiculoGuia ParametrosEditavel { get; } = new ParametrosControladorVeiculoGuia();
    }

    /// <summary>
    /// The guidance vehicle's parameters that the configuration pages edit, each zero at first.
    /// </summary>
    public class ParametrosControladorVeiculoGuia : INotifyPropertyChanged
    {
        private KilometrePerHour velocidadeMaxima = KilometrePerHour.Zero;
        private KilometrePerHour velocidadeMinima = KilometrePerHour.Zero;
        private Metre distanciaEntreLinhas = Metre.Zero;
        private Metre larguraDeImplemento = Metre.Zero;
        private Metre deslocamentoDeImplementoX = Metre.Zero;
        private Metre deslocamentoDeImplementoY = Metre.Zero;
        private Centimetre distanciaDeRealinhamento = Centimetre.Zero;
        private Centimetre distanciaEntrePontosBarraDeLuz = Centimetre.Zero;

        public event PropertyChangedEventHandler PropertyChanged;

        public KilometrePerHour VelocidadeMaxima { get => velocidadeMaxima; set => Definir(ref velocidadeMaxima, value); }

        public KilometrePerHour VelocidadeMinima { get => velocidadeMinima; set => Definir(ref velocidadeMinima, value); }

        public Metre DistanciaEntreLinhas { get => distanciaEntreLinhas; set => Definir(ref distanciaEntreLinhas, value); }

        public Metre LarguraDeImplemento { get => larguraDeImplemento; set => Definir(ref larguraDeImplemento, value); }

        public Metre DeslocamentoDeImplementoX { get => deslocamentoDeImplementoX; set => Definir(ref deslocamentoDeImplementoX, value); }

        public Metre DeslocamentoDeImplementoY { get => deslocamentoDeImplementoY; set => Definir(ref deslocamentoDeImplementoY, value); }

        public Centimetre DistanciaDeRealinhamento { get => distanciaDeRealinhamento; set => Definir(ref distanciaDeRealinhamento, value); }

        public Centimetre DistanciaEntrePontosBarraDeLuz { get => distanciaEntrePontosBarraDeLuz; set => Definir(ref distanciaEntrePontosBarraDeLuz, value); }

        /// <summary>
        /// This is object.Equals, so the unit types are compared by their own Equals. Setting
        /// VelocidadeMaxima to a value equal to the current one stores nothing and raises nothing.
        /// </summary>
        private void Definir<T>(ref T campo, T valor, [CallerMemberName] string propriedade = null)
        {
            if (Equals(campo, valor))
            {
                return;
            }
            campo = valor;
            // CallerMemberName fills propriedade with the calling property's name, for example
            // "LarguraDeImplemento".
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propriedade));
        }
    }
}
