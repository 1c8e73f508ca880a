/*
 * Page model for the section list: when run, it turns its input into one ItemListaSecao per
 * section and then hands over to the base RunAsync. Each item raises PropertyChanged on its own,
 * so a page can recolour or resize one section without rebuilding the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Presentation.View;
using Xamarin.Forms;

namespace Solribex.Maquina.Controladores.ModeloAplicacao.Veiculo
{
    /// <summary>
    /// The list of sections: its input is the number of sections and the width of each.
    /// </summary>
    public class ModeloApresentacaoConfiguracaoSecaoListaSecao : ModeloApresentacaoConfiguracao<Tuple<int, float>>
    {
        private List<ItemListaSecao> listaDeDistancia;
        private int quantidadeSecoes;

        public List<ItemListaSecao> ListaDeDistancia
        {
            get => listaDeDistancia;
            private set
            {
                // No equality check here: every run assigns a new list, and each one must raise
                // PropertyChanged.
                listaDeDistancia = value;
                OnPropertyChanged();
            }
        }

        public int QuantidadeSecoes
        {
            get => quantidadeSecoes;
            private set
            {
                if (quantidadeSecoes == value)
                {
                    return;
                }
                quantidadeSecoes = value;
                OnPropertyChanged();
            }
        }

        public override Task<Void> RunAsync(Tuple<int, float> input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
        {
            QuantidadeSecoes = input.Item1;
            // For input (3, 1.5f) this gives "Seção 1" to "Seção 3", with indices 0 to 2, each new
            // Metre(1.5f). A count of 0 gives an empty list, and a negative count makes
            // Enumerable.Range throw.
            ListaDeDistancia = Enumerable.Range(0, input.Item1)
                .Select(indice => new ItemListaSecao($"Seção {indice + 1}", indice, new Metre(input.Item2)))
                .ToList();
            // The list is filled before the base call, so it is in place for anything that call
            // starts.
            return base.RunAsync(input, context, cancellationToken);
        }
    }

    /// <summary>
    /// One section of the list: its name, its position in the list, its outline and its width.
    /// </summary>
    public class ItemListaSecao : INotifyPropertyChanged
    {
        /// <summary>
        /// Each section starts white.
        /// </summary>
        private Color cor = Color.White;
        private Metre largura;

        public ItemListaSecao(string nome, int indiceSecao, Metre largura)
        {
            Nome = nome;
            IndiceSecao = indiceSecao;
            this.largura = largura;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Nome { get; }

        public int IndiceSecao { get; }

        public Color Cor
        {
            get => cor;
            // These setters raise PropertyChanged even when the value is unchanged.
            set
            {
                cor = value;
                OnPropertyChanged();
            }
        }

        public Metre Largura
        {
            get => largura;
            set
            {
                largura = value;
                OnPropertyChanged();
            }
        }

        private void OnPropertyChanged([CallerMemberName] string propriedade = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propriedade));
        }
    }
}
