using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace TicTacToe.Fenster
{
    public partial class win_game : Window
    {
        //Startsetup von Variablen
        BitmapImage kreis = new BitmapImage(new Uri("/Andere/Kreis.png", UriKind.Relative));
        BitmapImage kreuz = new BitmapImage(new Uri("/Andere/Kreuz.png", UriKind.Relative));
        System.Windows.Threading.DispatcherTimer dt = new System.Windows.Threading.DispatcherTimer();

        /// <summary>
        /// Board cells: 0 empty, -1 the player's cross, 1 the computer's circle. Index order is
        /// [row, column].
        /// </summary>
        int[,] feld = new int[3, 3];
        int Hardness;
        /// <summary>
        /// Seconds left for the current move; 5 matches the progress bar's Maximum.
        /// </summary>
        int timerRest = 0;
        public win_game(int hardness)
        {
            InitializeComponent();
            newGame();
            Hardness = hardness;

            //Timer: immer, wenn man an der Reihe ist, ist die Timer-Variable = 5
            //jede Sekunde wird die Variable und die prograssbar aktuallisiert.
            //bei 0 wird das Spiel verlohren
            dt.Interval = TimeSpan.FromSeconds(1);
            timerRest = 5;
            prb_state.Value = 5;
            dt.Tick += dt_Tick;
            //wird das Fenster anders als über "Beenden" geschlossen (z.B. Titelleiste), hält der Timer trotzdem an
            Closed += (s, e) => dt.Stop();
            dt.Start();
        }

        /// <summary>
        /// Runs every second; after five ticks with no player move timerRest reaches 0,
        /// gameFinish(-2) shows the time-out and the timer stops.
        /// </summary>
        private void dt_Tick(object sender, EventArgs e)
        {
            timerRest--;
            prb_state.Value = timerRest;
            if (timerRest == 0)
            {
                gameFinish(-2);
                dt.Stop();
            }
        }

        public void newGame()
        {
            //alle Variablen in feld auf 0 setzen
            for (int i = 0; i < feld.GetLength(0); i++)
            {
                for (int j = 0; j < feld.GetLength(1); j++)
                {
                    feld[i, j] = 0;

                }
            }
        }

        private void lbl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            //Weiter gibt die jeweiligen Koordinaten an die Methoden selectFeld weiter.
            //ein Label repräsentiert ein Feld
            Label lbl = (Label)sender;
            // The tag is the cell as two digits: "12" parses to 12, giving row 12 / 10 = 1, column
            // 12 % 10 = 2, and image id 12.
            selectFeld(Int32.Parse(lbl.Tag.ToString()) / 10, Int32.Parse(lbl.Tag.ToString()) % 10, Int32.Parse(lbl.Tag.ToString()));
        }

        public void selectFeld(int reihe, int spalte, int id)
        {
            //nur, wenn das Feld noch unbelegt ist, wird der Zug getätigt
            if (feld[reihe, spalte] == 0)
            {
                feld[reihe, spalte] = -1;

                //Jedes Feld hat eine eigene 2stellige Nummer als Tag. Auf dem der Spieler mit dem id geklickt hatte
                //wird das Kreuz abgebildet.
                getImagebyId(id).Source = kreuz;

                //Timer läuft neu
                dt.Stop();
                // The computer answers inside this same call, so the fresh five seconds all belong
                // to the player's next move.
                timerRest = 5;
                prb_state.Value = 5;
                dt.Start();

                //Überprüfung, ob der Spieler gewonnen hat
                if (gewonnen(feld))
                {
                    // The win check comes before the draw check so a win on the last free cell is
                    // not reported as a draw.
                    gameFinish(1);
                    dt.Stop();
                }
                //Überprüfung, ob unentschieden ist
                else if (unentschieden())
                {
                    gameFinish(0);
                    dt.Stop();
                }
                else
                {
                    //Programm ist dran
                    computerDran();
                }
            }
        }

        /// <summary>
        /// Only called after unentschieden returned false, so at least one cell is free and the
        /// random loops below always end.
        /// </summary>
        public void computerDran()
        {
            //Zuerst wird der Schwierigkeitsgrad überprüft.
            if (Hardness == 1)
            {
                //Bei soll das Programm einen zufälligen Zug machen, so lange, bis der ausgewählte Zug nicht schon belegt ist
                Random rm = new Random();
                while (true)
                {
                    // The upper bound is exclusive, so r and c lie in 0..2.
                    int r = rm.Next(0, 3);
                    int c = rm.Next(0, 3);
                    if (feld[r, c] == 0)
                    {
                        feld[r, c] = 1;

                        //Jedes Feld hat eine eigene 2stellige Nummer als Tag. Auf dem der Kreis abgebildet werden soll.
                        getImagebyId(r * 10 + c).Source = kreis;
                        break;
                    }
                }
            }
            else
            {
                //Hier wird der Algorithmus dargestellt
                bool zugGemacht = false;

                //eine Kopie vom Feld wird erstellt, an der die Berechnung durchgeführt wird
                int[,] Kopiefeld = copy();
                //Überprüfung, wenn man einen Zug machen würde, der zum Sieg führen würde. 
                //Wenn ja, wird der Zug gemacht, andernfalls wird das zurücksetzen auf die originalen Zahlen
                for (int i = 0; i < feld.GetLength(0); i++)
                {
                    for (int j = 0; j < feld.GetLength(1); j++)
                    {
                        if (Kopiefeld[i, j] == 0)
                        {
                            // Try a circle here on the copy; if it completes a line, play it for
                            // real.
                            Kopiefeld[i, j] = 1;

                            if (gewonnen(Kopiefeld))
                            {
                                feld[i, j] = 1;
                                getImagebyId(i * 10 + j).Source = kreis;
                                zugGemacht = true;
                                break;
                            }
                            // Undo the trial by re-copying feld before testing the next cell.
                            Kopiefeld = copy();
                        }
                    }
                    // The break above only leaves the inner loop; this one leaves the outer.
                    if (zugGemacht)
                        break;
                }

                //Überprüfung, wenn man einen Zug machen würde, der zum Sieg des gegners führen würde. 
                //Wenn ja, wird der Zug gemacht, andernfalls wird das zurücksetzen auf die originalen Zahlen
                if (!zugGemacht)
                {
                    // Winning is tried before blocking, so a move that wins is taken even when the
                    // player also threatens a line.
                    Kopiefeld = copy();
                    for (int i = 0; i < feld.GetLength(0); i++)
                    {
                        for (int j = 0; j < feld.GetLength(1); j++)
                        {
                            if (Kopiefeld[i, j] == 0)
                            {
                                // A trial cross shows where the player would win next; the circle
                                // goes there to block it.
                                Kopiefeld[i, j] = -1;
                                if (gewonnen(Kopiefeld))
                                {
                                    feld[i, j] = 1;
                                    getImagebyId(i * 10 + j).Source = kreis;
                                    zugGemacht = true;
                                    break;
                                }
                                Kopiefeld = copy();
                            }
                        }
                        if (zugGemacht)
                            break;
                    }
                }

                if (!zugGemacht)
                {
                    //Mitte wird bevorzugt
                    if (feld[1, 1] == 0)
                    {
                        feld[1, 1] = 1;
                        getImagebyId(1 * 10 + 1).Source = kreis;
                    }
                    else
                    {
                        //das Selbe wie bei Hardness = 1, der Computer macht einen zufälligen Zug, wenn andere Bedingungen nicht eintreten
                        Random rm = new Random();
                        while (true)
                        {
                            int r = rm.Next(0, 3);
                            int c = rm.Next(0, 3);
                            if (feld[r, c] == 0)
                            {
                                feld[r, c] = 1;
                                getImagebyId(r * 10 + c).Source = kreis;
                                break;
                            }
                        }

                    }
                }
            }

            //hier werden wie nach dem Zug des Menschen das Gewinnen, Unentschieden oder Verlieben überprüft.
            if (gewonnen(feld))
            {
                // gewonnen does not say who won; the player's line was checked before the computer
                // moved, so a line now means the player lost.
                gameFinish(-1);
                dt.Stop();
            }
            //Überprüfung, ob unentschieden ist
            else if (unentschieden())
            {
                gameFinish(0);
                dt.Stop();
            }
        }

        /// <summary>
        /// Tags are row*10+column; "00" parses to 0. Returns null if no image carries the given id.
        /// </summary>
        public Image getImagebyId(int tag)
        {
            //die richtige Image-Komponente wird zurückgegeben

            if (Int32.Parse(img1.Tag.ToString()) == tag)
            {
                return img1;
            }
            else if (Int32.Parse(img2.Tag.ToString()) == tag)
            {
                return img2;
            }
            else if (Int32.Parse(img3.Tag.ToString()) == tag)
            {
                return img3;
            }

            else if (Int32.Parse(img4.Tag.ToString()) == tag)
            {
                return img4;
            }

            else if (Int32.Parse(img5.Tag.ToString()) == tag)
            {
                return img5;
            }

            else if (Int32.Parse(img6.Tag.ToString()) == tag)
            {
                return img6;
            }

            else if (Int32.Parse(img7.Tag.ToString()) == tag)
            {
                return img7;
            }

            else if (Int32.Parse(img8.Tag.ToString()) == tag)
            {
                return img8;
            }

            else if (Int32.Parse(img9.Tag.ToString()) == tag)
            {
                return img9;
            }
            return null;
        }

        /// <summary>
        /// Cells are -1, 0 or 1, so a line sums to ±3 only when all three hold the same mark: 1+1+1
        /// = 3, -1-1-1 = -3, 1+1-1 = 1.
        /// </summary>
        private bool gewonnen(int[,] testfeld)
        {
            //Überprüung, ob man gewonnen hat

            //immer 1 x Spalte und 1 x Reihe gleichzeitig
            //prüft, ob innerhalb der Reihe/Spalte eine der anderen Markierungen ist (man kann die Zahlen addieren, wenn alle Zahlen 1 sind, sind es 3)
            //prüft, ob die Zahlen alle gleich sind
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(testfeld[i, 0] + testfeld[i, 1] + testfeld[i, 2]) == 3)
                    return true;
                if (Math.Abs(testfeld[0, i] + testfeld[1, i] + testfeld[2, i]) == 3)
                    return true;
            }
            //prüft die Diagonalen nach möglichen Siegern
            if (Math.Abs(testfeld[0, 0] + testfeld[1, 1] + testfeld[2, 2]) == 3)
                return true;
            else if (Math.Abs(testfeld[2, 0] + testfeld[1, 1] + testfeld[0, 2]) == 3)
                return true;
            return false;
        }

        /// <summary>
        /// Reads feld, not a copy, and treats a full board as a draw, so callers check gewonnen
        /// first.
        /// </summary>
        public bool unentschieden()
        {
            //prüft, ob alle Felder belegt sind, ist dies der Fall und es hat niemand gewonnen, ist es unentschieden
            for (int i = 0; i < feld.GetLength(0); i++)
            {
                for (int j = 0; j < feld.GetLength(1); j++)
                {
                    if (feld[i, j] == 0)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns a new array so trial marks never touch feld.
        /// </summary>
        public int[,] copy()
        {
            //Eine Kopie wird erstellt.

            int[,] fd = new int[3, 3];
            for (int i = 0; i < feld.GetLength(0); i++)
            {
                for (int j = 0; j < feld.GetLength(1); j++)
                {
                    fd[i, j] = feld[i, j];
                }
            }
            return fd;
        }

        /// <summary>
        /// The timer is stopped first because a DispatcherTimer keeps ticking after its window
        /// closes.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            //schließt das Spiel-Fenster
            dt.Stop();
            this.Close();
        }

        /// <summary>
        /// state: 1 win, 0 draw, -1 loss; any other value, as -2 from dt_Tick, shows the time-out
        /// text.
        /// </summary>
        public void gameFinish(int state)
        {
            //öffnet das Spielende-Fenster. Die Variable state gibt an, ob man gewonnen hat, unentschieden ist oder verlohren hat
            //mit der Zeit verlohren

            Fenster.win_gameOver gameover;
            if (state == 1)
            {
                gameover = new Fenster.win_gameOver(Hardness, this, "Du hast gewonnen!");
            }
            else if (state == 0)
            {
                gameover = new Fenster.win_gameOver(Hardness, this, "Unentschieden");
            }
            else if (state == -1)
            {
                gameover = new Fenster.win_gameOver(Hardness, this, "Du hast verloren!");
            }
            else
            {
                gameover = new Fenster.win_gameOver(Hardness, this, "Die Zeit ist abgelaufen");
            }
            gameover.Show();
        }
    }
}
