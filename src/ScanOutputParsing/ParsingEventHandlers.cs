namespace Handbrake.Parsing
{
    using System;

    /// <summary>
    /// Receives the text that a reader has just read.
    /// </summary>
    public delegate void DataReadEventHandler(object Sender, string Data);

    /// <summary>
    /// Receives the title that a scan has reached and how many titles it has found.
    /// </summary>
    public delegate void ScanProgressEventHandler(object Sender, int CurrentTitle, int TitleCount);

    /// <summary>
    /// Receives how far an encode has come, its frame rates and the time it still needs.
    /// </summary>
    public delegate void EncodeProgressEventHandler(object Sender, int CurrentTask, int TaskCount, float PercentComplete, float CurrentFps, float AverageFps, TimeSpan TimeRemaining);
}
