/*
 * An on-screen keypad that builds Value one key at a time: each button's click passes its own text
 * to Pressionar, which edits Value under a few rules and then raises ValueChange.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Solribex.Presentation.View.Layout.XamarinForms.Controls
{
    /// <summary>
    /// Keys 0–9, the current culture's decimal separator, '-' and erase (⌫). A key press changes
    /// Value and raises ValueChange; a Value set from code raises nothing.
    /// </summary>
    public class NumericKeyboard : ContentView
    {
        /// <summary>
        /// Read once, at construction, so the key label and the check in Pressionar keep that
        /// culture's separator even if the culture changes later.
        /// </summary>
        private readonly string separador = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

        public NumericKeyboard()
        {
            var teclas = new Grid();
            var rotulos = new[] { "7", "8", "9", "4", "5", "6", "1", "2", "3", "-", "0", separador, "⌫" };
            for (var i = 0; i < rotulos.Length; i++)
            {
                var tecla = new Button { Text = rotulos[i] };
                tecla.Clicked += (botao, e) => Pressionar(((Button)botao).Text);
                // Keys fill three columns, left to right and then down, so the 13 keys take rows 0
                // to 4 and ⌫ sits alone in column 0 of row 4.
                teclas.Children.Add(tecla, i % 3, i / 3);
            }
            Content = teclas;
        }

        public event EventHandler ValueChange;

        public string Value { get; set; } = string.Empty;

        public bool DisableMinus { get; set; }

        private void Pressionar(string tecla)
        {
            if (tecla == "⌫")
            {
                if (Value.Length == 0)
                {
                    return;
                }
                Value = Value.Substring(0, Value.Length - 1);
            }
            else if ((tecla == "-" && (DisableMinus || Value.Length > 0)) || (tecla == separador && Value.Contains(separador)))
            {
                // Here '-' is refused unless Value is empty and DisableMinus is false, and the
                // separator is refused once Value holds one. With separator "," and Value "3,", a
                // second "," returns here and raises no ValueChange.
                return;
            }
            else
            {
                Value += tecla;
            }
            ValueChange?.Invoke(this, EventArgs.Empty);
        }
    }
}
