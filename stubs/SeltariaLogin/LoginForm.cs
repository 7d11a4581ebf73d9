// Stand-in for the maker's sign-in service, which is not here: it logs through the callback that no
// sign-in service is available and returns, so the program goes on unsigned.
using System.Windows.Forms;
using X.CommLib.Threader;

namespace X.CommLib.SoldaLia.SeltariaLogin
{
    public static class LoginForm
    {
        public static void SeltariaLogin(string appTitle, Form owner, LoggingEventHandler log)
        {
            log(owner, new LoggingEventArgs(string.Format("{0}: no sign-in service is available here (sign-in stand-in)", appTitle), null));
        }
    }
}
