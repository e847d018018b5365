using System;
using System.IO;

namespace ElvaDex
{
    /// <summary>
    /// Returns null for an empty path or any read failure; the error is only written to the
    /// console.
    /// </summary>
    public class FileHelper
    {
        public static byte[] GetBytesFromFile(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
                return null;

            try
            {
                byte[] bytes = File.ReadAllBytes(filePath);
                return bytes;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return null;
        }
    }
}
