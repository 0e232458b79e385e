/*
 * Defines a tree of plain data classes rooted at BroadSalmonResults, all nested inside
 * BroadSalmonResultContainer. The root holds one reward gear, a summary made of a Card of totals
 * and an array of Stat entries, and an array of Result records. Each Result in turn nests a grade,
 * a schedule, wave details, a player type and the player's own My_Result with its boss kill counts
 * and weapons. None of the classes has constructors, validation or logic, so every property keeps
 * its default (0 for int, false for bool, null for strings, arrays and objects) until something
 * assigns it. Several groups of classes share an identical shape under different names, so their
 * values cannot be passed between them without copying.
 */
namespace Splatnet2_Rich_Presence_CSharp
{
    /// <summary>
    /// Has no members besides nested types, so it serves only as a scope for their names. Outside
    /// code writes BroadSalmonResultContainer.BroadSalmonResults, BroadSalmonResultContainer.Result
    /// and so on.
    /// </summary>
    public class BroadSalmonResultContainer
    {
        /// <summary>
        /// Root of the tree. Each of the three properties is null until assigned, so readers must
        /// check reward_gear, summary and results before use. An empty results array and a null one
        /// are different cases, and indexing either needs a Length or null check first.
        /// </summary>
        public class BroadSalmonResults
        {
            public Reward_Gear reward_gear { get; set; }
            public Summary summary { get; set; }
            public Result[] results { get; set; }
        }

        /// <summary>
        /// Gear description with a nested Brand. rarity is a plain int and nothing here limits its
        /// range.
        /// </summary>
        public class Reward_Gear
        {
            public string thumbnail { get; set; }
            public string name { get; set; }
            public string image { get; set; }
            public string id { get; set; }
            public int rarity { get; set; }
            public string kind { get; set; }
            public Brand brand { get; set; }
        }

        public class Brand
        {
            public string id { get; set; }
            public string image { get; set; }
            public string name { get; set; }
        }

        /// <summary>
        /// Pairs a single Card of running totals with an array of Stat entries. Each Stat carries
        /// its own schedule and grade.
        /// </summary>
        public class Summary
        {
            public Card card { get; set; }
            public Stat[] stats { get; set; }
        }

        /// <summary>
        /// Totals only, all ints. The class does not relate job_num or the totals to the per-entry
        /// numbers in Summary.stats.
        /// </summary>
        public class Card
        {
            public int kuma_point_total { get; set; }
            public int kuma_point { get; set; }
            public int job_num { get; set; }
            public int golden_ikura_total { get; set; }
            public int help_total { get; set; }
            public int ikura_total { get; set; }
        }

        /// <summary>
        /// start_time and end_time appear both here and on the nested Schedule. The class keeps no
        /// link between the two pairs, so code must pick one source and not assume they match.
        /// </summary>
        public class Stat
        {
            public int team_ikura_total { get; set; }
            public Schedule schedule { get; set; }
            public int start_time { get; set; }
            /// <summary>
            /// The type fixes no length for this array, so check Length before reading any
            /// position.
            /// </summary>
            public int[] failure_counts { get; set; }
            public int dead_total { get; set; }
            public int job_num { get; set; }
            public int team_golden_ikura_total { get; set; }
            public int grade_point { get; set; }
            public int my_golden_ikura_total { get; set; }
            public int end_time { get; set; }
            public int kuma_point_total { get; set; }
            /// <summary>
            /// Uses Grade, which has only name and id, whereas Result.grade uses Grade1, which adds
            /// long_name.
            /// </summary>
            public Grade grade { get; set; }
            public int help_total { get; set; }
            public int my_ikura_total { get; set; }
            public int clear_num { get; set; }
        }

        /// <summary>
        /// Schedule1 has the same four fields, but the two are separate types, so a Schedule cannot
        /// be assigned where a Schedule1 is expected.
        /// </summary>
        public class Schedule
        {
            public int end_time { get; set; }
            public int start_time { get; set; }
            public Weapon[] weapons { get; set; }
            public Stage stage { get; set; }
        }

        public class Stage
        {
            public string name { get; set; }
            public string image { get; set; }
        }

        /// <summary>
        /// Each slot pairs an id with a Weapon1 and a Coop_Special_Weapon. The property named
        /// weapon is of type Weapon1, not a nested Weapon.
        /// </summary>
        public class Weapon
        {
            public string id { get; set; }
            public Weapon1 weapon { get; set; }
            public Coop_Special_Weapon coop_special_weapon { get; set; }
        }

        public class Weapon1
        {
            public string thumbnail { get; set; }
            public string image { get; set; }
            public string name { get; set; }
            public string id { get; set; }
        }

        public class Coop_Special_Weapon
        {
            public string name { get; set; }
            public string image { get; set; }
        }


        public class Grade
        {
            public string name { get; set; }
            public string id { get; set; }
        }

        /// <summary>
        /// One element of BroadSalmonResults.results. danger_rate is the only floating-point value
        /// in the whole tree, so comparisons on it should use a tolerance rather than ==.
        /// </summary>
        public class Result
        {
            public int job_rate { get; set; }
            public int job_score { get; set; }
            public int start_time { get; set; }
            public int kuma_point { get; set; }
            public Boss_Counts boss_counts { get; set; }
            public int grade_point { get; set; }
            public int end_time { get; set; }
            public Job_Result job_result { get; set; }
            /// <summary>
            /// A signed int, so negative values are representable. The class does not derive this
            /// delta from grade_point or check it against grade_point.
            /// </summary>
            public int grade_point_delta { get; set; }
            public Grade1 grade { get; set; }
            public Schedule1 schedule { get; set; }
            /// <summary>
            /// Per-wave entries. The array may be null or of any length, so its element count must
            /// be read from the array and not assumed.
            /// </summary>
            public Wave_Details[] wave_details { get; set; }
            public float danger_rate { get; set; }
            public Player_Type player_type { get; set; }
            public int play_time { get; set; }
            public My_Result my_result { get; set; }
            public int job_id { get; set; }
        }

        /// <summary>
        /// Holds nine fixed numbered properties rather than a dictionary, so an entry with no
        /// matching property has nowhere to go, and adding one means a new property and class. The
        /// names start with an underscore because C# identifiers cannot begin with a digit. Any
        /// entry left unassigned is null.
        /// </summary>
        public class Boss_Counts
        {
            public _13 _13 { get; set; }
            public _21 _21 { get; set; }
            public _15 _15 { get; set; }
            public _6 _6 { get; set; }
            public _14 _14 { get; set; }
            public _3 _3 { get; set; }
            public _9 _9 { get; set; }
            public _12 _12 { get; set; }
            public _16 _16 { get; set; }
        }

        /// <summary>
        /// Each numbered holder from _13 through _16 pairs an int count with its own Boss type,
        /// Boss through Boss8. The holders differ only in name and member order.
        /// </summary>
        public class _13
        {
            public int count { get; set; }
            public Boss boss { get; set; }
        }

        /// <summary>
        /// Boss through Boss17 each hold just key and name strings. Because they are distinct
        /// types, generic code over the counts must handle each one separately or copy the values
        /// into a common shape.
        /// </summary>
        public class Boss
        {
            public string key { get; set; }
            public string name { get; set; }
        }

        public class _21
        {
            public Boss1 boss { get; set; }
            public int count { get; set; }
        }

        public class Boss1
        {
            public string key { get; set; }
            public string name { get; set; }
        }

        public class _15
        {
            public Boss2 boss { get; set; }
            public int count { get; set; }
        }

        public class Boss2
        {
            public string name { get; set; }
            public string key { get; set; }
        }

        public class _6
        {
            public int count { get; set; }
            public Boss3 boss { get; set; }
        }

        public class Boss3
        {
            public string name { get; set; }
            public string key { get; set; }
        }

        public class _14
        {
            public int count { get; set; }
            public Boss4 boss { get; set; }
        }

        public class Boss4
        {
            public string key { get; set; }
            public string name { get; set; }
        }

        public class _3
        {
            public int count { get; set; }
            public Boss5 boss { get; set; }
        }

        public class Boss5
        {
            public string name { get; set; }
            public string key { get; set; }
        }

        public class _9
        {
            public int count { get; set; }
            public Boss6 boss { get; set; }
        }

        public class Boss6
        {
            public string key { get; set; }
            public string name { get; set; }
        }

        public class _12
        {
            public int count { get; set; }
            public Boss7 boss { get; set; }
        }

        public class Boss7
        {
            public string name { get; set; }
            public string key { get; set; }
        }

        public class _16
        {
            public Boss8 boss { get; set; }
            public int count { get; set; }
        }

        public class Boss8
        {
            public string key { get; set; }
            public string name { get; set; }
        }

        /// <summary>
        /// The class enforces nothing between its fields: is_clear can be false while failure_wave
        /// and failure_reason are null, or true while they are set.
        /// </summary>
        public class Job_Result
        {
            public bool is_clear { get; set; }
            /// <summary>
            /// Nullable, so a missing wave stays null instead of turning into 0.
            /// </summary>
            public int? failure_wave { get; set; }
            public string failure_reason { get; set; }
        }

        /// <summary>
        /// Same as Grade plus long_name. The two types cannot be substituted for each other.
        /// </summary>
        public class Grade1
        {
            public string id { get; set; }
            public string long_name { get; set; }
            public string name { get; set; }
        }

        /// <summary>
        /// Mirrors Schedule, using Stage1 and Weapon2 in place of Stage and Weapon.
        /// </summary>
        public class Schedule1
        {
            public int end_time { get; set; }
            public int start_time { get; set; }
            public Stage1 stage { get; set; }
            public Weapon2[] weapons { get; set; }
        }

        public class Stage1
        {
            public string image { get; set; }
            public string name { get; set; }
        }

        /// <summary>
        /// Same shape as Weapon, built on Weapon3 and Coop_Special_Weapon1.
        /// </summary>
        public class Weapon2
        {
            public string id { get; set; }
            public Weapon3 weapon { get; set; }
            public Coop_Special_Weapon1 coop_special_weapon { get; set; }
        }

        public class Weapon3
        {
            public string image { get; set; }
            public string name { get; set; }
            public string thumbnail { get; set; }
            public string id { get; set; }
        }

        public class Coop_Special_Weapon1
        {
            public string name { get; set; }
            public string image { get; set; }
        }

        /// <summary>
        /// Per-wave numbers. quota_num, ikura_num, golden_ikura_num and golden_ikura_pop_num are
        /// independent ints, and nothing here checks one against another.
        /// </summary>
        public class Wave_Details
        {
            public int golden_ikura_num { get; set; }
            public int ikura_num { get; set; }
            public int quota_num { get; set; }
            public Water_Level water_level { get; set; }
            public Event_Type event_type { get; set; }
            public int golden_ikura_pop_num { get; set; }
        }

        public class Water_Level
        {
            public string key { get; set; }
            public string name { get; set; }
        }

        public class Event_Type
        {
            public string key { get; set; }
            public string name { get; set; }
        }

        public class Player_Type
        {
            public string species { get; set; }
            public string style { get; set; }
        }

        /// <summary>
        /// The player's own numbers inside a Result. Its counts are separate from the Result-level
        /// boss_counts.
        /// </summary>
        public class My_Result
        {
            public int help_count { get; set; }
            public string name { get; set; }
            public int ikura_num { get; set; }
            /// <summary>
            /// The type fixes no length for this array, so check Length before indexing.
            /// </summary>
            public int[] special_counts { get; set; }
            public string pid { get; set; }
            public int dead_count { get; set; }
            public Special special { get; set; }
            public Boss_Kill_Counts boss_kill_counts { get; set; }
            public Weapon_List[] weapon_list { get; set; }
            public int golden_ikura_num { get; set; }
        }

        public class Special
        {
            public string name { get; set; }
            public string id { get; set; }
            public string image_b { get; set; }
            public string image_a { get; set; }
        }

        /// <summary>
        /// Has the same nine numbered entries as Boss_Counts, but typed _121 through _131. The
        /// property names stay _12, _9 and so on, so a name-based serializer binds by these
        /// property names, not by the type names.
        /// </summary>
        public class Boss_Kill_Counts
        {
            public _121 _12 { get; set; }
            public _91 _9 { get; set; }
            public _161 _16 { get; set; }
            public _141 _14 { get; set; }
            public _61 _6 { get; set; }
            public _31 _3 { get; set; }
            public _211 _21 { get; set; }
            public _151 _15 { get; set; }
            public _131 _13 { get; set; }
        }

        public class _121
        {
            public Boss9 boss { get; set; }
            public int count { get; set; }
        }

        public class Boss9
        {
            public string key { get; set; }
            public string name { get; set; }
        }

        public class _91
        {
            public int count { get; set; }
            public Boss10 boss { get; set; }
        }

        public class Boss10
        {
            public string key { get; set; }
            public string name { get; set; }
        }

        public class _161
        {
            public int count { get; set; }
            public Boss11 boss { get; set; }
        }

        public class Boss11
        {
            public string name { get; set; }
            public string key { get; set; }
        }

        public class _141
        {
            public Boss12 boss { get; set; }
            public int count { get; set; }
        }

        public class Boss12
        {
            public string key { get; set; }
            public string name { get; set; }
        }

        public class _61
        {
            public Boss13 boss { get; set; }
            public int count { get; set; }
        }

        public class Boss13
        {
            public string key { get; set; }
            public string name { get; set; }
        }

        public class _31
        {
            public int count { get; set; }
            public Boss14 boss { get; set; }
        }

        public class Boss14
        {
            public string key { get; set; }
            public string name { get; set; }
        }

        public class _211
        {
            public int count { get; set; }
            public Boss15 boss { get; set; }
        }

        public class Boss15
        {
            public string key { get; set; }
            public string name { get; set; }
        }

        public class _151
        {
            public int count { get; set; }
            public Boss16 boss { get; set; }
        }

        public class Boss16
        {
            public string key { get; set; }
            public string name { get; set; }
        }

        public class _131
        {
            public int count { get; set; }
            public Boss17 boss { get; set; }
        }

        public class Boss17
        {
            public string name { get; set; }
            public string key { get; set; }
        }

        /// <summary>
        /// Wraps a Weapon4, which has the same four string fields as Weapon1 and Weapon3.
        /// </summary>
        public class Weapon_List
        {
            public Weapon4 weapon { get; set; }
            public string id { get; set; }
        }

        public class Weapon4
        {
            public string thumbnail { get; set; }
            public string image { get; set; }
            public string name { get; set; }
            public string id { get; set; }
        }


    }


}
