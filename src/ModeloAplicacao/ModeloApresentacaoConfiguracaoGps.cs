/*
 * Page model for the GPS settings: it offers three fixed or given lists and holds the choice made
 * from each. Each selection property raises PropertyChanged only when the value differs, so a
 * binding that writes back the same choice triggers nothing. BtnConfirmar reuses the base Voltar
 * command.
 */
using System.Collections.Generic;
using Solribex.Maquina.Mensagens.ModuloControlador.DispositivosControlando.Dados;
using Solribex.Presentation.View;

namespace Solribex.Maquina.Controladores.ModeloAplicacao.Veiculo
{
    /// <summary>
    /// The GPS antenna's source, serial port and baud rate; the three choices start empty.
    /// </summary>
    public class ModeloApresentacaoConfiguracaoGps : ModeloApresentacaoConfiguracao<IdentidadeDispositivoControlando>
    {
        private string tipoAntenaSelecionado;
        private string parametroNomeDaPortaSerial;
        /// <summary>
        /// Nullable, so that no baud rate is chosen until the user picks one.
        /// </summary>
        private int? baundrateSelecionado;

        public ModeloApresentacaoConfiguracaoGps(IList<string> portasSeriaisDetectadas)
        {
            PortasSeriaisDetectadas = portasSeriaisDetectadas;
        }

        /// <summary>
        /// Backed by arrays, so these lists have a fixed size and Add or Remove throws
        /// NotSupportedException.
        /// </summary>
        public IList<string> ListaTipoSimulacao { get; } = new[] { "Real", "Simulada" };

        /// <summary>
        /// Kept as the caller passed it and never refreshed here.
        /// </summary>
        public IList<string> PortasSeriaisDetectadas { get; }

        public IList<int> ListaBaundratePadrao { get; } = new[] { 4800, 9600, 19200, 38400, 57600, 115200 };

        public string TipoAntenaSelecionado
        {
            get => tipoAntenaSelecionado;
            set
            {
                if (tipoAntenaSelecionado == value)
                {
                    return;
                }
                tipoAntenaSelecionado = value;
                OnPropertyChanged();
            }
        }

        public string ParametroNomeDaPortaSerial
        {
            get => parametroNomeDaPortaSerial;
            set
            {
                if (parametroNomeDaPortaSerial == value)
                {
                    return;
                }
                parametroNomeDaPortaSerial = value;
                OnPropertyChanged();
            }
        }

        public int? BaundrateSelecionado
        {
            get => baundrateSelecionado;
            set
            {
                // Lifted comparison: null equals null, so clearing an empty choice raises nothing.
                if (baundrateSelecionado == value)
                {
                    return;
                }
                baundrateSelecionado = value;
                OnPropertyChanged();
            }
        }

        public SynchronizedCommand BtnConfirmar => Voltar;
    }
}
