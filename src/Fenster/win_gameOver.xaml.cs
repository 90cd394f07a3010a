/*
 * Shows the result of a finished game on top of the game window, which it disables so the board
 * takes no more clicks. It offers three ways on: quit, replay at the same difficulty, or return to
 * the start menu. Each of these closes the game window as well as itself.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TicTacToe.Fenster
{
    public partial class win_gameOver : Window
    {
        /// <summary>
        /// Kept so every exit path can close the finished game.
        /// </summary>
        win_game Gamewindow;
        int Hardness;

        public win_gameOver(int hardness, win_game gamewindow, string text)
        {
            InitializeComponent();
            Hardness = hardness;
            Gamewindow = gamewindow;

            //Gamewindow deaktivieren
            Gamewindow.IsEnabled = false;
            //Text des Fensters ändern, je nachdem ob man gewann, verlor usw (wird in Variable Text übgeben)
            lbl_Text.Content = text;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            //Beende
            this.Close();
            Gamewindow.Close();
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            //neues Spiel gleiche Schw.
            win_game win = new win_game(Hardness);
            win.Show();
            // The new window is shown before both old ones close, so one window stays open the
            // whole time.
            Gamewindow.Close();
            this.Close();
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            //Zum Hauptmenü
            win_start start = new win_start();
            start.Show();
            Gamewindow.Close();
            this.Close();
        }

        private void Label_MouseDown(object sender, MouseButtonEventArgs e)
        {
            //Credits
            win_about win = new win_about();
            // Opened alongside, without closing anything.
            win.Show();
        }
    }
}
