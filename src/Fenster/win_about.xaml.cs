/*
 * Credits window: its button closes only this window, leaving whichever window showed it open, and
 * clicking the text block passes a web address to Process.Start.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TicTacToe.Fenster
{
    public partial class win_about : Window
    {
        public win_about()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            //schließt das Cedits-Fenster
            this.Close();
        }

        private void TextBlock_MouseDown(object sender, MouseButtonEventArgs e)
        {
            //Öffnet einen Link zu vb paradise
            System.Diagnostics.Process.Start("www.vb-paradise.de");
        }
    }
}
