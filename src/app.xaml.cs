/*
 * Reads the command-line arguments once at startup into static, privately set properties that
 * other code reads. /type0, /type1 and /type2 set Type directly. /tip, /app, /col, /left and /top
 * each arm a flag, so the next argument that is not a switch becomes that setting's value.
 */
using System;
using System.Windows;

namespace LoadingRing
{
    /// <summary>
    /// App.xaml の相互作用ロジック
    /// </summary>
    public partial class App : Application
    {
        public static int Type { get; private set; } = 0;
        public static string MemName { get; private set; }
        public static string TipMsg { get; private set; }
        public static string RingCol { get; private set; }
        /// <summary>
        /// LeftPos and TopPos stay -1 unless a parseable integer follows /left or /top.
        /// </summary>
        public static int LeftPos { get; private set; } = -1;
        public static int TopPos { get; private set; } = -1;

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            this.Exit += Application_Exit;

            MemName = "TestData";
            TipMsg = "終了はここをクリック";
            bool inTip = false;
            bool inApp = false, inCol = false, inLft = false, inTop = false;
            int tmpInt;

            foreach (string param in e.Args)
            {
                // Matching is case-insensitive, so /TIP works like /tip. The continue skips the
                // value checks below, so a switch name is never stored as a value.
                switch (param.ToLower())
                {
                    case "/type0":
                        Type = 0;
                        continue;
                    case "/type1":
                        Type = 1;
                        continue;
                    case "/type2":
                        Type = 2;
                        continue;
                    case "/tip":
                        inTip = true;
                        continue;
                    case "/app":
                        inApp = true;
                        continue;
                    case "/col":
                        inCol = true;
                        continue;
                    case "/left":
                        inLft = true;
                        continue;
                    case "/top":
                        inTop = true;
                        continue;
                }
                // Every armed flag takes the same next argument, so "/tip /app X" sets both TipMsg
                // and MemName to X. An argument with no flag armed is ignored.
                if (inTip)
                {
                    TipMsg = param;
                    inTip = false;
                }
                if (inApp)
                {
                    MemName = param;
                    inApp = false;
                }
                if (inCol)
                {
                    RingCol = param;
                    inCol = false;
                }
                if (inLft)
                {
                    // A non-numeric value such as "abc" keeps the earlier position but still
                    // disarms the flag.
                    if (Int32.TryParse(param, out tmpInt))
                    {
                        LeftPos = tmpInt;
                    }
                    inLft = false;
                }
                if (inTop)
                {
                    if (Int32.TryParse(param, out tmpInt))
                    {
                        TopPos = tmpInt;
                    }
                    inTop = false;
                }
            }
        }

        private void Application_Exit(object sender, ExitEventArgs e)
        {
        }
    }
}
