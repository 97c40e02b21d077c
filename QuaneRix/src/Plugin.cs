/*
 * Plugin is an empty class whose constructor does nothing.
 */
using System.Windows.Forms;

namespace QuaneRix
{
    public class Plugin
    {
        public Plugin()
        {
            
        }
    }
}
