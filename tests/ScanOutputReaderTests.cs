/*
 * Tests ScanOutputReader over in-memory UTF-8 text, checking what each read call returns, which
 * events it raises and what it adds to the buffered text. Each test opens a reader, subscribes
 * handlers that collect into lists, reads in a fixed order, then compares the lists and
 * GetBufferedText.
 */
namespace Tests
{
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using ScanOutputParsing;
    using Xunit;

    public class ScanOutputReaderTests
    {
        /// <summary>
        /// Wraps the text in a MemoryStream so each test reads a fixed, finite input.
        /// </summary>
        private static ScanOutputReader Open(string text)
        {
            return new ScanOutputReader(new MemoryStream(Encoding.UTF8.GetBytes(text)));
        }

        [Fact]
        public void ReadLineReturnsBuffersAndRaisesEachLine()
        {
            using (ScanOutputReader reader = Open("first\nsecond\n"))
            {
                List<string> lines = new List<string>();
                List<string> removed = new List<string>();
                List<string> toEnd = new List<string>();
                void Removed(object sender, string data)
                {
                    removed.Add(data);
                }
                reader.LineRead += (object sender, string data) => lines.Add(data);
                reader.LineRead += Removed;
                // Adding and then removing Removed checks that the remove accessor drops the
                // handler, so removed stays empty.
                reader.LineRead -= Removed;
                reader.TextReadToEnd += (object sender, string data) => toEnd.Add(data);

                Assert.Equal("first", reader.ReadLine());
                Assert.Equal("second", reader.ReadLine());
                // Past the last line ReadLine returns null and raises no LineRead, so lines holds
                // exactly two entries.
                Assert.Null(reader.ReadLine());

                Assert.Equal(new[] { "first", "second" }, lines);
                Assert.Empty(removed);
                Assert.Empty(toEnd);
                // Buffered lines are joined without their line breaks, so "first" and "second"
                // give "firstsecond".
                Assert.Equal("firstsecond", reader.GetBufferedText());
            }
        }

        [Fact]
        public void ReadToEndReturnsBuffersAndRaisesOnlyItsOwnEvent()
        {
            using (ScanOutputReader reader = Open("head\nrest\ntail\n"))
            {
                List<string> lines = new List<string>();
                List<string> toEnd = new List<string>();
                reader.LineRead += (object sender, string data) => lines.Add(data);
                reader.TextReadToEnd += (object sender, string data) => toEnd.Add(data);

                Assert.Equal("head", reader.ReadLine());
                // ReadToEnd returns the rest with its breaks kept and raises only TextReadToEnd,
                // so lines keeps just "head".
                Assert.Equal("rest\ntail\n", reader.ReadToEnd());

                Assert.Equal(new[] { "head" }, lines);
                Assert.Equal(new[] { "rest\ntail\n" }, toEnd);
                // The buffer holds "head" without its break, then the raw rest, giving
                // "headrest\ntail\n".
                Assert.Equal("headrest\ntail\n", reader.GetBufferedText());
            }
        }

        [Fact]
        public void ParseEncodeProgressLineConsumesALineUnbufferedAndUnannounced()
        {
            using (ScanOutputReader reader = Open("progress\nnext\n"))
            {
                List<string> lines = new List<string>();
                reader.LineRead += (object sender, string data) => lines.Add(data);

                // Consumes "progress" without raising LineRead or buffering it, so the next
                // ReadLine returns "next".
                reader.ParseEncodeProgressLine();
                Assert.Equal("next", reader.ReadLine());
                // A second call at end of input completes, and ReadLine then returns null.
                reader.ParseEncodeProgressLine();
                Assert.Null(reader.ReadLine());

                Assert.Equal(new[] { "next" }, lines);
                Assert.Equal("next", reader.GetBufferedText());
            }
        }
    }
}
