// Stand-in for Rewired (Rewired.Player, Rewired.Player.Controller): src names them only in a using alias.
namespace Rewired
{
    public class Player
    {
        public class Controller { }
    }
}
