/*
 * Extends StreamReader so that text read from the stream is both kept and reported as it is read.
 * The overridden ReadLine and ReadToEnd append everything they return to one string buffer, which
 * GetBufferedText exposes. They also pass the text to a data-read handler if one is attached, and
 * ReadLine matches each line against a pattern to raise scan progress. ParseEncodeProgressLine
 * reads one line on its own and turns the pattern's groups into encode-progress values. The
 * remaining static helpers wrap regex, parsing and delegate calls behind object parameters.
 */
namespace ScanOutputParsing
{
    using System;
    using System.IO;
    using System.Text.RegularExpressions;
    using Handbrake.Parsing;

    internal partial class ScanOutputReader : System.IO.StreamReader
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ReadLine()
        {
            string line = base.ReadLine();
            // The append happens before the null check, but concatenating null adds nothing, so at
            // end of stream the buffer is unchanged. Lines come back without their terminators, so
            // the buffer holds them joined with no separator.
            yKRWYFZe1F += line;
            if (line == null)
                return line;
            Match match = Regex.Match(line, RSFGt6BZaLp6rJTlkN.StringResources.mpWWLOJrkP(23988));
            // The data-read handler receives every line, whether or not it matched the pattern.
            if (FafWQGd6Qk != null)
                RaiseDataRead(FafWQGd6Qk, this, line);
            // Groups 1 and 2 become the current title and the title count, so "3" and "10" report
            // title 3 of 10. Int32.Parse throws on text that is not an integer.
            if (match.Success && pmSWKAnWBP != null)
                RaiseScanProgress(pmSWKAnWBP, this, Int32.Parse(match.Groups[1].Value), Int32.Parse(match.Groups[2].Value));
            return line;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ReadToEnd()
        {
            string text = base.ReadToEnd();
            yKRWYFZe1F += text;
            // The whole remainder goes to a different handler field than the one ReadLine uses.
            if (mwhWqE8tAs != null)
                RaiseDataRead(mwhWqE8tAs, this, text);
            return text;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public string GetBufferedText()
        {
            // Returns, in read order, the text appended by the overridden ReadLine and ReadToEnd.
            // Lines read by ParseEncodeProgressLine are not included.
            return yKRWYFZe1F;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ParseEncodeProgressLine()
        {
            // Numbers are parsed with this fixed culture rather than the thread's current one, so
            // the decimal separator expected does not depend on the machine's settings.
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CreateSpecificCulture(RSFGt6BZaLp6rJTlkN.StringResources.mpWWLOJrkP(24064));
            // This calls base.ReadLine directly, so the line is not appended to the buffer and is
            // not passed to the data-read or scan-progress handlers.
            string input = base.ReadLine();
            if (input == null)
                return;
            Match match = Regex.Match(input, RSFGt6BZaLp6rJTlkN.StringResources.mpWWLOJrkP(24078));
            if (!match.Success)
                return;
            // The method returns before any parsing when no encode-progress handler is attached,
            // so malformed numbers throw nothing in that case.
            if (JVBWRZWc5V == null)
                return;

            int current = Int32.Parse(match.Groups[1].Value);
            int max = Int32.Parse(match.Groups[2].Value);
            float percentComplete = Single.Parse(match.Groups[3].Value, culture);
            // Empty frame-rate groups become 0 instead of being passed to Single.Parse, which
            // would throw on empty text.
            float currentFps = match.Groups[5].Value == String.Empty ? 0f : Single.Parse(match.Groups[5].Value, culture);
            float avgFps = match.Groups[6].Value == String.Empty ? 0f : Single.Parse(match.Groups[6].Value, culture);
            TimeSpan timeRemaining = TimeSpan.Zero;
            // Remaining time is read only when group 7 matched text. Groups 7, 8 and 9 are then
            // joined with two separators into one string for TimeSpan.Parse; otherwise the value
            // stays TimeSpan.Zero.
            if (match.Groups[7].Value != String.Empty)
            {
                timeRemaining = TimeSpan.Parse(String.Concat(new[]
                {
                    match.Groups[7].Value,
                    RSFGt6BZaLp6rJTlkN.StringResources.mpWWLOJrkP(24380),
                    match.Groups[8].Value,
                    RSFGt6BZaLp6rJTlkN.StringResources.mpWWLOJrkP(24386),
                    match.Groups[9].Value
                }));
            }
            RaiseEncodeProgress(JVBWRZWc5V, this, current, max, percentComplete, currentFps, avgFps, timeRemaining);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CombineHandlers(object e, object o)
        {
            // Delegate.Combine with one null side returns the other side, and Delegate.Remove
            // returns null once the last handler is gone.
            return Delegate.Combine((System.Delegate)e, (System.Delegate)o);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsAvailable()
        {
            // Always returns true.
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsSuppressed()
        {
            // Always returns false.
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object RemoveHandler(object e, object o)
        {
            return Delegate.Remove((System.Delegate)e, (System.Delegate)o);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EnsureReaderInitialized()
        {
            k6R8dn4UL5QSdexS49.RuntimeBootstrap.KX9UAhPzD0rRy();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ReadLineFrom(object e)
        {
            // ReadLine is virtual, so on a ScanOutputReader this reaches the overriding ReadLine,
            // along with its buffering and events.
            return ((System.IO.StreamReader)e).ReadLine();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object AppendText(object e, object o)
        {
            // string.Concat treats a null operand as empty.
            return string.Concat((string)e, (string)o);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object MatchPattern(object e, object o)
        {
            return Regex.Match((string)e, (string)o);
        }

        /// <summary>
        /// Each Raise helper casts its first argument to the matching handler type and invokes it
        /// with the reader as sender. A null handler throws NullReferenceException, so the callers
        /// in this class check for null first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RaiseDataRead(object e, object o, object t)
        {
            ((DataReadEventHandler)e).Invoke(o, (string)t);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsGroupSuccessful(object e)
        {
            // Success is false when the group took no part in the match, and its Value is then
            // empty. ParseEncodeProgressLine tests that empty Value instead of calling this.
            return ((Group)e).Success;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetGroups(object e)
        {
            return ((Match)e).Groups;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetGroup(object e, int o)
        {
            return ((GroupCollection)e)[o];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCaptureValue(object e)
        {
            return ((System.Text.RegularExpressions.Capture)e).Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ParseInt(object e)
        {
            // Parses with the current culture, unlike ParseFloat, which takes a format provider.
            return Int32.Parse((string)e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RaiseScanProgress(object e, object o, int CurrentTitle, int TitleCount)
        {
            ((ScanProgressEventHandler)e).Invoke(o, CurrentTitle, TitleCount);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ReadToEndFrom(object e)
        {
            // ReadToEnd is also virtual, so this reaches the overriding ReadToEnd.
            return ((StreamReader)e).ReadToEnd();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CreateCulture(object e)
        {
            return System.Globalization.CultureInfo.CreateSpecificCulture((string)e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static float ParseFloat(object e, object o)
        {
            return Single.Parse((string)e, (IFormatProvider)o);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsEqual(object e, object o)
        {
            // Compares the strings by value, not by reference, and two nulls count as equal.
            return (string)e == (string)o;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsNotEqual(object e, object o)
        {
            return (string)e != (string)o;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object JoinParts(object e)
        {
            // Throws InvalidCastException unless the argument is a string array. Null elements are
            // treated as empty.
            return string.Concat((string[])e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static TimeSpan ParseTimeSpan(object e)
        {
            // Uses the current culture and throws FormatException on text that is not a time span.
            return TimeSpan.Parse((string)e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RaiseEncodeProgress(object e, object o, int CurrentTask, int TaskCount, float PercentComplete, float CurrentFps, float AverageFps, TimeSpan TimeRemaining)
        {
            ((EncodeProgressEventHandler)e).Invoke(o, CurrentTask, TaskCount, PercentComplete, CurrentFps, AverageFps, TimeRemaining);
        }
    }
}
