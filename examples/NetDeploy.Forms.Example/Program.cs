using System;
using System.Windows.Forms;

namespace NetDeploy.Forms.Example
{
    /// <summary>
    /// Opens the Options dialog with the Computer tab and default credentials and share, and prints the choice on OK.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main()
        {
            Application.EnableVisualStyles();

            using (Options options = new Options())
            {
                options.Description = "Choose the computer, the credentials and the share to deploy to.";
                options.IsComputerTabVisible = true;
                options.IsComputerTabWritable = true;

                ServerCredentials defaults = new ServerCredentials();
                defaults.UserName = "deploy";
                defaults.Password = "deploy";
                defaults.Domain = "EXAMPLE";
                // The defaults are copied in when the check boxes change, so they are set first.
                options.DefaultCredentials = defaults;
                options.DefaultShare = "drop";
                options.UseDefaultCredentials = true;
                options.UseDefaultShare = true;

                if (options.ShowDialog() != DialogResult.OK)
                {
                    Console.WriteLine("Cancelled.");
                    return 1;
                }

                ServerCredentials chosen = options.SelectedCredentials;
                Console.WriteLine("Host name:  {0}", options.HostName);
                Console.WriteLine("IP address: {0}", options.IpAddress);
                Console.WriteLine("User:       {0}\\{1}", chosen.Domain, chosen.UserName);
                Console.WriteLine("Share:      \\\\{0}\\{1}", options.HostName, options.Share);
                return 0;
            }
        }
    }
}
