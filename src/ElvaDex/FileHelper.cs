/*
 * Reads a whole file into bytes. It returns null for an empty path, and also when reading fails,
 * after printing the error message.
 */
using System;
using System.IO;

namespace ElvaDex
{
    public class FileHelper
    {
        public static byte[] GetBytesFromFile(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
                return null;

            try
            {
                return File.ReadAllBytes(filePath);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return null;
        }
    }
}
