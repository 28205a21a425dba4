using System;
using System.IO;
using System.Text;
using FeniceUtility.EntityClasses;
using Xunit;

namespace FeniceUtility.Tests
{
    public class WriteTests
    {
        /// <summary>
        /// What a section writes to a StreamWriter over a MemoryStream.
        /// </summary>
        internal static string Written(Action<StreamWriter> write)
        {
            MemoryStream stream = new MemoryStream();
            using (StreamWriter writer = new StreamWriter(stream))
            {
                write(writer);
            }
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        [Theory]
        [InlineData("COLUMN B12 LONG", "[MARK] X100  N:COLUMN_B12_L\n")]
        [InlineData("  B12 COLUMN ", "[MARK] X100  N:B12_COLUMN\n")]
        [InlineData("", "")]
        public void MarkIsTrimmedCutToTwelveWithUnderscoresAndEmptyWritesNothing(string text, string expected)
        {
            FeniceMark mark = new FeniceMark { X = 100, Mark = text };

            Assert.Equal(expected, Written(writer => mark.Write(writer, 2)));
        }
    }
}
