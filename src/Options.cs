/*
 * Holds settings as mutable public fields whose initializers set their defaults: most flags start
 * false, and text and number fields start empty or zero. Nothing in this class checks or limits
 * the values, so readers see whatever a caller last assigned.
 */
namespace IRC_PLUS
{
    public class Options
    {
        /// <summary>
        /// The first three flags start true, unlike the other flags in this group.
        /// </summary>
        public bool Bident = true;
        public bool Bsound = true;
        public bool Binvite = true;
        public bool Bsave = false;
        public bool Baway = false;
        public bool Bkick = false;
        public string Bawaytxt = "";
        public string KickText = "";
        public string Bsoundtxt = "";
        public bool Cignore = false;
        public bool Cping = false;
        public bool Cfile = false;
        public bool Cversion = false;
        public bool Ctime = false;
        public string Cuserinfotxt = "";
        public string Cversiontxt = "";
        public int Ctimeint = 0;
        /// <summary>
        /// Snormal is the only flag after the first group that starts true.
        /// </summary>
        public bool Snormal = true;
        public string Sidtxt = "";
        public string Spasstxt = "";
        public bool Joinbool = false;
        public string Jointxt = "";
        public int AutoMes = 0;
        public string AutoMestxt = "";
        public int intActionDelay = 0;
        public bool TaskTray = false;
        public int CharSet = 0;
    }

}
