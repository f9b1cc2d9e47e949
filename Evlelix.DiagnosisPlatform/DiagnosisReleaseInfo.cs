/*
 * Holds a release's full and short strings plus its year, month and build numbers, and ToString
 * lists all five properties for logging.
 */
namespace Evlelix.DiagnosisPlatform
{
    public class DiagnosisReleaseInfo
    {
        public string ReleaseStringFull { get; set; }

        public string ReleaseString { get; set; }

        public int ReleaseYear { get; set; }

        public int ReleaseMonth { get; set; }

        public int ReleaseBuild { get; set; }
        
        /// <summary>
        /// Formats all five properties as name:'value' pairs on one line.
        /// </summary>
        public override string ToString()
        {
            return string.Format(
                @"ReleaseStringFull:'{0}', ReleaseString:'{1}', ReleaseYear:'{2}', ReleaseMonth:'{3}', ReleaseBuild:'{4}'",
                ReleaseStringFull, ReleaseString, ReleaseYear, ReleaseMonth, ReleaseBuild);
        }
    }
}
