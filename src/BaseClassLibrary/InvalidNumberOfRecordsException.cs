/*
 * Exception that carries a record count, set at construction and read back through TotalRead.
 */
using System;

namespace BaseClassLibrary
{
    public class InvalidNumberOfRecordsException : Exception
    {
        private readonly int totalRead;

        public InvalidNumberOfRecordsException(int totalNumber)
        {
            totalRead = totalNumber;
        }

        public int TotalRead => totalRead;
    }
}
