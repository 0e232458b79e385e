/*
 * Holds one flat record with no logic: three weapon id/name pairs, nine kill counters, play time,
 * death and help counts, map name, hazard level, clear state, failure details and eggs collected.
 */
namespace Splatnet2_Rich_Presence_CSharp
{
    public class RPCSalmonResults
    {
        public string Weapon1ID { get; set; }
        public string Weapon1Name { get; set; }

        public string Weapon2ID { get; set; }
        public string Weapon2Name { get; set; }

        public string Weapon3ID { get; set; }
        public string Weapon3Name { get; set; }

        public int GoldieKills { get; set; }
        public int FlyfishKills { get; set; }
        public int SteelheadKills { get; set; }
        public int SteelEelKills { get; set; }
        public int DrizzlerKills { get; set; }
        public int StingerKills { get; set; }
        public int ScrapperKills { get; set; }
        public int MawsKills { get; set; }
        public int GrillerKills { get; set; }

        public int PlayTime { get; set; }
        public int PlayerDeathCount { get; set; }
        public int HelpCount { get; set; }
        public string MapName { get; set; }
        /// <summary>
        /// An int, unlike the float Result.danger_rate.
        /// </summary>
        public int HazardLevel { get; set; }
        public bool Cleared { get; set; }

        public string FailureReason { get; set; }
        /// <summary>
        /// Nullable like Job_Result.failure_wave, so an absent wave can stay null instead of
        /// becoming 0.
        /// </summary>
        public int? FailureWave { get; set; }
        public int EggsCollected { get; set; }
    }
}
