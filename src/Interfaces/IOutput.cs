/*
 * The contract for writing one item to an output stream, given a decimal place count.
 */
using System.IO;
using FeniceUtility.Tools;

namespace FeniceUtility.Interfaces
{
    interface IOutput
    {
        void Write(StreamWriter streamOutput, int numberOfDecimalPlaces);
    }
}
