using System.Windows;

namespace TicTacToe
{    
    public partial class App : Application
    {
    }
}
