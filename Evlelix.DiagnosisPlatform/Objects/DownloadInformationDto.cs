namespace Evlelix.DiagnosisPlatform.Objects
{
    using System.Diagnostics.CodeAnalysis;
    using Evlelix.DiagnosisPlatform.Enumerations;
    using Evlelix.DiagnosisPlatform.Interfaces;
    using Newtonsoft.Json;

    /// <summary>
    /// Represents a download information DTO.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class DownloadInformationDto : ValidResponseDto, IDownloadInformation
    {
        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        /// <value>The code.</value>
        [JsonProperty("code")]
        public int Code { get; set; }

        /// <summary>
        /// Gets or sets the destination.
        /// </summary>
        /// <value>The destination.</value>
        [JsonProperty("dest")]
        public string Destination { get; set; }

        /// <summary>
        /// Gets or sets the downloaded.
        /// </summary>
        /// <value>The downloaded.</value>
        [JsonProperty("downloaded")]
        public long Downloaded { get; set; }

        /// <summary>
        /// Gets or sets the filesize.
        /// </summary>
        /// <value>The filesize.</value>
        [JsonProperty("filesize")]
        public long Filesize { get; set; }

        /// <summary>
        /// Gets or sets the progress.
        /// </summary>
        /// <value>The progress.</value>
        [JsonProperty("progress")]
        public int Progress { get; set; }

        /// <summary>
        /// Gets or sets the remaining time.
        /// </summary>
        /// <value>The remaining time.</value>
        [JsonProperty("remainingtime")]
        public int RemainingTime { get; set; }

        /// <summary>
        /// Gets or sets the speed.
        /// </summary>
        /// <value>The speed.</value>
        [JsonProperty("speed")]
        public long Speed { get; set; }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        /// <value>The state.</value>
        [JsonProperty("state")]
        public DownloadState State { get; set; }
    }
}
