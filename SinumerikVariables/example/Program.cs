using System;
using SinumerikVariables;

namespace SinumerikVariablesExample
{
    /// <summary>
    /// Fills the placeholders of two address templates and names values read from the controller.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            Console.WriteLine(SinumerikVariable.Channel.progStatus.Replace("<Area index>", "1"));
            Console.WriteLine(SinumerikVariable.Tool.edgeData.Replace("<Area index>", "1").Replace("<Column index>", "3").Replace("<Row index>", "2"));
            Console.WriteLine((ProgStatus)3);
            Console.WriteLine((OpMode)2);
            Console.WriteLine((NCKType)10700);
        }
    }
}
