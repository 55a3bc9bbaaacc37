using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;

namespace SevenX_Installer
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                WebClient client = new WebClient();
                string downloadUrl = "https://updates.example/release/latest.exe";
                if (args.Length > 0) downloadUrl = args[0];
                string newFilePath = Path.Combine(Environment.CurrentDirectory, "SevenX_new.exe");
                string targetFilePath = Path.Combine(Environment.CurrentDirectory, "SevenX.exe");

                // Set the title of the console
                Console.Title = "Seven X Installer";
                Console.ForegroundColor = ConsoleColor.DarkGreen;

                Console.WriteLine("Starting Seven X Installer...");
                Console.WriteLine("Downloading new version of SevenX...");

                client.DownloadFile(downloadUrl, newFilePath);

                // Check if SevenX.exe is running
                if (IsProcessRunning("SevenX"))
                {
                    Console.WriteLine("SevenX is currently running. Please close it and press any key to continue.");
                    Console.ReadKey();
                }

                // Delete old version if exists
                if (File.Exists(targetFilePath))
                {
                    File.Delete(targetFilePath);
                    Console.WriteLine("Deleted old SevenX.exe.");
                }

                // Move new version to target path
                File.Move(newFilePath, targetFilePath);
                Console.WriteLine("Successfully replaced with new SevenX.exe.");

                Console.ForegroundColor = ConsoleColor.White;
                Console.WriteLine("\nPress any key to exit and start the new SevenX.");
                Console.ReadKey();

                // Start new version
                Process.Start(targetFilePath);
                Thread.Sleep(1000);
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                Console.WriteLine("An error has occurred. Error Message: \n" + ex.Message);
                Console.ReadKey();
            }
        }

        private static bool IsProcessRunning(string processName)
        {
            Process[] processes = Process.GetProcessesByName(processName);
            return processes.Length > 0;
        }
    }
}
