namespace Example
{
    using System;
    using ScanOutputParsing;

    internal static class Program
    {
        /// <summary>
        /// Reads standard input line by line, prints each line that the reader hands to its
        /// listener, then prints all that the reader buffered.
        /// </summary>
        private static void Main()
        {
            using (ScanOutputReader reader = new ScanOutputReader(Console.OpenStandardInput()))
            {
                reader.LineRead += (object sender, string data) => Console.WriteLine(data);
                while (reader.ReadLine() != null)
                {
                }
                Console.WriteLine(reader.GetBufferedText());
            }
        }
    }
}
