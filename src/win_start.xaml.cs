/*
 * Start menu that picks the difficulty, opens the game window and then closes itself; a label
 * opens the credits.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TicTacToe
{
    public partial class win_start : Window
    {
        public win_start()
        {
            InitializeComponent();
        }

        private void btn_start_Click(object sender, RoutedEventArgs e)
        {
            //Erstelle ein Spiel-Fenster, mit der jeweiligen Schwierigkeit
            Fenster.win_game win;
            // IsChecked is a nullable bool, so an unset state counts as unchecked and leads to
            // difficulty 2.
            if (rbt_simple.IsChecked == true)
            {
                win = new Fenster.win_game(1);
            }
            else
            {
                win = new Fenster.win_game(2);
            }
            // Shown before Close so the application always has a window open.
            win.Show();
            this.Close();
        }

        private void Label_MouseDown(object sender, MouseButtonEventArgs e)
        {
            //öffnet das Credits-Fenster
            Fenster.win_about about = new Fenster.win_about();
            about.Show();
        }
    }
}
