/*
 * Models a single job-result record as classes nested inside SingleSalmonContainer, with
 * SingleSalmonResults as the root tying together the job outcome, schedule, grade, boss tallies,
 * the own result, other participants' results and per-wave details. Like the battle model, every
 * member is a public auto-property with no logic, so unset references stay null and unset numbers
 * stay 0. Because the types are nested, the names Stage, Weapon, Player_Type and Special inside
 * the container resolve to the nested classes rather than the namespace-level ones from
 * RealResult.cs, and the two sets cannot be assigned to each other. Boss tallies are spread over
 * three parallel sets of numbered wrapper classes, so code can only compare them property by
 * property.
 */
namespace Splatnet2_Rich_Presence_CSharp
{
    /// <summary>
    /// Has no members of its own and only scopes the nested types, so the root is named from
    /// outside as SingleSalmonContainer.SingleSalmonResults.
    /// </summary>
    public class SingleSalmonContainer
    {
        public class SingleSalmonResults
        {
            /// <summary>
            /// A float with no range check anywhere in these classes.
            /// </summary>
            public float danger_rate { get; set; }
            /// <summary>
            /// Other participants use Other_Results, whose members match My_Result by name but use
            /// different types (Special1, Boss_Kill_Counts1, Weapon_List1), so one helper cannot
            /// take both without converting.
            /// </summary>
            public Other_Results[] other_results { get; set; }
            public int job_id { get; set; }
            /// <summary>
            /// grade_point and grade_point_delta are stored independently; nothing here derives one
            /// from the other or from grade.
            /// </summary>
            public int grade_point { get; set; }
            public int kuma_point { get; set; }
            public Job_Result job_result { get; set; }
            public Schedule schedule { get; set; }
            public int job_rate { get; set; }
            /// <summary>
            /// start_time, end_time and play_time are 32-bit ints, and nothing checks that end_time
            /// is at least start_time.
            /// </summary>
            public int start_time { get; set; }
            /// <summary>
            /// Resolves to the nested SingleSalmonContainer.Player_Type, not the namespace-level
            /// Player_Type, even though both have species and style.
            /// </summary>
            public Player_Type player_type { get; set; }
            public int end_time { get; set; }
            public Boss_Counts boss_counts { get; set; }
            public Grade grade { get; set; }
            public int job_score { get; set; }
            public int grade_point_delta { get; set; }
            public My_Result my_result { get; set; }
            public int play_time { get; set; }
            /// <summary>
            /// Nothing ties its length to job_result.failure_wave or to any wave count elsewhere.
            /// </summary>
            public Wave_Details[] wave_details { get; set; }
        }

        public class Job_Result
        {
            /// <summary>
            /// is_clear defaults to false when unset, so a record that was never filled reads as
            /// not cleared.
            /// </summary>
            public bool is_clear { get; set; }
            /// <summary>
            /// Nullable, so null means no failure wave was given, distinct from wave 0;
            /// failure_reason may likewise be null.
            /// </summary>
            public int? failure_wave { get; set; }
            public string failure_reason { get; set; }
        }

        public class Schedule
        {
            public int start_time { get; set; }
            /// <summary>
            /// Elements are the nested Weapon wrapper, which holds an id plus a Weapon1 and a
            /// Coop_Special_Weapon, either of which may be null.
            /// </summary>
            public Weapon[] weapons { get; set; }
            public Stage stage { get; set; }
            public int end_time { get; set; }
        }

        /// <summary>
        /// Unlike the namespace-level Stage, this one has no id, only image and name.
        /// </summary>
        public class Stage
        {
            public string image { get; set; }
            public string name { get; set; }
        }

        public class Weapon
        {
            public string id { get; set; }
            /// <summary>
            /// The wrapper's own id and weapon.id are separate strings, and no code keeps them
            /// equal.
            /// </summary>
            public Weapon1 weapon { get; set; }
            public Coop_Special_Weapon coop_special_weapon { get; set; }
        }

        public class Weapon1
        {
            public string name { get; set; }
            public string thumbnail { get; set; }
            public string id { get; set; }
            public string image { get; set; }
        }

        public class Coop_Special_Weapon
        {
            public string name { get; set; }
            public string image { get; set; }
        }

        public class Player_Type
        {
            public string species { get; set; }
            public string style { get; set; }
        }

        /// <summary>
        /// Nine properties named by number, each with its own wrapper type, so totals cannot be
        /// taken in a loop without reflection and must name each property, e.g. _3.count + _6.count
        /// + ... + _21.count.
        /// </summary>
        public class Boss_Counts
        {
            public _14 _14 { get; set; }
            public _9 _9 { get; set; }
            public _13 _13 { get; set; }
            public _16 _16 { get; set; }
            public _15 _15 { get; set; }
            public _3 _3 { get; set; }
            public _21 _21 { get; set; }
            public _6 _6 { get; set; }
            public _12 _12 { get; set; }
        }

        /// <summary>
        /// Pairs one boss with a count; count is 0 and boss null when unset, and the other numbered
        /// wrappers follow the same two-member shape with their own Boss classes.
        /// </summary>
        public class _14
        {
            public Boss boss { get; set; }
            public int count { get; set; }
        }

        public class Boss
        {
            public string name { get; set; }
            public string key { get; set; }
        }

        public class _9
        {
            public Boss1 boss { get; set; }
            public int count { get; set; }
        }

        public class Boss1
        {
            public string name { get; set; }
            public string key { get; set; }
        }

        public class _13
        {
            public int count { get; set; }
            public Boss2 boss { get; set; }
        }

        public class Boss2
        {
            public string name { get; set; }
            public string key { get; set; }
        }

        public class _16
        {
            public Boss3 boss { get; set; }
            public int count { get; set; }
        }

        public class Boss3
        {
            public string name { get; set; }
            public string key { get; set; }
        }

        public class _15
        {
            public int count { get; set; }
            public Boss4 boss { get; set; }
        }

        public class Boss4
        {
            public string name { get; set; }
            public string key { get; set; }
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

        public class _21
        {
            public Boss6 boss { get; set; }
            public int count { get; set; }
        }

        public class Boss6
        {
            public string key { get; set; }
            public string name { get; set; }
        }

        public class _6
        {
            public int count { get; set; }
            public Boss7 boss { get; set; }
        }

        public class Boss7
        {
            public string key { get; set; }
            public string name { get; set; }
        }

        public class _12
        {
            public int count { get; set; }
            public Boss8 boss { get; set; }
        }

        public class Boss8
        {
            public string key { get; set; }
            public string name { get; set; }
        }

        public class Grade
        {
            public string long_name { get; set; }
            public string name { get; set; }
            public string id { get; set; }
        }

        public class My_Result
        {
            public int help_count { get; set; }
            /// <summary>
            /// An int array whose length is not fixed here, so indexing it needs a bounds check;
            /// null if never set.
            /// </summary>
            public int[] special_counts { get; set; }
            public int dead_count { get; set; }
            public Special special { get; set; }
            public string name { get; set; }
            public int ikura_num { get; set; }
            public string pid { get; set; }
            /// <summary>
            /// Shares property names with Boss_Counts but each property uses a different wrapper
            /// type (_141 rather than _14), so comparing a tally with this one means reading counts
            /// pair by pair, e.g. boss_counts._14.count against
            /// my_result.boss_kill_counts._14.count.
            /// </summary>
            public Boss_Kill_Counts boss_kill_counts { get; set; }
            /// <summary>
            /// Each entry wraps a Weapon2, the weapon itself, beside its own separate id string.
            /// </summary>
            public Weapon_List[] weapon_list { get; set; }
            public int golden_ikura_num { get; set; }
        }

        public class Special
        {
            public string image_a { get; set; }
            public string image_b { get; set; }
            public string name { get; set; }
            public string id { get; set; }
        }

        public class Boss_Kill_Counts
        {
            /// <summary>
            /// The property name _14 and its type _141 differ here, unlike Boss_Counts where both
            /// are _14, so the type name cannot be guessed from the property name.
            /// </summary>
            public _141 _14 { get; set; }
            public _91 _9 { get; set; }
            public _31 _3 { get; set; }
            public _151 _15 { get; set; }
            public _161 _16 { get; set; }
            public _131 _13 { get; set; }
            public _121 _12 { get; set; }
            public _61 _6 { get; set; }
            public _211 _21 { get; set; }
        }

        /// <summary>
        /// Same boss-and-count shape as _14, but a distinct type with its own Boss9 class.
        /// </summary>
        public class _141
        {
            public Boss9 boss { get; set; }
            public int count { get; set; }
        }

        public class Boss9
        {
            public string name { get; set; }
            public string key { get; set; }
        }

        public class _91
        {
            public Boss10 boss { get; set; }
            public int count { get; set; }
        }

        public class Boss10
        {
            public string key { get; set; }
            public string name { get; set; }
        }

        public class _31
        {
            public Boss11 boss { get; set; }
            public int count { get; set; }
        }

        public class Boss11
        {
            public string key { get; set; }
            public string name { get; set; }
        }

        public class _151
        {
            public Boss12 boss { get; set; }
            public int count { get; set; }
        }

        public class Boss12
        {
            public string key { get; set; }
            public string name { get; set; }
        }

        public class _161
        {
            public int count { get; set; }
            public Boss13 boss { get; set; }
        }

        public class Boss13
        {
            public string name { get; set; }
            public string key { get; set; }
        }

        public class _131
        {
            public Boss14 boss { get; set; }
            public int count { get; set; }
        }

        public class Boss14
        {
            public string name { get; set; }
            public string key { get; set; }
        }

        public class _121
        {
            public int count { get; set; }
            public Boss15 boss { get; set; }
        }

        public class Boss15
        {
            public string name { get; set; }
            public string key { get; set; }
        }

        public class _61
        {
            public int count { get; set; }
            public Boss16 boss { get; set; }
        }

        public class Boss16
        {
            public string name { get; set; }
            public string key { get; set; }
        }

        public class _211
        {
            public Boss17 boss { get; set; }
            public int count { get; set; }
        }

        public class Boss17
        {
            public string key { get; set; }
            public string name { get; set; }
        }

        public class Weapon_List
        {
            public string id { get; set; }
            public Weapon2 weapon { get; set; }
        }

        public class Weapon2
        {
            public string id { get; set; }
            public string thumbnail { get; set; }
            public string name { get; set; }
            public string image { get; set; }
        }

        public class Other_Results
        {
            public int dead_count { get; set; }
            public int help_count { get; set; }
            public int[] special_counts { get; set; }
            public Special1 special { get; set; }
            /// <summary>
            /// A third parallel tally set with the same nine property names, again with its own
            /// wrapper types (_162, _32 and so on).
            /// </summary>
            public Boss_Kill_Counts1 boss_kill_counts { get; set; }
            public string pid { get; set; }
            public string name { get; set; }
            public int ikura_num { get; set; }
            public int golden_ikura_num { get; set; }
            public Weapon_List1[] weapon_list { get; set; }
        }

        public class Special1
        {
            public string image_a { get; set; }
            public string image_b { get; set; }
            public string id { get; set; }
            public string name { get; set; }
        }

        /// <summary>
        /// Its members hold the same nine numbers as Boss_Counts and Boss_Kill_Counts, listed in a
        /// different order; the order does not matter because each is reached by name.
        /// </summary>
        public class Boss_Kill_Counts1
        {
            public _162 _16 { get; set; }
            public _32 _3 { get; set; }
            public _152 _15 { get; set; }
            public _132 _13 { get; set; }
            public _92 _9 { get; set; }
            public _142 _14 { get; set; }
            public _122 _12 { get; set; }
            public _212 _21 { get; set; }
            public _62 _6 { get; set; }
        }

        public class _162
        {
            public Boss18 boss { get; set; }
            public int count { get; set; }
        }

        public class Boss18
        {
            public string key { get; set; }
            public string name { get; set; }
        }

        public class _32
        {
            public int count { get; set; }
            public Boss19 boss { get; set; }
        }

        public class Boss19
        {
            public string key { get; set; }
            public string name { get; set; }
        }

        public class _152
        {
            public int count { get; set; }
            public Boss20 boss { get; set; }
        }

        public class Boss20
        {
            public string name { get; set; }
            public string key { get; set; }
        }

        public class _132
        {
            public int count { get; set; }
            public Boss21 boss { get; set; }
        }

        public class Boss21
        {
            public string name { get; set; }
            public string key { get; set; }
        }

        public class _92
        {
            public Boss22 boss { get; set; }
            public int count { get; set; }
        }

        public class Boss22
        {
            public string key { get; set; }
            public string name { get; set; }
        }

        public class _142
        {
            public Boss23 boss { get; set; }
            public int count { get; set; }
        }

        public class Boss23
        {
            public string key { get; set; }
            public string name { get; set; }
        }

        public class _122
        {
            public Boss24 boss { get; set; }
            public int count { get; set; }
        }

        public class Boss24
        {
            public string name { get; set; }
            public string key { get; set; }
        }

        public class _212
        {
            public int count { get; set; }
            public Boss25 boss { get; set; }
        }

        public class Boss25
        {
            public string name { get; set; }
            public string key { get; set; }
        }

        public class _62
        {
            public int count { get; set; }
            public Boss26 boss { get; set; }
        }

        public class Boss26
        {
            public string name { get; set; }
            public string key { get; set; }
        }

        /// <summary>
        /// Mirrors Weapon_List and Weapon2 member for member, yet is a separate type used only by
        /// Other_Results.
        /// </summary>
        public class Weapon_List1
        {
            public Weapon3 weapon { get; set; }
            public string id { get; set; }
        }

        public class Weapon3
        {
            public string image { get; set; }
            public string id { get; set; }
            public string thumbnail { get; set; }
            public string name { get; set; }
        }

        public class Wave_Details
        {
            /// <summary>
            /// water_level and event_type are each a key and name pair, both possibly null.
            /// </summary>
            public Water_Level water_level { get; set; }
            /// <summary>
            /// quota_num and the three counts are plain ints, and nothing here checks
            /// golden_ikura_num against quota_num or against golden_ikura_pop_num.
            /// </summary>
            public int quota_num { get; set; }
            public int golden_ikura_num { get; set; }
            public int golden_ikura_pop_num { get; set; }
            public Event_Type event_type { get; set; }
            public int ikura_num { get; set; }
        }

        public class Water_Level
        {
            public string name { get; set; }
            public string key { get; set; }
        }

        public class Event_Type
        {
            public string key { get; set; }
            public string name { get; set; }
        }
    }
}
