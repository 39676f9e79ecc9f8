namespace ScanOutputParsing
{
    using System;
    using System.IO;
    using Handbrake.Parsing;

    internal partial class ScanOutputReader
    {
        // Everything that ReadLine and ReadToEnd have returned, run together.
        private string yKRWYFZe1F = String.Empty;

        private DataReadEventHandler FafWQGd6Qk;

        private DataReadEventHandler mwhWqE8tAs;

        private ScanProgressEventHandler pmSWKAnWBP;

        private EncodeProgressEventHandler JVBWRZWc5V;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ScanOutputReader(Stream stream)
            : base(stream)
        {
            EnsureReaderInitialized();
        }

        /// <summary>
        /// Raised by ReadLine with each line it returns.
        /// </summary>
        public event DataReadEventHandler LineRead
        {
            add
            {
                FafWQGd6Qk = (DataReadEventHandler)CombineHandlers(FafWQGd6Qk, value);
            }
            remove
            {
                FafWQGd6Qk = (DataReadEventHandler)RemoveHandler(FafWQGd6Qk, value);
            }
        }

        /// <summary>
        /// Raised by ReadToEnd with the text it returns.
        /// </summary>
        public event DataReadEventHandler TextReadToEnd
        {
            add
            {
                mwhWqE8tAs = (DataReadEventHandler)CombineHandlers(mwhWqE8tAs, value);
            }
            remove
            {
                mwhWqE8tAs = (DataReadEventHandler)RemoveHandler(mwhWqE8tAs, value);
            }
        }

        /// <summary>
        /// Raised by ReadLine for a line that matches the scan pattern.
        /// </summary>
        public event ScanProgressEventHandler ScanProgress
        {
            add
            {
                pmSWKAnWBP = (ScanProgressEventHandler)CombineHandlers(pmSWKAnWBP, value);
            }
            remove
            {
                pmSWKAnWBP = (ScanProgressEventHandler)RemoveHandler(pmSWKAnWBP, value);
            }
        }

        /// <summary>
        /// Raised by ParseEncodeProgressLine for a line that matches the progress pattern.
        /// </summary>
        public event EncodeProgressEventHandler EncodeProgress
        {
            add
            {
                JVBWRZWc5V = (EncodeProgressEventHandler)CombineHandlers(JVBWRZWc5V, value);
            }
            remove
            {
                JVBWRZWc5V = (EncodeProgressEventHandler)RemoveHandler(JVBWRZWc5V, value);
            }
        }
    }
}
