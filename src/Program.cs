/*
 * Entry point that reads command-line arguments and turns them into conditional launches, an
 * update run or the agent window. Main answers help flags before loading preferences, then hands
 * every argument to ProcessArgs, which walks them left to right. Because loadprefs sets
 * Testing.mode first, a -mode flag overrides the stored value, but only for -u and -d arguments
 * that come after it.
 */
using System;
using System.Windows.Forms;

namespace NetLaunch
{
    static class Program
    {
        static void PrintHelp()
        {
            Console.WriteLine("Netlaunch");
            Console.WriteLine();

            Console.WriteLine("Arguments:");
            Console.WriteLine();

            Console.WriteLine(" -u <application>");
            Console.WriteLine("     Launches <application> if the internet is up");
            Console.WriteLine();

            Console.WriteLine(" -d <application>");
            Console.WriteLine("     Launches <application> if the internet is down");
            Console.WriteLine();

            
            Console.WriteLine("--update");
            Console.WriteLine("     Updates Netlaunch.  It's really quite self explanitory.");
            Console.WriteLine();

            Console.WriteLine("Note: Due to an oversight, it is not yet possible \n  to add command-line arguments to the launched application."); 
        }
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            //catch the standard help triggers
            if (args.Length > 0)
            {
                // Only the first argument is checked for help, so in "-u app -?" the "-?" is
                // reported as not valid instead.
                if (args[0] == "-?" || args[0] == "/?" || args[0] == "-help")
                {
                    PrintHelp();
                    return;
                }
            }

            Prefs.loadprefs();

            if (args.Length > 0)
            {
                ProcessArgs(args);
            }
            else 
            {
                // With no arguments nothing is launched; only this message appears.
                MessageBox.Show("The agent isn't ready yet. Come back later.");
            }
        }
        private static void ProcessArgs(string[] args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                string arg = args[i];
                switch (arg)
                {
                    case "-u":
                        {
                            // When the flag is the last argument, default reports the flag itself
                            // as not valid, since arg still holds it.
                            if (++i == args.Length) goto default;
                            string app = args[i];
                            string argss = "";
                            // An argument starting with "[" opens a bracketed group that may span
                            // several arguments. For "-u app [a b c]" the loop collects "[a b c]"
                            // and the trims leave "a b c". Without a closing "]", the group runs
                            // to the last argument.
                            if (i + 1 < args.Length && args[i+1].StartsWith("["))
                            {
                                do
                                {
                                    i++;
                                    argss += args[i] + " ";
                                } while (!args[i].EndsWith("]") && i + 1 < args.Length);

                                // The trims remove every leading and trailing bracket character,
                                // so "[[x]]" also becomes "x".
                                argss = argss.Trim();
                                argss = argss.Trim('[');
                                argss = argss.Trim(']');

                            }

                            Testing.ifup(app,argss);
                            
                            break;
                        }
                    case "-d":
                        {
                            // Same parsing as -u, but the launch depends on the network being
                            // down.
                            if (++i == args.Length) goto default;
                            string app = args[i];
                            string argss = "";

                            if (i + 1 < args.Length && args[i + 1].StartsWith("["))
                            {
                                do
                                {
                                    i++;
                                    argss += args[i] + " ";
                                } while (!args[i].EndsWith("]") && i + 1 < args.Length);

                                argss = argss.Trim();
                                argss = argss.Trim('[');
                                argss = argss.Trim(']');

                            }

                            Testing.ifdown(app,argss);
                            break;
                        }
                    case "-mode":
                        {
                            if (++i == args.Length) goto default;
                            // int.Parse throws on a non-numeric value, ending the run; any value
                            // other than 0 makes later -u or -d throw NotSupportedException.
                            Testing.mode = int.Parse(args[i]);
                            break;
                        }
                    case "--update":
                        {
                            NetLaunch.ExtraFunct.Update();
                            break;
                        }
                    case "--agent":
                        {
                            // Application.Run blocks until the window closes; arguments after
                            // --agent are processed afterwards.
                            Application.Run(new Agent());
                            break;
                        }
                    default :
                        {
                            Console.WriteLine("'" + arg + "' not a valid argument.");
                            break;
                        }
                }
                
                
            }
        }
    }
}
