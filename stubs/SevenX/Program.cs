// Stand-in for SevenX, the program that the installer updates: it only says that it started.
using System;

namespace SevenX
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("SevenX started.");
        }
    }
}
