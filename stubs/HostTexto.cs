// Text host on the stand-in platform: where a device would draw the App's pages and hand them
// the touches, this prints the page on top of the navigation stack and takes commands, one a line.
using System;
using System.Collections.Generic;
using System.Linq;
using Solribex.Maquina.Controladores.Apresentacao.XamarinForms;
using Solribex.Presentation.View.Layout.XamarinForms.Controls;
using Xamarin.Forms;

namespace PlataformaTexto
{
    public class HostTexto
    {
        private readonly List<VisualElement> numerados = new List<VisualElement>();
        private NumericKeyboard teclado;

        public HostTexto(Application app)
        {
            App = app;
        }

        public Application App { get; }

        public Page PaginaAtual => ((NavigationPage)App.MainPage).CurrentPage;

        public static void Main()
        {
            Plataforma.Iniciar();
            var host = new HostTexto(new App());
            Console.WriteLine(host.Tela());
            string linha;
            while ((linha = Console.ReadLine()) != null && linha.Trim() != "sair")
            {
                var resposta = host.Executar(linha);
                Console.WriteLine(resposta ?? host.Tela());
            }
        }

        /// <summary>
        /// The page on top, read off the live element tree in layout order; what a finger can touch
        /// and each picker are numbered from 1.
        /// </summary>
        public string Tela()
        {
            numerados.Clear();
            teclado = null;
            var linhas = new List<string>();
            if (!string.IsNullOrEmpty(PaginaAtual.Title))
            {
                linhas.Add("== " + PaginaAtual.Title + " ==");
            }
            Descrever(PaginaAtual, linhas);
            return string.Join(Environment.NewLine, linhas);
        }

        /// <summary>
        /// Runs one command of the last screen; returns what went wrong, or null.
        /// </summary>
        public string Executar(string linha)
        {
            var partes = linha.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            var comando = partes.FirstOrDefault();
            var elemento = partes.Length > 1 && int.TryParse(partes[1], out var n) && n >= 1 && n <= numerados.Count ? numerados[n - 1] : null;
            switch (comando)
            {
                case "tocar" when elemento is Button botao:
                    ((IButtonController)botao).SendClicked();
                    return null;
                case "tocar" when elemento is View vista && !(elemento is Picker):
                    foreach (var toque in vista.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
                    {
                        toque.SendTapped(vista);
                    }
                    return null;
                case "escolher" when elemento is Picker lista && partes.Length == 3 && lista.Items.Contains(partes[2]):
                    lista.SelectedIndex = lista.Items.IndexOf(partes[2]);
                    return null;
                case "teclar" when teclado != null && partes.Length > 1:
                    foreach (var tecla in string.Concat(partes.Skip(1)))
                    {
                        var botao = Filhos(teclado).OfType<Grid>().Single().Children.OfType<Button>().FirstOrDefault(b => b.Text == tecla.ToString());
                        if (botao == null)
                        {
                            return $"não há a tecla {tecla}";
                        }
                        ((IButtonController)botao).SendClicked();
                    }
                    return null;
                default:
                    return $"não há como: {linha.Trim()}";
            }
        }

        private void Descrever(Element elemento, List<string> linhas)
        {
            switch (elemento)
            {
                case VisualElement invisivel when !invisivel.IsVisible:
                    return;
                case NumericKeyboard numerico:
                    teclado = numerico;
                    linhas.Add($"teclado: «{numerico.Value}»");
                    return;
                case Picker lista:
                    numerados.Add(lista);
                    var itens = lista.Items.Select((item, i) => i == lista.SelectedIndex ? $"*{item}*" : item);
                    linhas.Add($"[{numerados.Count}] <{string.Join(" | ", itens)}>");
                    return;
                case Button botao:
                    numerados.Add(botao);
                    linhas.Add($"[{numerados.Count}] {botao.Text}");
                    return;
                case View vista when vista.GestureRecognizers.OfType<TapGestureRecognizer>().Any():
                    numerados.Add(vista);
                    var textos = new List<string>();
                    foreach (var filho in Filhos(vista))
                    {
                        Descrever(filho, textos);
                    }
                    linhas.Add($"[{numerados.Count}] {string.Join(" ", textos)}");
                    return;
                case ImageSolribex imagem:
                    linhas.Add("imagem: " + imagem.Source.Split("Imagens.")[1]);
                    return;
                case Label rotulo:
                    var texto = rotulo.FormattedText != null ? string.Concat(rotulo.FormattedText.Spans.Select(s => s.Text)) : rotulo.Text;
                    if (!string.IsNullOrEmpty(texto))
                    {
                        linhas.Add(texto);
                    }
                    return;
            }
            foreach (var filho in Filhos(elemento))
            {
                Descrever(filho, linhas);
            }
        }

        private static IEnumerable<Element> Filhos(Element elemento)
        {
            var filhos = ((IElementController)elemento).LogicalChildren;
            return elemento is Grid ? filhos.OrderBy(f => Grid.GetRow(f)).ThenBy(f => Grid.GetColumn(f)) : filhos;
        }
    }
}
